using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Validation;
using Sculpture = global::Norderio.Sculpture;

namespace Norderio.Sculpture
{
#region FaultContract domain class
	/// <summary>
	/// ClassDescription of "Norderio.Sculpture.FaultContract.Descriptor"
	/// </summary>
	[DescriptionResource(@"Norderio.Sculpture.FaultContract.Description",typeof(global::Norderio.Sculpture.SculptureDomainModel), @"Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DisplayNameResource(@"Norderio.Sculpture.FaultContract.DisplayName",typeof(global::Norderio.Sculpture.SculptureDomainModel), @"Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DomainObjectId(@"7abbdd25-6cd7-4f98-905e-2fe3be0701c3")]
	[CLSCompliant(true)]
	[ValidationState(ValidationState.Enabled)]
	public partial class FaultContract : Sculpture::CommentConnectableElement
	{
		#region Constructor, domain class Id

		/// <summary>
		/// Initializes a new instance of <see cref="FaultContract"/>.
		/// </summary>
		/// <param name="store">The <see cref="Store"/> controlling this element.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public FaultContract(Store store, params PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartition : null, propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="FaultContract"/> for use in partitioning.
		/// </summary>
		/// <param name="partition">The <see cref="Partition"/> where this element will belong.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public FaultContract(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// FaultContract domain class id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(@"7abbdd25-6cd7-4f98-905e-2fe3be0701c3");
		#endregion

		#region Domain Properties
		#endregion

		#region Validation Methods

		/// <summary>
		/// Validation Method
		/// </summary>
		[ValidationMethod(ValidationCategories.Open | ValidationCategories.Save | ValidationCategories.Menu)]
		public virtual void Validate(ValidationContext context) 
		{
			// All rule checking is delegated to the model's shared validators, selected by the
			// FaultContract element type. It runs on open, on save and from the menu.
			SculptureModel.ExecuteValidators(this, context, Sculpture::SerializableTypes.ElementType.FaultContract);
		}
		#endregion
		#region Navigation properties
		/// <summary>
		/// Parent element for the SculptureModelHasFaultContracts relationship.
		/// Get the role played by this element.
		/// </summary>
		public virtual global::Norderio.Sculpture.SculptureModel SculptureModel
		{
			[DebuggerStepThrough]
			get
			{
				// Null when the contract has no link in this role, or when the element at the
				// other end is not a SculptureModel.
				return DomainRoleInfo.GetLinkedElement(this, global::Norderio.Sculpture.SculptureModelHasFaultContracts.FaultContractDomainRoleId) as global::Norderio.Sculpture.SculptureModel;
			}
			[DebuggerStepThrough]
			set
			{
				// SetLinkedElement replaces any existing link for this role instead of adding a
				// second one.
				DomainRoleInfo.SetLinkedElement(this, global::Norderio.Sculpture.SculptureModelHasFaultContracts.FaultContractDomainRoleId, value);
			}
		}

		/// <summary>
		/// LinkedElement DataMember.
		/// Get the role played by this element.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<Sculpture::DataMember> DataMembers
		{
			[DebuggerStepThrough]
			get
			{
				// A new live view over the FaultContractHasDataMembers links is built on each
				// access. Adding to it or removing from it creates or deletes those links in the
				// store, so it must happen inside a transaction.
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<Sculpture::DataMember>(this, Sculpture::FaultContractHasDataMembers.FaultContractDomainRoleId);
			}
		}
		#endregion
		#region Internal domain-specific merge methods
		/// <summary>
		/// Determines whether this element can merge a given element.
		/// </summary>
		/// <param name="rootElement">The given root element.</param>
		/// <param name="elementGroupPrototype">The element group prototype.</param>
		/// <returns>true if the element can merge the given element, false if not.</returns>
		protected override bool CanMerge(ProtoElementBase rootElement, ElementGroupPrototype elementGroupPrototype)
		{
			// A null prototype throws. A null root element skips the check below and leaves the
			// decision to the base class.
			if (elementGroupPrototype == null)
				throw new ArgumentNullException("elementGroupPrototype");

			if (rootElement != null)
			{
				DomainClassInfo current = Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
				// Any DataMember, including derived classes, can be merged onto a fault contract.
				// Other kinds fall through to the base rules.
				if (current.IsDerivedFrom(DataMember.DomainClassId))
				{
					return true;
				}
			}

			return base.CanMerge(rootElement, elementGroupPrototype);
		}

		/// <summary>
		/// Relates the given element.
		/// </summary>
		/// <param name="sourceElement">The given element.</param>
		/// <param name="elementGroup">The in-progress merge group.</param>
		protected override void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
		{
			if (sourceElement == null)
				throw new ArgumentNullException("sourceElement");

			// Data members are attached by adding them to DataMembers, which creates the embedding
			// link. Anything else is handled by the base class.
			DataMember dataMember = sourceElement as DataMember;
			if (dataMember != null)
			{
				this.DataMembers.Add(dataMember);
			}
			else
			{
				base.MergeRelate(sourceElement, elementGroup);
			}
		}

		/// <summary>
		/// Disconnects the given element.
		/// </summary>
		/// <param name="sourceElement">The given element.</param>
		protected override void MergeDisconnect(ModelElement sourceElement)
		{
			if (sourceElement == null)
				throw new ArgumentNullException("sourceElement");

			DataMember dataMember = sourceElement as DataMember;
			if (dataMember != null)
			{
				// Only links between this contract and the given member are removed. If the member
				// has no such link, nothing happens.
				foreach (ElementLink current in Sculpture::FaultContractHasDataMembers.GetLinks(this, dataMember))
				{
					// The ids name roles whose delete must not propagate. Only the link is
					// removed, and both the contract and the member stay in the store, ready to be
					// merged elsewhere.
					current.Delete(new Guid[] { FaultContractHasDataMembers.FaultContractDomainRoleId, FaultContractHasDataMembers.DataMemberDomainRoleId });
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
#region EntityHasMembers domain relationship
	/// <summary>
	/// RelationshipDescription of "Norderio.Sculpture.EntityHasMembers.Descriptor"
	/// </summary>
	[DescriptionResource(@"Norderio.Sculpture.EntityHasMembers.Description",typeof(global::Norderio.Sculpture.SculptureDomainModel), @"Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DisplayNameResource(@"Norderio.Sculpture.EntityHasMembers.DisplayName",typeof(global::Norderio.Sculpture.SculptureDomainModel), @"Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DomainObjectId(@"c89e31d4-52a6-44b7-9a0b-166d7ba67164")]
	[CLSCompliant(true)]
	[DomainRelationship(IsEmbedding = true)]
	public partial class EntityHasMembers : ElementLink
	{
		#region Constructor, domain class Id

		/// <summary>
		/// Initializes a new instance of <see cref="EntityHasMembers"/>.
		/// </summary>
		/// <param name="source">Role Entity</param>
		/// <param name="target">Role Attribute</param>
		public EntityHasMembers(Entity source, global::Norderio.Sculpture.Member target)
			: base(source != null ? source.Partition : null,
				new RoleAssignment[] { new RoleAssignment(EntityHasMembers.EntityDomainRoleId, source), new RoleAssignment(EntityHasMembers.AttributeDomainRoleId, target) }, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="EntityHasMembers"/>.
		/// </summary>
		/// <param name="store">The <see cref="Store"/> controlling this element.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public EntityHasMembers(Store store, params RoleAssignment[] roleAssignments)
			: base(store != null ? store.DefaultPartition : null, roleAssignments, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="EntityHasMembers"/>.
		/// </summary>
		/// <param name="store">The <see cref="Store"/> controlling this element.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public EntityHasMembers(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(store != null ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="EntityHasMembers"/> for use in partitioning.
		/// </summary>
		/// <param name="partition">The <see cref="Partition"/> where this element will belong.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public EntityHasMembers(Partition partition, params RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="EntityHasMembers"/> for use in partitioning.
		/// </summary>
		/// <param name="partition">The <see cref="Partition"/> where this element will belong.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public EntityHasMembers(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// EntityHasMembers domain class id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(@"c89e31d4-52a6-44b7-9a0b-166d7ba67164");
		#endregion

		#region GetLink/GetEntity/GetMembers methods

		/// <summary>
		/// Find the Entity for the specified Attribute instance through the EntityHasMembers relationship.
		/// </summary>
		[DebuggerStepThrough]
		public static Entity GetEntity(global::Norderio.Sculpture.Member element)
		{
			// Null when the member has no EntityHasMembers link.
			return DomainRoleInfo.GetLinkedElement(element, EntityHasMembers.AttributeDomainRoleId) as Entity;
		}

		/// <summary>
		/// Relate the given Attribute instance to the given Entity instance through the EntityHasMembers relationship.
		/// </summary>
		/// <param name="element">Attribute which plays the role of target in relationship instance EntityHasMembers.</param>
		/// <param name="newEntity">Entity which plays the role of source in relationship instance EntityHasMembers.</param>
		[DebuggerStepThrough]
		public static void SetEntity(global::Norderio.Sculpture.Member element, Entity newEntity)
		{
			// The Attribute role has multiplicity One, so this replaces the member's current
			// entity link instead of adding another.
			DomainRoleInfo.SetLinkedElement(element, EntityHasMembers.AttributeDomainRoleId, newEntity);
		}

		/// <summary>
		/// Find the Attribute instances for the specified Entity through the EntityHasMembers relationship.
		/// </summary>
		[DebuggerStepThrough]
		public static LinkedElementCollection<global::Norderio.Sculpture.Member> GetMembers(Entity element)
		{
			// A live collection built per call. Changes made through it create or delete
			// EntityHasMembers links.
			return new LinkedElementCollection<global::Norderio.Sculpture.Member>(element, EntityHasMembers.EntityDomainRoleId);
		}
		#endregion

		#region Links to get whole link object(s) based on an endpoint of the link

		/// <summary>
		/// Find the EntityHasMembers links for the specified Entity through the Members
		/// navigation property.
		/// </summary>
		[DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<EntityHasMembers> GetLinksToMembers(Entity entityInstance)
		{
			return DomainRoleInfo.GetElementLinks<EntityHasMembers>(entityInstance, EntityHasMembers.EntityDomainRoleId);
		}

		/// <summary>
		/// Find the EntityHasMembers link for the specified Attribute through the Entity
		/// navigation property.
		/// </summary>
		[DebuggerStepThrough]
		public static EntityHasMembers GetLinkToEntity(global::Norderio.Sculpture.Member attributeInstance)
		{
			// Attribute role multiplicity is One, so at most one link is expected. The assert
			// fires only in debug builds; in release builds extra links are ignored and the first
			// one is returned. No link yields null.
			IList<EntityHasMembers> links = DomainRoleInfo.GetElementLinks<EntityHasMembers>(attributeInstance, EntityHasMembers.AttributeDomainRoleId);
			Debug.Assert(links.Count <= 1, "Multiplicity of Attribute not obeyed.");
			if (links.Count == 0)
			{
				return null;
			}
			return links[0];
		}
		#endregion

		#region GetLinks methods
		/// <summary>
		/// Find the EntityHasMembers links, if any, for the given Entity/Attribute pair.
		/// </summary>
		[DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<EntityHasMembers> GetLinks(Entity source, global::Norderio.Sculpture.Member target)
		{
			List<EntityHasMembers> results = new List<EntityHasMembers>();
			// Scans every member link of the entity, so the cost grows with member count. target
			// must not be null, because Equals is called on it. An unmatched pair gives an empty
			// collection, never null.
			IList<EntityHasMembers> links = DomainRoleInfo.GetElementLinks<EntityHasMembers>(source, EntityHasMembers.EntityDomainRoleId);
			foreach (EntityHasMembers link in links)
			{
				if (target.Equals(link.Attribute))
				{
					results.Add(link);
				}
			}
			return results.AsReadOnly();
		}

		/// <summary>
		/// Find the EntityHasMembers link, if any, for the given Entity/Attribute pair.
		/// </summary>
		[DebuggerStepThrough]
		public static EntityHasMembers GetLink(Entity source, global::Norderio.Sculpture.Member target)
		{
			// target must not be null here either. Only the first matching link is returned, and
			// null when the member does not belong to this entity.
			IList<EntityHasMembers> links = DomainRoleInfo.GetElementLinks<EntityHasMembers>(source, EntityHasMembers.EntityDomainRoleId);
			foreach (EntityHasMembers link in links)
			{
				if (target.Equals(link.Attribute))
				{
					return link;
				}
			}
			return null;
		}
		#endregion

		#region Role Ids

		/// <summary>
		/// EntityDomainRoleId domain role id.
		/// </summary>
		public static readonly Guid EntityDomainRoleId = new Guid(@"09b3b21d-7de1-4ee9-abab-b715d449a47d");
		/// <summary>
		/// AttributeDomainRoleId domain role id.
		/// </summary>
		public static readonly Guid AttributeDomainRoleId = new Guid(@"6654ba00-e87c-4f4d-ad57-66bb0a22ce59");

		#endregion

		#region Role navigation
		/// <summary>
		/// RoleDescription of "Norderio.Sculpture.EntityHasMembers/Entity.Descriptor"
		/// DomainRole instance first in EntityHasMembers relationship.
		/// </summary>
		[DisplayNameResource(@"Norderio.Sculpture.EntityHasMembers/Entity.DisplayName",typeof(global::Norderio.Sculpture.SculptureDomainModel), @"Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DescriptionResource(@"Norderio.Sculpture.EntityHasMembers/Entity.Description",typeof(global::Norderio.Sculpture.SculptureDomainModel), @"Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Source, PropertyName="Members", PropertyDisplayNameKey=@"Norderio.Sculpture.EntityHasMembers/Entity.PropertyDisplayName", Multiplicity=Multiplicity.ZeroMany)]
		[DomainObjectId(@"09b3b21d-7de1-4ee9-abab-b715d449a47d")]
		public virtual Entity Entity
		{
			// Source role with multiplicity ZeroMany: an entity may own any number of members,
			// including none.
			[DebuggerStepThrough]
			get
			{
				// A direct cast. A role player of another type throws InvalidCastException, while
				// null passes through.
				return (Entity)DomainRoleInfo.GetRolePlayer(this, EntityHasMembers.EntityDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				// The relationship is embedding, so reassigning the source moves the member under
				// another entity.
				DomainRoleInfo.SetRolePlayer(this, EntityHasMembers.EntityDomainRoleId, value);
			}
		}
		/// <summary>
		/// RoleDescription of "Norderio.Sculpture.EntityHasMembers/Attribute.Descriptor"
		/// DomainRole instance second in EntityHasMembers relationship.
		/// </summary>
		[DisplayNameResource(@"Norderio.Sculpture.EntityHasMembers/Attribute.DisplayName",typeof(global::Norderio.Sculpture.SculptureDomainModel), @"Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DescriptionResource(@"Norderio.Sculpture.EntityHasMembers/Attribute.Description",typeof(global::Norderio.Sculpture.SculptureDomainModel), @"Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Target, PropertyName="Entity", PropertyDisplayNameKey=@"Norderio.Sculpture.EntityHasMembers/Attribute.PropertyDisplayName", PropagatesDelete=true, Multiplicity=Multiplicity.One)]
		[DomainObjectId(@"6654ba00-e87c-4f4d-ad57-66bb0a22ce59")]
		public virtual global::Norderio.Sculpture.Member Attribute
		{
			// The member role propagates delete and has multiplicity One. Deleting this link,
			// including through deletion of its entity, also deletes the member, and a member
			// belongs to exactly one entity.
			[DebuggerStepThrough]
			get
			{
				// A direct cast, as for Entity. A player of another type throws
				// InvalidCastException, while null passes through.
				return (global::Norderio.Sculpture.Member)DomainRoleInfo.GetRolePlayer(this, EntityHasMembers.AttributeDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, EntityHasMembers.AttributeDomainRoleId, value);
			}
		}
		#endregion
	}
#endregion
}
