/*
 * Defines two embedding relationships in the DSL Tools model store: a method owns its parameters,
 * and a managed entity owns its custom methods. Each link class joins a source and a target role
 * player, and each role is named by a static GUID role id. Every accessor resolves through
 * DomainRoleInfo with those ids, so all state lives in the store rather than in fields. These
 * accessors are the role properties, the link lookups, the find methods and the collection and
 * linked-element helpers. A source may own any number of targets, but each target role has
 * multiplicity One and propagates delete and copy, so a parameter or method belongs to exactly one
 * owner. Creating links or changing role players edits the store, which DSL Tools allows only
 * inside an open transaction.
 */
using System;
using System.ComponentModel;
using Microsoft.VisualStudio.Modeling;

namespace Norderio.Sculpture {
	// MethodHasParameters
	[Microsoft.VisualStudio.Modeling.DomainObjectId("e33c6e99-e6db-445a-9e5a-3bd1096f7709")]
	[DomainRelationship(IsEmbedding=true)]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.MethodHasParameters.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.MethodHasParameters.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class MethodHasParameters : ElementLink {
		/// <summary>
		/// Builds the link from an explicit method and parameter and places it in the method's
		/// partition; the two RoleAssignments bind source to the Method role and target to the
		/// Parameter role by their role ids. A null source hands the base a null partition rather
		/// than falling back to any default.
		/// </summary>
		public MethodHasParameters(global::Norderio.Sculpture.Method source, global::Norderio.Sculpture.Parameter target)
			: base(((source != null) ? source.Partition : null), new Microsoft.VisualStudio.Modeling.RoleAssignment[] {
						new Microsoft.VisualStudio.Modeling.RoleAssignment(MethodHasParameters.MethodDomainRoleId, source),
						new Microsoft.VisualStudio.Modeling.RoleAssignment(MethodHasParameters.ParameterDomainRoleId, target)}, null) {
		}
		
		/// <summary>
		/// The store overloads put the link in the store's default partition and take the role
		/// players from whatever assignments the caller passes; a null store gives a null
		/// partition.
		/// </summary>
		public MethodHasParameters(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base(((store != null) ? store.DefaultPartition : null), roleAssignments, null) {
		}
		
		/// <summary>
		/// Same as the overload above, but the property assignments are passed through to the base
		/// unchanged instead of null.
		/// </summary>
		public MethodHasParameters(Microsoft.VisualStudio.Modeling.Store store, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(((store != null) ? store.DefaultPartition : null), roleAssignments, propertyAssignments) {
		}
		
		/// <summary>
		/// The partition overloads let the caller choose where the link lives, passing roles and
		/// any property assignments straight to ElementLink.
		/// </summary>
		public MethodHasParameters(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null) {
		}
		
		public MethodHasParameters(Microsoft.VisualStudio.Modeling.Partition partition, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments) {
		}
		
		/// <summary>
		/// Identifies this relationship class in the store. It holds the same value as the
		/// DomainObjectId string on the class, and the two must stay in step.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xe33c6e99U, 0xe6db, 0x445a, 0x9e, 0x5a, 0x3b, 0xd1, 0x09, 0x6f, 0x77, 0x09);
		
		#region Domain Role Ids
		/// <summary>
		/// Role id for the owning method end; GetLinksToParameters, GetLinks, GetLink and
		/// GetParameters all look links up by it, and it matches the DomainObjectId on the Method
		/// property.
		/// </summary>
		public static readonly global::System.Guid MethodDomainRoleId = new global::System.Guid(0x1ffcfeeeU, 0x17a7, 0x4728, 0xa6, 0xcd, 0xea, 0xe6, 0xf3, 0x03, 0x6e, 0x2a);
		
		/// <summary>
		/// Role id for the parameter end, used by lookups that start from a parameter; it matches
		/// the DomainObjectId on the Parameter property.
		/// </summary>
		public static readonly global::System.Guid ParameterDomainRoleId = new global::System.Guid(0x441eb63aU, 0xf25d, 0x495e, 0xa5, 0x8a, 0x86, 0x93, 0x5a, 0xbb, 0x7d, 0x11);
		#endregion
		#region Properties
		// Method
		[Microsoft.VisualStudio.Modeling.DomainObjectId("1ffcfeee-17a7-4728-a6cd-eae6f3036e2a")]
		[Microsoft.VisualStudio.Modeling.DomainRole(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyDisplayNameKey="Norderio.Sculpture.MethodHasParameters/Method.PropertyDisplayName", Multiplicity=Multiplicity.ZeroMany, PropertyName="Parameters")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.MethodHasParameters/Method.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.MethodHasParameters/Method.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public virtual global::Norderio.Sculpture.Method Method {
			// Reads or re-points the method end of this single link. DebuggerStepThrough keeps the
			// debugger from stepping into these plain store accessors.
			[global::System.Diagnostics.DebuggerStepThrough]
			get {
				// The store hands back a ModelElement, and the cast would throw if this role held
				// anything other than a Method.
				return ((global::Norderio.Sculpture.Method)(Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::Norderio.Sculpture.MethodHasParameters.MethodDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set {
				// Changes the method at this end of the existing link instead of creating a new
				// link, so the linked parameter moves under the new method.
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::Norderio.Sculpture.MethodHasParameters.MethodDomainRoleId, value);
			}
		}
		#endregion
		
		#region Linking Element Pseudo-Properties
		/// <summary>
		/// Get the linked elements participating in the Method role.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<MethodHasParameters> GetLinksToParameters(Norderio.Sculpture.Method methodInstance) {
			// Returns every link in which this method is the source, one per parameter; a method
			// with no parameters yields an empty collection.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<Norderio.Sculpture.MethodHasParameters>(methodInstance, Norderio.Sculpture.MethodHasParameters.MethodDomainRoleId);
		}
		
		/// <summary>
		/// Get the linked element participating in the Parameter role.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.MethodHasParameters GetLinkToMethod(Norderio.Sculpture.Parameter parameterInstance) {
			// Looks from the parameter side, where at most one link is expected because the
			// Parameter role has multiplicity One.
			global::System.Collections.Generic.IList<Norderio.Sculpture.MethodHasParameters> links = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<Norderio.Sculpture.MethodHasParameters>(parameterInstance, Norderio.Sculpture.MethodHasParameters.ParameterDomainRoleId);
			// The assertion runs only in debug builds; in a release build a second link would pass
			// silently and the first one would be returned.
			global::System.Diagnostics.Debug.Assert(links.Count <= 1, "Multiplicity of Parameter not obeyed.");
			// A parameter not yet attached to any method, for example one just created, has zero
			// links and gets null here.
			if (links.Count == 0) {
				return null;
			}
			else {
				return links[0];
			}
		}
		#endregion
		#region Find methods
		/// <summary>
		/// Find all MethodHasParameters links between the given source and
		/// target.
		/// </summary>
		/// <param name="source">The linked element that participates in the Method role.</param>
		/// <param name="target">The linked element that participates in the Parameter role.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<Norderio.Sculpture.MethodHasParameters> GetLinks(Norderio.Sculpture.Method source, Norderio.Sculpture.Parameter target) {
			// Collects every link from source to target. Because each parameter has one link, the
			// result holds zero or one entry: a method with three parameters, searched for one of
			// them, gives a single link.
			global::System.Collections.Generic.List<Norderio.Sculpture.MethodHasParameters> retVal = new global::System.Collections.Generic.List<Norderio.Sculpture.MethodHasParameters>();
			global::System.Collections.Generic.IList<Norderio.Sculpture.MethodHasParameters> sourceLinks = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<Norderio.Sculpture.MethodHasParameters>(source, Norderio.Sculpture.MethodHasParameters.MethodDomainRoleId);
			// Only source's own outgoing links are scanned, not the whole store; with no links the
			// body never runs and target is never touched.
			foreach (Norderio.Sculpture.MethodHasParameters element in sourceLinks) {
				// Equals is called on target, so once at least one link exists a null target
				// throws NullReferenceException.
				if (target.Equals(element.Parameter)) {
					retVal.Add(element);
				}
			}
			// The list was filled at call time, so later store changes do not show up in it;
			// AsReadOnly only stops callers from editing it.
			return retVal.AsReadOnly();
		}
		
		/// <summary>
		/// Get any MethodHasParameters link between the given source and
		/// target.
		/// </summary>
		/// <param name="source">The linked element that participates in the Method role.</param>
		/// <param name="target">The linked element that participates in the Parameter role.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.MethodHasParameters GetLink(Norderio.Sculpture.Method source, Norderio.Sculpture.Parameter target) {
			// Same scan as GetLinks, but it stops at the first match, so the answer is the one
			// link or null when source has no link to target.
			global::System.Collections.Generic.IList<Norderio.Sculpture.MethodHasParameters> sourceLinks = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<Norderio.Sculpture.MethodHasParameters>(source, Norderio.Sculpture.MethodHasParameters.MethodDomainRoleId);
			// As in GetLinks, an empty source returns null without touching target, while a null
			// target throws once a link is compared.
			foreach (Norderio.Sculpture.MethodHasParameters element in sourceLinks) {
				if (target.Equals(element.Parameter)) {
					return element;
				}
			}
			return null;
		}
		#endregion

		#region Role class
		/// <summary>
		/// Get the LinkedElementCollection[Parameter] participating in the Method role.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.Parameter> GetParameters(global::Norderio.Sculpture.Method element) {
			// Returns a live collection over the method's Parameters role rather than a copy;
			// adding or removing a Parameter through it creates or deletes MethodHasParameters
			// links in the store.
			return new Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.Parameter>(element, global::Norderio.Sculpture.MethodHasParameters.MethodDomainRoleId);
		}

		/// <summary>
		/// Get the linked element in the Method role.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.Method GetMethod(global::Norderio.Sculpture.Parameter element) {
			// Follows the parameter's single link to the opposite end; the as-cast yields null
			// when the parameter has no method.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, global::Norderio.Sculpture.MethodHasParameters.ParameterDomainRoleId) as global::Norderio.Sculpture.Method;
		}
		
		/// <summary>
		/// Set the linked element in the Method role.
		/// </summary>
		/// <param name="newMethod">The element in the Method role. The
		/// value can be null.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetMethod(global::Norderio.Sculpture.Parameter element, global::Norderio.Sculpture.Method newMethod) {
			// Works from the parameter side, so it changes which method owns this parameter, and
			// null detaches it from any method.
			Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, global::Norderio.Sculpture.MethodHasParameters.ParameterDomainRoleId, newMethod);
		}
		#endregion
		#region Role classes

		// Parameter part of MethodHasParameters
		[Microsoft.VisualStudio.Modeling.DomainObjectId("441eb63a-f25d-495e-a58a-86935abb7d11")]
		[Microsoft.VisualStudio.Modeling.DomainRole(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyDisplayNameKey="Norderio.Sculpture.MethodHasParameters/Parameter.PropertyDisplayName", Multiplicity=Multiplicity.One, PropagatesDelete=true, PropagatesCopy=true, PropertyName="Method")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.MethodHasParameters/Parameter.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.MethodHasParameters/Parameter.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public virtual global::Norderio.Sculpture.Parameter Parameter {
			// Target end of the link. Its role has multiplicity One and propagates delete and
			// copy, so a parameter is removed or copied together with its link, and deleting a
			// method, which removes its links, removes its parameters too.
			[global::System.Diagnostics.DebuggerStepThrough]
			get {
				// As with the Method property, the cast would throw if this role held anything
				// other than a Parameter.
				return ((global::Norderio.Sculpture.Parameter)(Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::Norderio.Sculpture.MethodHasParameters.ParameterDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set {
				// Re-points this link to a different parameter; the previously linked parameter no
				// longer has this link.
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::Norderio.Sculpture.MethodHasParameters.ParameterDomainRoleId, value);
			}
		}
		#endregion
	}
	// ManagedEntityHasCustomMethods
	[Microsoft.VisualStudio.Modeling.DomainObjectId("e5bc5780-7077-4ed7-a7b8-b4e12104b880")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.ManagedEntityHasCustomMethods.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.ManagedEntityHasCustomMethods.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainRelationship(IsEmbedding=true)]
	[global::System.CLSCompliant(true)]
	public class ManagedEntityHasCustomMethods : ElementLink {
		/// <summary>
		/// Creates the ownership link in the entity's partition, binding source to the
		/// ManagedEntity role and target to the Method role; a null source leaves the partition
		/// null.
		/// </summary>
		public ManagedEntityHasCustomMethods(global::Norderio.Sculpture.ManagedEntity source, global::Norderio.Sculpture.Method target)
			: base(((source != null) ? source.Partition : null), new Microsoft.VisualStudio.Modeling.RoleAssignment[] {
						new Microsoft.VisualStudio.Modeling.RoleAssignment(ManagedEntityHasCustomMethods.ManagedEntityDomainRoleId, source),
						new Microsoft.VisualStudio.Modeling.RoleAssignment(ManagedEntityHasCustomMethods.MethodDomainRoleId, target)}, null) {
		}
		
		/// <summary>
		/// Store-based overload: the link goes into the store's default partition, with role
		/// players taken from the caller's assignments.
		/// </summary>
		public ManagedEntityHasCustomMethods(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base(((store != null) ? store.DefaultPartition : null), roleAssignments, null) {
		}
		
		/// <summary>
		/// Like the overload above, but the property assignments reach the base instead of null.
		/// </summary>
		public ManagedEntityHasCustomMethods(Microsoft.VisualStudio.Modeling.Store store, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(((store != null) ? store.DefaultPartition : null), roleAssignments, propertyAssignments) {
		}
		
		/// <summary>
		/// Partition-based overloads hand the caller's partition, roles and any property
		/// assignments straight to ElementLink.
		/// </summary>
		public ManagedEntityHasCustomMethods(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null) {
		}
		
		public ManagedEntityHasCustomMethods(Microsoft.VisualStudio.Modeling.Partition partition, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments) {
		}
		
		/// <summary>
		/// Class id for this relationship; it holds the same value as the DomainObjectId string on
		/// the class and must change with it.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xe5bc5780U, 0x7077, 0x4ed7, 0xa7, 0xb8, 0xb4, 0xe1, 0x21, 0x04, 0xb8, 0x80);
		#region Domain Role Ids

		/// <summary>
		/// Role id for the owning entity end, the key used by GetLinksToCustomMethods, both find
		/// methods and GetCustomMethods.
		/// </summary>
		public static readonly global::System.Guid ManagedEntityDomainRoleId = new global::System.Guid(0x2c1095a5U, 0xdd94, 0x44c9, 0x87, 0xc7, 0x7f, 0x84, 0x36, 0x32, 0x7c, 0x3e);
		
		/// <summary>
		/// Role id for the method end, used by lookups that start from a method, such as
		/// GetLinkToManagedEntity and GetManagedEntity.
		/// </summary>
		public static readonly global::System.Guid MethodDomainRoleId = new global::System.Guid(0x049713c1U, 0x18d3, 0x4caf, 0xad, 0xf9, 0xdf, 0x39, 0x4f, 0xd9, 0xdc, 0x70);
		#endregion
		#region Properties
			#region ManagedEntity
			// ManagedEntity

			/// <summary>
			/// Role ManagedEntity
			/// </summary>		
			[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.ManagedEntityHasCustomMethods/ManagedEntity.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
			[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.ManagedEntityHasCustomMethods/ManagedEntity.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
			[Microsoft.VisualStudio.Modeling.DomainRole(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyDisplayNameKey="Norderio.Sculpture.ManagedEntityHasCustomMethods/ManagedEntity.PropertyDisplayName", Multiplicity=Multiplicity.ZeroMany, PropertyName="CustomMethods")]
			[Microsoft.VisualStudio.Modeling.DomainObjectId("2c1095a5-dd94-44c9-87c7-7f8436327c3e")]
			public virtual  global::Norderio.Sculpture.ManagedEntity ManagedEntity {
				// Reads or re-points the entity end of this link; the getter's cast would throw if
				// the role held a non-ManagedEntity element.
				[global::System.Diagnostics.DebuggerStepThrough]
				get {
					return ((global::Norderio.Sculpture.ManagedEntity)(Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::Norderio.Sculpture.ManagedEntityHasCustomMethods.ManagedEntityDomainRoleId)));
				}
				[global::System.Diagnostics.DebuggerStepThrough]
				set {
					// Moves the linked method under a different entity by changing this end of the
					// existing link rather than creating another one.
					Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::Norderio.Sculpture.ManagedEntityHasCustomMethods.ManagedEntityDomainRoleId, value);
				}
			}
			#endregion

		#endregion

		#region Linking Element Pseudo-Properties

		/// <summary>
		/// Get the linked elements participating in the ManagedEntity role.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<ManagedEntityHasCustomMethods> GetLinksToCustomMethods(Norderio.Sculpture.ManagedEntity managedEntityInstance) {
			// Each custom method of the entity contributes one link, so an entity without custom
			// methods yields an empty collection.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<Norderio.Sculpture.ManagedEntityHasCustomMethods>(managedEntityInstance, Norderio.Sculpture.ManagedEntityHasCustomMethods.ManagedEntityDomainRoleId);
		}
		
		/// <summary>
		/// Get the linked element participating in the Method role.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.ManagedEntityHasCustomMethods GetLinkToManagedEntity(Norderio.Sculpture.Method methodInstance) {
			// Looks from the method side; the Method role has multiplicity One, so zero or one
			// link is expected.
			global::System.Collections.Generic.IList<ManagedEntityHasCustomMethods> links = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<Norderio.Sculpture.ManagedEntityHasCustomMethods>(methodInstance, Norderio.Sculpture.ManagedEntityHasCustomMethods.MethodDomainRoleId);
			// Checked only in debug builds; a release build would return the first of several
			// links without complaint.
			global::System.Diagnostics.Debug.Assert(links.Count <= 1, "Multiplicity of Method not obeyed.");
			// A method that no entity owns yet returns null here.
			if (links.Count == 0) {
				return null;
			}
			else {
				return links[0];
			}
		}
		#endregion

		#region Find methods

		/// <summary>
		/// Find all ManagedEntityHasCustomMethods links between the given source and
		/// target.
		/// </summary>
		/// <param name="source">The linked element that participates in the ManagedEntity role.</param>
		/// <param name="target">The linked element that participates in the Method role.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<Norderio.Sculpture.ManagedEntityHasCustomMethods> GetLinks(Norderio.Sculpture.ManagedEntity source, Norderio.Sculpture.Method target) {
			// Gathers all links from source to target, in practice zero or one because each method
			// has a single owner.
			global::System.Collections.Generic.List<Norderio.Sculpture.ManagedEntityHasCustomMethods> retVal = new global::System.Collections.Generic.List<Norderio.Sculpture.ManagedEntityHasCustomMethods>();
			global::System.Collections.Generic.IList<Norderio.Sculpture.ManagedEntityHasCustomMethods> sourceLinks = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<Norderio.Sculpture.ManagedEntityHasCustomMethods>(source, Norderio.Sculpture.ManagedEntityHasCustomMethods.ManagedEntityDomainRoleId);
			// When source has no custom methods the loop is skipped and target is never used;
			// otherwise Equals on a null target throws NullReferenceException.
			foreach (Norderio.Sculpture.ManagedEntityHasCustomMethods element in sourceLinks) {
				if (target.Equals(element.Method)) {
					retVal.Add(element);
				}
			}
			// The copy reflects the store only at call time, and the read-only wrapper keeps
			// callers from editing it.
			return retVal.AsReadOnly();
		}
		
		/// <summary>
		/// Get any ManagedEntityHasCustomMethods link between the given source and
		/// target.
		/// </summary>
		/// <param name="source">The linked element that participates in the ManagedEntity role.</param>
		/// <param name="target">The linked element that participates in the Method role.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.ManagedEntityHasCustomMethods GetLink(Norderio.Sculpture.ManagedEntity source, Norderio.Sculpture.Method target) {
			// Returns the first link from source whose Method equals target, or null, with the
			// same null-target rule as GetLinks.
			global::System.Collections.Generic.IList<Norderio.Sculpture.ManagedEntityHasCustomMethods> sourceLinks = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<Norderio.Sculpture.ManagedEntityHasCustomMethods>(source, Norderio.Sculpture.ManagedEntityHasCustomMethods.ManagedEntityDomainRoleId);
			foreach (Norderio.Sculpture.ManagedEntityHasCustomMethods element in sourceLinks) {
				if (target.Equals(element.Method)) {
					return element;
				}
			}
			return null;
		}
		#endregion


		#region Role classes
		#region LinkedElementCollection pseudo-property

		#region MethodLinkedElementCollection
		/// <summary>
		/// Get the LinkedElementCollection[Method] participating in the ManagedEntity role.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.Method> GetCustomMethods(global::Norderio.Sculpture.ManagedEntity element) {
			// Returns a live view of the entity's custom methods; adding or removing a Method
			// through it creates or deletes ManagedEntityHasCustomMethods links.
			return new Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.Method>(element, global::Norderio.Sculpture.ManagedEntityHasCustomMethods.ManagedEntityDomainRoleId);
		}

		#endregion
		#endregion

		#region LinkedElement pseudo-property

		#region ManagedEntityLinkedElement
		/// <summary>
		/// Get the linked element in the ManagedEntity role.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.ManagedEntity GetManagedEntity(global::Norderio.Sculpture.Method element) {
			// Follows the method's single ownership link to the entity end; the as-cast gives null
			// for an unowned method.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, global::Norderio.Sculpture.ManagedEntityHasCustomMethods.MethodDomainRoleId) as global::Norderio.Sculpture.ManagedEntity;
		}

		/// <summary>
		/// Set the linked element in the ManagedEntity role.
		/// </summary>
		/// <param name="newManagedEntity">The element in the ManagedEntity role. The
		/// value can be null.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetManagedEntity(global::Norderio.Sculpture.Method element, global::Norderio.Sculpture.ManagedEntity newManagedEntity) {
			// Re-parents the method under newManagedEntity through its single Method-role link;
			// null leaves it without an owner.
			Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, global::Norderio.Sculpture.ManagedEntityHasCustomMethods.MethodDomainRoleId, newManagedEntity);
		}
		#endregion
		#endregion
		#endregion
		#region Role classes

		// Method part of ManagedEntityHasCustomMethods
		[Microsoft.VisualStudio.Modeling.DomainObjectId("049713c1-18d3-4caf-adf9-df394fd9dc70")]
		[Microsoft.VisualStudio.Modeling.DomainRole(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyDisplayNameKey="Norderio.Sculpture.ManagedEntityHasCustomMethods/Method.PropertyDisplayName", Multiplicity=Multiplicity.One, PropagatesDelete=true, PropagatesCopy=true, PropertyName="ManagedEntity")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.ManagedEntityHasCustomMethods/Method.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.ManagedEntityHasCustomMethods/Method.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public virtual global::Norderio.Sculpture.Method Method {
			// Target end of the link, with multiplicity One and delete and copy propagation.
			// Deleting an entity removes its links, which delete its custom methods, whose
			// MethodHasParameters links then delete their parameters, so the whole subtree goes.
			[global::System.Diagnostics.DebuggerStepThrough]
			get {
				return ((global::Norderio.Sculpture.Method)(Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::Norderio.Sculpture.ManagedEntityHasCustomMethods.MethodDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set {
				// Swaps which method this link owns; the cast in the getter assumes the role holds
				// a Method.
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::Norderio.Sculpture.ManagedEntityHasCustomMethods.MethodDomainRoleId, value);
			}
		}
		#endregion
	}
}
