#pragma warning disable 1591

namespace Norderio.Sculpture
{
	#region CommentReferencesServices Domain Relationship

	/// <summary>
	/// CommentReferencesServices domain relationships.
	/// </summary>
	[System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("855b42b4-af5b-4968-9db2-84e7ef6a0d38")]
	[global::Microsoft.VisualStudio.Modeling.DomainRelationship]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.CommentReferencesServices.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.CommentReferencesServices.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	public class CommentReferencesServices : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor, domain class Id

		/// <summary>
		/// CommentReferencesServices domain relationship constructor.
		/// </summary>
		/// <param name="source">Source role player.</param>
		/// <param name="target">Target role player instance.</param>
		public CommentReferencesServices(global::Norderio.Sculpture.Comment source, global::Norderio.Sculpture.Service target)
			: base((source != null ? source.Partition : null), new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] { new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::Norderio.Sculpture.CommentReferencesServices.CommentDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::Norderio.Sculpture.CommentReferencesServices.ServiceDomainRoleId, target) }, null)
		{
		}

		/// <summary>
		/// CommentReferencesServices domain relationship constructor.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignments for the relationship.</param>
		public CommentReferencesServices(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base((store != null ? store.DefaultPartition : null), roleAssignments, null)
		{
		}

		/// <summary>
		/// CommentReferencesServices domain relationship constructor.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignments for the relationship.</param>
		/// <param name="propertyAssignments">Property assignments for the relationship.</param>
		public CommentReferencesServices(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base((store != null ? store.DefaultPartition : null), roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// CommentReferencesServices domain relationship constructor.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignments for the relationship.</param>
		public CommentReferencesServices(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// CommentReferencesServices domain relationship constructor.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignments for the relationship.</param>
		/// <param name="propertyAssignments">Property assignments for the relationship.</param>
		public CommentReferencesServices(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// CommentReferencesServices domain class Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0x855b42b4, 0xaf5b, 0x4968, 0x9d, 0xb2, 0x84, 0xe7, 0xef, 0x6a, 0x0d, 0x38);

		#endregion
		#region Domain roles

		/// <summary>
		/// DomainRole Comment, caches DomainRole instance.
		/// </summary>
		public static readonly global::System.Guid CommentDomainRoleId = new global::System.Guid(0x3ec14333, 0xe371, 0x4c75, 0x8a, 0x77, 0xe3, 0xfe, 0x87, 0xd6, 0xe9, 0xda);

		/// <summary>
		/// Returns link's Comment.
		/// </summary>
		/// <value>Link's Comment.</value>
		[global::Microsoft.VisualStudio.Modeling.DomainRole((global::Microsoft.VisualStudio.Modeling.DomainRoleOrder)0, PropertyName="Services", PropertyDisplayNameKey="Norderio.Sculpture.CommentReferencesServices/Comment.PropertyDisplayName", Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("3ec14333-e371-4c75-8a77-e3fe87d6e9da")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.CommentReferencesServices/Comment.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.CommentReferencesServices/Comment.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public virtual global::Norderio.Sculpture.Comment Comment
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Role players are looked up by the Guid of the role, not by field, so this stays
				// correct after the link is retargeted; it returns null while the role is still a
				// placeholder during loading.
				return (global::Norderio.Sculpture.Comment)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::Norderio.Sculpture.CommentReferencesServices.CommentDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Setting a role player moves this existing link to the new comment rather than
				// creating a new link, so link identity is kept.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::Norderio.Sculpture.CommentReferencesServices.CommentDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets collection of links between Service instance and multiple Comment instances.
		/// </summary>
		/// <param name="element">Service instance.</param>
		/// <returns>Collection of links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.Comment> GetComments(global::Norderio.Sculpture.Service element)
		{
			// The collection is a live view over the links where the service plays the Service
			// role, so the elements it yields are the comments on the far side; it is not a
			// snapshot.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.Comment>(element, global::Norderio.Sculpture.CommentReferencesServices.ServiceDomainRoleId);
		}

		/// <summary>
		/// DomainRole Service, caches DomainRole instance.
		/// </summary>
		public static readonly global::System.Guid ServiceDomainRoleId = new global::System.Guid(0x66afe2bc, 0xb9cb, 0x407b, 0x8b, 0xe3, 0x41, 0xf5, 0x8f, 0x63, 0x9b, 0xaf);

		/// <summary>
		/// Returns link's Service.
		/// </summary>
		/// <value>Link's Service.</value>
		[global::Microsoft.VisualStudio.Modeling.DomainRole((global::Microsoft.VisualStudio.Modeling.DomainRoleOrder)1, PropertyName="Comments", PropertyDisplayNameKey="Norderio.Sculpture.CommentReferencesServices/Service.PropertyDisplayName", Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("66afe2bc-b9cb-407b-8be3-41f58f639baf")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.CommentReferencesServices/Service.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.CommentReferencesServices/Service.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public virtual global::Norderio.Sculpture.Service Service
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Casts straight to Service because only Service instances are accepted for this
				// role; a null role player returns null rather than throwing.
				return (global::Norderio.Sculpture.Service)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::Norderio.Sculpture.CommentReferencesServices.ServiceDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Reassigning the target keeps the same link; callers that rely on one link per
				// comment and service pair must check for an existing link first.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::Norderio.Sculpture.CommentReferencesServices.ServiceDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets collection of links between Comment instance and multiple Service instances.
		/// </summary>
		/// <param name="element">Comment instance.</param>
		/// <returns>Collection of links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.Service> GetServices(global::Norderio.Sculpture.Comment element)
		{
			// Passing the Comment role id yields the services on the opposite end; adding to or
			// removing from this collection creates or deletes links.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.Service>(element, global::Norderio.Sculpture.CommentReferencesServices.CommentDomainRoleId);
		}

		#endregion
		#region Opposite instance accessors.

		/// <summary>
		/// Gets collection of CommentReferencesServices instances with the specified instance of Comment domain role player.
		/// </summary>
		/// <param name="commentInstance">Comment domain role player.</param>
		/// <returns>ReadOnlyCollection of CommentReferencesServices domain relationship instances.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::Norderio.Sculpture.CommentReferencesServices> GetLinksToServices(global::Norderio.Sculpture.Comment commentInstance)
		{
			// Returns only links where the given comment plays the source role; an element with no
			// links gives an empty collection.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.CommentReferencesServices>(commentInstance, global::Norderio.Sculpture.CommentReferencesServices.CommentDomainRoleId);
		}

		/// <summary>
		/// Gets collection of CommentReferencesServices instances with the specified instance of Service domain role player.
		/// </summary>
		/// <param name="serviceInstance">Service domain role player.</param>
		/// <returns>ReadOnlyCollection of CommentReferencesServices domain relationship instances.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::Norderio.Sculpture.CommentReferencesServices> GetLinksToComments(global::Norderio.Sculpture.Service serviceInstance)
		{
			// Mirror of the lookup above keyed on the Service role, used when walking from a
			// service back to the comments that reference it.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.CommentReferencesServices>(serviceInstance, global::Norderio.Sculpture.CommentReferencesServices.ServiceDomainRoleId);
		}

		/// <summary>
		/// Gets collection of CommentReferencesServices instances that fit the specified criteria.
		/// </summary>
		/// <param name="source">Comment domain role player.</param>
		/// <param name="target">Service domain role player.</param>
		/// <returns>ReadOnlyCollection of CommentReferencesServices domain relationship instances.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::Norderio.Sculpture.CommentReferencesServices> GetLinks(global::Norderio.Sculpture.Comment source, global::Norderio.Sculpture.Service target)
		{
			// A list is built because the relationship does not forbid duplicates, so more than
			// one link may join the same pair.
			global::System.Collections.Generic.List<global::Norderio.Sculpture.CommentReferencesServices> myList = new global::System.Collections.Generic.List<global::Norderio.Sculpture.CommentReferencesServices>();
			// Only the comment's links are scanned, so the cost grows with the number of services
			// that comment references, not with the whole model.
			global::System.Collections.Generic.IList<global::Norderio.Sculpture.CommentReferencesServices> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.CommentReferencesServices>(source, global::Norderio.Sculpture.CommentReferencesServices.CommentDomainRoleId);
			foreach (global::Norderio.Sculpture.CommentReferencesServices link in links)
			{
				// Calls Equals on target, so a null target throws here rather than matching
				// nothing.
				if (target.Equals(link.Service))
				{
					myList.Add(link);
				}
			}
			// Returns an empty read-only collection when no link joins the pair; callers test
			// Count rather than null.
			return myList.AsReadOnly();
		}

		/// <summary>
		/// Gets instance of CommentReferencesServices that fit the specified criteria.
		/// </summary>
		/// <param name="source">Comment domain role player.</param>
		/// <param name="target">Service domain role player.</param>
		/// <returns>CommentReferencesServices domain relationship instance.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.CommentReferencesServices GetLink(global::Norderio.Sculpture.Comment source, global::Norderio.Sculpture.Service target)
		{
			// Same scan as GetLinks, but it stops at the first match, so with duplicate links only
			// the earliest is returned.
			global::System.Collections.Generic.IList<global::Norderio.Sculpture.CommentReferencesServices> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.CommentReferencesServices>(source, global::Norderio.Sculpture.CommentReferencesServices.CommentDomainRoleId);
			foreach (global::Norderio.Sculpture.CommentReferencesServices link in links)
			{
				if (target.Equals(link.Service))
				{
					return link;
				}
			}

			// Null means the pair is not linked; this differs from GetLinks, which returns an
			// empty collection.
			return null;
		}
		#endregion
	}
	#endregion
}
#pragma warning restore 1591
