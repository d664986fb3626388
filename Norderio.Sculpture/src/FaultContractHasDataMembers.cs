namespace Norderio.Sculpture
{
	using System;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using System.Collections.ObjectModel;
	using System.Collections.Generic;

	/// <summary>
	/// Relationship FaultContractHasDataMembers.
	/// Embeds the DataMember elements that belong to a FaultContract.
	/// </summary>
	[System.CLSCompliant(true)]
	[DomainObjectId("ca6ae0c4-e5ee-40b2-8b3f-6d68ebbe4066")]
	[DisplayNameResource("Norderio.Sculpture.FaultContractHasDataMembers.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DescriptionResource("Norderio.Sculpture.FaultContractHasDataMembers.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DomainRelationship(IsEmbedding=true)]
	public class FaultContractHasDataMembers : ElementLink
	{

		#region Static Fields
		/// <summary>
		/// DomainClass FaultContractHasDataMembers.
		/// Id: ca6ae0c4-e5ee-40b2-8b3f-6d68ebbe4066.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0xca6ae0c4,0xe5ee,0x40b2,0x8b,0x3f,0x6d,0x68,0xeb,0xbe,0x40,0x66);
		/// <summary>
		/// DomainRole FaultContract.
		/// Id: 1623cea1-ce5c-4b71-937a-9d1a207847fa.
		/// </summary>
		public static readonly System.Guid FaultContractDomainRoleId = new System.Guid(0x1623cea1,0xce5c,0x4b71,0x93,0x7a,0x9d,0x1a,0x20,0x78,0x47,0xfa);
		/// <summary>
		/// DomainRole DataMember.
		/// Id: 28a03f28-ab77-46a5-9783-ddeff024bced.
		/// </summary>
		public static readonly System.Guid DataMemberDomainRoleId = new System.Guid(0x28a03f28,0xab77,0x46a5,0x97,0x83,0xdd,0xef,0xf0,0x24,0xbc,0xed);
		#endregion

		#region Constructors


		/// <summary>
		/// FaultContractHasDataMembers Constructor
		/// </summary>
		/// <param name="source">FaultContract</param>
		/// <param name="target">DataMember</param>
		public FaultContractHasDataMembers(FaultContract source, DataMember target) : 
				base(source != null ? source.Partition : null, new RoleAssignment[] { new RoleAssignment(FaultContractDomainRoleId, source), new RoleAssignment(DataMemberDomainRoleId, target) }, null)
		{
		}

		/// <summary>
		/// FaultContractHasDataMembers Constructor
		/// </summary>
		/// <param name="store">Store in which to create this instance of FaultContractHasDataMembers</param>
		/// <param name="roleAssignments">Updates to the roles to associate third party objects as FaultContract and DataMember</param>
		public FaultContractHasDataMembers(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(store, roleAssignments, null)
		{
		}
		/// <summary>
		/// FaultContractHasDataMembers Constructor
		/// </summary>
		/// <param name="store">Store in which to create this instance of FaultContractHasDataMembers</param>
		/// <param name="roleAssignments">Updates to the roles to associate third party objects as FaultContract and DataMember</param>
		/// <param name="propertyAssignments">New value for properties of FaultContractHasDataMembers.</param>
		public FaultContractHasDataMembers(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: 
				base(store != null ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// FaultContractHasDataMembers Constructor
		/// </summary>
		/// <param name="partition">Partition in which to create this instance of FaultContractHasDataMembers</param>
		/// <param name="roleAssignments">Updates to the roles to associate third party objects as FaultContract and DataMember</param>
		public FaultContractHasDataMembers(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}
		/// <summary>
		/// FaultContractHasDataMembers Constructor
		/// </summary>
		/// <param name="partition">Partition in which to create this instance of FaultContractHasDataMembers</param>
		/// <param name="roleAssignments">Updates to the roles to associate third party objects as FaultContract and DataMember</param>
		/// <param name="propertyAssignments">New value for properties of FaultContractHasDataMembers.</param>
		public FaultContractHasDataMembers(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: 
				base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion

		/// <summary>
		/// DomainRole FaultContract.
		/// Role ID: 1623cea1-ce5c-4b71-937a-9d1a207847fa.
		/// </summary>
		[DomainObjectId("1623cea1-ce5c-4b71-937a-9d1a207847fa")]
		[DomainRole(DomainRoleOrder.Source, PropertyName="DataMembers", Multiplicity=Multiplicity.ZeroMany, PropertyDisplayNameKey="Norderio.Sculpture.FaultContractHasDataMembers/FaultContract.PropertyDisplayName")]
		[DisplayNameResource("Norderio.Sculpture.FaultContractHasDataMembers/FaultContract.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DescriptionResource("Norderio.Sculpture.FaultContractHasDataMembers/FaultContract.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public virtual FaultContract FaultContract
		{
			// The debugger steps over this accessor and every other one marked the same way below.
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the source end of this particular link. The cast holds because the
				// FaultContract role is declared with the FaultContract type.
				return (FaultContract)DomainRoleInfo.GetRolePlayer(this, FaultContractDomainRoleId);
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assigning re-points this link to another FaultContract. Like any store change,
				// it must run inside an open store transaction.
				DomainRoleInfo.SetRolePlayer(this, FaultContractDomainRoleId, value);
			}
		}

		/// <summary>
		/// GetFaultContract is a convenience method to get to the
		/// <see cref="FaultContract"/> using this element.
		/// </summary>
		/// <param name="element">DataMember</param>
		/// <returns>A strongly typed FaultContract</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.FaultContract GetFaultContract(global::Norderio.Sculpture.DataMember element)
		{
			// Looks up from the DataMember side. That role allows zero or one link, so a data
			// member owned by no fault contract yields null here.
			return DomainRoleInfo.GetLinkedElement(element, FaultContractHasDataMembers.DataMemberDomainRoleId) as global::Norderio.Sculpture.FaultContract;
		}
		/// <summary>
		/// SetFaultContract is a convenience method to get to the
		/// <see cref="FaultContract"/> using this element.
		/// </summary>
		/// <param name="element">DataMember</param>
		/// <param name="newFaultContract">A new value for the FaultContract</param>
		[System.Diagnostics.DebuggerStepThrough]
		public static void SetFaultContract(global::Norderio.Sculpture.DataMember element, global::Norderio.Sculpture.FaultContract newFaultContract)
		{
			// A DataMember has at most one FaultContract, so this replaces any current parent link
			// rather than adding a second one. It must run inside a store transaction.
			DomainRoleInfo.SetLinkedElement(element, FaultContractHasDataMembers.DataMemberDomainRoleId, newFaultContract);
		}

		/// <summary>
		/// DomainRole DataMember.
		/// Role ID: 28a03f28-ab77-46a5-9783-ddeff024bced.
		/// </summary>
		[DomainObjectId("28a03f28-ab77-46a5-9783-ddeff024bced")]
		[DomainRole(DomainRoleOrder.Target, Multiplicity=Multiplicity.ZeroOne, PropertyName="FaultContract", PropertyDisplayNameKey="Norderio.Sculpture.FaultContractHasDataMembers/DataMember.PropertyDisplayName", PropagatesDelete=true, PropagatesCopy=true)]
		[DisplayNameResource("Norderio.Sculpture.FaultContractHasDataMembers/DataMember.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DescriptionResource("Norderio.Sculpture.FaultContractHasDataMembers/DataMember.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public virtual DataMember DataMember
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the embedded child end. This role is marked to propagate delete and copy,
				// so deleting or copying the link carries the DataMember with it.
				return (DataMember)DomainRoleInfo.GetRolePlayer(this, DataMemberDomainRoleId);
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, DataMemberDomainRoleId, value);
			}
		}

		/// <summary>
		/// GetDataMembers is a convenience method to get to the
		/// collection of <see cref="DataMember"/> values using this element.
		/// </summary>
		/// <param name="element">FaultContract</param>
		/// <returns>Read Only collection of DataMember instances.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<Norderio.Sculpture.DataMember> GetDataMembers(global::Norderio.Sculpture.FaultContract element)
		{
			// Returns a live view over this fault contract's links rather than a snapshot. Adding
			// or removing through it creates or deletes links, so those changes need a store
			// transaction.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<Norderio.Sculpture.DataMember>(element, FaultContractDomainRoleId);
		}

		#region Custom ReadOnlyCollection Accessors

		/// <summary>
		/// Retrieves DataMember collection through relationship FaultContractHasDataMembers.
		/// </summary>
		/// <param name="faultContractInstance">The source of the FaultContractHasDataMembers relationship.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<FaultContractHasDataMembers> GetLinksToDataMembers(global::Norderio.Sculpture.FaultContract faultContractInstance)
		{
			// Returns the link objects rather than the data members. The collection is empty when
			// the fault contract embeds none.
			return DomainRoleInfo.GetElementLinks<FaultContractHasDataMembers>(faultContractInstance, FaultContractDomainRoleId);
		}
		/// <summary>
		/// Retrieves FaultContract target through relationship FaultContractHasDataMembers.
		/// </summary>
		/// <param name="dataMemberInstance">The target of the FaultContractHasDataMembers relationship.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.FaultContractHasDataMembers GetLinkToFaultContract(global::Norderio.Sculpture.DataMember dataMemberInstance)
		{
			// Queries the links where this data member plays the target role, which is the end
			// limited to one link.
			IList<FaultContractHasDataMembers> links = DomainRoleInfo.GetElementLinks<FaultContractHasDataMembers>(dataMemberInstance, DataMemberDomainRoleId);
			// Debug.Assert only fires in debug builds. In a release build, a model that breaks the
			// zero-or-one rule quietly yields the first link.
			global::System.Diagnostics.Debug.Assert(links.Count <= 1, "Multiplicity of DataMember not obeyed.");
			// When no fault contract owns this data member, return null instead of indexing into
			// an empty list.
			if (links.Count == 0)	return null;
			return links[0];
		}
		/// <summary>
		/// Retrieves a collection of links of type
		/// <see cref="FaultContractHasDataMembers"/> to the <see cref="global::Norderio.Sculpture.DataMember"/> 
		/// target  through the <see cref="FaultContractHasDataMembers"/> relationship.
		/// </summary>
		/// <param name="source"> The source of the FaultContractHasDataMembers relationship.</param>
		/// <param name="target"> The target of the FaultContractHasDataMembers relationship.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<FaultContractHasDataMembers> GetLinks(global::Norderio.Sculpture.FaultContract source, global::Norderio.Sculpture.DataMember target)
		{
			// Fills a fresh list, so the caller gets a snapshot that later store changes do not
			// alter.
			global::System.Collections.Generic.List<FaultContractHasDataMembers> result = new global::System.Collections.Generic.List<FaultContractHasDataMembers>();
			IList<FaultContractHasDataMembers> all = DomainRoleInfo.GetElementLinks<FaultContractHasDataMembers>(source, FaultContractDomainRoleId);
            // This is a linear scan over every data member link of the source, so its cost grows
            // with the number of data members the source holds.
            foreach (FaultContractHasDataMembers link in all)
			{
                // Equals is called on target, so a null target throws NullReferenceException as
                // soon as the source has at least one link.
                if (target.Equals(link.DataMember))
				{
					result.Add(link);
				}
			}
			// When nothing matches, the result is an empty read-only collection, not null.
			return result.AsReadOnly();	}
		/// <summary>
		/// Retrieves FaultContractHasDataMembers link
		/// from the <see cref="global::Norderio.Sculpture.FaultContract"/>
		/// source through <see cref="FaultContractHasDataMembers"/> link
		/// to the <see cref="global::Norderio.Sculpture.DataMember"/> target.
		/// </summary>
		/// <param name="source"> The source of the FaultContractHasDataMembers relationship.</param>
		/// <param name="target"> The target of the FaultContractHasDataMembers relationship.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.FaultContractHasDataMembers GetLink(global::Norderio.Sculpture.FaultContract source, global::Norderio.Sculpture.DataMember target)
		{
			IList<FaultContractHasDataMembers> allLinks = DomainRoleInfo.GetElementLinks<FaultContractHasDataMembers>(source, FaultContractDomainRoleId);
			foreach (FaultContractHasDataMembers link in allLinks)
			{
				// This uses the same comparison as GetLinks, so a null target throws here too. The
				// first match ends the scan.
				if (target.Equals(link.DataMember))
				{
					return link;
				}
			}
			// Returns null when the target is not embedded in this source, including when it
			// belongs to a different FaultContract.
			return null;	}

		#endregion
	}
}
