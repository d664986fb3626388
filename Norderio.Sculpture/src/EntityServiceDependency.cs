#pragma warning disable 436
#pragma warning disable 612

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Validation;
using global::System;
using global::System.Collections.Generic;
using global::System.Collections.ObjectModel;
using global::System.ComponentModel;
using global::System.Diagnostics;
using global::System.Diagnostics.CodeAnalysis;
using global::System.Globalization;
using global::System.Reflection;
using global::System.Windows.Forms;
using global::Microsoft.VisualStudio.Modeling;
using global::Microsoft.VisualStudio.Modeling.Diagrams;
using global::Microsoft.VisualStudio.Modeling.Validation;

namespace Norderio.Sculpture
{
	#region EntityServiceDependency domain model relationship

	#region EntityServiceDependency domain relationship base definition

	/// <summary>
	/// Base class for EntityServiceDependency.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[global::System.Diagnostics.DebuggerDisplay("{GetType().Name,nq} (Name = {namePropertyStorage})")]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("fea30d6b-4c23-49b3-9838-bae4107c2e44")]
	[global::Microsoft.VisualStudio.Modeling.DomainRelationship]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.EntityServiceDependency.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.EntityServiceDependency.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Validation.ValidationState(global::Microsoft.VisualStudio.Modeling.Validation.ValidationState.Enabled)]
	public class EntityServiceDependency : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructors

		/// <summary>
		/// EntityServiceDependency domain relationship constructors.
		/// </summary>
		/// <param name="source">The source in the Service role.</param>
		/// <param name="target">The target in the Entity role.</param>
		public EntityServiceDependency(global::Norderio.Sculpture.Service source, global::Norderio.Sculpture.Entity target) : base((source != null ? source.Partition : null), new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] {
				new global::Microsoft.VisualStudio.Modeling.RoleAssignment(ServiceDomainRoleId, source),
				new global::Microsoft.VisualStudio.Modeling.RoleAssignment(EntityDomainRoleId, target)}, null)
		{	
		}

		/// <summary>
		/// EntityServiceDependency domain relationship constructors.
		/// </summary>
		/// <param name="store">The Store in which the new relationship is to be created in default partition.</param>
		/// <param name="roleAssignments">Role assignments for the new relationship.</param>
		public EntityServiceDependency(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : 
				base((store != null ? store.DefaultPartition : null), roleAssignments, (global::Microsoft.VisualStudio.Modeling.PropertyAssignment[]) null)
		{	
		}

		/// <summary>
		/// EntityServiceDependency domain relationship constructors.
		/// </summary>
		/// <param name="store">The Store in which the new ModelElement is to be created in default partition.</param>
		/// <param name="roleAssignments">Role assignments for the new relationship.</param>
		/// <param name="propertyAssignments">Property assignments the new relationship.</param>
		public EntityServiceDependency(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				base((store != null ? store.DefaultPartition : null), roleAssignments, propertyAssignments)
		{	
		}

		/// <summary>
		/// EntityServiceDependency domain relationship constructors.
		/// </summary>
		/// <param name="partition">Partition where the relationship should be created.</param>
		/// <param name="roleAssignments">Role assignments for the new relationship.</param>
		public EntityServiceDependency(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments) : base(partition, roleAssignments, null)
		{	
		}

		/// <summary>
		/// EntityServiceDependency domain relationship constructors.
		/// </summary>
		/// <param name="partition">Partition where the relationship should be created.</param>
		/// <param name="roleAssignments">Role assignments for the new relationship.</param>
		/// <param name="propertyAssignments">Property assignments the new relationship.</param>
		public EntityServiceDependency(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : base(partition, roleAssignments, propertyAssignments)
		{	
		}
		#endregion

		#region Fields

		#region Field keys
		/// <summary>
		/// Domain Relationship EntityServiceDependency.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xfea30d6b, 0x4c23, 0x49b3, 0x98, 0x38, 0xba, 0xe4, 0x10, 0x7c, 0x2e, 0x44);
		/// <summary>
		/// Service DomainRole in EntityServiceDependency DomainRelationship.
		/// </summary>
		public static readonly global::System.Guid ServiceDomainRoleId = new global::System.Guid(0x4ef88b03, 0xc6a4, 0x48da, 0xa7, 0x7f, 0x29, 0x3d, 0xd5, 0x15, 0x67, 0x2d);
		/// <summary>
		/// Entity DomainRole in EntityServiceDependency DomainRelationship.
		/// </summary>
		public static readonly global::System.Guid EntityDomainRoleId = new global::System.Guid(0xa1e9ac77, 0x0011, 0x417a, 0xbc, 0xe2, 0xe1, 0xcb, 0x9f, 0x57, 0xe3, 0x21);
		/// <summary>
		/// Name DomainProperty.
		/// </summary>
		public static readonly global::System.Guid NameDomainPropertyId = new global::System.Guid(0x31fa885d, 0x3d4d, 0x4763, 0xb8, 0x9e, 0x9b, 0xed, 0x66, 0x77, 0x44, 0x8b);
		/// <summary>
		/// ExternProps DomainProperty.
		/// </summary>
		public static readonly global::System.Guid ExternPropsDomainPropertyId = new global::System.Guid(0x649af0a9, 0x4a13, 0x4cc0, 0x97, 0x89, 0xd0, 0xba, 0xd0, 0x2e, 0x40, 0xff);
		#endregion
		
		#region Domain properties

		#region EntityServiceDependency Property Name

		/// <summary>
		/// Value handler for EntityServiceDependency.Name.
		/// </summary>
		internal sealed class NamePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<EntityServiceDependency, global::System.String>
		{
			
			#region Constructor, domain property id

			/// <summary>
			/// The constructor is private, so the only instance is the shared Instance field. The
			/// handler keeps no per-element state.
			/// </summary>
			private NamePropertyHandler()
			{
			}

			/// <summary>
			/// Get EntityServiceDependency.NameDomainPropertyId.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// This id ties the handler to the Name property.
					return NameDomainPropertyId;
				}
			}
			
			#endregion
			#region NamePropertyHandler member variables
			
			/// <summary> Static field NamePropertyHandler handles EntityServiceDependency.Name. </summary>
			public static readonly NamePropertyHandler Instance = new NamePropertyHandler();
			
			#endregion
			#region NamePropertyHandler methods

			/// <summary>
			/// Get value for EntityServiceDependency.NameDomainPropertyId.
			/// </summary>
			public sealed override global::System.String GetValue(EntityServiceDependency element)
			{
				// A null element is rejected before its storage field is read.
				if(element == null) throw new global::System.ArgumentNullException("element");
				return element.namePropertyStorage;
			}

			/// <summary>
			/// Handles setting value for EntityServiceDependency.NameDomainPropertyId.
			/// </summary>
			public sealed override void SetValue(EntityServiceDependency element, global::System.String newValue)
			{
				if(element == null) throw new global::System.ArgumentNullException("element");
				// The old value is read through GetValue, which repeats the null check, so the
				// comparison always sees the stored text.
				global::System.String oldValue = GetValue(element);
				// String != compares values, so assigning the current text again raises no
				// ValueChanging or ValueChanged and records no change. Null and an empty string
				// are different values, so replacing one with the other counts as a change.
				if (newValue != oldValue)
				{
					// The order must stay as it is. ValueChanging runs while the field still holds
					// the old value, and ValueChanged runs after the new one is stored. Listeners
					// and the recorded change rely on that order for old and new values.
					ValueChanging(element, oldValue, newValue);
					element.namePropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
			#endregion
		}

		/// <summary>
		/// New links start with an empty name rather than null. Name therefore returns null only
		/// after null has been assigned.
		/// </summary>
		private global::System.String namePropertyStorage = "";
		
		#endregion
		#region EntityServiceDependency Property ExternProps

		/// <summary>
		/// Value handler for EntityServiceDependency.ExternProps.
		/// </summary>
		internal sealed class ExternPropsPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<EntityServiceDependency, global::System.String>
		{
			
			#region Constructor, domain property id

			/// <summary>
			/// Private for the same reason: all access goes through the single shared Instance.
			/// </summary>
			private ExternPropsPropertyHandler()
			{
			}

			/// <summary>
			/// Get EntityServiceDependency.ExternPropsDomainPropertyId.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// This id ties the handler to the ExternProps property.
					return ExternPropsDomainPropertyId;
				}
			}
			
			#endregion
			#region ExternPropsPropertyHandler member variables
			
			/// <summary> Static field ExternPropsPropertyHandler handles EntityServiceDependency.ExternProps. </summary>
			public static readonly ExternPropsPropertyHandler Instance = new ExternPropsPropertyHandler();
			
			#endregion
			#region ExternPropsPropertyHandler methods

			/// <summary>
			/// Get value for EntityServiceDependency.ExternPropsDomainPropertyId.
			/// </summary>
			public sealed override global::System.String GetValue(EntityServiceDependency element)
			{
				// A null element is rejected before its storage field is read.
				if(element == null) throw new global::System.ArgumentNullException("element");
				return element.externPropsPropertyStorage;
			}

			/// <summary>
			/// Handles setting value for EntityServiceDependency.ExternPropsDomainPropertyId.
			/// </summary>
			public sealed override void SetValue(EntityServiceDependency element, global::System.String newValue)
			{
				if(element == null) throw new global::System.ArgumentNullException("element");
				global::System.String oldValue = GetValue(element);
				// Same rule as Name: an equal string is a no-op, and null differs from an empty
				// string.
				if (newValue != oldValue)
				{
					// ValueChanging must come before the write and ValueChanged after it, so the
					// recorded old and new values match what the field held.
					ValueChanging(element, oldValue, newValue);
					element.externPropsPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
			#endregion
		}

		/// <summary>
		/// Starts as an empty string, so ExternProps is non-null until null is assigned.
		/// </summary>
		private global::System.String externPropsPropertyStorage = "";
		
		#endregion

		#endregion
		#endregion

		#region Domain role and property accessors

		#region Role Service

		/// <summary>
		/// DomainRole Service ( opposite DomainRole is Entity.Service)
		/// Property Service ( opposite Property is Entity)
		/// Source DomainRole
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("4ef88b03-c6a4-48da-a77f-293dd515672d")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName = "Entity", PropertyDisplayNameKey = "Norderio.Sculpture.EntityServiceDependency/Service.PropertyDisplayName", Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.One)]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.EntityServiceDependency/Service.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Norderio.Sculpture.EntityServiceDependency/Service.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public virtual global::Norderio.Sculpture.Service Service
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// A direct cast is used, so a role player of another type throws
				// InvalidCastException instead of returning null.
				return ((global::Norderio.Sculpture.Service)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, ServiceDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, ServiceDomainRoleId, value);
			}
		}
		#endregion

		#region Role Player getters
		/// <summary>
		/// Takes an Entity and Gets the linked Service instance.
		/// </summary>
		/// <param name="element">instance of Entity that is the target of an EntityServiceDependency.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.Service GetService(global::Norderio.Sculpture.Entity element)
		{
			// element plays the Entity role, so the lookup returns the element at the opposite
			// end. The as cast yields null when no link exists or the linked element is not a
			// Service.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, EntityDomainRoleId) as global::Norderio.Sculpture.Service;
		}
		/// <summary>
		/// Takes an Entity and Sets the linked Service instance.
		/// </summary>
		/// <param name="element">instance of Entity that is the target of an EntityServiceDependency.</param>
		/// <param name="newService">new Service instance, the new source instance.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetService(global::Norderio.Sculpture.Entity element, global::Norderio.Sculpture.Service newService)
		{
			// element is given by its Entity role, and newService becomes the role player at the
			// opposite end.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, EntityDomainRoleId, newService);
		}
		#endregion

		#region Role Entity

		/// <summary>
		/// DomainRole Entity ( opposite DomainRole is Service.Entity)
		/// Property Entity ( opposite Property is Service)
		/// Target DomainRole
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("a1e9ac77-0011-417a-bce2-e1cb9f57e321")]
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName = "Service", PropertyDisplayNameKey = "Norderio.Sculpture.EntityServiceDependency/Entity.PropertyDisplayName", Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.One)]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.EntityServiceDependency/Entity.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Norderio.Sculpture.EntityServiceDependency/Entity.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public virtual global::Norderio.Sculpture.Entity Entity
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// A direct cast: a role player that is not an Entity throws instead of yielding
				// null.
				return ((global::Norderio.Sculpture.Entity)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, EntityDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, EntityDomainRoleId, value);
			}
		}
		#endregion

		#region Role Player getters
		/// <summary>
		/// Takes a Service and Gets the linked Entity instance.
		/// </summary>
		/// <param name="element">instance of Service that is the source of an EntityServiceDependency.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.Entity GetEntity(global::Norderio.Sculpture.Service element)
		{
			// element plays the Service role, and the lookup returns the element at the Entity
			// end. The result is null when no link exists or the linked element is not an Entity.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, ServiceDomainRoleId) as global::Norderio.Sculpture.Entity;
		}
		/// <summary>
		/// Takes a Service and Sets the linked Entity instance.
		/// </summary>
		/// <param name="element">instance of Service that is the source of an EntityServiceDependency.</param>
		/// <param name="newEntity">new Entity instance, the new target instance.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetEntity(global::Norderio.Sculpture.Service element, global::Norderio.Sculpture.Entity newEntity)
		{
			// element is given by its Service role, and newEntity is placed at the Entity end.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, ServiceDomainRoleId, newEntity);
		}
		#endregion
		#endregion
		
		#region EntityServiceDependency properties

		/// <summary>Element name.</summary>
		[global::Microsoft.VisualStudio.Modeling.ElementName]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("31fa885d-3d4d-4763-b89e-9bed6677448b")]
		[global::Microsoft.VisualStudio.Modeling.Design.CategoryResourceAttribute("Norderio.Sculpture.EntityServiceDependency/Name.Category", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("Norderio.Sculpture.EntityServiceDependency/Name.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Norderio.Sculpture.EntityServiceDependency/Name.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public string Name
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This reads the field directly, but the setter goes through NamePropertyHandler.
				// Any write to namePropertyStorage made outside the handler raises no change
				// events and is not recorded.
				return namePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Writes go through the shared handler so each change is announced and recorded,
				// and can be undone.
				NamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// Browsable(false) hides ExternProps from the property grid, and ReadOnly(true) blocks
		/// editing there. The public setter can still change it from code.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		[global::System.ComponentModel.ReadOnly(true)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("649af0a9-4a13-4cc0-9789-d0bad02e40ff")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("Norderio.Sculpture.EntityServiceDependency/ExternProps.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Norderio.Sculpture.EntityServiceDependency/ExternProps.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public string ExternProps
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the field directly. Writes must go through the setter below to be
				// recorded.
				return externPropsPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Routed through the handler for the same reason as Name: a direct field write
				// would skip change recording.
				ExternPropsPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion

		#region Static methods

		/// <summary>
		/// Gets the EntityServiceDependency relationship for an instance of Service in the Service Role.
		/// </summary>
		/// <param name="serviceInstance">instance of Service in the Service Role.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.EntityServiceDependency GetLinkToEntity(global::Norderio.Sculpture.Service serviceInstance)
		{
			global::System.Collections.Generic.IList<global::Norderio.Sculpture.EntityServiceDependency> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.EntityServiceDependency>(serviceInstance, ServiceDomainRoleId);
			// Both roles have Multiplicity One, so at most one link is expected. Debug.Assert only
			// fires in debug builds. In a release build, extra links are ignored and the first one
			// is returned.
			global::System.Diagnostics.Debug.Assert(links.Count <= 1, "Multiplicity of Service not obeyed.");
			// Returns null when the Service has no link of this kind.
			return links.Count == 0 ? null : links[0];
		}

		/// <summary>
		/// Gets the EntityServiceDependency relationship for an instance of Entity in the Entity Role.
		/// </summary>
		/// <param name="entityInstance">instance of Entity in the Entity Role.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.EntityServiceDependency GetLinkToService(global::Norderio.Sculpture.Entity entityInstance)
		{
			global::System.Collections.Generic.IList<global::Norderio.Sculpture.EntityServiceDependency> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.EntityServiceDependency>(entityInstance, EntityDomainRoleId);
			// Same multiplicity check for the Entity end. It only fires in debug builds.
			global::System.Diagnostics.Debug.Assert(links.Count <= 1, "Multiplicity of Entity not obeyed.");
			// Returns null when the Entity takes part in no such link.
			return links.Count == 0 ? null : links[0];
		}

		/// <summary>
		/// Gets all EntityServiceDependency relationships between instances of Service and Entity.
		/// </summary>
		/// <param name="source">An instance of Service at the source end of the EntityServiceDependency.</param>
		/// <param name="target">An instance of Entity at the target end of the EntityServiceDependency.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::Norderio.Sculpture.EntityServiceDependency> GetLinks(global::Norderio.Sculpture.Service source, global::Norderio.Sculpture.Entity target)
		{
			global::System.Collections.Generic.List<global::Norderio.Sculpture.EntityServiceDependency> filteredLinks = new global::System.Collections.Generic.List<global::Norderio.Sculpture.EntityServiceDependency>();
			// Candidates are gathered from the Service end and then filtered by target. The cost
			// grows with the number of links on source, not on target.
			global::System.Collections.Generic.IList<global::Norderio.Sculpture.EntityServiceDependency> allLinks = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.EntityServiceDependency>(source, global::Norderio.Sculpture.EntityServiceDependency.ServiceDomainRoleId);
			foreach (global::Norderio.Sculpture.EntityServiceDependency link in allLinks)
			{
				// target must not be null, because Equals is called on it. A null target with at
				// least one candidate link throws NullReferenceException.
				if (target.Equals(link.Entity))
				{
					filteredLinks.Add(link);
				}
			}
			// Returns an empty read-only collection, not null, when nothing matches. Callers
			// cannot add to or remove from the returned wrapper.
			return filteredLinks.AsReadOnly();
		}

		/// <summary>
		/// Gets the unique EntityServiceDependency relationship between instances of Service and Entity.
		/// </summary>
		/// <param name="source">An instance of Service at the source end of the EntityServiceDependency.</param>
		/// <param name="target">An instance of Entity at the target end of the EntityServiceDependency.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.EntityServiceDependency GetLink(global::Norderio.Sculpture.Service source, global::Norderio.Sculpture.Entity target)
		{
			// Same search as GetLinks, but it stops at the first match instead of collecting them
			// all.
			global::System.Collections.Generic.IList<global::Norderio.Sculpture.EntityServiceDependency> candidateLinks = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.EntityServiceDependency>(source, global::Norderio.Sculpture.EntityServiceDependency.ServiceDomainRoleId);
			foreach (global::Norderio.Sculpture.EntityServiceDependency link in candidateLinks)
			{
				// target must be non-null here too, since Equals is invoked on it.
				if (target.Equals(link.Entity))
				{
					return link;
				}
			}
			// Null means no link joins these two elements.
			return null;
		}
		#endregion

		#region Validation methods

		/// <summary>
		/// The validation framework calls this on save, on open, and when validation is started
		/// from the menu. Removing a category stops the checks from running at that point.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu)]
		public virtual void Validate(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
			// Entity must be set, and its SculptureModel must be non-null, when validation runs;
			// otherwise this line throws a NullReferenceException. The link passes itself and its
			// ElementType tag so the model's validators can pick the rules for this kind of
			// element.
			this.Entity.SculptureModel.ExecuteValidators(this, context, global::Norderio.Sculpture.SerializableTypes.ElementType.EntityServiceDependency);
		}
		#endregion
	}
	#endregion
	#endregion
}
#pragma warning restore 612
#pragma warning restore 436
