namespace Norderio.Sculpture
{
	#region Relation

	/// <summary>
	/// DomainRelationship Relation.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("0f8a6972-ca72-4381-bda9-7ac1c3249aaf")]
	[Microsoft.VisualStudio.Modeling.DomainRelationship()]
	[global::System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("Norderio.Sculpture.Relation.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Norderio.Sculpture.Relation.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	public class Relation : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor, domain properties

		/// <summary>
		/// Constructor.
		/// </summary>
		public Relation(global::Norderio.Sculpture.Entity source, global::Norderio.Sculpture.Entity target) : 
				base((source != null ? source.Partition : null), new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] { new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::Norderio.Sculpture.Relation.SourceEntityDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::Norderio.Sculpture.Relation.TargetEntityDomainRoleId, target) }, null)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="store">New element will be created in the default partition of this store.</param>
		/// <param name="roleAssignments">List of relationships with other model elements.</param>
		public Relation(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : 
				base((store == null ? null : store.DefaultPartition), roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="store">New element will be created in the default partition of this store.</param>
		/// <param name="roleAssignments">List of relationships with other model elements.</param>
		/// <param name="propertyAssignments">List of domain property id and value pairs.</param>
		public Relation(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base((store == null ? null : store.DefaultPartition), roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="partition">New element will be created in this partition.</param>
		/// <param name="roleAssignments">List of relationships with other model elements.</param>
		public Relation(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : 
				base(partition, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="partition">New element will be created in this partition.</param>
		/// <param name="roleAssignments">List of relationships with other model elements.</param>
		/// <param name="propertyAssignments">List of domain property id and value pairs.</param>
		public Relation(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(partition, roleAssignments, propertyAssignments)
		{
		}

		

		/// <summary>
		/// RoleInfo for  DomainRole SourceEntity.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRole((global::Microsoft.VisualStudio.Modeling.DomainRoleOrder)0, PropertyName="Childs", PropertyDisplayNameKey="Norderio.Sculpture.Relation/SourceEntity.PropertyDisplayName", Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("59cdf1a7-86fa-49f6-b59b-b09b00034bff")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("Norderio.Sculpture.Relation/SourceEntity.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Norderio.Sculpture.Relation/SourceEntity.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public virtual global::Norderio.Sculpture.Entity SourceEntity
		{
			// DebuggerStepThrough makes the debugger step over this accessor instead of into it.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The source end is read from the store by role id, so it reflects the latest
				// SetRolePlayer on this link.
				return ((global::Norderio.Sculpture.Entity)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::Norderio.Sculpture.Relation.SourceEntityDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assigning moves this link's source end to another Entity and leaves the target
				// end as it is. The change needs an open store transaction.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::Norderio.Sculpture.Relation.SourceEntityDomainRoleId, value);
			}
		}

		/// <summary>
		/// DomainRole SourceEntity.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<Entity> GetParents(Entity element)
		{
			// Here element plays TargetEntity, so the collection holds the SourceEntity end of
			// every Relation pointing at it. Example: with Relation A→B, GetParents(B) yields A
			// and GetParents(A) yields nothing. Adding to it creates a Relation into element.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<Entity>(element, TargetEntityDomainRoleId);
		}

		/// <summary>
		/// RoleInfo for  DomainRole TargetEntity.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("20b6af98-4634-4d98-a4a9-12daf7eebd49")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("Norderio.Sculpture.Relation/TargetEntity.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Norderio.Sculpture.Relation/TargetEntity.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole((global::Microsoft.VisualStudio.Modeling.DomainRoleOrder)1, PropertyName="Parents", PropertyDisplayNameKey="Norderio.Sculpture.Relation/TargetEntity.PropertyDisplayName", Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		public virtual global::Norderio.Sculpture.Entity TargetEntity
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return ((global::Norderio.Sculpture.Entity)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::Norderio.Sculpture.Relation.TargetEntityDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::Norderio.Sculpture.Relation.TargetEntityDomainRoleId, value);
			}
		}

		/// <summary>
		/// DomainRole TargetEntity.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<Entity> GetChilds(Entity element)
		{
			// Here element plays SourceEntity, so the collection holds the TargetEntity ends.
			// Example: with Relation A→B, GetChilds(A) yields B. Adding to it creates a Relation
			// from element.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<Entity>(element, SourceEntityDomainRoleId);
		}

		#endregion

		#region DomainRelationship Implementation
		
		/// <summary>
		/// Returns reference to all the links for the given SourceEntity.
		/// </summary>
		/// <param name="sourceEntityInstance">SourceEntity instance</param>
		/// <returns>List of all Relation instances related to a given SourceEntity instance</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<Relation> GetLinksToChilds(Entity sourceEntityInstance)
		{
			// These are the links in which the entity is the source, meaning its links to its
			// children.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<Relation>(sourceEntityInstance, SourceEntityDomainRoleId);
		}
		/// <summary>
		/// Returns reference to all the links for the given TargetEntity.
		/// </summary>
		/// <param name="targetEntityInstance">TargetEntity instance</param>
		/// <returns>List of all Relation instances related to given TargetEntity instance</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<Relation> GetLinksToParents(Entity targetEntityInstance)
		{
			// These are the links in which the entity is the target, meaning its links from its
			// parents.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<Relation>(targetEntityInstance, TargetEntityDomainRoleId);
		}
		/// <summary>
		/// Returns reference to links for a given SourceEntity and TargetEntity in the context of Relation relationship.
		/// </summary>
		/// <param name="source">A SourceEntity instance whose relationship instances need to be retrieved.</param>
		/// <param name="target">A TargetEntity instance whose relationship instances need to be retrieved.</param>
		/// <returns>Read only list of relationship instances</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<Relation> GetLinks(Entity source, Entity target)
		{
			// Both roles are ZeroMany, so the result is a list. The links are gathered from the
			// source side only and the direction matters.
			global::System.Collections.Generic.List<Relation> filteredLinksList = new global::System.Collections.Generic.List<Relation>();
			global::System.Collections.Generic.IList<Relation> linksList = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<Relation>(source, SourceEntityDomainRoleId);
			foreach (Relation linkInstance in linksList)
			{
				// target must not be null, because Equals is called on it and a null target throws
				// NullReferenceException.
				if (target.Equals(linkInstance.TargetEntity))
				{
					filteredLinksList.Add(linkInstance);
				}
			}
			// When nothing matches, the result is an empty read-only list, never null.
			return filteredLinksList.AsReadOnly();
		}
		/// <summary>
		/// Returns reference to specific link for a given SourceEntity and TargetEntity in the context of Relation relationship.
		/// </summary>
		/// <param name="source">A SourceEntity instance </param>
		/// <param name="target">A TargetEntity instance </param>
		/// <returns>Instance of Relation</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static Relation GetLink(Entity source, Entity target)
		{
			global::System.Collections.Generic.IList<Relation> linksList = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<Relation>(source, SourceEntityDomainRoleId);
			foreach (Relation linkInstance in linksList)
			{
				// The first match in the store's link order is returned, and any later match is
				// ignored.
				if (target.Equals(linkInstance.TargetEntity))
				{
					return linkInstance;
				}
			}
			// Null means there is no Relation from source to target. A Relation in the reverse
			// direction, target→source, is not found by this call.
			return null;
		}

		#region DomainRelationship Id

		/// <summary>
		/// The DomainClass identifier for the DomainRelationship Relation.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x0f8a6972, 0xca72, 0x4381, 0xbd, 0xa9, 0x7a, 0xc1, 0xc3, 0x24, 0x9a, 0xaf);

		// The DomainRole identifiers.

		/// <summary>
		/// The SourceEntityDomainRoleId DomainRole identifier.
		/// </summary>
		public static readonly global::System.Guid SourceEntityDomainRoleId = new global::System.Guid(0x59cdf1a7, 0x86fa, 0x49f6, 0xb5, 0x9b, 0xb0, 0x9b, 0x00, 0x03, 0x4b, 0xff);

		/// <summary>
		/// The TargetEntityDomainRoleId DomainRole identifier.
		/// </summary>
		public static readonly global::System.Guid TargetEntityDomainRoleId = new global::System.Guid(0x20b6af98, 0x4634, 0x4d98, 0xa4, 0xa9, 0x12, 0xda, 0xf7, 0xee, 0xbd, 0x49);


		#endregion
		#endregion
	}	


	#endregion
}
