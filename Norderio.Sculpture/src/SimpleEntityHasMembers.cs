using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Norderio.Sculpture;
using Microsoft.VisualStudio.Modeling.Design;
namespace Norderio.Sculpture
{
	/// <summary>
	/// DomainRelationship SimpleEntityHasMembers.
	/// </summary>
	[DescriptionResource("Norderio.Sculpture.SimpleEntityHasMembers.Description" , typeof(global::Norderio.Sculpture.SculptureDomainModel) , "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("Norderio.Sculpture.SimpleEntityHasMembers.DisplayName" , typeof(global::Norderio.Sculpture.SculptureDomainModel) , "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliantAttribute(true)]
	[DomainObjectId("f77d19d3-3a0b-4016-8209-e315c5195307")]
	[DomainRelationship(IsEmbedding=true)]
	public class SimpleEntityHasMembers : ElementLink
	{
		#region Constructor, domain properties

		/// <summary>
		/// SimpleEntityHasMembers domain class Id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0xf77d19d3U, 0x3a0b, 0x4016, 130, 9, 227, 21, 197, 25, 83, 7);

		/// <summary>
		/// Role SimpleEntity.
		/// </summary>
		public static readonly Guid SimpleEntityDomainRoleId = new Guid(0x21f5b383U, 0xe81e, 0x4a4c, 137, 12, 123, 166, 19, 246, 136, 76);
		/// <summary>
		/// Role SimpleMember.
		/// </summary>
		public static readonly Guid SimpleMemberDomainRoleId = new Guid(0x46B4600FU, 0xE267, 0x466B, 187, 29, 167, 37, 245, 83, 84, 12);
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public SimpleEntityHasMembers(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this((store != null) ? store.DefaultPartition : null, roleAssignments, null)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element has been created.</param>
		public SimpleEntityHasMembers(Microsoft.VisualStudio.Modeling.Store store, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null) ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public SimpleEntityHasMembers(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element has been created.</param>
		public SimpleEntityHasMembers(Microsoft.VisualStudio.Modeling.Partition partition, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="source">Element to which instances refers.</param>
		/// <param name="target">Element to which instances refers.</param>
		public SimpleEntityHasMembers(SimpleEntity source, SimpleMember target)
			: base((source != null) ? source.Partition : null, new RoleAssignment[] { new RoleAssignment(SimpleEntityDomainRoleId, source), new RoleAssignment(SimpleMemberDomainRoleId, target) }, null)
		{
		}


		#endregion
		#region Role properties

		#region SimpleEntity domain role
		/// <summary>
		/// DomainRole SimpleEntity
		/// </summary>
		[DescriptionResource("Norderio.Sculpture.SimpleEntityHasMembers/SimpleEntity.Description" , typeof(global::Norderio.Sculpture.SculptureDomainModel) , "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
			[DomainRole(DomainRoleOrder.Source, PropertyName = "Members", PropertyDisplayNameKey = "Norderio.Sculpture.SimpleEntityHasMembers/SimpleEntity.PropertyDisplayName", Multiplicity= Multiplicity.ZeroMany )]
		[DisplayNameResource("Norderio.Sculpture.SimpleEntityHasMembers/SimpleEntity.DisplayName" , typeof(global::Norderio.Sculpture.SculptureDomainModel) , "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
			[DomainObjectId("21f5b383-e81e-4a4c-890c-7ba613f6884c")]
		public virtual SimpleEntity SimpleEntity
		{
			[DebuggerStepThrough]
			get
			{
				// A direct cast: this throws if the player of this role is not a SimpleEntity.
				// GetSimpleEntity returns null in that case instead.
				return (SimpleEntity)DomainRoleInfo.GetRolePlayer(this, SimpleEntityDomainRoleId);
			}

			[DebuggerStepThrough]
			set
			{
				// Repoints this existing link rather than creating a new one. Like any change to
				// the model, it must run inside a store transaction.
				DomainRoleInfo.SetRolePlayer(this, SimpleEntityDomainRoleId, value);
			}
		}
		#endregion

		#region SimpleMember domain role
		/// <summary>
		/// DomainRole SimpleMember
		/// </summary>
		[DescriptionResource("Norderio.Sculpture.SimpleEntityHasMembers/SimpleMember.Description" , typeof(global::Norderio.Sculpture.SculptureDomainModel) , "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
			[DomainRole(DomainRoleOrder.Target, PropertyName = "SimpleEntity", PropertyDisplayNameKey = "Norderio.Sculpture.SimpleEntityHasMembers/SimpleMember.PropertyDisplayName", PropagatesDelete = true, PropagatesCopy = true, Multiplicity= Multiplicity.One )]
		[DisplayNameResource("Norderio.Sculpture.SimpleEntityHasMembers/SimpleMember.DisplayName" , typeof(global::Norderio.Sculpture.SculptureDomainModel) , "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
			[DomainObjectId("46b4600f-e267-466b-bb1d-a725f553540c")]
		public virtual SimpleMember SimpleMember
		{
			// The member role is marked PropagatesDelete and PropagatesCopy. Deleting this link
			// also deletes the member, and copying the entity copies its members with it.
			[DebuggerStepThrough]
			get
			{
				return (SimpleMember)DomainRoleInfo.GetRolePlayer(this, SimpleMemberDomainRoleId);
			}

			[DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, SimpleMemberDomainRoleId, value);
			}
		}
		#endregion
		#endregion
		#region Role customization methods

		#region Accessor methods for SimpleEntity domain role
		/// <summary>
		/// Collection of SimpleMember instances related to  instances of this domain class in this domain role SimpleEntity.
		/// </summary>
		[DebuggerStepThrough]
		public static LinkedElementCollection<SimpleMember> GetMembers(SimpleEntity element)
		{
			// This collection is a live view over the links, not a snapshot. Adding or removing
			// through it creates or deletes links, so it needs an open store transaction.
			return new LinkedElementCollection<SimpleMember>(element, SimpleEntityDomainRoleId);
		}
		#endregion

		#region Accessor methods for SimpleMember domain role
		/// <summary>
		/// Gets the SimpleEntity related to this SimpleMember instance.
		/// </summary>
		[DebuggerStepThrough]
		public static SimpleEntity GetSimpleEntity(SimpleMember element)
		{
			// Uses "as", so a member without an owning link gives null instead of throwing.
			return DomainRoleInfo.GetLinkedElement(element, SimpleMemberDomainRoleId) as SimpleEntity;
		}

		/// <summary>
		/// Sets the SimpleEntity related to this SimpleMember through a SimpleEntityHasMembers link.
		/// </summary>
		[DebuggerStepThrough]
		public static void SetSimpleEntity(SimpleMember element, SimpleEntity newSimpleEntity)
		{
			// A member has exactly one owner, so setting a new entity moves the member away from
			// its previous entity.
			DomainRoleInfo.SetLinkedElement(element, SimpleMemberDomainRoleId, newSimpleEntity);
		}
		#endregion
		#region Helper methods

		#region GetLinksToMembers methods
		/// <summary>
		/// Returns a collection of instances of the SimpleEntityHasMembers domain relationship where the domain role SimpleEntity has the specified instance of the SimpleEntity domain class playing the role of Members.
		/// </summary>
		/// <param name="simpleEntityInstance"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static ReadOnlyCollection<SimpleEntityHasMembers> GetLinksToMembers(SimpleEntity simpleEntityInstance)
		{
			// Returns the link objects themselves, not the members. Use it when the link is
			// needed, for example to delete one specific link.
			return DomainRoleInfo.GetElementLinks<SimpleEntityHasMembers>(simpleEntityInstance, SimpleEntityDomainRoleId);
		}
		#endregion
		#region GetLinkToSimpleEntity methods
		/// <summary>
		/// Returns the instance of the SimpleEntityHasMembers domain relationship where the domain role SimpleMember has the specified instance of the SimpleMember domain class playing the role of SimpleEntity.
		/// </summary>
		/// <param name="simpleMemberInstance"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static SimpleEntityHasMembers GetLinkToSimpleEntity(SimpleMember simpleMemberInstance)
		{
			// A member can play its role in at most one link of this relationship, because that
			// role has multiplicity One, so this list holds zero or one link. Zero links is a real
			// case: a member that has not yet been attached to an entity.
			IList<SimpleEntityHasMembers> links = DomainRoleInfo.GetElementLinks<SimpleEntityHasMembers>(simpleMemberInstance, SimpleMemberDomainRoleId);
			// This check runs only in debug builds. In a release build, a model holding two links
			// returns the first one without any warning.
			Debug.Assert(links.Count <= 1, "Multiplicity of SimpleMember not obeyed.");
			// Returns null rather than throwing when the member has no owning entity.
			return links.Count == 0 ? null : links[0];
		}
		#endregion
		#region GetLinks methods
		/// <summary>
		/// Returns the collection of instances of the SimpleEntityHasMembers domain relationship from the specified instance of the SimpleEntity domain class to the specified instance of the SimpleMember domain class.
		/// </summary>
		/// <param name="source">Specified instance of the SimpleEntity domain class.</param>
		/// <param name="target">Specified instance of the SimpleMember domain class.</param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static ReadOnlyCollection<SimpleEntityHasMembers> GetLinks(SimpleEntity source, SimpleMember target)
		{
			List<SimpleEntityHasMembers> result = new List<SimpleEntityHasMembers>();
			IList<SimpleEntityHasMembers> potentialMatches = DomainRoleInfo.GetElementLinks<SimpleEntityHasMembers>(source, SimpleEntityDomainRoleId);
			// Each member has only one owning link, so at most one link from this entity can
			// match, and the result normally holds zero or one entry.
			foreach (SimpleEntityHasMembers link in potentialMatches)
			{
				// A null target throws NullReferenceException here, because Equals is called on
				// the target and not on the link's member.
				if (target.Equals(link.SimpleMember))
				{
					result.Add(link);
				}
			}
			// The read-only wrapper is built over a new list, so later changes to the model do not
			// show up in it.
			return result.AsReadOnly();
		}
		#endregion
		#region GetLink methods
		/// <summary>
		/// Returns an instance of the SimpleEntityHasMembers domain relationship from the specified instance of the SimpleEntity domain class to the specified instance of the SimpleMember domain class.
		/// </summary>
		/// <param name="source">Specified instance of the SimpleEntity domain class.</param>
		/// <param name="target">Specified instance of the SimpleMember domain class.</param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static SimpleEntityHasMembers GetLink(SimpleEntity source, SimpleMember target)
		{
			IList<SimpleEntityHasMembers> links = DomainRoleInfo.GetElementLinks<SimpleEntityHasMembers>(source, SimpleEntityDomainRoleId);
			foreach (SimpleEntityHasMembers link in links)
			{
				// A null target throws here, as in GetLinks, instead of producing a null result.
				if (target.Equals(link.SimpleMember))
				{
					return link;
				}
			}
			// Null means no link joins this entity and this member.
			return null;
		}
		#endregion

		#endregion
		#endregion
	}
}
