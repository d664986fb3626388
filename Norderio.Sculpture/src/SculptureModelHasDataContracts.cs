#pragma warning disable 1591

namespace Norderio.Sculpture
{
	/// <summary>
	/// DomainRelationship SculptureModelHasDataContracts
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainRelationshipAttribute(IsEmbedding=true)]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("Norderio.Sculpture.SculptureModelHasDataContracts.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Norderio.Sculpture.SculptureModelHasDataContracts.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("7bae59ab-cb48-489c-b7a1-e76ee43a7ba3")]
	[System.CLSCompliant(true)]
	public class SculptureModelHasDataContracts : Microsoft.VisualStudio.Modeling.ElementLink
	{
		/// <summary>
		/// SculptureModelHasDataContracts domain relationship id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x7bae59ab, 0xcb48, 0x489c, 0xb7, 0xa1, 0xe7, 0x6e, 0xe4, 0x3a, 0x7b, 0xa3);

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name ="source">Role SculptureModel, target type SculptureModel.</param>
		/// <param name ="target">Role DataContracts, target type DataContract.</param>
		public SculptureModelHasDataContracts(global::Norderio.Sculpture.SculptureModel source, global::Norderio.Sculpture.DataContract target)
			: base((source != null ? source.Partition : null), new Microsoft.VisualStudio.Modeling.RoleAssignment[] {
						new Microsoft.VisualStudio.Modeling.RoleAssignment(global::Norderio.Sculpture.SculptureModelHasDataContracts.SculptureModelDomainRoleId, source),
						new Microsoft.VisualStudio.Modeling.RoleAssignment(global::Norderio.Sculpture.SculptureModelHasDataContracts.DataContractDomainRoleId, target)}, null)
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name ="store">The Store that will host the relationship.</param>
		/// <param name ="roleAssignments">List of relationship role assignments for the new link.</param>
		public SculptureModelHasDataContracts(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(store, roleAssignments, null)
		{}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name ="store">The Store that will host the relationship.</param>
		/// <param name ="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name ="propertyAssignments">List of domain properties and their values. 
		/// Any domain properties not included in this list will have their default values assigned.</param>
		public SculptureModelHasDataContracts(Microsoft.VisualStudio.Modeling.Store store, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base((store != null ? store.DefaultPartition : null), roleAssignments, propertyAssignments)
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name ="partition">The partition that will host the relationship.</param>
		/// <param name ="roleAssignments">List of relationship role assignments for the new link.</param>
		public SculptureModelHasDataContracts(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name ="partition">The partition that will host the relationship.</param>
		/// <param name ="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name ="propertyAssignments">List of domain properties and their values. 
		/// Any domain properties not included in this list will have their default values assigned.</param>
		public SculptureModelHasDataContracts(Microsoft.VisualStudio.Modeling.Partition partition, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		#region Role Accessor methods
	
		/// <summary>
		/// SculptureModel Domain Role id.
		/// </summary>
		public static readonly System.Guid SculptureModelDomainRoleId = new System.Guid(0x53dd9df3, 0xbbbc, 0x44a1, 0x92, 0x47, 0xfd, 0xa5, 0x9c, 0x9f, 0x78, 0x8a);

		/// <summary>
		/// Gets or sets "SculptureModel" role target.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName = "DataContracts", PropertyDisplayNameKey="Norderio.Sculpture.SculptureModelHasDataContracts/SculptureModel.PropertyDisplayName", Multiplicity = Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("Norderio.Sculpture.SculptureModelHasDataContracts/SculptureModel.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Norderio.Sculpture.SculptureModelHasDataContracts/SculptureModel.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("53dd9df3-bbbc-44a1-9247-fda59c9f788a")]
		public virtual global::Norderio.Sculpture.SculptureModel SculptureModel
		{
			// DebuggerStepThrough makes the debugger step over these accessors rather than into
			// them.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// A direct cast: a role player that is not a SculptureModel throws
				// InvalidCastException rather than yielding null.
				return (global::Norderio.Sculpture.SculptureModel)Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::Norderio.Sculpture.SculptureModelHasDataContracts.SculptureModelDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// This moves the link's source end to another model. The SculptureModel role is
				// ZeroMany, so the new model may already hold other contracts.
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::Norderio.Sculpture.SculptureModelHasDataContracts.SculptureModelDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the "SculptureModel" role target of type <see cref="global::Norderio.Sculpture.SculptureModel"/> from the given <see cref="global::Norderio.Sculpture.DataContract"/>.
		/// </summary>
		/// <param name="element"><see cref="global::Norderio.Sculpture.DataContract"/> instance to get role from.</param>
		/// <returns><see cref="global::Norderio.Sculpture.SculptureModel"/> target.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.SculptureModel GetSculptureModel(global::Norderio.Sculpture.DataContract element)
		{
			// The role id passed is the one the given element plays, not the one wanted. A data
			// contract plays the DataContract role, and the library returns the player at the
			// other end. The as-cast yields null when the contract has no parent model or the
			// player is of another type.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, DataContractDomainRoleId) as global::Norderio.Sculpture.SculptureModel;
		}
		
		/// <summary>
		/// Links the supplied <see cref="global::Norderio.Sculpture.DataContract"/> to specified <see cref="global::Norderio.Sculpture.SculptureModel"/> instance using <see cref="global::Norderio.Sculpture.SculptureModelHasDataContracts"/>.
		/// </summary>
		/// <param name="element"><see cref="global::Norderio.Sculpture.DataContract"/> instance to be linked.</param>
		/// <param name="newSculptureModel">New <see cref="global::Norderio.Sculpture.SculptureModel"/> target.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetSculptureModel(global::Norderio.Sculpture.DataContract element, global::Norderio.Sculpture.SculptureModel newSculptureModel)
		{
			// This is also keyed by the data contract's own role. That role allows at most one
			// parent (ZeroOne), so setting a new model replaces the contract's existing link
			// rather than adding a second one.
			Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, DataContractDomainRoleId, newSculptureModel);
		}
		
		/// <summary>
		/// DataContract Domain Role id.
		/// </summary>
		public static readonly System.Guid DataContractDomainRoleId = new System.Guid(0x2a6e0eb3, 0x28de, 0x40da, 0xb3, 0x6f, 0xc6, 0xb4, 0x30, 0xf3, 0x1f, 0x89);
		
		/// <summary>
		/// Gets or sets "DataContract" role target.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainRoleAttribute(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName = "SculptureModel", PropertyDisplayNameKey="Norderio.Sculpture.SculptureModelHasDataContracts/DataContract.PropertyDisplayName", PropagatesDelete = true, PropagatesCopy = true, Multiplicity = Microsoft.VisualStudio.Modeling.Multiplicity.ZeroOne)]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("Norderio.Sculpture.SculptureModelHasDataContracts/DataContract.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Norderio.Sculpture.SculptureModelHasDataContracts/DataContract.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("2a6e0eb3-28de-40da-b36f-c6b430f31f89")]
		public virtual global::Norderio.Sculpture.DataContract DataContract
		{
			// The DataContract role propagates delete and copy. Deleting this embedding link also
			// deletes the data contract, and copying the link copies the contract with it.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This is a direct cast, unlike the as-cast in GetSculptureModel. A player of
				// another type throws here instead of giving null.
				return (global::Norderio.Sculpture.DataContract)Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::Norderio.Sculpture.SculptureModelHasDataContracts.DataContractDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// This moves the target end. The DataContract role allows one parent, so the new
				// contract must not already belong to a model.
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::Norderio.Sculpture.SculptureModelHasDataContracts.DataContractDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets <see cref="Microsoft.VisualStudio.Modeling.LinkedElementCollection{TTarget}"/> of linked <see cref="global::Norderio.Sculpture.DataContract"/> target instances.
		/// </summary>
		/// <param name="element">Reference to <see cref="global::Norderio.Sculpture.SculptureModel"/> instance.</param>
		/// <returns>List of linked <see cref="global::Norderio.Sculpture.DataContract"/> instances.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.DataContract> GetDataContracts(global::Norderio.Sculpture.SculptureModel element)
		{
			// This is keyed by the model's own role, so the collection lists the contracts at the
			// other end. A new collection object is made on each call; a model with no contracts
			// gives an empty collection, not null.
			return new Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.DataContract>(element, SculptureModelDomainRoleId);
		}

		#endregion
		#region Convenience Methods
		/// <summary>
		/// Gets a read only collection of <see cref="global::Norderio.Sculpture.SculptureModelHasDataContracts"/> links to which 
		/// a given <see cref="global::Norderio.Sculpture.SculptureModel"/> instance is linked. 
		/// </summary>
		/// <param name="sculptureModelInstance"><see cref="global::Norderio.Sculpture.SculptureModel"/> Instance</param>
		/// <returns>A read only collection of <see cref="global::Norderio.Sculpture.SculptureModelHasDataContracts"/> links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<global::Norderio.Sculpture.SculptureModelHasDataContracts> GetLinksToDataContracts(global::Norderio.Sculpture.SculptureModel sculptureModelInstance)
		{
			// A model with no data contracts yields an empty collection.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.SculptureModelHasDataContracts>(sculptureModelInstance, SculptureModelDomainRoleId);
		}
		
		/// <summary>
		/// Gets the <see cref="global::Norderio.Sculpture.SculptureModelHasDataContracts"/> link to which 
		/// a given <see cref="global::Norderio.Sculpture.DataContract"/> instance is linked. 
		/// </summary>
		/// <param name="dataContractInstance"><see cref="global::Norderio.Sculpture.DataContract"/> Instance</param>
		/// <returns>An instance of <see cref="global::Norderio.Sculpture.SculptureModelHasDataContracts"/> or null.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.SculptureModelHasDataContracts GetLinkToSculptureModel(global::Norderio.Sculpture.DataContract dataContractInstance)
		{
			// A data contract is embedded in at most one model, so this list should hold zero or
			// one link.
			System.Collections.Generic.IList<global::Norderio.Sculpture.SculptureModelHasDataContracts> links = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.SculptureModelHasDataContracts>(dataContractInstance, DataContractDomainRoleId);
			// This is checked only in debug builds. In a release build an extra link goes
			// unreported and the first one is returned.
			System.Diagnostics.Debug.Assert(links.Count <= 1, "Multiplicity of DataContract not obeyed.");
			// Zero links is a normal state here. The DataContract role is ZeroOne, so a contract
			// can exist without a parent model, and callers get null rather than an exception.
			if (links.Count == 0)
			{
				return null;
			}
			else
			{
				// Index 0 is the only link when the multiplicity holds.
				return links[0];
			}
		}

		/// <summary>
		/// Gets a read only collection of <see cref="global::Norderio.Sculpture.SculptureModelHasDataContracts"/> links contained by 
		/// a given <see cref="global::Norderio.Sculpture.SculptureModel"/> and an <see cref="global::Norderio.Sculpture.DataContract"/> instance that it points to. 
		/// </summary>
		/// <param name="source"><see cref="global::Norderio.Sculpture.SculptureModel"/> Instance</param>
		/// <param name="target"><see cref="global::Norderio.Sculpture.DataContract"/> Instance</param>
		/// <returns>A read only collection of <see cref="global::Norderio.Sculpture.SculptureModelHasDataContracts"/> links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<global::Norderio.Sculpture.SculptureModelHasDataContracts> GetLinks(global::Norderio.Sculpture.SculptureModel source, global::Norderio.Sculpture.DataContract target)
		{
			// Matches go into a fresh list, so the library's link list is never changed.
			System.Collections.Generic.List<global::Norderio.Sculpture.SculptureModelHasDataContracts> links = new System.Collections.Generic.List<global::Norderio.Sculpture.SculptureModelHasDataContracts>();
			System.Collections.Generic.IList<global::Norderio.Sculpture.SculptureModelHasDataContracts> scanLinks = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.SculptureModelHasDataContracts>(source, SculptureModelDomainRoleId);
			// Each data contract has at most one parent link, so this usually yields zero or one
			// entry.
			foreach (global::Norderio.Sculpture.SculptureModelHasDataContracts scanLink in scanLinks)
			{
				// target must not be null, since Equals is called on it. The scan walks every link
				// of source, so cost grows with the number of data contracts in the model.
				if (target.Equals(scanLink.DataContract))
				{
					links.Add(scanLink);
				}
			}
			// This wraps the local list; nothing else holds that list, so the returned view does
			// not change afterwards.
			return links.AsReadOnly();
		}

		/// <summary>
		/// Gets a single instance of <see cref="global::Norderio.Sculpture.SculptureModelHasDataContracts"/> links contained by 'source' and refers to 'target'. 
		/// </summary>
		/// <param name="source"><see cref="global::Norderio.Sculpture.SculptureModel"/> Instance.</param>
		/// <param name="target"><see cref="global::Norderio.Sculpture.DataContract"/> Instance.</param>
		/// <returns>An instance of <see cref="global::Norderio.Sculpture.SculptureModelHasDataContracts"/> or null.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.SculptureModelHasDataContracts GetLink(global::Norderio.Sculpture.SculptureModel source, global::Norderio.Sculpture.DataContract target)
		{
			System.Collections.Generic.IList<global::Norderio.Sculpture.SculptureModelHasDataContracts> links = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.SculptureModelHasDataContracts>(source, SculptureModelDomainRoleId);
			foreach (global::Norderio.Sculpture.SculptureModelHasDataContracts scanLink in links)
			{
				// target must not be null. The loop returns on the first match; with at most one
				// parent per contract, there is no later match to miss.
				if (target.Equals(scanLink.DataContract))
				{
					return scanLink;
				}
			}
			// There is no link between these two elements, including when the contract belongs to
			// another model or to none.
			return null;
		}
		#endregion
	}
}
#pragma warning restore 1591
