namespace Norderio.Sculpture
{
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using System.ComponentModel;
	using System.Diagnostics;
	using System;

	#region BusinessComponent class

	/// <summary>
	/// A class that has methods representing business operations.
	/// </summary>
	[CLSCompliant(true)]
	[DomainObjectId("c20ba07a-d026-40b4-8a77-ec6e668592f0")]
	[DisplayNameResource("Norderio.Sculpture.BusinessComponent.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DescriptionResource("Norderio.Sculpture.BusinessComponent.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	public class BusinessComponent : ClassModelElement
	{
		#region Constructor, domain class Id

		/// <summary>
		/// The (domain class) type identifier for BusinessComponent.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0xc20ba07a, 0xd026, 0x40b4, 0x8a, 0x77, 0xec, 0x6e, 0x66, 0x85, 0x92, 0xf0);

		/// <summary>
		/// Creates a new BusinessComponent instance in the specified
		/// <paramref name="store"/>.
		/// </summary>
		/// <param name="store">The <see cref="Store"/> in which the new <see cref="BusinessComponent"/> instance should be located.</param>
		/// <param name="propertyAssignments">An optional series of property assignments.</param>
		/// <remarks>
		/// This element is contained by the binary containment relationship that targets its <see cref="RepositoryModelHasBusinessComponents.RepositoryModel"/> property.
		/// </remarks>
		public BusinessComponent(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Creates a new BusinessComponent instance in the specified
		/// <paramref name="partition"/>.
		/// </summary>
		/// <param name="partition">The <see cref="Partition"/> in which the new <see cref="BusinessComponent"/> instance should be located.</param>
		/// <param name="propertyAssignments">An optional series of property assignments.</param>
		/// <remarks>
		/// This element is contained by the binary containment relationship that targets its <see cref="RepositoryModelHasBusinessComponents.RepositoryModel"/> property.
		/// </remarks>
		public BusinessComponent(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion
		#region AccessModifier domain property code

		/// <summary>
		/// AccessModifier domain property's identifier.
		/// </summary>
		public static readonly Guid AccessModifierDomainPropertyId = new Guid(0xa55ffd88, 0x5756, 0x436f, 0xb3, 0xa3, 0x84, 0x26, 0x5f, 0xf4, 0x86, 0xdf);

		/// <summary>
		/// The GUID here must match AccessModifierDomainPropertyId; the handler reports that field
		/// as the property's identity, so changing one without the other breaks the link between
		/// metadata and value storage.
		/// </summary>
		[DomainObjectId("a55ffd88-5756-436f-b3a3-84265ff486df")]
		[DefaultValue(AccessModifier.Public)]
		[CategoryResource("Norderio.Sculpture.BusinessComponent/AccessModifier.Category", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DescriptionResource("Norderio.Sculpture.BusinessComponent/AccessModifier.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("Norderio.Sculpture.BusinessComponent/AccessModifier.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public AccessModifier AccessModifier
		{
			[DebuggerStepThrough()]
			get
			{
				return this.accessModifierPropertyStorage;
			}
			[DebuggerStepThrough()]
			set
			{
				// Writes go through the handler so the store sees the change and raises its
				// events; assigning the field directly would skip ValueChanging and ValueChanged.
				AccessModifierPropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// AccessModifier Domain Property storage.
		/// </summary>
		private AccessModifier accessModifierPropertyStorage = AccessModifier.Public;

		/// <summary>
		/// Handles value management for the <see cref="AccessModifier"/> domain property.
		/// </summary>
		internal sealed class AccessModifierPropertyHandler : DomainPropertyValueHandler<BusinessComponent, Norderio.Sculpture.AccessModifier>
		{
			private AccessModifierPropertyHandler()
			{
			}

			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough()]
				get
				{
					return AccessModifierDomainPropertyId;
				}
			}

			/// <summary>
			/// Gets the domain property value for the specified element.
			/// </summary>
			/// <param name="element">Element on which the property is to be retrieved.</param>
			/// <returns>The value of the property for the specified element.</returns>
			public sealed override Norderio.Sculpture.AccessModifier GetValue(BusinessComponent element)
			{
				if (element == null)
				{
					throw new System.ArgumentNullException("element");
				}
				return element.accessModifierPropertyStorage;
			}

			/// <summary>
			/// Sets the domain property value for the specified element.
			/// </summary>
			/// <param name="element">Element on which the property is to be set.</param>
			/// <param name="newValue">The new value to set to the property.</param>
			public sealed override void SetValue(BusinessComponent element, Norderio.Sculpture.AccessModifier newValue)
			{
				if (element == null)
				{
					throw new System.ArgumentNullException("element");
				}
				Norderio.Sculpture.AccessModifier oldValue = GetValue(element);
				// Assigning the current value is a no-op, so no change events fire for it.
				if (newValue != oldValue)
				{
					// ValueChanging runs while the field still holds the old value, and
					// ValueChanged only after the new one is stored; this order must be kept.
					ValueChanging(element, oldValue, newValue);
					element.accessModifierPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// A single shared handler serves every BusinessComponent; the private constructor
			/// keeps this the only instance.
			/// </summary>
			public static readonly BusinessComponent.AccessModifierPropertyHandler Instance = new BusinessComponent.AccessModifierPropertyHandler();

		}
		#endregion

		#region RepositoryModel domain role code
		/// <summary>
		/// Links to an instance of <see cref="Norderio.Sculpture.RepositoryModel"/> across the <see cref="Norderio.Sculpture.RepositoryModelHasBusinessComponents"/> relationship.
		/// </summary>
		public virtual global::Norderio.Sculpture.RepositoryModel RepositoryModel
		{
			[DebuggerStepThrough()]
			get
			{
				// Returns null when the component is not yet linked to a repository model.
				return DomainRoleInfo.GetLinkedElement(this, RepositoryModelHasBusinessComponents.BusinessComponentDomainRoleId) as global::Norderio.Sculpture.RepositoryModel;
			}
			[DebuggerStepThrough()]
			set
			{
				DomainRoleInfo.SetLinkedElement(this, RepositoryModelHasBusinessComponents.BusinessComponentDomainRoleId, value);
			}
		}
		#endregion

		#region BusinessMethods domain role code
		/// <summary>
		/// Returns the collection of <see cref="Norderio.Sculpture.Method"/> links related to this element across the <see cref="Norderio.Sculpture.BusinessComponentHasBusinessMethods"/> relationship.
		/// </summary>
		public virtual LinkedElementCollection<global::Norderio.Sculpture.Method> BusinessMethods
		{
			[DebuggerStepThrough()]
			get
			{
				// A new collection over the live links is built on each read, so adding to it
				// creates links in the store rather than changing a copy.
				return new LinkedElementCollection<global::Norderio.Sculpture.Method>(this, BusinessComponentHasBusinessMethods.BusinessComponentDomainRoleId);
			}
		}
		#endregion
		#region Merge implementation

		/// <summary>
		/// Determines whether an element being dragged-copied is acceptable.
		/// </summary>
		/// <param name="rootElement">Root element of the copied subtree.</param>
		/// <param name="elementGroupPrototype">The prototype.</param>
		/// <returns>Returns True if the element can be merged with the shape.</returns>
		protected override bool CanMerge(ProtoElementBase rootElement, ElementGroupPrototype elementGroupPrototype)
		{
			if (elementGroupPrototype == null)
			{
				throw new System.ArgumentNullException("elementGroupPrototype");
			}
			if (rootElement != null)
			{
				// The lookup uses the prototype's class id, so the copied element does not need to
				// exist in this store yet.
				DomainClassInfo classInfo = Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
				// Subclasses of Method are accepted too; anything else falls through to the base
				// rule.
				if (classInfo.IsDerivedFrom(Method.DomainClassId))
				{
					return true;
				}
			}
			return base.CanMerge(rootElement, elementGroupPrototype);
		}

		/// <summary>
		/// Create a relationship to the copied element, associated with the current model element.
		/// </summary>
		/// <param name="sourceElement">The copied element.</param>
		/// <param name="elementGroup">The subtree group of which copiedElement is a member.</param>
		protected override void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
		{
			if (sourceElement == null)
			{
				throw new System.ArgumentNullException("sourceElement");
			}
			Method method = sourceElement as Method;
			if (method != null)
			{
				// Adding to BusinessMethods creates the containment link that makes this component
				// the method's owner.
				this.BusinessMethods.Add(method);
				// Returning here keeps the base class from relating the same method a second time.
				return;
			}
			base.MergeRelate(sourceElement, elementGroup);
		}

		/// <summary>
		/// Break relationships between the current model element, and a copied element from another domain model.
		/// </summary>
		/// <param name="sourceElement">The source element of the copied subtree.</param>
		protected override void MergeDisconnect(ModelElement sourceElement)
		{
			if (sourceElement == null)
			{
				throw new System.ArgumentNullException("sourceElement");
			}
			Method method = sourceElement as Method;
			if (method != null)
			{
				// Every link between this component and the method is removed, so a duplicated
				// link is cleared as well.
				foreach (BusinessComponentHasBusinessMethods link in BusinessComponentHasBusinessMethods.GetLinks(this, method))
				{
					link.Delete(BusinessComponentHasBusinessMethods.BusinessComponentDomainRoleId, BusinessComponentHasBusinessMethods.MethodDomainRoleId);
				}
			}
			else
			{
				base.MergeDisconnect(sourceElement);
			}
		}
		#endregion
	}
	#endregion
}
