using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;
using Norderio.Sculpture.SerializableTypes;
namespace Norderio.Sculpture
{
	#region Association relationship

	/// <summary>
	/// DomainRelationship Association.</summary>
	[CLSCompliant(true)]
	[DomainObjectId("e6fe14f8-e27a-472a-a703-ca2b304f8454")]
	[DomainRelationship(AllowsDuplicates = true)]
	[DisplayNameResource("Norderio.Sculpture.Association.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DescriptionResource("Norderio.Sculpture.Association.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DebuggerDisplay("{GetType().Name,nq} (Name = {namePropertyStorage})")]
	[ValidationState(ValidationState.Enabled)]
	public class Association : ElementLink
	{

		#region Validation Methods

		/// <summary>
		/// Executes ValidateProperties validators.
		/// </summary>
		[ValidationMethod(ValidationCategories.Menu | ValidationCategories.Save | ValidationCategories.Open)]
		public virtual void Validate(ValidationContext context) {
			// The source entity's model runs the rules, so a link must have a source that belongs
			// to a model by the time it is checked. If the source is null, validation on open,
			// save or menu throws here and does not report a rule failure.
			SourceEntity.SculptureModel.ExecuteValidators(this, context, ElementType.Association);
		}
		#endregion

		#region Storage

		/// <summary>
		/// Starts empty, not null, so a new link reads as having a blank name until one is set.
		/// </summary>
		private string namePropertyStorage = string.Empty;

		/// <summary>
		/// Starts empty, not null. It stays hidden and read-only in the property grid, so it
		/// changes only through code.
		/// </summary>
		private string externPropsPropertyStorage = string.Empty;

		#endregion

		#region Constructors and domain-specific Create methods

		/// <summary>
		/// Creates an instance of Association linking the given source and target entities.
		/// </summary>
		/// <param name="source">Role player for the SourceEntity role.</param>
		/// <param name="target">Role player for the TargetEntity role.</param>
		public Association(Entity source, Entity target)
			: base(source != null ? source.Partition : null,
				new RoleAssignment[] { new RoleAssignment(SourceEntityDomainRoleId, source), new RoleAssignment(TargetEntityDomainRoleId, target) }, null)
		{
		}

		/// <summary>
		/// Create the Association object within the context of the Store package.
		/// </summary>
		/// <param name="store">Store where the instance is to be created.</param>
		/// <param name="roleAssignments">Set of initial role assignments for the new object.</param>
		public Association(Store store, params RoleAssignment[] roleAssignments)
			: base(store != null ? store.DefaultPartition : null, roleAssignments, null)
		{
		}

		/// <summary>
		/// Creates an instance of Association within the given store, initializes roles with the given
		/// initial role players and refreshes the element by executing any property attribute handlers.
		/// The new element is assigned the given newElementId.
		/// See also <see cref="DomainRelationshipInfo.CreateAndInitialize"/> for more details.
		/// </summary>
		/// <param name="store">Store where the instance is to be created.</param>
		/// <param name="roleAssignments">Set of explicit role assignments.</param>
		/// <param name="propertyAssignments">Set of explicit property assignments.</param>
		public Association(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(store != null ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Create the Association object within the context of the Store package.
		/// </summary>
		/// <param name="partition">The partition where the element is to be created.</param>
		/// <param name="roleAssignments">Set of initial role assignments for the new object.</param>
		public Association(Partition partition, params RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// Creates an instance of Association within the given store, initializes roles with the given
		/// initial role players and refreshes the element by executing any property attribute handlers.
		/// The new element is assigned the given newElementId.
		/// See also <see cref="DomainRelationshipInfo.CreateAndInitialize"/> for more details.
		/// </summary>
		/// <param name="partition">The partition where the element is to be created.</param>
		/// <param name="roleAssignments">Set of explicit role assignments.</param>
		/// <param name="propertyAssignments">Set of explicit property assignments.</param>
		public Association(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		#endregion

		#region DomainRole SourceEntity GetSourceEntity

		/// <summary>
		/// Static role accessor.
		/// Returns linked instances of Association pointing
		/// to a given Entity instance in SourceEntity role.
		/// </summary>
		/// <param name="sourceEntityInstance">
		/// Instance of Entity to be used
		/// as the source of Association links.
		/// </param>
		/// <returns>
		/// List of Association links.
		/// </returns>
		[DebuggerStepThrough]
		public static ReadOnlyCollection<Association> GetLinksToTargetEntities(Entity sourceEntityInstance)
		{
			// This returns the link objects, not the entities. Because the relationship allows
			// duplicates, two links between the same pair both appear.
			return DomainRoleInfo.GetElementLinks<Association>(sourceEntityInstance, SourceEntityDomainRoleId);
		}

		/// <summary>
		/// The Entity which is the source for the link.
		/// </summary>
		[DisplayNameResource("Norderio.Sculpture.Association/SourceEntity.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DescriptionResource("Norderio.Sculpture.Association/SourceEntity.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Source, PropertyName = "TargetEntities", PropertyDisplayNameKey = "Norderio.Sculpture.Association/SourceEntity.PropertyDisplayName", Multiplicity = Multiplicity.ZeroMany)]
		[DomainObjectId("f86c5cb9-7954-4217-b065-0156806602a4")]
		public virtual Entity SourceEntity
		{
			[DebuggerStepThrough]
			get
			{
				return (Entity)DomainRoleInfo.GetRolePlayer(this, SourceEntityDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, SourceEntityDomainRoleId, value);
			}
		}

		/// <summary>
		/// Role accessor.
		/// Returns the Entity instances that link
		/// to the given Entity in SourceEntity role.
		/// </summary>
		/// <param name="element">Instance of Entity used
		/// as the target of Association links.
		/// </param>
		/// <returns>
		/// List of linked Entity instances.
		/// </returns>
		[DebuggerStepThrough]
		public static LinkedElementCollection<Entity> GetSourceEntities(Entity element)
		{
			// This is built on the target role, so it yields the entities at the source end of
			// links whose target is element. For example, with links A to C and B to C,
			// GetSourceEntities(C) gives A and B.
			return new LinkedElementCollection<Entity>(element, TargetEntityDomainRoleId);
		}

		#endregion

		#region DomainRole TargetEntity GetTargetEntity

		/// <summary>
		/// Static role accessor.
		/// Returns linked instances of Association pointing
		/// to a given Entity instance in TargetEntity role.
		/// </summary>
		/// <param name="targetEntityInstance">
		/// Instance of Entity to be used
		/// as the target of Association links.
		/// </param>
		/// <returns>
		/// List of Association links.
		/// </returns>
		[DebuggerStepThrough]
		public static ReadOnlyCollection<Association> GetLinksToSourceEntities(Entity targetEntityInstance)
		{
			// This returns every link that ends at targetEntityInstance, duplicates included.
			return DomainRoleInfo.GetElementLinks<Association>(targetEntityInstance, TargetEntityDomainRoleId);
		}

		/// <summary>
		/// The Entity that is the target for the link.
		/// </summary>
		[DomainObjectId("b700d6c2-2e29-4cfe-a1f5-4e2bf34f7b7c")]
		[DomainRole(DomainRoleOrder.Target, PropertyName = "SourceEntities", PropertyDisplayNameKey = "Norderio.Sculpture.Association/TargetEntity.PropertyDisplayName", Multiplicity = Multiplicity.ZeroMany)]
		[DisplayNameResource("Norderio.Sculpture.Association/TargetEntity.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DescriptionResource("Norderio.Sculpture.Association/TargetEntity.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public virtual Entity TargetEntity
		{
			[DebuggerStepThrough]
			get
			{
				return (Entity)DomainRoleInfo.GetRolePlayer(this, TargetEntityDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, TargetEntityDomainRoleId, value);
			}
		}

		/// <summary>
		/// Role accessor.
		/// Returns the Entity instances that the given
		/// Entity links to in SourceEntity role.
		/// </summary>
		/// <param name="element">Instance of Entity used
		/// as the source of Association links.
		/// </param>
		/// <returns>
		/// List of linked Entity instances.
		/// </returns>
		[DebuggerStepThrough]
		public static LinkedElementCollection<Entity> GetTargetEntities(Entity element)
		{
			// This is built on the source role, so it yields the entities at the target end of
			// links from element. For example, with links A to B and A to C, GetTargetEntities(A)
			// gives B and C.
			return new LinkedElementCollection<Entity>(element, SourceEntityDomainRoleId);
		}
		#endregion

		#region Links between source and target

		/// <summary>
		/// Returns the Association links from the given source to the given target.
		/// </summary>
		/// <param name="source">Entity in SourceEntity role.</param>
		/// <param name="target">Entity in TargetEntity role.</param>
		/// <returns>
		/// List of Association links.
		/// </returns>
		[DebuggerStepThrough]
		public static ReadOnlyCollection<Association> GetLinks(Entity source, Entity target)
		{
			// A new list is built on each call. The result is a snapshot and does not track later
			// changes.
			List<Association> result = new List<Association>();
			IList<Association> links = DomainRoleInfo.GetElementLinks<Association>(source, SourceEntityDomainRoleId);
			foreach (Association link in links)
			{
				// target is dereferenced for every link, so a null target throws only when the
				// source has at least one link. With no links, a null target returns an empty
				// list. Equals is called on target and not on the link end, so a link whose target
				// has been cleared is skipped without error.
				if (target.Equals(link.TargetEntity))
				{
					result.Add(link);
				}
			}
			return result.AsReadOnly();
		}

		#endregion

		#region DomainProperty helpers
		#region NamedElement Name DomainProperty helpers

		/// <summary>
		/// The name of the link.
		/// </summary>
		[CategoryResource("Norderio.Sculpture.Association/Name.Category", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("Norderio.Sculpture.Association/Name.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DomainObjectId("84bf2ccc-dcb5-498c-96d8-834ed72ce58c")]
		[DescriptionResource("Norderio.Sculpture.Association/Name.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[ElementName]
		public string Name
		{
			[DebuggerStepThrough]
			get
			{
				return this.namePropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				NamePropertyHandler.Instance.SetValue(this, value);
			}
		}

		#endregion

		#region Association Name DomainProperty handler

		/// <summary>
		/// Handles the Association relationship's Name property. </summary>
		internal sealed class NamePropertyHandler : DomainPropertyValueHandler<Association, string>
		{
			#region Private constructor
			/// <summary>
			/// Private, so Instance is the only handler, and the property setter routes through it.
			/// </summary>
			private NamePropertyHandler()
			{
			}
			#endregion

			#region DomainPropertyId override
			/// <see cref="DomainPropertyValueHandler{TDomainProperty, TValue}.DomainPropertyId"/>
			public override sealed Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get { return Association.NameDomainPropertyId; }
			}
			#endregion

			#region GetValue method
			/// <see cref="DomainPropertyValueHandler{TDomainProperty, TValue}.GetValue"/>
			public override sealed string GetValue(Association element)
			{
				// GetValue reads the field directly. It raises no events, and SetValue uses it to
				// get the value before the change.
				if (element == null) throw new System.ArgumentNullException("element");
				return element.namePropertyStorage;
			}
			#endregion

			#region SetValue method
			/// <see cref="DomainPropertyValueHandler{TDomainProperty, TValue}.SetValue"/>
			public override sealed void SetValue(Association element, string newValue)
			{
				if (element == null) throw new System.ArgumentNullException("element");
				string oldValue = GetValue(element);
				// Ordinal string comparison. Assigning the current value again raises no changing
				// or changed events and does not notify the model. Null and the empty string count
				// as different, so setting null on a new link, where the value starts as empty,
				// does count as a change.
				if(newValue != oldValue)
				{
					// The order matters. Changing runs before the field is written and Changed
					// runs after it, so the handlers see the old and new values in that order.
					ValueChanging(element, oldValue, newValue);
					element.namePropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
			#endregion

			#region OnValueChanged
			/// <summary>
			/// Called by SetValue.
			/// </summary>
			/// <param name="element">DomainModelElement instance whose property was changed.</param>
			/// <param name="oldValue">Old value.</param>
			/// <param name="newValue">New value.</param>
			protected override void OnValueChanged(Association element, string oldValue, string newValue)
			{
				base.OnValueChanged(element, oldValue, newValue);
				// Only the first model element in the store is notified. If the store holds no
				// model element, indexing [0] throws, so a Name change fails there. The model
				// hears of the change after the base handler has run, so it already sees the new
				// name.
				element.Store.ElementDirectory.FindElements<SculptureModel>()[0].ExecutePropertyChanged(element, "Name", oldValue, newValue);
			}
			#endregion

			/// <summary>
			/// Singleton NamePropertyHandler instance.
			/// </summary>
			public static readonly NamePropertyHandler Instance = new NamePropertyHandler();
		}
		#endregion
		#region Association ExternProps DomainProperty helpers

		[Browsable(false)]
		[DescriptionResource("Norderio.Sculpture.Association/ExternProps.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[ReadOnly(true)]
		[DomainObjectId("b8b75fac-bfc8-49f9-8130-41e5f1b28e5b")]
		[DisplayNameResource("Norderio.Sculpture.Association/ExternProps.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public string ExternProps
		{
			[DebuggerStepThrough]
			get
			{
				return this.externPropsPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				ExternPropsPropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// Handles the Association relationship's ExternProps property. </summary>
		internal sealed class ExternPropsPropertyHandler : DomainPropertyValueHandler<Association, string>
		{
			#region Private constructor
			private ExternPropsPropertyHandler()
			{
			}
			#endregion

			#region DomainPropertyId override
			/// <see cref="DomainPropertyValueHandler{TDomainProperty, TValue}.DomainPropertyId"/>
			public override sealed Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get { return Association.ExternPropsDomainPropertyId; }
			}
			#endregion

			#region GetValue method
			/// <see cref="DomainPropertyValueHandler{TDomainProperty, TValue}.GetValue"/>
			public override sealed string GetValue(Association element)
			{
				if (element == null) throw new System.ArgumentNullException("element");
				return element.externPropsPropertyStorage;
			}
			#endregion

			#region SetValue method
			/// <see cref="DomainPropertyValueHandler{TDomainProperty, TValue}.SetValue"/>
			public override sealed void SetValue(Association element, string newValue)
			{
				if (element == null) throw new System.ArgumentNullException("element");
				string oldValue = GetValue(element);
				// Same rule as Name. An equal value is a no-op with no events, and null differs
				// from the starting empty string.
				if(newValue != oldValue)
				{
					// Changing runs before the store write and Changed runs after it, as with
					// Name.
					ValueChanging(element, oldValue, newValue);
					element.externPropsPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
			#endregion

			#region OnValueChanged
			/// <summary>
			/// Called by SetValue.
			/// </summary>
			/// <param name="element">DomainModelElement instance whose property was changed.</param>
			/// <param name="oldValue">Old value.</param>
			/// <param name="newValue">New value.</param>
			protected override void OnValueChanged(Association element, string oldValue, string newValue)
			{
				base.OnValueChanged(element, oldValue, newValue);
				// Only the first model element in the store hears of the change, as with Name. An
				// empty store makes indexing [0] throw, so setting ExternProps fails there. The
				// property name is not passed, since this callback serves only the hidden extra
				// properties.
				element.Store.ElementDirectory.FindElements<SculptureModel>()[0].ExecuteExternalPropertyChanged(element, oldValue, newValue);
			}
			#endregion

			/// <summary>
			/// Singleton ExternPropsPropertyHandler instance.
			/// </summary>
			public static readonly ExternPropsPropertyHandler Instance = new ExternPropsPropertyHandler();
		}
		#endregion
		#endregion

		/// <summary>
		/// This must match the DomainObjectId on the class. The store uses it to identify the
		/// relationship type.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0xe6fe14f8U,0xe27a,0x472a,0xa7,0x03,0xca,0x2b,0x30,0x4f,0x84,0x54);

		/// <summary>
		/// This must match the DomainObjectId on SourceEntity. Every source role lookup in this
		/// class uses it.
		/// </summary>
		public static readonly Guid SourceEntityDomainRoleId = new Guid(0xf86c5cb9U,0x7954,0x4217,0xb0,0x65,0x01,0x56,0x80,0x66,0x02,0xa4);

		/// <summary>
		/// This must match the DomainObjectId on TargetEntity.
		/// </summary>
		public static readonly Guid TargetEntityDomainRoleId = new Guid(0xb700d6c2U,0x2e29,0x4cfe,0xa1,0xf5,0x4e,0x2b,0xf3,0x4f,0x7b,0x7c);

		/// <summary>
		/// This must match the DomainObjectId on Name. The handler reports it as its property id.
		/// </summary>
		public static readonly Guid NameDomainPropertyId = new Guid(0x84bf2ccc,0xdcb5,0x498c,0x96,0xd8,0x83,0x4e,0xd7,0x2c,0xe5,0x8c);

		/// <summary>
		/// This must match the DomainObjectId on ExternProps.
		/// </summary>
		public static readonly Guid ExternPropsDomainPropertyId = new Guid(0xb8b75facU,0xbfc8,0x49f9,0x81,0x30,0x41,0xe5,0xf1,0xb2,0x8e,0x5b);
	}
	#endregion

}
