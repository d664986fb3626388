namespace Norderio.Sculpture
{
	/// <summary>
	/// ManagedEntityHasMembers domain relationship.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.ManagedEntityHasMembers.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.ManagedEntityHasMembers.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("72defb1e-1f53-4595-93eb-a8ed1901e92e")]
	[global::Microsoft.VisualStudio.Modeling.DomainRelationship(IsEmbedding=true)]
	public class ManagedEntityHasMembers : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor
		/// <summary>
		/// ManagedEntityHasMembers domain relationship constructor.
		/// </summary>
		public ManagedEntityHasMembers(ManagedEntity source, ManagedMember target)
			: base((source != null ? source.Partition : null),
					new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] {
						new global::Microsoft.VisualStudio.Modeling.RoleAssignment(ManagedEntityDomainRoleId, source),
						new global::Microsoft.VisualStudio.Modeling.RoleAssignment(ManagedMemberDomainRoleId, target) },
			  null)
		{
		}
		/// <summary>
		/// ManagedEntityHasMembers domain relationship constructor.
		/// </summary>
		public ManagedEntityHasMembers(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this((store != null ? store.DefaultPartition : null), roleAssignments, null)
		{
		}
		/// <summary>
		/// ManagedEntityHasMembers domain relationship constructor.
		/// </summary>
		public ManagedEntityHasMembers(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), roleAssignments, propertyAssignments)
		{
		}
		/// <summary>
		/// ManagedEntityHasMembers domain relationship constructor.
		/// </summary>
		public ManagedEntityHasMembers(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}
		/// <summary>
		/// ManagedEntityHasMembers domain relationship constructor.
		/// </summary>
		public ManagedEntityHasMembers(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		#region Domain Role & Properties
		#region Constants for Domain Role Ids
		/// <summary>
		/// DomainRole Id for ManagedEntity
		/// </summary>
		public static readonly global::System.Guid ManagedEntityDomainRoleId = new global::System.Guid(0x90853ADB, 0xFAFB, 0x4270, 0xA4, 0xB7, 0x18, 0x2D, 0x30, 0x81, 0xE0, 0x6C);
		/// <summary>
		/// DomainRole Id for ManagedMember
		/// </summary>
		public static readonly global::System.Guid ManagedMemberDomainRoleId = new global::System.Guid(0x0F7DDDDF, 0x0F33, 0x47B5, 0x90, 0x6B, 0xE9, 0x13, 0x4A, 0x1C, 0x54, 0x56);
		#endregion
		#region Domain Role ManagedEntity.
		/// <summary>
		/// ManagedEntity domain role.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("90853adb-fafb-4270-a4b7-182d3081e06c")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.ManagedEntityHasMembers/ManagedEntity.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.ManagedEntityHasMembers/ManagedEntity.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source,
			PropertyDisplayNameKey="Norderio.Sculpture.ManagedEntityHasMembers/ManagedEntity.PropertyDisplayName",
			Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany,
			PropertyName="Members")]
		public virtual global::Norderio.Sculpture.ManagedEntity ManagedEntity
		{

			// The debugger steps over these accessors, so a breakpoint inside them is needed to
			// stop here.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This is an explicit cast, so a role player of another type throws
				// InvalidCastException. GetManagedEntity uses "as" and yields null instead.
				return ((global::Norderio.Sculpture.ManagedEntity)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, ManagedEntityDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// This rebinds the source end of this existing link rather than creating a new
				// link. Like any change to the store, it must run inside a transaction.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, ManagedEntityDomainRoleId, value);
			}
		}
		#region GetMembers, GetLinksToMembers, GetLinkToManagedEntity, GetLinks & GetLink methods
		/// <summary>
		/// Gets the <see cref="global::Norderio.Sculpture.ManagedMember" /> elements of the specified <see cref="global::Norderio.Sculpture.ManagedEntity" />.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.ManagedMember> GetMembers(global::Norderio.Sculpture.ManagedEntity element)
		{
			// The role id passed is the one the given element plays (source), and the collection
			// yields the opposite role players. With ManagedMemberDomainRoleId it would look from
			// the member side instead.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.ManagedMember>(element, ManagedEntityDomainRoleId);
		}
		/// <summary>
		/// Gets a collection of instances of the <see cref="global::Norderio.Sculpture.ManagedEntityHasMembers" /> relationship in which the specified <see cref="ManagedEntity" /> plays the role of ManagedEntity.
		/// </summary>
		/// <param name="managedEntityInstance">The <see cref="ManagedEntity" /> that is the source of the returned links.</param>
		/// <returns>A <see cref="global::System.Collections.ObjectModel.ReadOnlyCollection&lt;ManagedEntityHasMembers&gt;" /> containing instances of the <see cref="ManagedEntityHasMembers" /> relationship in which the specified element plays the role of ManagedEntity.</returns>
		/// <remarks>This method differs from <see cref="M:Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks``1(Microsoft.VisualStudio.Modeling.ModelElement,System.Guid)"/> in that it returns a <see cref="T:System.Collections.ObjectModel.ReadOnlyCollection`1"/> instead of an <see cref="T:System.Collections.ObjectModel.IList`1"/>.</remarks>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::Norderio.Sculpture.ManagedEntityHasMembers> GetLinksToMembers(global::Norderio.Sculpture.ManagedEntity managedEntityInstance)
		{
			// Only links in which the entity is the source are returned. A member's own parent
			// link is found through GetLinkToManagedEntity.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.ManagedEntityHasMembers>(managedEntityInstance, ManagedEntityDomainRoleId);
		}
		/// <summary>
		/// Gets the instance of the <see cref="global::Norderio.Sculpture.ManagedEntityHasMembers" /> relationship in which the specified <see cref="ManagedMember" /> plays the role of ManagedMember.
		/// </summary>
		/// <param name="managedMemberInstance">The <see cref="ManagedMember" /> that is the target of the returned link.</param>
		/// <returns>The <see cref="ManagedEntityHasMembers" /> link in which the specified element plays the role of ManagedMember, or null if there is none.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.ManagedEntityHasMembers GetLinkToManagedEntity(global::Norderio.Sculpture.ManagedMember managedMemberInstance)
		{
			global::System.Collections.Generic.IList<global::Norderio.Sculpture.ManagedEntityHasMembers> linksToManagedEntity = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.ManagedEntityHasMembers>(managedMemberInstance, ManagedMemberDomainRoleId);
			// Debug.Assert is compiled out of release builds, so there a second link goes
			// unreported and only the first is returned. A member's role has multiplicity One, so
			// a consistent model never has more than one link here.
			global::System.Diagnostics.Debug.Assert(linksToManagedEntity.Count <= 1, "Multiplicity of ManagedMember not obeyed.");
			// This is null when the member has no link to an entity yet.
			return linksToManagedEntity.Count != 0 ? linksToManagedEntity[0] : null;
		}
		/// <summary>
		/// Finds instances of the <see cref="global::Norderio.Sculpture.ManagedEntityHasMembers" /> relationship in which the two specified elements play the roles of ManagedEntity and ManagedMember.
		/// </summary>
		/// <param name="source">The element to play the role of <see cref="ManagedEntity" /> in the relationship.</param>
		/// <param name="target">The element to play the role of <see cref="ManagedMember" /> in the relationship.</param>
		/// <returns>A <see cref="global::System.Collections.ObjectModel.ReadOnlyCollection&lt;ManagedEntityHasMembers&gt;" /> containing instances of the relationship in which the specified elements play the roles.</returns>
		/// <remarks>This method retrieves links of the <see cref="ManagedEntityHasMembers" /> relationship for which the specified element is playing the role of ManagedEntity and, within that collection, finds all links in which the target element is playing the role of ManagedMember.</remarks>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::Norderio.Sculpture.ManagedEntityHasMembers> GetLinks(global::Norderio.Sculpture.ManagedEntity source, global::Norderio.Sculpture.ManagedMember target)
		{
			// A member has at most one parent link, so in a consistent model this list ends up
			// with zero or one item.
			global::System.Collections.Generic.List<global::Norderio.Sculpture.ManagedEntityHasMembers> links = new global::System.Collections.Generic.List<global::Norderio.Sculpture.ManagedEntityHasMembers>();
			// Every link the entity owns is scanned, so the cost grows with the entity's member
			// count.
			foreach (global::Norderio.Sculpture.ManagedEntityHasMembers link in global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.ManagedEntityHasMembers>(source, ManagedEntityDomainRoleId))
			{
				// A null target throws NullReferenceException here, so callers must pass a member.
				// Matching relies on Equals of the member, not on the link.
				if (target.Equals(link.ManagedMember))
					links.Add(link);
			}
			// The result wraps a list built during this call. It is a snapshot, so links added or
			// deleted afterwards do not show in it.
			return links.AsReadOnly();
		}
		/// <summary>
		/// Finds an instance of the <see cref="global::Norderio.Sculpture.ManagedEntityHasMembers" /> relationship in which the two specified elements play the roles of ManagedEntity and ManagedMember.
		/// </summary>
		/// <param name="source">The element to play the role of <see cref="ManagedEntity" /> in the relationship.</param>
		/// <param name="target">The element to play the role of <see cref="ManagedMember" /> in the relationship.</param>
		/// <returns>A <see cref="global::Norderio.Sculpture.ManagedEntityHasMembers" /> containing an instance of the relationship in which the specified elements play the roles.</returns>
		/// <remarks>This method retrieves links of the <see cref="ManagedEntityHasMembers" /> relationship for which the specified element is playing the role of ManagedEntity and, within that collection, finds the first link in which the target element is playing the role of ManagedMember.</remarks>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.ManagedEntityHasMembers GetLink(global::Norderio.Sculpture.ManagedEntity source, global::Norderio.Sculpture.ManagedMember target)
		{
			global::System.Collections.Generic.IList<global::Norderio.Sculpture.ManagedEntityHasMembers> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.ManagedEntityHasMembers>(source, ManagedEntityDomainRoleId);
			foreach (global::Norderio.Sculpture.ManagedEntityHasMembers link in links)
			{
				// This has the same precondition as GetLinks: a null target throws
				// NullReferenceException.
				if (target.Equals(link.ManagedMember))
					return link;
			}
			// Null means the two elements are not linked. It does not mean either argument is
			// invalid.
			return null;
		}
		#endregion
		#endregion
		#region Domain Role ManagedMember.
		/// <summary>
		/// ManagedMember domain role.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("0f7ddddf-0f33-47b5-906b-e9134a1c5456")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.ManagedEntityHasMembers/ManagedMember.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.ManagedEntityHasMembers/ManagedMember.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target,
			PropagatesDelete=true,
			PropertyDisplayNameKey="Norderio.Sculpture.ManagedEntityHasMembers/ManagedMember.PropertyDisplayName",
			Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.One,
			PropertyName="ManagedEntity")]
		public virtual global::Norderio.Sculpture.ManagedMember ManagedMember
		{

			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// An explicit cast throws InvalidCastException if the target role player is not a
				// ManagedMember.
				return ((global::Norderio.Sculpture.ManagedMember)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, ManagedMemberDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// This moves the link to another member. The member role propagates delete, so
				// deleting this link deletes whichever member it points to at that moment.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, ManagedMemberDomainRoleId, value);
			}
		}
		#region GetManagedEntity & SetManagedEntity methods
		/// <summary>
		/// Gets the <see cref="global::Norderio.Sculpture.ManagedEntity" />.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.ManagedEntity GetManagedEntity(global::Norderio.Sculpture.ManagedMember element)
		{
			// This returns null both when the member has no parent link and when the linked
			// element is not a ManagedEntity.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, ManagedMemberDomainRoleId) as global::Norderio.Sculpture.ManagedEntity;
		}

		/// <summary>
		/// Sets the <see cref="global::Norderio.Sculpture.ManagedEntity" />.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetManagedEntity(global::Norderio.Sculpture.ManagedMember element, global::Norderio.Sculpture.ManagedEntity newManagedEntity)
		{
			// The member role has multiplicity One, so setting a new entity replaces the member's
			// existing parent link rather than adding a second one. It must run inside a store
			// transaction.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, ManagedMemberDomainRoleId, newManagedEntity);
		}
		#endregion
		#endregion
		#endregion
		#region DomainClassId
		/// <summary>
		/// Domain relationship ManagedEntityHasMembers domain class id.
		/// </summary>
		public new static readonly global::System.Guid DomainClassId = new global::System.Guid(0x72defb1e, 0x1f53, 0x4595, 0x93, 0xeb, 0xa8, 0xed, 0x19, 0x01, 0xe9, 0x2e);
		#endregion
	}
}
