namespace Norderio.Sculpture
{
	/// <summary>
	/// A directed link from a DataContract (role order 0, property "Entities") to an Entity (role
	/// order 1, property "DataContracts"). Both roles are ZeroMany, so a contract may map to many
	/// entities and an entity to many contracts. Nothing here stops two links from joining the same
	/// pair, which is why GetLinks returns a list.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainRelationship]
	[System.CLSCompliant(true)]
	[System.Diagnostics.DebuggerDisplay("{GetType().Name,nq} (Name = {namePropertyStorage})")]
	[Microsoft.VisualStudio.Modeling.Validation.ValidationState(Microsoft.VisualStudio.Modeling.Validation.ValidationState.Enabled)]
	[Microsoft.VisualStudio.Modeling.DomainObjectId("1d544b88-341c-4d3d-af94-db8131f72d4a")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.EntityDataContractTranslator.DisplayName"
	, typeof(global::Norderio.Sculpture.SculptureDomainModel)
	, "Norderio.Sculpture.GeneratedCode.DomainModelResx"
	)]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.EntityDataContractTranslator.Description"
	, typeof(global::Norderio.Sculpture.SculptureDomainModel)
	, "Norderio.Sculpture.GeneratedCode.DomainModelResx"
	)]
	public class EntityDataContractTranslator : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructors, domain class Id
		/// <summary>
		/// EntityDataContractTranslator domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x1D544B88,0x341C,0x4D3D,0xAF,0x94,0xDB,0x81,0x31,0xF7,0x2D,0x4A);

		/// <summary>
		/// Creates a new <see cref="global::Norderio.Sculpture.EntityDataContractTranslator"/> ElementLink between two Model Elements.
		/// </summary>
		/// <param name="source">The source <see cref="global::Norderio.Sculpture.DataContract"/> element.</param>
		/// <param name="target">The target <see cref="global::Norderio.Sculpture.Entity"/> element.</param>
		public EntityDataContractTranslator(global::Norderio.Sculpture.DataContract source, global::Norderio.Sculpture.Entity target)
            : base((source == null ? null : source.Partition), new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] { new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::Norderio.Sculpture.EntityDataContractTranslator.DataContractDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::Norderio.Sculpture.EntityDataContractTranslator.EntityDomainRoleId, target) }, null)
        {
		}

		/// <summary>
		/// A constructor that's called when using InfoStructure.
		/// </summary>
		/// <param name="store">Store where the relationship lives.</param>
		/// <param name="roleAssignments">The role assignments for the new <see cref="global::Norderio.Sculpture.EntityDataContractTranslator"/> ElementLink.</param>
		public EntityDataContractTranslator(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this((store == null ? null : store.DefaultPartition), roleAssignments, null)
		{
		}

		/// <summary>
		/// A constructor that's called when using InfoStructure.
		/// </summary>
		/// <param name="store">Store where the relationship lives.</param>
		/// <param name="roleAssignments">The role assignments for the new <see cref="global::Norderio.Sculpture.EntityDataContractTranslator"/> ElementLink.</param>
		/// <param name="propertyAssignments">Property assignments for the new ElementLink.</param>
		public EntityDataContractTranslator(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null ? null : store.DefaultPartition), roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// A constructor that's called when using InfoStructure.
		/// </summary>
		/// <param name="partition">Partition where the relationship lives.</param>
		/// <param name="roleAssignments">The role assignments for the new <see cref="global::Norderio.Sculpture.EntityDataContractTranslator"/> ElementLink.</param>
		public EntityDataContractTranslator(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// A constructor that's called when using InfoStructure.
		/// </summary>
		/// <param name="partition">Partition where the relationship lives.</param>
		/// <param name="roleAssignments">The role assignments for the new <see cref="global::Norderio.Sculpture.EntityDataContractTranslator"/> ElementLink.</param>
		/// <param name="propertyAssignments">Property assignments for the new ElementLink.</param>
		public EntityDataContractTranslator(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion

		#region Role navigation properties and role Ids

		#region DataContract

		/// <summary>
		/// DomainRole 'DataContract'.
		/// </summary>
		public static readonly global::System.Guid DataContractDomainRoleId = new global::System.Guid(0x41363BC8,0x9672,0x4C32,0x99,0x92,0xEE,0xE1,0x3A,0x69,0xB0,0xEF);

		/// <summary>
		/// DataContract.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("41363bc8-9672-4c32-9992-eee13a69b0ef")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole((global::Microsoft.VisualStudio.Modeling.DomainRoleOrder)(0), PropertyName="Entities", PropertyDisplayNameKey="Norderio.Sculpture.EntityDataContractTranslator/DataContract.PropertyDisplayName", Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.EntityDataContractTranslator/DataContract.DisplayName"
		, typeof(global::Norderio.Sculpture.SculptureDomainModel)
		, "Norderio.Sculpture.GeneratedCode.DomainModelResx"
		)]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.EntityDataContractTranslator/DataContract.Description"
		, typeof(global::Norderio.Sculpture.SculptureDomainModel)
		, "Norderio.Sculpture.GeneratedCode.DomainModelResx"
		)]
		public virtual global::Norderio.Sculpture.DataContract DataContract
		{
			// The getter reads the role player from the store on every call rather than caching
			// it, so it reflects role changes made through SetRolePlayer or by another link
			// operation.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The cast assumes the DataContract role is always played by a DataContract. The
				// constructors accept arbitrary role assignments, so that assumption rests on
				// whoever builds the link.
				return ((global::Norderio.Sculpture.DataContract)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::Norderio.Sculpture.EntityDataContractTranslator.DataContractDomainRoleId)));
			}

			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Setting the role player reconnects this link to another DataContract inside the
				// current store transaction. Changing it outside a transaction is refused by the
				// modeling store.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::Norderio.Sculpture.EntityDataContractTranslator.DataContractDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets a collection of <see cref="global::Norderio.Sculpture.DataContract"/> instances referenced through the <see cref="global::Norderio.Sculpture.EntityDataContractTranslator.DataContract"/> relationship.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.DataContract> GetDataContracts(global::Norderio.Sculpture.Entity element)
		{
			// The collection is keyed by the Entity role id: starting from an entity, it walks
			// links where that entity is the Entity end and yields the DataContract at the
			// opposite end.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.DataContract>(element, global::Norderio.Sculpture.EntityDataContractTranslator.EntityDomainRoleId);
		}
		#endregion

		#region Entity

		/// <summary>
		/// DomainRole 'Entity'.
		/// </summary>
		public static readonly global::System.Guid EntityDomainRoleId = new global::System.Guid(0x1F646966,0xE66A,0x4D34,0xBE,0x72,0x1C,0xF8,0xB7,0xD7,0xD7,0x31);

		/// <summary>
		/// Entity.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("1f646966-e66a-4d34-be72-1cf8b7d7d731")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole((global::Microsoft.VisualStudio.Modeling.DomainRoleOrder)(1), PropertyName="DataContracts", PropertyDisplayNameKey="Norderio.Sculpture.EntityDataContractTranslator/Entity.PropertyDisplayName", Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.EntityDataContractTranslator/Entity.Description"
		, typeof(global::Norderio.Sculpture.SculptureDomainModel)
		, "Norderio.Sculpture.GeneratedCode.DomainModelResx"
		)]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.EntityDataContractTranslator/Entity.DisplayName"
		, typeof(global::Norderio.Sculpture.SculptureDomainModel)
		, "Norderio.Sculpture.GeneratedCode.DomainModelResx"
		)]
		public virtual global::Norderio.Sculpture.Entity Entity
		{
			// Like DataContract, this getter reads the store each time, so Validate sees the
			// current entity even after reconnection.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// A null result means no Entity role player is set. Validate dereferences this
				// value without a check.
				return ((global::Norderio.Sculpture.Entity)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::Norderio.Sculpture.EntityDataContractTranslator.EntityDomainRoleId)));
			}

			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Reassigning the entity moves the link, and therefore which SculptureModel
				// validates it, to the new entity's model.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::Norderio.Sculpture.EntityDataContractTranslator.EntityDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets a collection of <see cref="global::Norderio.Sculpture.Entity"/> instances referenced through the <see cref="global::Norderio.Sculpture.EntityDataContractTranslator.Entity"/> relationship.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.Entity> GetEntities(global::Norderio.Sculpture.DataContract element)
		{
			// Keyed by the DataContract role id: from a data contract it yields every Entity
			// linked through this relationship, one entry per link, so duplicate links give
			// duplicate entries.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.Entity>(element, global::Norderio.Sculpture.EntityDataContractTranslator.DataContractDomainRoleId);
		}
		#endregion
		#endregion

		#region Domain Properties

		#region Name

		/// <summary>
		/// NameDomainPropertyId, return the Id of the Name domain property.
		/// </summary>
		public static readonly global::System.Guid NameDomainPropertyId = new global::System.Guid(0xBCF2B50A,0xA8F3,0x4D6C,0xB4,0x15,0x97,0x40,0xCD,0x0A,0x38,0xDA);

		/// <summary>
		/// Storage for Name.
		/// </summary>
		private string namePropertyStorage = string.Empty;


		/// <summary>
		/// Name.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.ElementName]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("bcf2b50a-a8f3-4d6c-b415-9740cd0a38da")]
		[global::Microsoft.VisualStudio.Modeling.Design.CategoryResource("Norderio.Sculpture.EntityDataContractTranslator/Name.Category"
		, typeof(global::Norderio.Sculpture.SculptureDomainModel)
		, "Norderio.Sculpture.GeneratedCode.DomainModelResx"
		)]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.EntityDataContractTranslator/Name.Description"
		, typeof(global::Norderio.Sculpture.SculptureDomainModel)
		, "Norderio.Sculpture.GeneratedCode.DomainModelResx"
		)]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.EntityDataContractTranslator/Name.DisplayName"
		, typeof(global::Norderio.Sculpture.SculptureDomainModel)
		, "Norderio.Sculpture.GeneratedCode.DomainModelResx"
		)]
		public string Name
		{
			// Returns the backing field directly. A new link starts with string.Empty, not null.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.namePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// All writes go through the handler so the store records the change for undo,
				// rules and events. Assigning namePropertyStorage directly would bypass those.
				global::Norderio.Sculpture.EntityDataContractTranslator.NamePropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// DomainProperty PropertyHandler field.
		/// </summary>
		internal sealed class NamePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::Norderio.Sculpture.EntityDataContractTranslator, string>
		{
			/// <summary>
			/// Private so that the single shared Instance is the only handler for this property.
			/// </summary>
			private NamePropertyHandler()
			{
			}

			/// <summary>
			/// The Id of the domain property handled by this handler.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[System.Diagnostics.DebuggerStepThrough]
				get
				{
					// Must match NameDomainPropertyId, which also matches the DomainObjectId
					// attribute on Name, or the store would attribute changes to the wrong
					// property.
					return global::Norderio.Sculpture.EntityDataContractTranslator.NameDomainPropertyId;
				}
			}

			/// <summary>
			/// Gets the value of a domain property from the 'namePropertyStorage' field of the instance. 
			/// </summary>
			/// <param name = "element">The element who's 'namePropertyStorage' field to get.</param>
			/// <returns>The value of the property.</returns>
			public sealed override string GetValue(global::Norderio.Sculpture.EntityDataContractTranslator element)
			{
				// A null element is rejected before the field read, so callers get
				// ArgumentNullException rather than NullReferenceException.
				if (element is null)
					throw new global::System.ArgumentNullException("element");
				return element.namePropertyStorage;
			}

			/// <summary>
			/// Sets the value of a domain property from the 'namePropertyStorage' field of the instance. 
			/// </summary>
			/// <param name = "element">The element whose 'namePropertyStorage' field to set.</param>
			/// <param name="newValue">The new value.</param>
			public sealed override void SetValue(global::Norderio.Sculpture.EntityDataContractTranslator element, string newValue)
			{
				if (element is null)
					throw new global::System.ArgumentNullException("element");
				// Reads the old value through GetValue so the same null check and storage apply.
				string oldValue = GetValue(element);
				// String equality by value: assigning the same text raises no events and records
				// no change. Null and string.Empty count as different, so setting null over the
				// empty default does fire.
				if (newValue != oldValue)
				{
					// The order is fixed: ValueChanging must see the old stored value, the field
					// is written, then ValueChanged reports both. Swapping these would give
					// listeners an inconsistent view.
					ValueChanging(element, oldValue, newValue);
					element.namePropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
			/// <summary>
			/// A statically-cached instance of the handler.
			/// </summary>
			public static readonly NamePropertyHandler Instance = new NamePropertyHandler();

		}

		#endregion

		#region ExternProps

		/// <summary>
		/// ExternPropsDomainPropertyId, return the Id of the ExternProps domain property.
		/// </summary>
		public static readonly global::System.Guid ExternPropsDomainPropertyId = new global::System.Guid(0xEDEEF210,0xC7CC,0x4EEF,0xA2,0xE8,0xEA,0x7E,0x62,0xD3,0x23,0x4C);

		/// <summary>
		/// Storage for ExternProps.
		/// </summary>
		private string externPropsPropertyStorage = string.Empty;


		/// <summary>
		/// ExternProps.
		/// </summary>
		[global::System.ComponentModel.ReadOnly(true)]
		[global::System.ComponentModel.Browsable(false)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("edeef210-c7cc-4eef-a2e8-ea7e62d3234c")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.EntityDataContractTranslator/ExternProps.Description"
		, typeof(global::Norderio.Sculpture.SculptureDomainModel)
		, "Norderio.Sculpture.GeneratedCode.DomainModelResx"
		)]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.EntityDataContractTranslator/ExternProps.DisplayName"
		, typeof(global::Norderio.Sculpture.SculptureDomainModel)
		, "Norderio.Sculpture.GeneratedCode.DomainModelResx"
		)]
		public string ExternProps
		{
			// ExternProps is marked ReadOnly and not Browsable, so it is hidden from the property
			// grid. Code can still write it through the setter below.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.externPropsPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Writes go through the handler for the same change tracking as Name.
				global::Norderio.Sculpture.EntityDataContractTranslator.ExternPropsPropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// DomainProperty PropertyHandler field.
		/// </summary>
		internal sealed class ExternPropsPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::Norderio.Sculpture.EntityDataContractTranslator, string>
		{
			/// <summary>
			/// Private constructor, with the shared Instance as the only handler.
			/// </summary>
			private ExternPropsPropertyHandler()
			{
			}

			/// <summary>
			/// The Id of the domain property handled by this handler.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[System.Diagnostics.DebuggerStepThrough]
				get
				{
					// Must equal ExternPropsDomainPropertyId, the id the store uses for this
					// property.
					return global::Norderio.Sculpture.EntityDataContractTranslator.ExternPropsDomainPropertyId;
				}
			}

			/// <summary>
			/// Gets the value of a domain property from the 'externPropsPropertyStorage' field of the instance. 
			/// </summary>
			/// <param name = "element">The element who's 'externPropsPropertyStorage' field to get.</param>
			/// <returns>The value of the property.</returns>
			public sealed override string GetValue(global::Norderio.Sculpture.EntityDataContractTranslator element)
			{
				// Rejects a null element with ArgumentNullException.
				if (element is null)
					throw new global::System.ArgumentNullException("element");
				return element.externPropsPropertyStorage;
			}

			/// <summary>
			/// Sets the value of a domain property from the 'externPropsPropertyStorage' field of the instance. 
			/// </summary>
			/// <param name = "element">The element whose 'externPropsPropertyStorage' field to set.</param>
			/// <param name="newValue">The new value.</param>
			public sealed override void SetValue(global::Norderio.Sculpture.EntityDataContractTranslator element, string newValue)
			{
				if (element is null)
					throw new global::System.ArgumentNullException("element");
				// Change detection compares old and new text. An identical value is a no-op with
				// no events.
				string oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					// Changing, then the write, then Changed. This is the same order as the Name
					// handler.
					ValueChanging(element, oldValue, newValue);
					element.externPropsPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
			/// <summary>
			/// A statically-cached instance of the handler.
			/// </summary>
			public static readonly ExternPropsPropertyHandler Instance = new ExternPropsPropertyHandler();

		}

		#endregion
		#endregion

		#region Links from DomainClass
		/// <summary>
		/// Returns a read-only list of links to <see cref="global::Norderio.Sculpture.EntityDataContractTranslator"/> instances targeting an instance of <see cref="global::Norderio.Sculpture.DataContract"/>.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::Norderio.Sculpture.EntityDataContractTranslator> GetLinksToEntities(global::Norderio.Sculpture.DataContract dataContractInstance)
		{
			// Returns the links themselves, not the entities, so callers can read Name or
			// ExternProps or delete individual links.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.EntityDataContractTranslator>(dataContractInstance, global::Norderio.Sculpture.EntityDataContractTranslator.DataContractDomainRoleId);
		}

		/// <summary>
		/// Returns a read-only list of links to <see cref="Norderio.Sculpture.EntityDataContractTranslator"/> instances targeting an instance of <see cref="Norderio.Sculpture.Entity"/>.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::Norderio.Sculpture.EntityDataContractTranslator> GetLinksToDataContracts(global::Norderio.Sculpture.Entity entityInstance)
		{
			// Gives every link in which this entity plays the Entity role, whichever data contract
			// is on the other end.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.EntityDataContractTranslator>(entityInstance, global::Norderio.Sculpture.EntityDataContractTranslator.EntityDomainRoleId);
		}
		#endregion

		#region Role (re)Population, and static GetLinksToXXX methods
	
		/// <summary>
		/// Returns a read-only list of links from instances of <see cref="global::Norderio.Sculpture.DataContract"/> to instances of <see cref="global::Norderio.Sculpture.Entity"/>.
		/// </summary>
		/// <param name="source">An instance of <see cref="global::Norderio.Sculpture.DataContract"/> to use as a source.</param>
		/// <param name="target">An instance of <see cref="global::Norderio.Sculpture.Entity"/> to use as a target.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::Norderio.Sculpture.EntityDataContractTranslator> GetLinks(global::Norderio.Sculpture.DataContract source, global::Norderio.Sculpture.Entity target)
		{
			// Collects every match rather than stopping at the first, since the ZeroMany roles
			// allow several links between the same pair.
			global::System.Collections.Generic.List<global::Norderio.Sculpture.EntityDataContractTranslator> storage = new global::System.Collections.Generic.List<global::Norderio.Sculpture.EntityDataContractTranslator>();
			global::System.Collections.Generic.IList<global::Norderio.Sculpture.EntityDataContractTranslator> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.EntityDataContractTranslator>(source, global::Norderio.Sculpture.EntityDataContractTranslator.DataContractDomainRoleId);
			// Only links leaving source are scanned, so the cost grows with the number of links on
			// the data contract.
			foreach (global::Norderio.Sculpture.EntityDataContractTranslator link in links)
			{
				// target is dereferenced for each link, so a null target throws on the first link.
				// If source has no links at all, the result is just an empty list.
				if (target.Equals(link.Entity))
					storage.Add(link);
			}
			// Read-only wrapper over a fresh list. Later model changes do not show up in it.
			return storage.AsReadOnly();
		}

		/// <summary>
		/// Returns an instance of <see cref="global::Norderio.Sculpture.EntityDataContractTranslator"/> if there is one from the given instance of <see cref="global::Norderio.Sculpture.DataContract"/> to a given instance of <see cref="global::Norderio.Sculpture.Entity"/>, otherwise null.
		/// </summary>
		/// <param name="source">An instance of <see cref="global::Norderio.Sculpture.DataContract"/> to use as a source.</param>
		/// <param name="target">An instance of <see cref="global::Norderio.Sculpture.Entity"/> to use as a target.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.EntityDataContractTranslator GetLink(global::Norderio.Sculpture.DataContract source, global::Norderio.Sculpture.Entity target)
		{
			// Scans the same links as GetLinks but stops at the first match. Which link is
			// returned when several join the same pair depends on store order.
			global::System.Collections.Generic.IList<global::Norderio.Sculpture.EntityDataContractTranslator> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.EntityDataContractTranslator>(source, global::Norderio.Sculpture.EntityDataContractTranslator.DataContractDomainRoleId);
			foreach (global::Norderio.Sculpture.EntityDataContractTranslator link in links)
			{
				if (target.Equals(link.Entity))
					return link;
			}
			// Null means no link joins this pair, and it is not an error.
			return null;
		}
		#endregion

		#region Validation/Verification Hooks
		/// <summary>
		/// Validation method for the EntityDataContractTranslator relationship.
		/// </summary>
		/// <param name="context">Validation context.</param>
		[Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(
			  Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open
			| Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save
			| Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu)]
		public virtual void Validate(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
			// Validation is delegated to the model reached through the Entity end. A link without
			// an entity, or whose entity has no SculptureModel, throws NullReferenceException
			// here. The element type tag picks which registered validators run.
			this.Entity.SculptureModel.ExecuteValidators(this, context, Norderio.Sculpture.SerializableTypes.ElementType.EntityDataContractTranslator);
		}
		#endregion
	}
}
