namespace Norderio.Sculpture
{
	#region StandardMethod
	/// <summary>
	/// Describes the element
	/// </summary>
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource(@"Norderio.Sculpture.StandardMethod.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainObjectId("9a3bce0c-cbc5-4784-a339-eceb621d2468")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource(@"Norderio.Sculpture.StandardMethod.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class StandardMethod : ClassModelElement
	{
		#region Constructor, domain class Id

		/// <summary>
		/// StandardMethod domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x9a3bce0c, 0xcbc5, 0x4784, 0xa3, 0x39, 0xec, 0xeb, 0x62, 0x1d, 0x24, 0x68);

		/// <summary>
		/// StandardMethod constructor.
		/// </summary>
		/// <param name="store">Store in which this element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element has been created.</param>
		public StandardMethod(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null ? null : store.DefaultPartition), propertyAssignments)
		{
		}

		/// <summary>
		/// StandardMethod constructor.
		/// </summary>
		/// <param name="partition">Partition in which this element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element has been created.</param>
		public StandardMethod(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Domain properties

		/// <summary>
		/// Starts as an empty string, not null, so readers of Type get a non-null value until
		/// something sets it; the setter does not reject null, so null can still be stored later.
		/// </summary>
		private string typePropertyStorage = string.Empty;
		
		/// <summary>
		/// Describes the property
		/// </summary>
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource(@"Norderio.Sculpture.StandardMethod/Type.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("139e1294-4c53-487f-acff-90737f6891e6")]
		[Microsoft.VisualStudio.Modeling.Design.CategoryResource(@"Norderio.Sculpture.StandardMethod/Type.Category", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource(@"Norderio.Sculpture.StandardMethod/Type.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.ReadOnly(true)]
		public global::System.String Type
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads come straight from the backing field without passing through the handler,
				// so getting the value raises no notifications.
				return this.typePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Writes go through the shared handler rather than the field so that equal values
				// are skipped and change notifications are raised around the store update;
				// assigning typePropertyStorage directly would bypass both.
				StandardMethod.TypePropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// Defaults to true, matching the DefaultValue(true) attribute on Generate; the two must
		/// change together or the property grid will treat the wrong value as the default.
		/// </summary>
		private bool generatePropertyStorage = true;
		
		/// <summary>
		/// Describes the property
		/// </summary>
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource(@"Norderio.Sculpture.StandardMethod/Generate.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource(@"Norderio.Sculpture.StandardMethod/Generate.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue(true)]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("300fc857-5c71-4894-95d8-af9f7ec49110")]
		[Microsoft.VisualStudio.Modeling.Design.CategoryResource(@"Norderio.Sculpture.StandardMethod/Generate.Category", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public global::System.Boolean Generate
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.generatePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Routed through GeneratePropertyHandler so that setting the same boolean again
				// raises no change notifications.
				StandardMethod.GeneratePropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// InlineQueries is the starting value and must stay in step with the DefaultValue
		/// attribute on QueryType below.
		/// </summary>
		private QueryType queryTypePropertyStorage = QueryType.InlineQueries;
		
		/// <summary>
		/// Describes the property
		/// </summary>
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource(@"Norderio.Sculpture.StandardMethod/QueryType.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource(@"Norderio.Sculpture.StandardMethod/QueryType.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue(QueryType.InlineQueries)]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("4e8e666b-c487-4fc6-b0cd-91d0b609be30")]
		[Microsoft.VisualStudio.Modeling.Design.CategoryResource(@"Norderio.Sculpture.StandardMethod/QueryType.Category", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public global::Norderio.Sculpture.QueryType QueryType
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.queryTypePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Routed through QueryTypePropertyHandler so that only real changes of the enum
				// value raise change notifications.
				StandardMethod.QueryTypePropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// Empty until assigned; the setter accepts any string, including null, without validation.
		/// </summary>
		private string sPNamePropertyStorage = string.Empty;
		
		/// <summary>
		/// Describes the property
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("148b816f-c239-4f2e-8da1-14130f84950a")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource(@"Norderio.Sculpture.StandardMethod/SPName.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource(@"Norderio.Sculpture.StandardMethod/SPName.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public global::System.String SPName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.sPNamePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Routed through SPNamePropertyHandler so that only real changes raise
				// notifications.
				StandardMethod.SPNamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// Empty until assigned; like SPName, nothing here checks the content.
		/// </summary>
		private string sPParametersPropertyStorage = string.Empty;
		
		/// <summary>
		/// Describes the property
		/// </summary>
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource(@"Norderio.Sculpture.StandardMethod/SPParameters.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource(@"Norderio.Sculpture.StandardMethod/SPParameters.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("12b844b2-5751-4cb5-b5fe-84e34d787d2d")]
		public global::System.String SPParameters
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.sPParametersPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Routed through SPParametersPropertyHandler so that only real changes raise
				// notifications.
				StandardMethod.SPParametersPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		#region Domain roles
		#region ManagedEntityHasStandardMethods domain role 'ManagedEntity'
	
		/// <summary>
		/// Target role played by a ManagedEntity instance in a ManagedEntityHasStandardMethods relationship.
		/// </summary>
		public virtual global::Norderio.Sculpture.ManagedEntity ManagedEntity
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The owner is not stored on this element; it is looked up through the
				// ManagedEntityHasStandardMethods link on each read, so the result is null while
				// no link exists or when the linked element is not a ManagedEntity.
				return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::Norderio.Sculpture.ManagedEntityHasStandardMethods.StandardMethodDomainRoleId) as global::Norderio.Sculpture.ManagedEntity;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assigning replaces the ManagedEntityHasStandardMethods link for this role rather
				// than writing a field, so the change shows up on both ends of the relationship.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::Norderio.Sculpture.ManagedEntityHasStandardMethods.StandardMethodDomainRoleId, value);
			}
		}
		#endregion
		#endregion
		#region Property Handlers
		#region TypePropertyHandler
		
		/// <summary>
		/// StandardMethod.Type Domain Property Id.
		/// </summary>
		public static readonly global::System.Guid TypeDomainPropertyId = new global::System.Guid(0x139e1294, 0x4c53, 0x487f, 0xac, 0xff, 0x90, 0x73, 0x7f, 0x68, 0x91, 0xe6);
		
		/// <summary>
		/// One stateless singleton per property; the private constructor keeps Instance as the only
		/// object, and every Type write passes through it.
		/// </summary>
		internal sealed class TypePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<StandardMethod, string>
		{
			private TypePropertyHandler()
			{
			}
			
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// Must return the same Guid as the DomainObjectId on the Type property, since
					// the handler is matched to its property by this id.
					return StandardMethod.TypeDomainPropertyId;
				}
			}
			
			/// <summary>
			/// Gets the value of StandardMethod.Type domain property.
			/// </summary>
			/// <param name="element">StandardMethod instance whose property value is to be retrieved.</param>
			/// <returns>Current value of the property.</returns>
			public sealed override string GetValue(StandardMethod element)
			{
				// Throws ArgumentNullException for a null element before the field is touched.
				if (element == null)
					throw new global::System.ArgumentNullException("element");
				
				// This reads the field directly, so the value comes back even when it is null.
				return element.typePropertyStorage;
			}
			
			/// <summary>
			/// Sets the value of StandardMethod.Type domain property.
			/// </summary>
			/// <param name="element">StandardMethod instance whose property value is to be set.</param>
			/// <param name="newValue">Property value to be set.</param>
			public sealed override void SetValue(StandardMethod element, string newValue)
			{
				if (element == null)
					throw new global::System.ArgumentNullException("element");
				
				// The old value is read through GetValue so the comparison below and the
				// notifications both use the value that is currently stored.
				string oldValue = this.GetValue(element);
				// Assigning the current value again is a no-op: no change notifications fire and
				// the storage is left untouched, so repeated sets cost nothing and record nothing.
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					// The field is written only between ValueChanging and ValueChanged, so
					// listeners see the old value first and the new value after; reordering these
					// three lines breaks that contract.
					element.typePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			
			/// <summary>
			/// StandardMethod.Type domain property handler instance.
			/// </summary>
			public static readonly TypePropertyHandler Instance = new TypePropertyHandler();
		}
		#endregion
		#region GeneratePropertyHandler
		
		/// <summary>
		/// StandardMethod.Generate Domain Property Id.
		/// </summary>
		public static readonly global::System.Guid GenerateDomainPropertyId = new global::System.Guid(0x300fc857, 0x5c71, 0x4894, 0x95, 0xd8, 0xaf, 0x9f, 0x7e, 0xc4, 0x91, 0x10);
		
		internal sealed class GeneratePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<StandardMethod, bool>
		{
			private GeneratePropertyHandler()
			{
			}
			
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// Must equal the DomainObjectId on Generate.
					return StandardMethod.GenerateDomainPropertyId;
				}
			}
			
			/// <summary>
			/// Gets the value of StandardMethod.Generate domain property.
			/// </summary>
			/// <param name="element">StandardMethod instance whose property value is to be retrieved.</param>
			/// <returns>Current value of the property.</returns>
			public sealed override bool GetValue(StandardMethod element)
			{
				if (element == null)
					throw new global::System.ArgumentNullException("element");
				
				return element.generatePropertyStorage;
			}
			
			/// <summary>
			/// Sets the value of StandardMethod.Generate domain property.
			/// </summary>
			/// <param name="element">StandardMethod instance whose property value is to be set.</param>
			/// <param name="newValue">Property value to be set.</param>
			public sealed override void SetValue(StandardMethod element, bool newValue)
			{
				if (element == null)
					throw new global::System.ArgumentNullException("element");
				
				bool oldValue = this.GetValue(element);
				// Equal booleans return early, so setting Generate to its current value triggers
				// nothing.
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					// Stored between the changing and changed notifications, following the same
					// ordering rule as the other handlers.
					element.generatePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			
			/// <summary>
			/// StandardMethod.Generate domain property handler instance.
			/// </summary>
			public static readonly GeneratePropertyHandler Instance = new GeneratePropertyHandler();
		}
		#endregion
		#region QueryTypePropertyHandler
		
		/// <summary>
		/// StandardMethod.QueryType Domain Property Id.
		/// </summary>
		public static readonly global::System.Guid QueryTypeDomainPropertyId = new global::System.Guid(0x4e8e666b, 0xc487, 0x4fc6, 0xb0, 0xcd, 0x91, 0xd0, 0xb6, 0x09, 0xbe, 0x30);
		
		internal sealed class QueryTypePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<StandardMethod, QueryType>
		{
			private QueryTypePropertyHandler()
			{
			}
			
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// Must equal the DomainObjectId on QueryType.
					return StandardMethod.QueryTypeDomainPropertyId;
				}
			}
			
			/// <summary>
			/// Gets the value of StandardMethod.QueryType domain property.
			/// </summary>
			/// <param name="element">StandardMethod instance whose property value is to be retrieved.</param>
			/// <returns>Current value of the property.</returns>
			public sealed override QueryType GetValue(StandardMethod element)
			{
				if (element == null)
					throw new global::System.ArgumentNullException("element");
				
				return element.queryTypePropertyStorage;
			}
			
			/// <summary>
			/// Sets the value of StandardMethod.QueryType domain property.
			/// </summary>
			/// <param name="element">StandardMethod instance whose property value is to be set.</param>
			/// <param name="newValue">Property value to be set.</param>
			public sealed override void SetValue(StandardMethod element, QueryType newValue)
			{
				if (element == null)
					throw new global::System.ArgumentNullException("element");
				
				QueryType oldValue = this.GetValue(element);
				// Enum values are compared by their underlying value, so assigning the current
				// QueryType again is a no-op.
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					// Stored between the changing and changed notifications.
					element.queryTypePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			
			/// <summary>
			/// StandardMethod.QueryType domain property handler instance.
			/// </summary>
			public static readonly QueryTypePropertyHandler Instance = new QueryTypePropertyHandler();
		}
		#endregion
		#region SPNamePropertyHandler
		
		/// <summary>
		/// StandardMethod.SPName Domain Property Id.
		/// </summary>
		public static readonly global::System.Guid SPNameDomainPropertyId = new global::System.Guid(0x148b816f, 0xc239, 0x4f2e, 0x8d, 0xa1, 0x14, 0x13, 0x0f, 0x84, 0x95, 0x0a);
		
		internal sealed class SPNamePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<StandardMethod, string>
		{
			private SPNamePropertyHandler()
			{
			}
			
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// Must equal the DomainObjectId on SPName.
					return StandardMethod.SPNameDomainPropertyId;
				}
			}
			
			/// <summary>
			/// Gets the value of StandardMethod.SPName domain property.
			/// </summary>
			/// <param name="element">StandardMethod instance whose property value is to be retrieved.</param>
			/// <returns>Current value of the property.</returns>
			public sealed override string GetValue(StandardMethod element)
			{
				if (element == null)
					throw new global::System.ArgumentNullException("element");
				
				return element.sPNamePropertyStorage;
			}
			
			/// <summary>
			/// Sets the value of StandardMethod.SPName domain property.
			/// </summary>
			/// <param name="element">StandardMethod instance whose property value is to be set.</param>
			/// <param name="newValue">Property value to be set.</param>
			public sealed override void SetValue(StandardMethod element, string newValue)
			{
				if (element == null)
					throw new global::System.ArgumentNullException("element");
				
				string oldValue = this.GetValue(element);
				// String equality here compares content, not reference, so assigning an equal copy
				// of the name raises no notifications.
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					// Stored between the changing and changed notifications.
					element.sPNamePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			
			/// <summary>
			/// StandardMethod.SPName domain property handler instance.
			/// </summary>
			public static readonly SPNamePropertyHandler Instance = new SPNamePropertyHandler();
		}
		#endregion
		#region SPParametersPropertyHandler
		
		/// <summary>
		/// StandardMethod.SPParameters Domain Property Id.
		/// </summary>
		public static readonly global::System.Guid SPParametersDomainPropertyId = new global::System.Guid(0x12b844b2, 0x5751, 0x4cb5, 0xb5, 0xfe, 0x84, 0xe3, 0x4d, 0x78, 0x7d, 0x2d);
		
		internal sealed class SPParametersPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<StandardMethod, string>
		{
			private SPParametersPropertyHandler()
			{
			}
			
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// Must equal the DomainObjectId on SPParameters.
					return StandardMethod.SPParametersDomainPropertyId;
				}
			}
			
			/// <summary>
			/// Gets the value of StandardMethod.SPParameters domain property.
			/// </summary>
			/// <param name="element">StandardMethod instance whose property value is to be retrieved.</param>
			/// <returns>Current value of the property.</returns>
			public sealed override string GetValue(StandardMethod element)
			{
				if (element == null)
					throw new global::System.ArgumentNullException("element");
				
				return element.sPParametersPropertyStorage;
			}
			
			/// <summary>
			/// Sets the value of StandardMethod.SPParameters domain property.
			/// </summary>
			/// <param name="element">StandardMethod instance whose property value is to be set.</param>
			/// <param name="newValue">Property value to be set.</param>
			public sealed override void SetValue(StandardMethod element, string newValue)
			{
				if (element == null)
					throw new global::System.ArgumentNullException("element");
				
				string oldValue = this.GetValue(element);
				// Equal strings by content are skipped, so assigning the same parameter text again
				// raises no notifications.
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					// Stored between the changing and changed notifications.
					element.sPParametersPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			
			/// <summary>
			/// StandardMethod.SPParameters domain property handler instance.
			/// </summary>
			public static readonly SPParametersPropertyHandler Instance = new SPParametersPropertyHandler();
		}
		#endregion
		#endregion
	}
	#endregion
}
