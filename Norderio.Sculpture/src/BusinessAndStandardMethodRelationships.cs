/*
 * Defines two embedding relationships in a Microsoft.VisualStudio.Modeling store: one links a
 * BusinessComponent to the Method elements it owns, the other links a ManagedEntity to the
 * StandardMethod elements it owns, and both classes follow the same pattern. Each link is an
 * ElementLink whose two ends are identified by the static role id fields. Every constructor, role
 * property and static helper passes one of those ids to DomainRoleInfo or RoleAssignment, so the
 * ids are the shared keys between this code and the store. The source-and-target constructors
 * place the link in the source's partition, while the store-based constructors use the store's
 * default partition. The target roles are marked PropagatesDelete and PropagatesCopy, so the owned
 * element is deleted or copied along with its link. A Method is declared with exactly one owner,
 * while a StandardMethod may have none.
 */
namespace Norderio.Sculpture
{
	#region BusinessComponentHasBusinessMethods domain relationship class

	/// <summary>
	/// BusinessComponentHasBusinessMethods domain relationship. Represents the ability of a BusinessComponent to have 0..* Methods.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainRelationshipAttribute(IsEmbedding = true)]
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("3ebbc322-01c2-4fcc-9232-018c8241d426")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("Norderio.Sculpture.BusinessComponentHasBusinessMethods.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Norderio.Sculpture.BusinessComponentHasBusinessMethods.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class BusinessComponentHasBusinessMethods : Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor, domain properties and link business methods
	
		/// <summary>
		/// ElementLink Constructor for BusinessComponentHasBusinessMethods.
		/// </summary>
		public BusinessComponentHasBusinessMethods(BusinessComponent source, Method target)
			: base(source==null ? null : source.Partition, new Microsoft.VisualStudio.Modeling.RoleAssignment[]{new Microsoft.VisualStudio.Modeling.RoleAssignment(BusinessComponentHasBusinessMethods.BusinessComponentDomainRoleId, source), new Microsoft.VisualStudio.Modeling.RoleAssignment(BusinessComponentHasBusinessMethods.MethodDomainRoleId, target)}, null)
		{
		}
		
		/// <summary>
		/// ElementLink Constructor for BusinessComponentHasBusinessMethods.
		/// </summary>
		public BusinessComponentHasBusinessMethods(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base(store==null ? null : store.DefaultPartition, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// ElementLink Constructor for BusinessComponentHasBusinessMethods.
		/// </summary>
		public BusinessComponentHasBusinessMethods(Microsoft.VisualStudio.Modeling.Store store, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(store==null ? null : store.DefaultPartition, roleAssignments, propertyAssignments)
		{
		}
		
		/// <summary>
		/// ElementLink Constructor for BusinessComponentHasBusinessMethods.
		/// </summary>
		public BusinessComponentHasBusinessMethods(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// ElementLink Constructor for BusinessComponentHasBusinessMethods.
		/// </summary>
		public BusinessComponentHasBusinessMethods(Microsoft.VisualStudio.Modeling.Partition partition, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		
		/// <summary>
		/// Gets or sets the linked BusinessComponent instance for the 0..* BusinessComponentHasBusinessMethods link.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainRoleAttribute(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName = "BusinessMethods", PropertyDisplayNameKey = "Norderio.Sculpture.BusinessComponentHasBusinessMethods/BusinessComponent.PropertyDisplayName", Multiplicity = Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("7e481b55-3e48-4cf6-bb79-c954c0973c2f")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("Norderio.Sculpture.BusinessComponentHasBusinessMethods/BusinessComponent.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Norderio.Sculpture.BusinessComponentHasBusinessMethods/BusinessComponent.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public virtual Norderio.Sculpture.BusinessComponent BusinessComponent
		{
			// Marked DebuggerStepThrough so the debugger steps over this accessor instead of into
			// it. The same attribute is on every accessor and static helper in both classes.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Asks the store for the element that plays the BusinessComponent role on this
				// link. The hard cast throws InvalidCastException if that element is of another
				// type, whereas GetBusinessComponent uses an as-cast that yields null instead.
				return (Norderio.Sculpture.BusinessComponent)Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, BusinessComponentHasBusinessMethods.BusinessComponentDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Reassigns the source end of this same link object rather than creating a new
				// link. The Method end is untouched, so only the owning component changes.
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, BusinessComponentHasBusinessMethods.BusinessComponentDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the linked BusinessComponent instance for the 0..* BusinessComponentHasBusinessMethods link.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static Norderio.Sculpture.BusinessComponent GetBusinessComponent(Norderio.Sculpture.Method element)
		{
			// Navigation starts from the Method side, so the id passed is MethodDomainRoleId, the
			// role the argument itself plays, and the store returns the element at the opposite
			// end. The as-cast turns anything that is not a BusinessComponent into null.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, Norderio.Sculpture.BusinessComponentHasBusinessMethods.MethodDomainRoleId) as Norderio.Sculpture.BusinessComponent;
		}

		/// <summary>
		/// Sets the linked BusinessComponent instance for the 0..* BusinessComponentHasBusinessMethods link.
		/// </summary>
		/// <param name="newBusinessComponent">New BusinessComponent instance.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetBusinessComponent(Norderio.Sculpture.Method element, Norderio.Sculpture.BusinessComponent newBusinessComponent)
		{
			// As in the getter, the id names the role the Method plays, and newBusinessComponent
			// is set as the element at the other end of its link. The Method role is declared with
			// multiplicity One, so this sets the method's owner rather than adding a second one.
			Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, Norderio.Sculpture.BusinessComponentHasBusinessMethods.MethodDomainRoleId, newBusinessComponent);
		}
		
		/// <summary>
		/// Gets or sets the linked Method instance for the 0..* BusinessComponentHasBusinessMethods link.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Norderio.Sculpture.BusinessComponentHasBusinessMethods/Method.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("Norderio.Sculpture.BusinessComponentHasBusinessMethods/Method.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("9dd4d215-87e3-42b1-b415-5f4f0e7344b7")]
		[Microsoft.VisualStudio.Modeling.DomainRoleAttribute(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName = "BusinessComponent", PropertyDisplayNameKey = "Norderio.Sculpture.BusinessComponentHasBusinessMethods/Method.PropertyDisplayName", PropagatesDelete = true, PropagatesCopy = true, Multiplicity = Microsoft.VisualStudio.Modeling.Multiplicity.One)]
		public virtual Norderio.Sculpture.Method Method
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Hard cast of the target end. If the store hands back null, the cast passes it
				// through unchanged.
				return (Norderio.Sculpture.Method)Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, BusinessComponentHasBusinessMethods.MethodDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Moves the target end. The link keeps its BusinessComponent but now points at the
				// given Method.
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, BusinessComponentHasBusinessMethods.MethodDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Gets the linked collection of Method instances for the 0..1 BusinessComponentHasBusinessMethods link.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static Microsoft.VisualStudio.Modeling.LinkedElementCollection<Norderio.Sculpture.Method> GetBusinessMethods(Norderio.Sculpture.BusinessComponent element)
		{
			// Builds a collection keyed on the component and the BusinessComponent role id, so it
			// lists the Method elements reached over this relationship from that component. A new
			// collection object is created on every call. In the modeling library, adding to or
			// removing from such a collection creates or deletes the underlying links.
			return new Microsoft.VisualStudio.Modeling.LinkedElementCollection<Norderio.Sculpture.Method>(element, Norderio.Sculpture.BusinessComponentHasBusinessMethods.BusinessComponentDomainRoleId);
		}
		
		/// <summary>
		/// Gets all links from BusinessComponent instances for the 0..* BusinessComponentHasBusinessMethods link.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<Norderio.Sculpture.BusinessComponentHasBusinessMethods> GetLinksToBusinessMethods(Norderio.Sculpture.BusinessComponent businessComponentInstance)
		{
			// Returns the link objects themselves rather than the Method elements at their far
			// end, for callers that need the link rather than the method.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<Norderio.Sculpture.BusinessComponentHasBusinessMethods>(businessComponentInstance, BusinessComponentHasBusinessMethods.BusinessComponentDomainRoleId);
		}
		
		/// <summary>
		/// Gets the single link from a Method instance for the 0..* BusinessComponentHasBusinessMethods link.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static Norderio.Sculpture.BusinessComponentHasBusinessMethods GetLinkToBusinessComponent(Norderio.Sculpture.Method methodInstance)
		{
			// Reads links from the Method side, where the declared multiplicity One allows at most
			// one link per method.
			global::System.Collections.Generic.IList<Norderio.Sculpture.BusinessComponentHasBusinessMethods> links = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<Norderio.Sculpture.BusinessComponentHasBusinessMethods>(methodInstance, BusinessComponentHasBusinessMethods.MethodDomainRoleId);
			// Debug.Assert is compiled only into builds that define DEBUG. In other builds a
			// second link is not reported here, and the next line simply returns the first link.
			global::System.Diagnostics.Debug.Assert(links.Count <= 1, "Multiplicity of Method not obeyed.");
			// No links gives null, for a method not attached to any component. Otherwise the first
			// link is returned; with exactly one link L, the result is L.
			return links.Count == 0 ? null : links[0];
		}
		
		/// <summary>
		/// Gets all links between the two elements for the 0..* BusinessComponentHasBusinessMethods link.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<Norderio.Sculpture.BusinessComponentHasBusinessMethods> GetLinks(Norderio.Sculpture.BusinessComponent source, Norderio.Sculpture.Method target)
		{
			// Fresh list for the matches. It is wrapped read-only at the end, so callers cannot
			// add to the result.
			global::System.Collections.Generic.List<Norderio.Sculpture.BusinessComponentHasBusinessMethods> foundLinks = new global::System.Collections.Generic.List<Norderio.Sculpture.BusinessComponentHasBusinessMethods>();
			// Only the source component's links are scanned, in one pass, with no lookup from the
			// target side.
			global::System.Collections.Generic.IList<Norderio.Sculpture.BusinessComponentHasBusinessMethods> linksToTest = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<Norderio.Sculpture.BusinessComponentHasBusinessMethods>(source, BusinessComponentHasBusinessMethods.BusinessComponentDomainRoleId);
			foreach (Norderio.Sculpture.BusinessComponentHasBusinessMethods testLink in linksToTest)
			{
				// Equals is called on target, so a null target throws NullReferenceException as
				// soon as the source has at least one link. With no links the body never runs and
				// an empty collection is returned.
				if (target.Equals(testLink.Method))
				{
					// Every match is kept, so if the same pair is linked more than once, all those
					// links come back, in the order the store listed them.
					foundLinks.Add(testLink);
				}
			}
			return foundLinks.AsReadOnly();
		}

		/// <summary>
		/// Gets the link between the given instances for the 0..* BusinessComponentHasBusinessMethods link.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static Norderio.Sculpture.BusinessComponentHasBusinessMethods GetLink(Norderio.Sculpture.BusinessComponent source, Norderio.Sculpture.Method target)
		{
			// Same scan over the source's links as GetLinks, but it stops at the first match
			// instead of collecting all of them.
			global::System.Collections.Generic.IList<Norderio.Sculpture.BusinessComponentHasBusinessMethods> linksToTest = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<Norderio.Sculpture.BusinessComponentHasBusinessMethods>(source, BusinessComponentHasBusinessMethods.BusinessComponentDomainRoleId);
			foreach (Norderio.Sculpture.BusinessComponentHasBusinessMethods testLink in linksToTest)
			{
				// Same null rule as GetLinks, since Equals is again called on target.
				if (target.Equals(testLink.Method))
				{
					// Early return, so later links to the same target are not examined. For a
					// component whose links point at m1 and then m2, asking for m2 skips the first
					// link and returns the second.
					return testLink;
				}
			}
			// Null means the source has no link to target, including when target is owned by a
			// different component.
			return null;
		}
		#endregion
		#region Static domain properties

		#region Metadata properties.
		/// <summary>
		/// Returns the id for the BusinessComponentHasBusinessMethods domain class.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x3ebbc322, 0x01c2, 0x4fcc, 0x92, 0x32, 0x01, 0x8c, 0x82, 0x41, 0xd4, 0x26);
		#endregion // Metadata properties.

		#region Role metadata properties.
		/// <summary>
		/// Returns the id for the BusinessComponent domain role.
		/// </summary>
		public static readonly global::System.Guid BusinessComponentDomainRoleId = new global::System.Guid(0x7e481b55, 0x3e48, 0x4cf6, 0xbb, 0x79, 0xc9, 0x54, 0xc0, 0x97, 0x3c, 0x2f);
		/// <summary>
		/// Returns the id for the Method domain role.
		/// </summary>
		public static readonly global::System.Guid MethodDomainRoleId = new global::System.Guid(0x9dd4d215, 0x87e3, 0x42b1, 0xb4, 0x15, 0x5f, 0x4f, 0x0e, 0x73, 0x44, 0xb7);
		#endregion // Role metadata properties.

		#endregion // Static domain properties
	}
	#endregion // BusinessComponentHasBusinessMethods domain relationship class

	#region ManagedEntityHasStandardMethods domain relationship class

	/// <summary>
	/// ManagedEntityHasStandardMethods domain relationship. Represents the ability of a ManagedEntity to have 0..* StandardMethods.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainRelationshipAttribute(IsEmbedding = true)]
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("618eca4c-90a1-4990-a1ff-c912fbb991a8")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("Norderio.Sculpture.ManagedEntityHasStandardMethods.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Norderio.Sculpture.ManagedEntityHasStandardMethods.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class ManagedEntityHasStandardMethods : Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor, domain properties and link business methods
	
		/// <summary>
		/// ElementLink Constructor for ManagedEntityHasStandardMethods.
		/// </summary>
		public ManagedEntityHasStandardMethods(ManagedEntity source, StandardMethod target)
			: base(source==null ? null : source.Partition, new Microsoft.VisualStudio.Modeling.RoleAssignment[]{new Microsoft.VisualStudio.Modeling.RoleAssignment(ManagedEntityHasStandardMethods.ManagedEntityDomainRoleId, source), new Microsoft.VisualStudio.Modeling.RoleAssignment(ManagedEntityHasStandardMethods.StandardMethodDomainRoleId, target)}, null)
		{
		}
		
		/// <summary>
		/// ElementLink Constructor for ManagedEntityHasStandardMethods.
		/// </summary>
		public ManagedEntityHasStandardMethods(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base(store==null ? null : store.DefaultPartition, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// ElementLink Constructor for ManagedEntityHasStandardMethods.
		/// </summary>
		public ManagedEntityHasStandardMethods(Microsoft.VisualStudio.Modeling.Store store, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(store==null ? null : store.DefaultPartition, roleAssignments, propertyAssignments)
		{
		}
		
		/// <summary>
		/// ElementLink Constructor for ManagedEntityHasStandardMethods.
		/// </summary>
		public ManagedEntityHasStandardMethods(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// ElementLink Constructor for ManagedEntityHasStandardMethods.
		/// </summary>
		public ManagedEntityHasStandardMethods(Microsoft.VisualStudio.Modeling.Partition partition, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		
		/// <summary>
		/// Gets or sets the linked ManagedEntity instance for the 0..* ManagedEntityHasStandardMethods link.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainRoleAttribute(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName = "StandardMethods", PropertyDisplayNameKey = "Norderio.Sculpture.ManagedEntityHasStandardMethods/ManagedEntity.PropertyDisplayName", Multiplicity = Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("0b62a600-61f6-4c45-b503-ea1479f8a05e")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("Norderio.Sculpture.ManagedEntityHasStandardMethods/ManagedEntity.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Norderio.Sculpture.ManagedEntityHasStandardMethods/ManagedEntity.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public virtual Norderio.Sculpture.ManagedEntity ManagedEntity
		{
			// Debugger step-through, as on every member of the first relationship.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Hard cast of the source end. An element of another type throws
				// InvalidCastException, unlike the as-cast in GetManagedEntity.
				return (Norderio.Sculpture.ManagedEntity)Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, ManagedEntityHasStandardMethods.ManagedEntityDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Reassigns the owning entity on this existing link. The StandardMethod end stays
				// as it is.
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, ManagedEntityHasStandardMethods.ManagedEntityDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the linked ManagedEntity instance for the 0..* ManagedEntityHasStandardMethods link.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static Norderio.Sculpture.ManagedEntity GetManagedEntity(Norderio.Sculpture.StandardMethod element)
		{
			// Starts from the StandardMethod, so the id is the role that element plays. Because
			// that role is declared ZeroOne, a standard method with no owning entity is a valid
			// state, and this then yields null through the as-cast.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, Norderio.Sculpture.ManagedEntityHasStandardMethods.StandardMethodDomainRoleId) as Norderio.Sculpture.ManagedEntity;
		}

		/// <summary>
		/// Sets the linked ManagedEntity instance for the 0..* ManagedEntityHasStandardMethods link.
		/// </summary>
		/// <param name="newManagedEntity">New ManagedEntity instance.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetManagedEntity(Norderio.Sculpture.StandardMethod element, Norderio.Sculpture.ManagedEntity newManagedEntity)
		{
			// Sets newManagedEntity as the element across from the given standard method, using
			// the StandardMethod role id for the same reason as the getter.
			Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, Norderio.Sculpture.ManagedEntityHasStandardMethods.StandardMethodDomainRoleId, newManagedEntity);
		}
		
		/// <summary>
		/// Gets or sets the linked StandardMethod instance for the 0..* ManagedEntityHasStandardMethods link.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainRoleAttribute(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName = "ManagedEntity", PropertyDisplayNameKey = "Norderio.Sculpture.ManagedEntityHasStandardMethods/StandardMethod.PropertyDisplayName", PropagatesDelete = true, PropagatesCopy = true, Multiplicity = Microsoft.VisualStudio.Modeling.Multiplicity.ZeroOne)]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("Norderio.Sculpture.ManagedEntityHasStandardMethods/StandardMethod.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Norderio.Sculpture.ManagedEntityHasStandardMethods/StandardMethod.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("60631f97-b712-4900-a75e-d83ba53c52a4")]
		public virtual Norderio.Sculpture.StandardMethod StandardMethod
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Hard cast of the target end, passing null through unchanged.
				return (Norderio.Sculpture.StandardMethod)Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, ManagedEntityHasStandardMethods.StandardMethodDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Moves the target end, so the link keeps its ManagedEntity but now points at
				// value.
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, ManagedEntityHasStandardMethods.StandardMethodDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Gets the linked collection of StandardMethod instances for the 0..1 ManagedEntityHasStandardMethods link.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static Microsoft.VisualStudio.Modeling.LinkedElementCollection<Norderio.Sculpture.StandardMethod> GetStandardMethods(Norderio.Sculpture.ManagedEntity element)
		{
			// New collection keyed on the entity and the ManagedEntity role id, listing the
			// StandardMethod elements owned through this relationship. Changes made through it
			// create or delete links in the store.
			return new Microsoft.VisualStudio.Modeling.LinkedElementCollection<Norderio.Sculpture.StandardMethod>(element, Norderio.Sculpture.ManagedEntityHasStandardMethods.ManagedEntityDomainRoleId);
		}
		
		/// <summary>
		/// Gets all links from ManagedEntity instances for the 0..* ManagedEntityHasStandardMethods link.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<Norderio.Sculpture.ManagedEntityHasStandardMethods> GetLinksToStandardMethods(Norderio.Sculpture.ManagedEntity managedEntityInstance)
		{
			// Link objects, not the StandardMethod elements, for callers that need the links
			// themselves.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<Norderio.Sculpture.ManagedEntityHasStandardMethods>(managedEntityInstance, ManagedEntityHasStandardMethods.ManagedEntityDomainRoleId);
		}
		
		/// <summary>
		/// Gets the single link from a StandardMethod instance for the 0..* ManagedEntityHasStandardMethods link.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static Norderio.Sculpture.ManagedEntityHasStandardMethods GetLinkToManagedEntity(Norderio.Sculpture.StandardMethod standardMethodInstance)
		{
			// From the StandardMethod side the declared multiplicity is ZeroOne, so zero or one
			// link is expected here.
			global::System.Collections.Generic.IList<Norderio.Sculpture.ManagedEntityHasStandardMethods> links = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<Norderio.Sculpture.ManagedEntityHasStandardMethods>(standardMethodInstance, ManagedEntityHasStandardMethods.StandardMethodDomainRoleId);
			// Checked only in builds that define DEBUG. Without it, extra links pass silently and
			// the first is used.
			global::System.Diagnostics.Debug.Assert(links.Count <= 1, "Multiplicity of StandardMethod not obeyed.");
			// Null covers the allowed case of a standard method with no entity. With one link L, L
			// is returned.
			return links.Count == 0 ? null : links[0];
		}
		
		/// <summary>
		/// Gets all links between the two elements for the 0..* ManagedEntityHasStandardMethods link.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<Norderio.Sculpture.ManagedEntityHasStandardMethods> GetLinks(Norderio.Sculpture.ManagedEntity source, Norderio.Sculpture.StandardMethod target)
		{
			// Holds every matching link. It is exposed read-only when returned.
			global::System.Collections.Generic.List<Norderio.Sculpture.ManagedEntityHasStandardMethods> foundLinks = new global::System.Collections.Generic.List<Norderio.Sculpture.ManagedEntityHasStandardMethods>();
			// Scans only the links that leave source through the ManagedEntity role.
			global::System.Collections.Generic.IList<Norderio.Sculpture.ManagedEntityHasStandardMethods> linksToTest = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<Norderio.Sculpture.ManagedEntityHasStandardMethods>(source, ManagedEntityHasStandardMethods.ManagedEntityDomainRoleId);
			foreach (Norderio.Sculpture.ManagedEntityHasStandardMethods testLink in linksToTest)
			{
				// A null target throws here once source has any link, because Equals is invoked on
				// it. A source with no links returns an empty collection without reaching this
				// line.
				if (target.Equals(testLink.StandardMethod))
				{
					// All matches are collected, so duplicate links between the same pair are all
					// returned, in store order.
					foundLinks.Add(testLink);
				}
			}
			return foundLinks.AsReadOnly();
		}

		/// <summary>
		/// Gets the link between the given instances for the 0..* ManagedEntityHasStandardMethods link.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static Norderio.Sculpture.ManagedEntityHasStandardMethods GetLink(Norderio.Sculpture.ManagedEntity source, Norderio.Sculpture.StandardMethod target)
		{
			// Same single pass as GetLinks, ending at the first match.
			global::System.Collections.Generic.IList<Norderio.Sculpture.ManagedEntityHasStandardMethods> linksToTest = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<Norderio.Sculpture.ManagedEntityHasStandardMethods>(source, ManagedEntityHasStandardMethods.ManagedEntityDomainRoleId);
			foreach (Norderio.Sculpture.ManagedEntityHasStandardMethods testLink in linksToTest)
			{
				// Equals is invoked on target, so the null behaviour matches GetLinks.
				if (target.Equals(testLink.StandardMethod))
				{
					// Returns the first matching link in store order. Any later duplicate for the
					// same pair is ignored.
					return testLink;
				}
			}
			// No link from source reaches target, for example when the standard method has no
			// entity or belongs to another one.
			return null;
		}
		#endregion
		#region Static domain properties

		#region Metadata properties.
		/// <summary>
		/// Returns the id for the ManagedEntityHasStandardMethods domain class.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x618eca4c, 0x90a1, 0x4990, 0xa1, 0xff, 0xc9, 0x12, 0xfb, 0xb9, 0x91, 0xa8);
		#endregion // Metadata properties.

		#region Role metadata properties.
		/// <summary>
		/// Returns the id for the ManagedEntity domain role.
		/// </summary>
		public static readonly global::System.Guid ManagedEntityDomainRoleId = new global::System.Guid(0x0b62a600, 0x61f6, 0x4c45, 0xb5, 0x03, 0xea, 0x14, 0x79, 0xf8, 0xa0, 0x5e);
		/// <summary>
		/// Returns the id for the StandardMethod domain role.
		/// </summary>
		public static readonly global::System.Guid StandardMethodDomainRoleId = new global::System.Guid(0x60631f97, 0xb712, 0x4900, 0xa7, 0x5e, 0xd8, 0x3b, 0xa5, 0x3c, 0x52, 0xa4);
		#endregion // Role metadata properties.

		#endregion // Static domain properties
	}
	#endregion // ManagedEntityHasStandardMethods domain relationship class
	#pragma warning restore 1591
}
