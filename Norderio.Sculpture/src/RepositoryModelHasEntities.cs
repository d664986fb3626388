namespace Norderio.Sculpture
{
	#region RepositoryModelHasEntities

	/// <summary>
	/// DomainRelationship RepositoryModelHasEntities.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("2b5c91dc-1fa8-4f36-ba04-42de8eafab9d")]
	[Microsoft.VisualStudio.Modeling.DomainRelationship(IsEmbedding = true)]
	[global::System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("Norderio.Sculpture.RepositoryModelHasEntities.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Norderio.Sculpture.RepositoryModelHasEntities.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	public class RepositoryModelHasEntities : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor, domain properties

		/// <summary>
		/// Constructor.
		/// </summary>
		public RepositoryModelHasEntities(global::Norderio.Sculpture.RepositoryModel source, global::Norderio.Sculpture.Entity target) : 
				base((source != null ? source.Partition : null), new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] { new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::Norderio.Sculpture.RepositoryModelHasEntities.RepositoryModelDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::Norderio.Sculpture.RepositoryModelHasEntities.TypeDomainRoleId, target) }, null)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="store">New element will be created in the default partition of this store.</param>
		/// <param name="roleAssignments">List of relationships with other model elements.</param>
		public RepositoryModelHasEntities(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : 
				base((store == null ? null : store.DefaultPartition), roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="store">New element will be created in the default partition of this store.</param>
		/// <param name="roleAssignments">List of relationships with other model elements.</param>
		/// <param name="propertyAssignments">List of domain property id and value pairs.</param>
		public RepositoryModelHasEntities(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base((store == null ? null : store.DefaultPartition), roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="partition">New element will be created in this partition.</param>
		/// <param name="roleAssignments">List of relationships with other model elements.</param>
		public RepositoryModelHasEntities(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : 
				base(partition, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="partition">New element will be created in this partition.</param>
		/// <param name="roleAssignments">List of relationships with other model elements.</param>
		/// <param name="propertyAssignments">List of domain property id and value pairs.</param>
		public RepositoryModelHasEntities(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base(partition, roleAssignments, propertyAssignments)
		{
		}

		

		/// <summary>
		/// RoleInfo for  DomainRole RepositoryModel.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("c5b091af-cb4f-4bb6-a1cf-04266e00cbfa")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole((global::Microsoft.VisualStudio.Modeling.DomainRoleOrder)0, PropertyName="Entities", PropertyDisplayNameKey="Norderio.Sculpture.RepositoryModelHasEntities/RepositoryModel.PropertyDisplayName", Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("Norderio.Sculpture.RepositoryModelHasEntities/RepositoryModel.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Norderio.Sculpture.RepositoryModelHasEntities/RepositoryModel.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public virtual global::Norderio.Sculpture.RepositoryModel RepositoryModel
		{
			// DebuggerStepThrough makes the debugger step over this accessor instead of into it,
			// so a breakpoint inside it is the only way to stop here.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The RepositoryModel end is read from the store by role id rather than kept in a
				// field, so it reflects the latest SetRolePlayer on this link.
				return ((global::Norderio.Sculpture.RepositoryModel)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::Norderio.Sculpture.RepositoryModelHasEntities.RepositoryModelDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assigning moves this existing link to another RepositoryModel while the Entity
				// end stays as it is; like any store change it needs an open transaction.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::Norderio.Sculpture.RepositoryModelHasEntities.RepositoryModelDomainRoleId, value);
			}
		}

		/// <summary>
		/// DomainRole RepositoryModel.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static RepositoryModel GetModel(Entity element)
		{
			// GetLinkedElement takes the role the given element plays, here Type, and returns the
			// element at the opposite end. The as-cast gives null when the Entity is linked to no
			// RepositoryModel.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, TypeDomainRoleId) as RepositoryModel;
		}

		/// <summary>
		/// Links the given Entity to a RepositoryModel.
		/// </summary>
		/// <param name="element">Instance of element being associated.</param>
		/// <param name="newRepositoryModel">Existing RepositoryModel instance that the 
		/// TypeDomainRoleId role is to be linked to.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetModel(Entity element, RepositoryModel newRepositoryModel)
		{
			// The Type role has multiplicity One, so this replaces the Entity's link to a model
			// instead of adding a second one.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, TypeDomainRoleId, newRepositoryModel);
		}

		/// <summary>
		/// RoleInfo for  DomainRole Type.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("5772a9df-f498-42df-a463-e40698dbbd96")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole((global::Microsoft.VisualStudio.Modeling.DomainRoleOrder)1, PropertyName="Model", PropagatesDelete=true, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.One)]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("Norderio.Sculpture.RepositoryModelHasEntities/Type.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Norderio.Sculpture.RepositoryModelHasEntities/Type.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public virtual global::Norderio.Sculpture.Entity Type
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return ((global::Norderio.Sculpture.Entity)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::Norderio.Sculpture.RepositoryModelHasEntities.TypeDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Type carries PropagatesDelete, so deleting this link also deletes the Entity;
				// changing the player hands that ownership to the new Entity.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::Norderio.Sculpture.RepositoryModelHasEntities.TypeDomainRoleId, value);
			}
		}

		#endregion

		#region DomainRelationship Implementation
		
		/// <summary>
		/// Returns reference to all the Entities for a given RepositoryModel.
		/// </summary>
		/// <param name="element">A RepositoryModel instance</param>
		/// <returns>List of all Entity instances related to given RepositoryModel instance</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.Entity> GetEntities(global::Norderio.Sculpture.RepositoryModel element)
		{
			// Each call wraps the store's current links instead of taking a copy. Adding to the
			// collection creates a RepositoryModelHasEntities link and removing from it deletes
			// one.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.Entity>(element, global::Norderio.Sculpture.RepositoryModelHasEntities.RepositoryModelDomainRoleId);
		}
		/// <summary>
		/// Returns reference to links for the given RepositoryModel.
		/// </summary>
		/// <param name="repositoryModelInstance">RepositoryModel instance</param>
		/// <returns>List of all RepositoryModelHasEntities instances related to a given RepositoryModel instance</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<RepositoryModelHasEntities> GetLinksToEntities(RepositoryModel repositoryModelInstance)
		{
			// Returns the link objects rather than the Entities, for callers that need the link
			// itself, for example to delete it.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<RepositoryModelHasEntities>(repositoryModelInstance, RepositoryModelDomainRoleId);
		}
		/// <summary>
		/// Returns a reference to the RepositoryModel instance of a given Entity.
		/// </summary>
		/// <param name="typeInstance">A Entity instance whose RepositoryModel instance needs to be retrieved</param>
		/// <returns>RepositoryModel instance for the given Entity instance.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static RepositoryModelHasEntities GetLinkToModel(Entity typeInstance)
		{
			// These are the links in which this Entity plays Type. Multiplicity One allows at most
			// one.
			global::System.Collections.Generic.IList<RepositoryModelHasEntities> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<RepositoryModelHasEntities>(typeInstance, TypeDomainRoleId);
			// Debug.Assert only runs in Debug builds; in Release a second link goes unreported and
			// the first one is returned.
			global::System.Diagnostics.Debug.Assert(links.Count <= 1, "Multiplicity of Type not obeyed.");
			// An Entity not yet embedded in a model has no link, so null is returned instead of
			// indexing an empty list.
			if( links.Count == 0 ) 
			{
				return null;
			}
			return links[0];
		}
		/// <summary>
		/// Returns reference to links for a given RepositoryModel and Entity in the context of RepositoryModelHasEntities relationship.
		/// </summary>
		/// <param name="source">A RepositoryModel instance whose relationship instances need to be retrieved.</param>
		/// <param name="target">A Entity instance whose relationship instances need to be retrieved.</param>
		/// <returns>Read only list of relationship instances</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<RepositoryModelHasEntities> GetLinks(RepositoryModel source, Entity target)
		{
			// Only the source model's links are walked and the far end of each is compared, so the
			// cost grows with the number of entities in the model.
			global::System.Collections.Generic.List<RepositoryModelHasEntities> filteredLinksList = new global::System.Collections.Generic.List<RepositoryModelHasEntities>();
			global::System.Collections.Generic.IList<RepositoryModelHasEntities> linksList = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<RepositoryModelHasEntities>(source, RepositoryModelDomainRoleId);
			foreach (RepositoryModelHasEntities linkInstance in linksList)
			{
				// target must not be null, because Equals is called on it and a null target throws
				// NullReferenceException.
				if (target.Equals(linkInstance.Type))
				{
					filteredLinksList.Add(linkInstance);
				}
			}
			// When nothing matches, the result is an empty read-only list, never null. Under
			// multiplicity One it should hold at most one link.
			return filteredLinksList.AsReadOnly();
		}
		/// <summary>
		/// Returns reference to specific link for a given RepositoryModel and Entity in the context of RepositoryModelHasEntities relationship.
		/// </summary>
		/// <param name="source">A RepositoryModel instance </param>
		/// <param name="target">A Entity instance </param>
		/// <returns>Instance of RepositoryModelHasEntities</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static RepositoryModelHasEntities GetLink(RepositoryModel source, Entity target)
		{
			global::System.Collections.Generic.IList<RepositoryModelHasEntities> linksList = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<RepositoryModelHasEntities>(source, RepositoryModelDomainRoleId);
			foreach (RepositoryModelHasEntities linkInstance in linksList)
			{
				// The search stops at the first match. Because an Entity has only one model, no
				// later link could match anyway.
				if (target.Equals(linkInstance.Type))
				{
					return linkInstance;
				}
			}
			// A null result means target is not embedded in source, which includes the case where
			// it belongs to another model.
			return null;
		}

		#region DomainRelationship Id

		/// <summary>
		/// The DomainClass identifier for the DomainRelationship RepositoryModelHasEntities.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x2b5c91dc, 0x1fa8, 0x4f36, 0xba, 0x4, 0x42, 0xde, 0x8e, 0xaf, 0xab, 0x9d);

		// The DomainRole identifiers.

		/// <summary>
		/// The RepositoryModel DomainRole identifier.
		/// </summary>
		public static readonly global::System.Guid RepositoryModelDomainRoleId = new global::System.Guid(0xc5b091af, 0xcb4f, 0x4bb6, 0xa1, 0xcf, 0x4, 0x26, 0x6e, 0x0, 0xcb, 0xfa);

		/// <summary>
		/// The Type DomainRole identifier.
		/// </summary>
		public static readonly global::System.Guid TypeDomainRoleId = new global::System.Guid(0x5772a9df, 0xf498, 0x42df, 0xa4, 0x63, 0xe4, 0x6, 0x98, 0xdb, 0xbd, 0x96);


		#endregion
		#endregion
	}	


	#endregion
}
