using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace Norderio.Sculpture
{
	#region ManagedEntity
	/// <summary>
	/// Represents a ManagedEntity in the domain model.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[DomainObjectId("9b5ef4a1-4a7c-4baf-8e17-eaf3b417e274")]
	[DescriptionResource("Norderio.Sculpture.ManagedEntity.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("Norderio.Sculpture.ManagedEntity.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Validation.ValidationState(global::Microsoft.VisualStudio.Modeling.Validation.ValidationState.Enabled)]
	public class ManagedEntity : Entity
	{
		#region Constructor, domain class Id

		/// <summary>
		/// ManagedEntity domain class Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0x9B5EF4A1U, 0x4A7C, 0x4BAF, 0x8E, 0x17, 0xEA, 0xF3, 0xB4, 0x17, 0xE2, 0x74);

		/// <summary>
		/// Creates a ManagedEntity in the default partition of the given store.
		/// </summary>
		/// <param name="store">Store where the new element is created.</param>
		/// <param name="propertyAssignments">Domain property id/value pairs set once the element is created.</param>
		public ManagedEntity(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartition : null, propertyAssignments)
		{
		}

		/// <summary>
		/// Creates a ManagedEntity in the given partition.
		/// </summary>
		/// <param name="partition">Partition where the new element is created.</param>
		/// <param name="propertyAssignments">Domain property id/value pairs set once the element is created.</param>
		public ManagedEntity(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion

		#region Properties
			#region TableName

		/// <summary>
		/// Storage for TableName.
		/// </summary>
		private string tableNamePropertyStorage = string.Empty;

		/// <summary>
		/// TableName domain property Id.
		/// </summary>
		public static readonly global::System.Guid TableNameDomainPropertyId = new global::System.Guid(0xEE47F526U, 0xDE18, 0x46A7, 0xBA, 0xD0, 0x8A, 0xBA, 0x4D, 0x95, 0x5F, 0xB4);

		/// <summary>
		/// Gets or sets the value of the TableName property.
		/// </summary>
		[DomainObjectId("ee47f526-de18-46a7-bad0-8aba4d955fb4")]
		[DescriptionResource("Norderio.Sculpture.ManagedEntity/TableName.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("Norderio.Sculpture.ManagedEntity/TableName.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[CategoryResource("Norderio.Sculpture.ManagedEntity/TableName.Category", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public string TableName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads come straight from the field. The value seen here is the one the handler
				// last stored.
				return this.tableNamePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Writes go through the handler so the store records the change and raises its
				// events. Assigning tableNamePropertyStorage directly would bypass both.
				TableNamePropertyHandler.Instance.SetValue(this, value);
			}
		}
			#endregion
			#region IsReadOnly

		/// <summary>
		/// Storage for IsReadOnly.
		/// </summary>
		private bool isReadOnlyPropertyStorage;

		/// <summary>
		/// IsReadOnly domain property Id.
		/// </summary>
		public static readonly global::System.Guid IsReadOnlyDomainPropertyId = new global::System.Guid(0xB479C158U, 0x6B54, 0x469D, 0x83, 0x25, 0x0A, 0x4F, 0x7C, 0xF1, 0x86, 0x18);

		/// <summary>
		/// Gets or sets the value of the IsReadOnly property.
		/// </summary>
		[DomainObjectId("b479c158-6b54-469d-8325-0a4f7cf18618")]
		[DescriptionResource("Norderio.Sculpture.ManagedEntity/IsReadOnly.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("Norderio.Sculpture.ManagedEntity/IsReadOnly.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[CategoryResource("Norderio.Sculpture.ManagedEntity/IsReadOnly.Category", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public bool IsReadOnly
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.isReadOnlyPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Goes through the handler for the same reason as TableName. A direct field write
				// would not be recorded by the store.
				IsReadOnlyPropertyHandler.Instance.SetValue(this, value);
			}
		}
			#endregion
			#region DefaultQueryType

		/// <summary>
		/// Storage for DefaultQueryType.
		/// </summary>
		private global::Norderio.Sculpture.QueryType defaultQueryTypePropertyStorage = global::Norderio.Sculpture.QueryType.InlineQueries;

		/// <summary>
		/// DefaultQueryType domain property Id.
		/// </summary>
		public static readonly global::System.Guid DefaultQueryTypeDomainPropertyId = new global::System.Guid(0x63C1B024U, 0x30DD, 0x4441, 0xBC, 0x37, 0xE2, 0x11, 0x2C, 0x39, 0x0F, 0xD0);

		/// <summary>
		/// Gets or sets the value of the DefaultQueryType property.
		/// </summary>
		[DomainObjectId("63c1b024-30dd-4441-bc37-e2112c390fd0")]
		[DescriptionResource("Norderio.Sculpture.ManagedEntity/DefaultQueryType.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("Norderio.Sculpture.ManagedEntity/DefaultQueryType.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[CategoryResource("Norderio.Sculpture.ManagedEntity/DefaultQueryType.Category", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[System.ComponentModel.DefaultValue(global::Norderio.Sculpture.QueryType.InlineQueries)]
		public global::Norderio.Sculpture.QueryType DefaultQueryType
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.defaultQueryTypePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Uses the handler like the other setters. The field starts at InlineQueries,
				// which matches the DefaultValue attribute, and the two must be changed together.
				DefaultQueryTypePropertyHandler.Instance.SetValue(this, value);
			}
		}
			#endregion
			#region EntityType

		/// <summary>
		/// Storage for EntityType.
		/// </summary>
		private global::Norderio.Sculpture.ManagedEntityType entityTypePropertyStorage = global::Norderio.Sculpture.ManagedEntityType.Table;

		/// <summary>
		/// EntityType domain property Id.
		/// </summary>
		public static readonly global::System.Guid EntityTypeDomainPropertyId = new global::System.Guid(0xBEAD8EFDU, 0x13A4, 0x44B2, 0xA2, 0x68, 0xD4, 0x92, 0xE8, 0xEB, 0x92, 0xFD);

		/// <summary>
		/// Gets or sets the value of the EntityType property.
		/// </summary>
		[DomainObjectId("bead8efd-13a4-44b2-a268-d492e8eb92fd")]
		[DescriptionResource("Norderio.Sculpture.ManagedEntity/EntityType.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("Norderio.Sculpture.ManagedEntity/EntityType.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[CategoryResource("Norderio.Sculpture.ManagedEntity/EntityType.Category", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[System.ComponentModel.DefaultValue(global::Norderio.Sculpture.ManagedEntityType.Table)]
		public global::Norderio.Sculpture.ManagedEntityType EntityType
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The field starts at Table, matching the DefaultValue attribute. That attribute
				// tells the property grid which value counts as unchanged.
				return this.entityTypePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Changing EntityType to View or StoredProcedure succeeds here. The read-only and
				// relation rules are enforced only later, by ValidateNulls.
				EntityTypePropertyHandler.Instance.SetValue(this, value);
			}
		}
			#endregion
		#endregion

		#region Links to opposite ends

		/// <summary>
		/// Get the Members collection.
		/// </summary>
		public virtual Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.ManagedMember> Members
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// A new collection is built on each call. It is a view over the current links, not
				// a cached list, so adding or removing through it changes the links themselves.
				return new Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.ManagedMember>(this, ManagedEntityHasMembers.ManagedEntityDomainRoleId);
			}
		}

		/// <summary>
		/// Get the StandardMethods collection.
		/// </summary>
		public virtual Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.StandardMethod> StandardMethods
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return new Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.StandardMethod>(this, ManagedEntityHasStandardMethods.ManagedEntityDomainRoleId);
			}
		}

		/// <summary>
		/// Get the CustomMethods collection.
		/// </summary>
		public virtual Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.Method> CustomMethods
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return new Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.Method>(this, ManagedEntityHasCustomMethods.ManagedEntityDomainRoleId);
			}
		}
		#endregion

		#region Customize configuration support

		/// <summary>
		/// Determines whether the specified element can merge another element.
		/// </summary>
		/// <param name="rootElement">The candidate root element to be merged.</param>
		/// <param name="elementGroupPrototype">The prototype element group.</param>
		/// <returns>True if elementGroupPrototype is of type ManagedMember, Method or StandardMethod;
		/// otherwise, calls the base class implementation of CanMerge().</returns>
		protected override bool CanMerge(global::Microsoft.VisualStudio.Modeling.ProtoElementBase rootElement, global::Microsoft.VisualStudio.Modeling.ElementGroupPrototype elementGroupPrototype)
		{
			// A null prototype throws at once, even when rootElement alone would have been enough
			// to decide.
			if (elementGroupPrototype == null) throw new global::System.ArgumentNullException("elementGroupPrototype");
			// With no root element, the decision is left to the base class.
			if (rootElement != null)
			{
				// IsDerivedFrom also matches subclasses, so subclasses of ManagedMember, Method or
				// StandardMethod are accepted too. The checks must stay in step with MergeRelate
				// and MergeDisconnect, or an accepted element would reach the base handlers.
				global::Microsoft.VisualStudio.Modeling.DomainClassInfo rootElementInfo = this.Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
				if (rootElementInfo.IsDerivedFrom(global::Norderio.Sculpture.ManagedMember.DomainClassId))
				{
					return true;
				}
				if (rootElementInfo.IsDerivedFrom(global::Norderio.Sculpture.Method.DomainClassId))
				{
					return true;
				}
				if (rootElementInfo.IsDerivedFrom(global::Norderio.Sculpture.StandardMethod.DomainClassId))
				{
					return true;
				}
			}
			return base.CanMerge(rootElement, elementGroupPrototype);
		}

		/// <summary>
		/// Performs post-merge relation resolution if sourceElement is of type ManagedMember, Method or StandardMethod;
		/// otherwise, calls the base class implementation of MergeRelate().
		/// </summary>
		/// <param name="sourceElement">The source elements</param>
		/// <param name="elementGroup">The element group of the merge</param>
		protected override void MergeRelate(global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement, global::Microsoft.VisualStudio.Modeling.ElementGroup elementGroup)
		{
			// Null is rejected before any type test, so a null never reaches the base merge.
			if (sourceElement == null) throw new global::System.ArgumentNullException("sourceElement");
			ManagedMember sourceManagedMember = sourceElement as ManagedMember;
			// The type tests run in a fixed order, and each match returns at once. An element that
			// is both a Method and a StandardMethod is added to CustomMethods, not
			// StandardMethods.
			if (sourceManagedMember != null)
			{
				// Adding to the collection creates the ManagedEntityHasMembers link inside the
				// current store transaction.
				this.Members.Add(sourceManagedMember);
				return;
			}
			Method sourceMethod = sourceElement as Method;
			if (sourceMethod != null)
			{
				this.CustomMethods.Add(sourceMethod);
				return;
			}
			StandardMethod sourceStandardMethod = sourceElement as StandardMethod;
			if (sourceStandardMethod != null)
			{
				this.StandardMethods.Add(sourceStandardMethod);
				return;
			}
			// Any other element type falls through to the base merge, which keeps the Entity's own
			// merge targets working.
			base.MergeRelate(sourceElement, elementGroup);
		}

		/// <summary>
		/// Performs pre-merge disconnection if sourceElement is of type ManagedMember, Method or StandardMethod;
		/// otherwise, calls the base class implementation of MergeDisconnect().
		/// </summary>
		/// <param name="sourceElement">The source element to disconnect from the merge.</param>
		protected override void MergeDisconnect(global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement)
		{
			// The same null check as MergeRelate. A null never reaches the base disconnect.
			if (sourceElement == null) throw new global::System.ArgumentNullException("sourceElement");
			ManagedMember sourceManagedMember = sourceElement as ManagedMember;
			if (sourceManagedMember != null)
			{
				// GetLinks can return more than one link between the same pair, and every one of
				// them is removed.
				foreach (ManagedEntityHasMembers link in ManagedEntityHasMembers.GetLinks(this, sourceManagedMember))
				{
					// Both role ids are passed so the delete does not spread to the entity or the
					// element. Only the link goes, and the element survives to be merged somewhere
					// else.
					link.Delete(ManagedEntityHasMembers.ManagedEntityDomainRoleId, ManagedEntityHasMembers.ManagedMemberDomainRoleId);
				}
				return;
			}
			Method sourceMethod = sourceElement as Method;
			if (sourceMethod != null)
			{
				foreach (ManagedEntityHasCustomMethods link in ManagedEntityHasCustomMethods.GetLinks(this, sourceMethod))
				{
					link.Delete(ManagedEntityHasCustomMethods.ManagedEntityDomainRoleId, ManagedEntityHasCustomMethods.MethodDomainRoleId);
				}
				return;
			}
			StandardMethod sourceStandardMethod = sourceElement as StandardMethod;
			if (sourceStandardMethod != null)
			{
				foreach (ManagedEntityHasStandardMethods link in ManagedEntityHasStandardMethods.GetLinks(this, sourceStandardMethod))
				{
					link.Delete(ManagedEntityHasStandardMethods.ManagedEntityDomainRoleId, ManagedEntityHasStandardMethods.StandardMethodDomainRoleId);
				}
				return;
			}
			base.MergeDisconnect(sourceElement);
		}
		#endregion

		#region Validation Rules
		/// <summary>
		/// This method is called by the framework from the public ValidationController.Validate() method.
		/// It checks the table name, the primary keys, the read-only setting and the relations of the entity.
		/// </summary>
		/// <param name="context">The validation context</param>
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu)]
		public override void ValidateNulls(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
			base.ValidateNulls(context);
			// Base checks run first, so their errors are listed before the ones logged here.
			if(TableName == string.Empty)
			{
				// Only an exact empty string is logged. The storage starts as string.Empty, so a
				// new entity reports this error until it is given a name.
				context.LogError("The Property 'TableName' does not allow Null", "Null Error", new global::Microsoft.VisualStudio.Modeling.ModelElement[]{this});
			}
			// A read-only entity may have no primary key. A writable one needs at least one member
			// marked PrimaryKey, so an entity with no members fails.
			if(!HasPrimaryKey() && IsReadOnly == false)
			{
				context.LogError("The Entity Has not Primary keys", "Primary Key Error", new global::Microsoft.VisualStudio.Modeling.ModelElement[]{this});
			}
			// Views and stored procedures must have IsReadOnly set. Because the key check above is
			// also skipped when read-only, a valid view needs no key.
			if((EntityType == ManagedEntityType.View || EntityType == ManagedEntityType.StoredProcedure) && IsReadOnly == false)
			{
				context.LogError("the views or stored procedures entities must be Read Only", "Primary Key Error", new global::Microsoft.VisualStudio.Modeling.ModelElement[]{this});
			}
			if(EntityType == ManagedEntityType.StoredProcedure)
			{
				// Only the first StandardMethod whose Type is exactly "GetAll" is examined,
				// because of the break. If no such method exists, nothing is logged. The
				// comparison is case-sensitive.
				foreach (StandardMethod method in this.StandardMethods)
				{
					if (method.Type == "GetAll")
					{
						if (method.QueryType != QueryType.StoredProcedures)
							context.LogError("the views or stored procedures entities must be Read Only", "Primary Key Error", new global::Microsoft.VisualStudio.Modeling.ModelElement[]{this});
						break;
					}
				}
			}
			// For views and stored procedures, a relation in either direction, whether a parent or
			// a child, logs an error. This runs only during validation on Open, Save or Menu, so
			// it does not block setting EntityType.
			if((EntityType == ManagedEntityType.StoredProcedure || EntityType == ManagedEntityType.View))
			{
				if(Parents.Count > 0 || Childs.Count > 0)
				{
					context.LogError("Can not change the Entity Type because it is already has relations, drop relations first", "Primary Key Error", new global::Microsoft.VisualStudio.Modeling.ModelElement[]{this});
				}
			}
		}
		private bool HasPrimaryKey()
		{
			// Returns on the first key member found. Composite keys do not need every member
			// marked.
			foreach (var member in Members)
			{
				if (member.PrimaryKey)
					return true;
			}
			return false;
		}
		#endregion

		#region Property handlers
		#region TableName

		/// <summary>
		/// Provides access for property TableName over instances of type ManagedEntity.
		/// </summary>
		internal sealed class TableNamePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::Norderio.Sculpture.ManagedEntity, global::System.String>
		{
			/// <summary>
			/// The constructor is private, so the static Instance is the only handler. The property
			/// setter always reaches it through Instance.
			/// </summary>
			private TableNamePropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// The single instance of the TableName property handler.
			/// </summary>
			public static readonly TableNamePropertyHandler Instance = new TableNamePropertyHandler();

			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// This must equal TableNameDomainPropertyId and the DomainObjectId on
					// TableName. The store uses this id to match the handler to the property.
					return ManagedEntity.TableNameDomainPropertyId;
				}
			}

			/// <summary>
			/// Gets the value for the TableName property.
			/// </summary>
			public sealed override string GetValue(global::Norderio.Sculpture.ManagedEntity element)
			{
				// A null element is rejected here, before any field access.
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.tableNamePropertyStorage;
			}

			/// <summary>
			/// Stores the new value for the TableName property.
			/// </summary>
			public sealed override void SetValue(global::Norderio.Sculpture.ManagedEntity element, string newValue)
			{
				// The null check comes before GetValue, so the exception always names the element
				// argument.
				if (element == null) throw new global::System.ArgumentNullException("element");
				string oldValue = this.GetValue(element);
				// String != compares values, so assigning an equal string raises no change events
				// and records nothing in the store.
				if (newValue != oldValue)
				{
					// ValueChanging fires before the field is written and ValueChanged fires
					// after. Handlers of the first event still read the old value through
					// GetValue.
					this.ValueChanging(element, oldValue, newValue);
					element.tableNamePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion
		#region IsReadOnly

		/// <summary>
		/// Provides access for property IsReadOnly over instances of type ManagedEntity.
		/// </summary>
		internal sealed class IsReadOnlyPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::Norderio.Sculpture.ManagedEntity, global::System.Boolean>
		{
			private IsReadOnlyPropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// The single instance of the IsReadOnly property handler.
			/// </summary>
			public static readonly IsReadOnlyPropertyHandler Instance = new IsReadOnlyPropertyHandler();

			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return ManagedEntity.IsReadOnlyDomainPropertyId;
				}
			}

			/// <summary>
			/// Gets the value for the IsReadOnly property.
			/// </summary>
			public sealed override bool GetValue(global::Norderio.Sculpture.ManagedEntity element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.isReadOnlyPropertyStorage;
			}

			/// <summary>
			/// Stores the new value for the IsReadOnly property.
			/// </summary>
			public sealed override void SetValue(global::Norderio.Sculpture.ManagedEntity element, bool newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				bool oldValue = this.GetValue(element);
				// An unchanged bool is skipped, so setting the same value twice records one change
				// at most.
				if (newValue != oldValue)
				{
					// The same order applies here: the field changes only between the two
					// notifications.
					this.ValueChanging(element, oldValue, newValue);
					element.isReadOnlyPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion
		#region DefaultQueryType

		/// <summary>
		/// Provides access for property DefaultQueryType over instances of type ManagedEntity.
		/// </summary>
		internal sealed class DefaultQueryTypePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::Norderio.Sculpture.ManagedEntity, global::Norderio.Sculpture.QueryType>
		{
			private DefaultQueryTypePropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// The single instance of the DefaultQueryType property handler.
			/// </summary>
			public static readonly DefaultQueryTypePropertyHandler Instance = new DefaultQueryTypePropertyHandler();

			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return ManagedEntity.DefaultQueryTypeDomainPropertyId;
				}
			}

			/// <summary>
			/// Gets the value for the DefaultQueryType property.
			/// </summary>
			public sealed override global::Norderio.Sculpture.QueryType GetValue(global::Norderio.Sculpture.ManagedEntity element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.defaultQueryTypePropertyStorage;
			}

			/// <summary>
			/// Stores the new value for the DefaultQueryType property.
			/// </summary>
			public sealed override void SetValue(global::Norderio.Sculpture.ManagedEntity element, global::Norderio.Sculpture.QueryType newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				global::Norderio.Sculpture.QueryType oldValue = this.GetValue(element);
				// Enum values are compared numerically. Casting an undefined integer to QueryType
				// would still be stored, because no range check is made.
				if (newValue != oldValue)
				{
					// The change notifications wrap the write in the same order as the other
					// handlers.
					this.ValueChanging(element, oldValue, newValue);
					element.defaultQueryTypePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion
		#region EntityType

		/// <summary>
		/// Provides access for property EntityType over instances of type ManagedEntity.
		/// </summary>
		internal sealed class EntityTypePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::Norderio.Sculpture.ManagedEntity, global::Norderio.Sculpture.ManagedEntityType>
		{
			private EntityTypePropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// The single instance of the EntityType property handler.
			/// </summary>
			public static readonly EntityTypePropertyHandler Instance = new EntityTypePropertyHandler();

			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return ManagedEntity.EntityTypeDomainPropertyId;
				}
			}

			/// <summary>
			/// Gets the value for the EntityType property.
			/// </summary>
			public sealed override global::Norderio.Sculpture.ManagedEntityType GetValue(global::Norderio.Sculpture.ManagedEntity element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.entityTypePropertyStorage;
			}

			/// <summary>
			/// Stores the new value for the EntityType property.
			/// </summary>
			public sealed override void SetValue(global::Norderio.Sculpture.ManagedEntity element, global::Norderio.Sculpture.ManagedEntityType newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				global::Norderio.Sculpture.ManagedEntityType oldValue = this.GetValue(element);
				// As with the other handlers, the field is written only when the value differs.
				if (newValue != oldValue)
				{
					// Listeners on the changing event still see the old EntityType through
					// GetValue.
					this.ValueChanging(element, oldValue, newValue);
					element.entityTypePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion
		#endregion
	}
	#endregion

}
