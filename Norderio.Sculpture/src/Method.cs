namespace Norderio.Sculpture
{
	using System;
	using System.Diagnostics;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using System.ComponentModel;
	using System.Drawing.Design;
	using Microsoft.VisualStudio.Modeling.Validation;

	/// <summary>
	/// Represents a business operation.
	/// </summary>
	#region Method class

	[CLSCompliant(true)]
	[DomainObjectId("072e26f7-47c9-4921-bb5b-6e5e19182083")]
	[DisplayNameResource("Norderio.Sculpture.Method.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DescriptionResource("Norderio.Sculpture.Method.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[ValidationState(ValidationState.Enabled)]
	public class Method : ClassModelElement
	{
		/// <summary>
		/// The (domain class) type identifier for Method.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x072e26f7, 0x47c9, 0x4921, 0xbb, 0x5b, 0x6e, 0x5e, 0x19, 0x18, 0x20, 0x83);

		#region Constructor, domain class Id

		/// <summary>
		/// Creates a new Method instance in the specified
		/// <paramref name="store"/>.
		/// </summary>
		/// <param name="store">The <see cref="Store"/> in which the new <see cref="Method"/> instance should be located.</param>
		/// <param name="propertyAssignments">An optional series of property assignments.</param>
		/// <remarks>
		/// This element is contained by the binary containment relationship that targets its <see cref="BusinessComponentHasBusinessMethods.BusinessComponent"/> property.
		/// </remarks>
		public Method(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Creates a new Method instance in the specified
		/// <paramref name="partition"/>.
		/// </summary>
		/// <param name="partition">The <see cref="Partition"/> in which the new <see cref="Method"/> instance should be located.</param>
		/// <param name="propertyAssignments">An optional series of property assignments.</param>
		/// <remarks>
		/// This element is contained by the binary containment relationship that targets its <see cref="BusinessComponentHasBusinessMethods.BusinessComponent"/> property.
		/// </remarks>
		public Method(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion
		#region ReturnValue domain property code

		/// <summary>
		/// ReturnValue domain property's identifier.
		/// </summary>
		public static readonly Guid ReturnValueDomainPropertyId = new Guid(0xc0dc9de3, 0x5dd2, 0x467c, 0xb3, 0xe7, 0xbf, 0x34, 0x4a, 0x48, 0x8c, 0xcc);

		/// <summary>
		/// Starts as the empty string, which ValidateNulls reports as an error, so a new method is
		/// invalid until a return type is set.
		/// </summary>
		private string returnValuePropertyStorage = string.Empty;

		/// <summary>
		/// The GUID here must match ReturnValueDomainPropertyId, which the handler returns as the
		/// property's identity.
		/// </summary>
		[DomainObjectId("c0dc9de3-5dd2-467c-b3e7-bf344a488ccc")]
		[CategoryResource("Norderio.Sculpture.Method/ReturnValue.Category", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DescriptionResource("Norderio.Sculpture.Method/ReturnValue.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Editor(typeof(EditableDataTypesEditor), typeof(UITypeEditor))]
		[DisplayNameResource("Norderio.Sculpture.Method/ReturnValue.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public string ReturnValue
		{
			[DebuggerStepThrough()]
			get
			{
				return this.returnValuePropertyStorage;
			}
			[DebuggerStepThrough()]
			set
			{
				// Writes go through the handler so change events fire; setting the field directly
				// would bypass them.
				ReturnValuePropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// Handles value management for the <see cref="ReturnValue"/> domain property.
		/// </summary>
		internal sealed class ReturnValuePropertyHandler : DomainPropertyValueHandler<Method, System.String>
		{
			private ReturnValuePropertyHandler()
			{
			}

			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough()]
				get
				{
					return ReturnValueDomainPropertyId;
				}
			}

			/// <summary>
			/// Gets the domain property value for the specified element.
			/// </summary>
			/// <param name="element">Element on which the property is to be retrieved.</param>
			/// <returns>The value of the property for the specified element.</returns>
			public sealed override System.String GetValue(Method element)
			{
				if (element == null)
				{
					throw new System.ArgumentNullException("element");
				}
				return element.returnValuePropertyStorage;
			}

			/// <summary>
			/// Sets the domain property value for the specified element.
			/// </summary>
			/// <param name="element">Element on which the property is to be set.</param>
			/// <param name="newValue">The new value to set to the property.</param>
			public sealed override void SetValue(Method element, System.String newValue)
			{
				if (element == null)
				{
					throw new System.ArgumentNullException("element");
				}
				System.String oldValue = GetValue(element);
				// Uses string value equality, so assigning an equal string raises no events.
				if (newValue != oldValue)
				{
					// ValueChanging runs before the field is replaced, and ValueChanged after;
					// keep this order.
					ValueChanging(element, oldValue, newValue);
					element.returnValuePropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// The one shared handler for all Method instances; the constructor is private.
			/// </summary>
			public static readonly Method.ReturnValuePropertyHandler Instance = new Method.ReturnValuePropertyHandler();

		}
		#endregion


		#region BusinessComponent domain role code
		/// <summary>
		/// Links to an instance of <see cref="Norderio.Sculpture.BusinessComponent"/> across the <see cref="Norderio.Sculpture.BusinessComponentHasBusinessMethods"/> relationship.
		/// </summary>
		public virtual global::Norderio.Sculpture.BusinessComponent BusinessComponent
		{
			[DebuggerStepThrough()]
			get
			{
				// Returns null when the method belongs to no business component.
				return DomainRoleInfo.GetLinkedElement(this, BusinessComponentHasBusinessMethods.MethodDomainRoleId) as global::Norderio.Sculpture.BusinessComponent;
			}
			[DebuggerStepThrough()]
			set
			{
				DomainRoleInfo.SetLinkedElement(this, BusinessComponentHasBusinessMethods.MethodDomainRoleId, value);
			}
		}
		#endregion

		#region Parameters domain role code
		/// <summary>
		/// Returns the collection of <see cref="Norderio.Sculpture.Parameter"/> links related to this element across the <see cref="Norderio.Sculpture.MethodHasParameters"/> relationship.
		/// </summary>
		public virtual LinkedElementCollection<global::Norderio.Sculpture.Parameter> Parameters
		{
			[DebuggerStepThrough()]
			get
			{
				// Each read wraps the live links; adding to the result creates a link in the
				// store.
				return new LinkedElementCollection<global::Norderio.Sculpture.Parameter>(this, MethodHasParameters.MethodDomainRoleId);
			}
		}
		#endregion

		#region ManagedEntity domain role code
		/// <summary>
		/// Links to an instance of <see cref="Norderio.Sculpture.ManagedEntity"/> across the <see cref="Norderio.Sculpture.ManagedEntityHasCustomMethods"/> relationship.
		/// </summary>
		public virtual global::Norderio.Sculpture.ManagedEntity ManagedEntity
		{
			[DebuggerStepThrough()]
			get
			{
				// Returns null when no managed entity owns this method, since the owning entity is
				// optional.
				return DomainRoleInfo.GetLinkedElement(this, ManagedEntityHasCustomMethods.MethodDomainRoleId) as global::Norderio.Sculpture.ManagedEntity;
			}
			[DebuggerStepThrough()]
			set
			{
				DomainRoleInfo.SetLinkedElement(this, ManagedEntityHasCustomMethods.MethodDomainRoleId, value);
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
				// Resolved from the prototype's class id because the copied element may not exist
				// in this store yet.
				DomainClassInfo classInfo = Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
				// Subclasses of Parameter are accepted; other kinds are decided by the base class.
				if (classInfo.IsDerivedFrom(Parameter.DomainClassId))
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
			Parameter parameter = sourceElement as Parameter;
			if (parameter != null)
			{
				// Adding to Parameters creates the link that makes this method the parameter's
				// owner.
				this.Parameters.Add(parameter);
				// Returning here stops the base class from relating the parameter again.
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
			Parameter parameter = sourceElement as Parameter;
			if (parameter != null)
			{
				// Removes every link between this method and the parameter, including duplicates.
				foreach (MethodHasParameters link in MethodHasParameters.GetLinks(this, parameter))
				{
					link.Delete(MethodHasParameters.MethodDomainRoleId, MethodHasParameters.ParameterDomainRoleId);
				}
			}
			else
			{
				base.MergeDisconnect(sourceElement);
			}
		}
		#endregion

		#region Validation

		/// <summary>
		/// <para>Validates the ReturnValue Property value for nulls.</para>
		/// </summary>
		[ValidationMethod(ValidationCategories.Open | ValidationCategories.Save | ValidationCategories.Menu)]
		public override void ValidateNulls(ValidationContext context)
		{
			// The base checks run first, so their errors are logged ahead of this one.
			base.ValidateNulls(context);
	
			// Only the empty string is caught here; a null ReturnValue does not equal string.Empty
			// and so is not reported.
			if (string.Empty == this.ReturnValue)
			{
				// The error is tied to this element so the designer can point the user at the
				// method.
				context.LogError("The Property 'ReturnValue' does not allow Null", "Null Error", (ModelElement)this);			
			} // end if
		} // method: ValidateNulls

		#endregion
	 }
	#endregion
}
