#pragma warning disable 1591

namespace Norderio.Sculpture
{
	#region Entity domain class

	/// <summary>
	/// The Entity domain class.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("29a2508f-788a-464b-acc8-7f1c6eaff38d")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.Entity.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.Entity.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Validation.ValidationState(global::Microsoft.VisualStudio.Modeling.Validation.ValidationState.Enabled)]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Generated code.")]
	public class Entity : global::Norderio.Sculpture.CommentConnectableElement
	{
		#region Validation

		/// <summary>
		/// Invokes validation methods registered for this class with the specified categories.
		/// Methods must be loaded with LoadValidationMethods before call this method.
		/// </summary>
		/// <param name="context"></param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Target="Norderio.Sculpture.Entity.#Validate(Microsoft.VisualStudio.Modeling.Validation.ValidationContext)", Justification="Generated code.")]
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu)]
		public virtual void Validate(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
			// Assumes the entity is embedded in a SculptureModel; on a detached entity
			// SculptureModel is null and this call throws. ElementType.Entity selects which
			// registered validators run.
			this.SculptureModel.ExecuteValidators(this, context, global::Norderio.Sculpture.SerializableTypes.ElementType.Entity);
		}
		#endregion

		#region Constructor

		/// <summary>
		/// DomainClass Entity was defined without a corresponding 
		/// AssociateDomainClassConnectorWithRole(assocRole, connectorRole) element, so the standard
		/// DomainModel constructor is generated.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and values, encoded as PropertyAssignment objects, for initializing the created element.</param>
		public Entity(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null ? null : store.DefaultPartition), propertyAssignments)
		{
		}



		/// <summary>
		/// DomainClass Entity was defined without a corresponding 
		/// AssociateDomainClassConnectorWithRole(assocRole, connectorRole) element, so the standard
		/// DomainModel constructor is generated.
		/// </summary>
		/// <param name="partition">P:Microsoft.VisualStudio.Modeling.ModelElement.Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and values, encoded as PropertyAssignment objects, for initializing the created element.</param>
		public Entity(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion

		#region EmbeddedSource domain role

		/// <summary>
		/// Members.
		/// </summary>
		/// <remarks>
		///	Class: Norderio.Sculpture.EntityHasMembers
		///	Source role: EntityDomainRole
		///		Target domain class: Norderio.Sculpture.Member
		///	Target role: AttributeDomainRole
		/// </remarks>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode", Justification="Generated code.")]
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.Member> Members
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Each read builds a new view over the store's links rather than a cached list;
				// Add or Remove on it changes the model and so must run inside a store
				// transaction.
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.Member>(this, global::Norderio.Sculpture.EntityHasMembers.EntityDomainRoleId);
			}
		}
		#endregion

		#region EmbeddedSource domain role

		/// <summary>
		/// CustomMethods.
		/// </summary>
		/// <remarks>
		///	Class: Norderio.Sculpture.EntityHasCustomMethods
		///	Source role: EntityDomainRole
		///		Target domain class: Norderio.Sculpture.CustomMethod
		///	Target role: CustomMethodDomainRole
		/// </remarks>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode", Justification="Generated code.")]
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.CustomMethod> CustomMethods
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.CustomMethod>(this, global::Norderio.Sculpture.EntityHasCustomMethods.EntityDomainRoleId);
			}
		}
		#endregion

		#region ReferenceBase domain role

		/// <summary>
		/// TargetEntities.
		/// </summary>
		/// <remarks>
		///	Class: Norderio.Sculpture.Association
		///	Source role: SourceEntityDomainRole
		///		Target domain class: Norderio.Sculpture.Entity
		///	Target role: TargetEntityDomainRole
		/// </remarks>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.Entity> TargetEntities
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This entity plays the source role of Association here, so the collection holds
				// the entities at the target end; swapping the role id with SourceEntities would
				// invert both lists.
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.Entity>(this, global::Norderio.Sculpture.Association.SourceEntityDomainRoleId);
			}
		}
		#endregion

		#region ReferenceBase domain role

		/// <summary>
		/// SourceEntities.
		/// </summary>
		/// <remarks>
		///	Class: Norderio.Sculpture.Association
		///	Source role: TargetEntityDomainRole
		///		Target domain class: Norderio.Sculpture.Entity
		///	Target role: SourceEntityDomainRole
		/// </remarks>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.Entity> SourceEntities
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Uses the target role id: the entities listed are those whose associations point
				// at this one.
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.Entity>(this, global::Norderio.Sculpture.Association.TargetEntityDomainRoleId);
			}
		}
		#endregion

		#region ElementHasParent domain role

		/// <summary>
		/// SculptureModel.
		/// </summary>
		/// <remarks>
		///	Class: Norderio.Sculpture.SculptureModelHasEntities
		///	Source role: EntityDomainRole
		///		Target domain class: Norderio.Sculpture.SculptureModel
		///	Target role: SculptureModelDomainRole
		/// </remarks>
		public virtual global::Norderio.Sculpture.SculptureModel SculptureModel
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Null when the entity has no SculptureModelHasEntities link.
				return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::Norderio.Sculpture.SculptureModelHasEntities.EntityDomainRoleId) as global::Norderio.Sculpture.SculptureModel;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Replaces the entity's link to its parent model; like every store change this
				// needs an open transaction.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::Norderio.Sculpture.SculptureModelHasEntities.EntityDomainRoleId, value);
			}
		}
		#endregion

		#region EmbeddedSource domain role

		/// <summary>
		/// Default Methods.
		/// </summary>
		/// <remarks>
		///	Class: Norderio.Sculpture.EntityHasDefaultMethods
		///	Source role: EntityDomainRole
		///		Target domain class: Norderio.Sculpture.DefaultMethod
		///	Target role: DefaultMethodDomainRole
		/// </remarks>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1811:AvoidUncalledPrivateCode", Justification="Generated code.")]
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.DefaultMethod> DefaultMethods
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.DefaultMethod>(this, global::Norderio.Sculpture.EntityHasDefaultMethods.EntityDomainRoleId);
			}
		}
		#endregion

		#region ReferenceBase domain role

		/// <summary>
		/// Service.
		/// One-to-one relationship with Norderio.Sculpture.Service.
		/// </summary>
		/// <remarks>
		///	Class: Norderio.Sculpture.EntityServiceDependency
		///	Source role: EntityDomainRole
		///		Target domain class: Norderio.Sculpture.Service
		///	Target role: ServiceDomainRole
		/// </remarks>
		public virtual global::Norderio.Sculpture.Service Service
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Null when no EntityServiceDependency link exists; the summary describes the
				// relationship as one-to-one.
				return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::Norderio.Sculpture.EntityServiceDependency.EntityDomainRoleId) as global::Norderio.Sculpture.Service;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Changes the linked Service by rewriting the EntityServiceDependency link, so it
				// also needs an open transaction.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::Norderio.Sculpture.EntityServiceDependency.EntityDomainRoleId, value);
			}
		}
		#endregion

		#region EmbeddedSource domain role

		/// <summary>
		/// DataContracts.
		/// </summary>
		/// <remarks>
		///	Class: Norderio.Sculpture.EntityDataContractTranslator
		///	Source role: EntityDomainRole
		///		Target domain class: Norderio.Sculpture.DataContract
		///	Target role: DataContractDomainRole
		/// </remarks>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.DataContract> DataContracts
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.DataContract>(this, global::Norderio.Sculpture.EntityDataContractTranslator.EntityDomainRoleId);
			}
		}
		#endregion

		/// <summary>
		/// Called to test whether this ModelElement class can merge the source element 
		/// </summary>
		/// <param name="rootElement">The root element of the paste operation</param>
		/// <param name="elementGroup">Contains a mapping between element IDs in the serialized version and the element IDs in the store, for elements that already existed before deserialization.</param>
		/// <returns>true if 'this' can merge state from source, false otherwise.</returns>
		protected override bool CanMerge(global::Microsoft.VisualStudio.Modeling.ProtoElementBase rootElement, global::Microsoft.VisualStudio.Modeling.ElementGroupPrototype elementGroupPrototype)
		{
			// The prototype is required even when rootElement is null.
			if (elementGroupPrototype == null) { throw new global::System.ArgumentNullException("elementGroupPrototype"); }
			// With no root element none of the checks below apply and the decision goes to the
			// base class.
			if (rootElement != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassInfo rootElementClass = this.Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
				// IsDerivedFrom also accepts subclasses. This accepted set must stay the same as
				// the types MergeRelate and MergeDisconnect handle, or a paste could be allowed
				// that nothing links.
				if (rootElementClass.IsDerivedFrom(global::Norderio.Sculpture.DefaultMethod.DomainClassId))
				{
					return true;
				}
				else if (rootElementClass.IsDerivedFrom(global::Norderio.Sculpture.CustomMethod.DomainClassId))
				{
					return true;
				}
				else if (rootElementClass.IsDerivedFrom(global::Norderio.Sculpture.Member.DomainClassId))
				{
					return true;
				}
			}
			// Any other root type is accepted or refused by the base class.
			return base.CanMerge(rootElement, elementGroupPrototype); // resort to default
		}

		/// <summary>
		/// Called to relate source elements to target during merge
		/// </summary>
		/// <param name="sourceElement">Source element.</param>
		/// <param name="elementGroup">Contains a mapping between element IDs in the serialized version and the element IDs in the store, for elements that already existed before deserialization.</param>
		protected override void MergeRelate(global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement, global::Microsoft.VisualStudio.Modeling.ElementGroup elementGroup)
		{
			if (sourceElement == null) { throw new global::System.ArgumentNullException("sourceElement"); }
			// The casts are tried in a fixed order: DefaultMethod, then CustomMethod, then Member.
			// An element matching more than one is added only to the first matching collection,
			// and MergeDisconnect checks in the same order so it removes the same link.
			global::Norderio.Sculpture.DefaultMethod sourceAsDefaultMethod = sourceElement as global::Norderio.Sculpture.DefaultMethod;
			if (sourceAsDefaultMethod != null)
			{
				// Adding through the collection creates an EntityHasDefaultMethods link, which
				// attaches the pasted method to this entity.
				this.DefaultMethods.Add(sourceAsDefaultMethod);
			}
			else
			{
				global::Norderio.Sculpture.CustomMethod sourceAsCustomMethod = sourceElement as global::Norderio.Sculpture.CustomMethod;
				if (sourceAsCustomMethod != null)
				{
					// Creates an EntityHasCustomMethods link to this entity.
					this.CustomMethods.Add(sourceAsCustomMethod);
				}
				else
				{
					global::Norderio.Sculpture.Member sourceAsMember = sourceElement as global::Norderio.Sculpture.Member;
					if (sourceAsMember != null)
					{
						// Creates an EntityHasMembers link to this entity.
						this.Members.Add(sourceAsMember);
					}
					else base.MergeRelate(sourceElement, elementGroup);
				}
			}
		}
		/// <summary>
		/// Remove elements related to the source element.
		/// </summary>
		/// <param name="sourceElement">Source element.</param>
		protected override void MergeDisconnect(global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement)
		{
			// Unlike CanMerge, a null element is refused before any type test.
			if (sourceElement == null) { throw new global::System.ArgumentNullException("sourceElement"); }
			global::Norderio.Sculpture.DefaultMethod sourceAsDefaultMethod = sourceElement as global::Norderio.Sculpture.DefaultMethod;
			if (sourceAsDefaultMethod != null)
			{
				// Every link between this entity and the method is removed, so duplicate links do
				// not survive a disconnect; with no link the loop does nothing.
				foreach (global::Norderio.Sculpture.EntityHasDefaultMethods elementLink in global::Norderio.Sculpture.EntityHasDefaultMethods.GetLinks(this, sourceAsDefaultMethod))
				{
					// Passing both role ids keeps the delete from spreading to either end, so only
					// the link is removed and the method and this entity both stay in the store.
					elementLink.Delete(global::Norderio.Sculpture.EntityHasDefaultMethods.EntityDomainRoleId, global::Norderio.Sculpture.EntityHasDefaultMethods.DefaultMethodDomainRoleId);
				}
			}
			else
			{
				global::Norderio.Sculpture.CustomMethod sourceAsCustomMethod = sourceElement as global::Norderio.Sculpture.CustomMethod;
				if (sourceAsCustomMethod != null)
				{
					foreach (global::Norderio.Sculpture.EntityHasCustomMethods elementLink in global::Norderio.Sculpture.EntityHasCustomMethods.GetLinks(this, sourceAsCustomMethod))
					{
						elementLink.Delete(global::Norderio.Sculpture.EntityHasCustomMethods.EntityDomainRoleId, global::Norderio.Sculpture.EntityHasCustomMethods.CustomMethodDomainRoleId);
					}
				}
				else
				{
					global::Norderio.Sculpture.Member sourceAsMember = sourceElement as global::Norderio.Sculpture.Member;
					if (sourceAsMember != null)
					{
						foreach (global::Norderio.Sculpture.EntityHasMembers elementLink in global::Norderio.Sculpture.EntityHasMembers.GetLinks(this, sourceAsMember))
						{
							// The Member end of EntityHasMembers is AttributeDomainRole, not a
							// member-named role.
							elementLink.Delete(global::Norderio.Sculpture.EntityHasMembers.EntityDomainRoleId, global::Norderio.Sculpture.EntityHasMembers.AttributeDomainRoleId);
						}
					}
					else base.MergeDisconnect(sourceElement);
				}
			}
		} 
		#region Entity domain class Id

		/// <summary>
		/// Domain class Norderio.Sculpture.Entity.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x29a2508f, 0x788a, 0x464b, 0xac, 0xc8, 0x7f, 0x1c, 0x6e, 0xaf, 0xf3, 0x8d);
		#endregion
	}
	#endregion
}
#pragma warning restore 1591
