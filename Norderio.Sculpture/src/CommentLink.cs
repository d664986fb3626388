/*
 * Defines the domain relationship that ties a Comment to a CommentConnectableElement in a modeling
 * store. Each link holds two role players, found by the role GUIDs below. The Comment and
 * CommentConnectableElement properties read and write those players through DomainRoleInfo, and
 * the static helpers navigate from either end. The helpers return either the linked elements or
 * the link objects themselves. Pair lookups walk the comment's links and compare each link's
 * target.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace Norderio.Sculpture
{
	/// <summary>
	/// Connects a Comment to a CommentConnectableElement
	/// </summary>
	[DisplayNameResource("Norderio.Sculpture.CommentLink.DisplayName", typeof(SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DescriptionResource("Norderio.Sculpture.CommentLink.Description", typeof(SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DomainObjectId("feed7ceb-0c69-4bf1-a25a-6f761572cc0c")]
	[DomainRelationship]
	[CLSCompliant(true)]
	public partial class CommentLink : ElementLink
	{
		/// <summary>
		/// Same value as the class's DomainObjectId attribute; it identifies this relationship type
		/// to the store.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0xfeed7ceb, 0x0c69, 0x4bf1, 0xa2, 0x5a, 0x6f, 0x76, 0x15, 0x72, 0xcc, 0x0c);

		/// <summary>
		/// Identifies the source role played by the Comment. It matches the DomainObjectId on the
		/// Comment property and is the key passed to DomainRoleInfo by the getters, setters and
		/// comment-side helpers.
		/// </summary>
		public static readonly Guid CommentDomainRoleId = new Guid(0xcbc6e5b0, 0x4b5f, 0x4dd8, 0x91, 0x44, 0x26, 0xdf, 0x5e, 0xce, 0x29, 0xe0);

		/// <summary>
		/// Identifies the target role, matching the DomainObjectId on the CommentConnectableElement
		/// property.
		/// </summary>
		public static readonly Guid CommentConnectableElementDomainRoleId = new Guid(0x55c2a6bb, 0x2166, 0x46ae, 0xa5, 0x06, 0xff, 0xa3, 0x0d, 0x32, 0x8b, 0xee);

		/// <summary>
		/// The link is created in the source comment's partition, and the target's partition is not
		/// consulted. With a null source, null is passed to the base constructor as the partition.
		/// </summary>
		public CommentLink(Comment source, CommentConnectableElement target)
			: base(source != null ? source.Partition : null,
				new RoleAssignment[]
				{
					new RoleAssignment(CommentDomainRoleId, source),
					new RoleAssignment(CommentConnectableElementDomainRoleId, target)
				},
				null)
		{
		}

		/// <summary>
		/// Places the link in the store's default partition. The caller must supply the role
		/// assignments, keyed by the role ids above.
		/// </summary>
		public CommentLink(Store store, params RoleAssignment[] roleAssignments)
			: base(store != null ? store.DefaultPartition : null, roleAssignments, null)
		{
		}

		public CommentLink(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(store != null ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Lets the caller choose the partition instead of the store's default.
		/// </summary>
		public CommentLink(Partition partition, params RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}

		public CommentLink(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		[DisplayNameResource("Norderio.Sculpture.CommentLink/Comment.DisplayName", typeof(SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DescriptionResource("Norderio.Sculpture.CommentLink/Comment.Description", typeof(SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Source, PropertyName = "Subjects", PropertyDisplayNameKey = "Norderio.Sculpture.CommentLink/Comment.PropertyDisplayName", Multiplicity = Multiplicity.ZeroMany)]
		[DomainObjectId("cbc6e5b0-4b5f-4dd8-9144-26df5ece29e0")]
		public virtual Comment Comment
		{
			[DebuggerStepThrough]
			get
			{
				// The stored player is cast to Comment, so a player of another type throws
				// InvalidCastException here.
				return (Comment)DomainRoleInfo.GetRolePlayer(this, CommentDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, CommentDomainRoleId, value);
			}
		}

		/// <summary>
		/// Navigates from the element side. The collection is keyed by the role the given element
		/// plays (the connectable-element role), so its items are the comments at the other end of
		/// each link.
		/// </summary>
		[DebuggerStepThrough]
		public static LinkedElementCollection<Comment> GetComments(CommentConnectableElement element)
		{
			return new LinkedElementCollection<Comment>(element, CommentConnectableElementDomainRoleId);
		}

		[DisplayNameResource("Norderio.Sculpture.CommentLink/CommentConnectableElement.DisplayName", typeof(SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DescriptionResource("Norderio.Sculpture.CommentLink/CommentConnectableElement.Description", typeof(SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Target, PropertyName = "Comments", PropertyDisplayNameKey = "Norderio.Sculpture.CommentLink/CommentConnectableElement.PropertyDisplayName", Multiplicity = Multiplicity.ZeroMany)]
		[DomainObjectId("55c2a6bb-2166-46ae-a506-ffa30d328bee")]
		public virtual CommentConnectableElement CommentConnectableElement
		{
			[DebuggerStepThrough]
			get
			{
				return (CommentConnectableElement)DomainRoleInfo.GetRolePlayer(this, CommentConnectableElementDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, CommentConnectableElementDomainRoleId, value);
			}
		}

		/// <summary>
		/// Mirror of GetComments: keyed by the comment's own role, it yields the elements the
		/// comment is attached to.
		/// </summary>
		[DebuggerStepThrough]
		public static LinkedElementCollection<CommentConnectableElement> GetSubjects(Comment element)
		{
			return new LinkedElementCollection<CommentConnectableElement>(element, CommentDomainRoleId);
		}

		/// <summary>
		/// Returns the link objects rather than the elements, so callers can inspect or delete
		/// individual links.
		/// </summary>
		[DebuggerStepThrough]
		public static ReadOnlyCollection<CommentLink> GetLinksToSubjects(Comment commentInstance)
		{
			return DomainRoleInfo.GetElementLinks<CommentLink>(commentInstance, CommentDomainRoleId);
		}

		[DebuggerStepThrough]
		public static ReadOnlyCollection<CommentLink> GetLinksToComments(CommentConnectableElement commentConnectableElementInstance)
		{
			return DomainRoleInfo.GetElementLinks<CommentLink>(commentConnectableElementInstance, CommentConnectableElementDomainRoleId);
		}

		[DebuggerStepThrough]
		public static ReadOnlyCollection<CommentLink> GetLinks(Comment source, CommentConnectableElement target)
		{
			List<CommentLink> outLinks = new List<CommentLink>();
			// Only the source's links are scanned, so the cost grows with the number of links on
			// the comment, not on the target.
			IList<CommentLink> links = DomainRoleInfo.GetElementLinks<CommentLink>(source, CommentDomainRoleId);
			foreach (CommentLink link in links)
			{
				// Both roles allow many links, so the same pair can be joined more than once.
				// Every match is kept, not only the first.
				if (target.Equals(link.CommentConnectableElement))
				{
					outLinks.Add(link);
				}
			}
			// An empty read-only list, not null, is returned when no link joins the pair.
			return outLinks.AsReadOnly();
		}

		/// <summary>
		/// Same scan as GetLinks, but it stops at the first link whose target matches.
		/// </summary>
		[DebuggerStepThrough]
		public static CommentLink GetLink(Comment source, CommentConnectableElement target)
		{
			IList<CommentLink> links = DomainRoleInfo.GetElementLinks<CommentLink>(source, CommentDomainRoleId);
			foreach (CommentLink link in links)
			{
				if (target.Equals(link.CommentConnectableElement))
				{
					return link;
				}
			}
			// No link joins the pair, so null is returned.
			return null;
		}
	}
}
