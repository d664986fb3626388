#pragma warning disable 1591

namespace Norderio.Sculpture
{
	/// <summary>
	/// DomainRelationship DataContractHasDataMembers
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainRelationshipAttribute(IsEmbedding=true)]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("Norderio.Sculpture.DataContractHasDataMembers.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Norderio.Sculpture.DataContractHasDataMembers.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("6f70638c-cd8e-470c-8a4f-c0fd5e344adc")]
	[System.CLSCompliant(true)]
	public class DataContractHasDataMembers : Microsoft.VisualStudio.Modeling.ElementLink
	{
		/// <summary>
		/// DataContractHasDataMembers domain relationship id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x6f70638c, 0xcd8e, 0x470c, 0x8a, 0x4f, 0xc0, 0xfd, 0x5e, 0x34, 0x4a, 0xdc);

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name ="source">Role DataContract, target type DataContract.</param>
		/// <param name ="target">Role DataMembers, target type DataMember.</param>
		public DataContractHasDataMembers(global::Norderio.Sculpture.DataContract source, global::Norderio.Sculpture.DataMember target)
			: base((source != null ? source.Partition : null), new Microsoft.VisualStudio.Modeling.RoleAssignment[] {
						new Microsoft.VisualStudio.Modeling.RoleAssignment(global::Norderio.Sculpture.DataContractHasDataMembers.DataContractDomainRoleId, source),
						new Microsoft.VisualStudio.Modeling.RoleAssignment(global::Norderio.Sculpture.DataContractHasDataMembers.DataMemberDomainRoleId, target)}, null)
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name ="store">The Store that will host the relationship.</param>
		/// <param name ="roleAssignments">List of relationship role assignments for the new link.</param>
		public DataContractHasDataMembers(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(store, roleAssignments, null)
		{}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name ="store">The Store that will host the relationship.</param>
		/// <param name ="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name ="propertyAssignments">List of domain properties and their values. 
		/// Any domain properties not included in this list will have their default values assigned.</param>
		public DataContractHasDataMembers(Microsoft.VisualStudio.Modeling.Store store, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base((store != null ? store.DefaultPartition : null), roleAssignments, propertyAssignments)
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name ="partition">The partition that will host the relationship.</param>
		/// <param name ="roleAssignments">List of relationship role assignments for the new link.</param>
		public DataContractHasDataMembers(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name ="partition">The partition that will host the relationship.</param>
		/// <param name ="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name ="propertyAssignments">List of domain properties and their values. 
		/// Any domain properties not included in this list will have their default values assigned.</param>
		public DataContractHasDataMembers(Microsoft.VisualStudio.Modeling.Partition partition, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		#region Role Accessor methods
	
		/// <summary>
		/// DataContract Domain Role id.
		/// </summary>
		public static readonly System.Guid DataContractDomainRoleId = new System.Guid(0x2b56b2ed, 0x8777, 0x4d82, 0x98, 0xc3, 0xd5, 0x2f, 0x61, 0x79, 0x66, 0x9e);

		/// <summary>
		/// Gets or sets "DataContract" role target.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRoleAttribute(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName = "DataMembers", PropertyDisplayNameKey="Norderio.Sculpture.DataContractHasDataMembers/DataContract.PropertyDisplayName", Multiplicity = Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("Norderio.Sculpture.DataContractHasDataMembers/DataContract.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Norderio.Sculpture.DataContractHasDataMembers/DataContract.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("2b56b2ed-8777-4d82-98c3-d52f6179669e")]
		public virtual global::Norderio.Sculpture.DataContract DataContract
		{
			// DebuggerStepThrough makes the debugger skip over these accessors.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// A direct cast; a player of another type throws InvalidCastException rather than
				// giving null.
				return (global::Norderio.Sculpture.DataContract)Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::Norderio.Sculpture.DataContractHasDataMembers.DataContractDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// This moves the source end. The DataContract role is ZeroMany here, so the new
				// contract may already hold other members.
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::Norderio.Sculpture.DataContractHasDataMembers.DataContractDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the "DataContract" role target of type <see cref="global::Norderio.Sculpture.DataContract"/> from the given <see cref="global::Norderio.Sculpture.DataMember"/>.
		/// </summary>
		/// <param name="element"><see cref="global::Norderio.Sculpture.DataMember"/> instance to get role from.</param>
		/// <returns><see cref="global::Norderio.Sculpture.DataContract"/> target.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.DataContract GetDataContract(global::Norderio.Sculpture.DataMember element)
		{
			// This is keyed by the data member's own role, and the library returns the element at
			// the other end. The as-cast gives null when the member is unlinked or the player is
			// not a DataContract.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, DataMemberDomainRoleId) as global::Norderio.Sculpture.DataContract;
		}
		
		/// <summary>
		/// Links the supplied <see cref="global::Norderio.Sculpture.DataMember"/> to specified <see cref="global::Norderio.Sculpture.DataContract"/> instance using <see cref="global::Norderio.Sculpture.DataContractHasDataMembers"/>.
		/// </summary>
		/// <param name="element"><see cref="global::Norderio.Sculpture.DataMember"/> instance to be linked.</param>
		/// <param name="newDataContract">New <see cref="global::Norderio.Sculpture.DataContract"/> target.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetDataContract(global::Norderio.Sculpture.DataMember element, global::Norderio.Sculpture.DataContract newDataContract)
		{
			// The DataMember role is single-valued (One), so this replaces the member's current
			// contract link instead of adding another.
			Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, DataMemberDomainRoleId, newDataContract);
		}
		
		/// <summary>
		/// DataMember Domain Role id.
		/// </summary>
		public static readonly System.Guid DataMemberDomainRoleId = new System.Guid(0x58932a0e, 0xe713, 0x4bfb, 0x82, 0xd8, 0x1f, 0x4c, 0x7c, 0x92, 0x9c, 0xbe);
		
		/// <summary>
		/// Gets or sets "DataMember" role target.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainRoleAttribute(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName = "DataContract", PropertyDisplayNameKey="Norderio.Sculpture.DataContractHasDataMembers/DataMember.PropertyDisplayName", PropagatesDelete = true, PropagatesCopy = true, Multiplicity = Microsoft.VisualStudio.Modeling.Multiplicity.One)]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("Norderio.Sculpture.DataContractHasDataMembers/DataMember.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Norderio.Sculpture.DataContractHasDataMembers/DataMember.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("58932a0e-e713-4bfb-82d8-1f4c7c929cbe")]
		public virtual global::Norderio.Sculpture.DataMember DataMember
		{
			// The DataMember role propagates delete and copy. Deleting this link deletes the
			// member, and copying the link copies the member as well.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// A direct cast: a player that is not a DataMember throws instead of yielding
				// null, unlike the as-cast in GetDataContract.
				return (global::Norderio.Sculpture.DataMember)Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::Norderio.Sculpture.DataContractHasDataMembers.DataMemberDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// This moves the target end. A member has exactly one parent, so the new member
				// must not already belong to another contract.
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::Norderio.Sculpture.DataContractHasDataMembers.DataMemberDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets <see cref="Microsoft.VisualStudio.Modeling.LinkedElementCollection{TTarget}"/> of linked <see cref="global::Norderio.Sculpture.DataMember"/> target instances.
		/// </summary>
		/// <param name="element">Reference to <see cref="global::Norderio.Sculpture.DataContract"/> instance.</param>
		/// <returns>List of linked <see cref="global::Norderio.Sculpture.DataMember"/> instances.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.DataMember> GetDataMembers(global::Norderio.Sculpture.DataContract element)
		{
			// This is keyed by the contract's own role, listing the members at the far end. Each
			// call creates a new collection; a contract without members gives an empty one, never
			// null.
			return new Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.DataMember>(element, DataContractDomainRoleId);
		}

		#endregion
		#region Convenience Methods
		/// <summary>
		/// Gets a read only collection of <see cref="global::Norderio.Sculpture.DataContractHasDataMembers"/> links to which 
		/// a given <see cref="global::Norderio.Sculpture.DataContract"/> instance is linked. 
		/// </summary>
		/// <param name="dataContractInstance"><see cref="global::Norderio.Sculpture.DataContract"/> Instance</param>
		/// <returns>A read only collection of <see cref="global::Norderio.Sculpture.DataContractHasDataMembers"/> links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<global::Norderio.Sculpture.DataContractHasDataMembers> GetLinksToDataMembers(global::Norderio.Sculpture.DataContract dataContractInstance)
		{
			// Empty when the contract has no data members.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.DataContractHasDataMembers>(dataContractInstance, DataContractDomainRoleId);
		}
		
		/// <summary>
		/// Gets the <see cref="global::Norderio.Sculpture.DataContractHasDataMembers"/> link to which 
		/// a given <see cref="global::Norderio.Sculpture.DataMember"/> instance is linked. 
		/// </summary>
		/// <param name="dataMemberInstance"><see cref="global::Norderio.Sculpture.DataMember"/> Instance</param>
		/// <returns>An instance of <see cref="global::Norderio.Sculpture.DataContractHasDataMembers"/> or null.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.DataContractHasDataMembers GetLinkToDataContract(global::Norderio.Sculpture.DataMember dataMemberInstance)
		{
			// A data member is embedded in exactly one data contract, so this list should hold one
			// link.
			System.Collections.Generic.IList<global::Norderio.Sculpture.DataContractHasDataMembers> links = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.DataContractHasDataMembers>(dataMemberInstance, DataMemberDomainRoleId);
			// This check runs in debug builds only; release builds skip it and return the first
			// link.
			System.Diagnostics.Debug.Assert(links.Count <= 1, "Multiplicity of DataMember not obeyed.");
			// The One multiplicity does not stop this method from meeting an unlinked member. In
			// that case it returns null instead of throwing.
			if (links.Count == 0)
			{
				return null;
			}
			else
			{
				// While the multiplicity holds, index 0 is the sole link.
				return links[0];
			}
		}

		/// <summary>
		/// Gets a read only collection of <see cref="global::Norderio.Sculpture.DataContractHasDataMembers"/> links contained by 
		/// a given <see cref="global::Norderio.Sculpture.DataContract"/> and an <see cref="global::Norderio.Sculpture.DataMember"/> instance that it points to. 
		/// </summary>
		/// <param name="source"><see cref="global::Norderio.Sculpture.DataContract"/> Instance</param>
		/// <param name="target"><see cref="global::Norderio.Sculpture.DataMember"/> Instance</param>
		/// <returns>A read only collection of <see cref="global::Norderio.Sculpture.DataContractHasDataMembers"/> links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<global::Norderio.Sculpture.DataContractHasDataMembers> GetLinks(global::Norderio.Sculpture.DataContract source, global::Norderio.Sculpture.DataMember target)
		{
			// Matches go into a new list, leaving the library's link list untouched.
			System.Collections.Generic.List<global::Norderio.Sculpture.DataContractHasDataMembers> links = new System.Collections.Generic.List<global::Norderio.Sculpture.DataContractHasDataMembers>();
			System.Collections.Generic.IList<global::Norderio.Sculpture.DataContractHasDataMembers> scanLinks = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.DataContractHasDataMembers>(source, DataContractDomainRoleId);
			// Each member belongs to one contract, so at most one entry normally matches.
			foreach (global::Norderio.Sculpture.DataContractHasDataMembers scanLink in scanLinks)
			{
				// target must be non-null, since Equals is called on it. Every member link of
				// source is scanned, so cost grows with the contract's member count.
				if (target.Equals(scanLink.DataMember))
				{
					links.Add(scanLink);
				}
			}
			// A read-only view over a list nothing else holds, so its contents stay fixed.
			return links.AsReadOnly();
		}

		/// <summary>
		/// Gets a single instance of <see cref="global::Norderio.Sculpture.DataContractHasDataMembers"/> links contained by 'source' and refers to 'target'. 
		/// </summary>
		/// <param name="source"><see cref="global::Norderio.Sculpture.DataContract"/> Instance.</param>
		/// <param name="target"><see cref="global::Norderio.Sculpture.DataMember"/> Instance.</param>
		/// <returns>An instance of <see cref="global::Norderio.Sculpture.DataContractHasDataMembers"/> or null.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.DataContractHasDataMembers GetLink(global::Norderio.Sculpture.DataContract source, global::Norderio.Sculpture.DataMember target)
		{
			System.Collections.Generic.IList<global::Norderio.Sculpture.DataContractHasDataMembers> links = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.DataContractHasDataMembers>(source, DataContractDomainRoleId);
			foreach (global::Norderio.Sculpture.DataContractHasDataMembers scanLink in links)
			{
				// target must be non-null. The first match wins; a member has only one parent
				// link, so no later match is skipped.
				if (target.Equals(scanLink.DataMember))
				{
					return scanLink;
				}
			}
			// The member is not embedded in source; it is linked to another contract or to none.
			return null;
		}
		#endregion
	}
}
#pragma warning restore 1591
