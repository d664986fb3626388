namespace Norderio.Sculpture
{
	using System;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using System.Collections.ObjectModel;
	using System.Collections.Generic;

	/// <summary>
	/// Relationship ServiceHasOperations.
	/// Represents a composite relationship between a Service and the collection of 
	/// Operation elements that belong to it.
	/// </summary>
	[System.CLSCompliant(true)]
	[DomainObjectId("48a9eb1d-bd46-459a-86aa-3d582caa0f4d")]
	[DisplayNameResource("Norderio.Sculpture.ServiceHasOperations.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DescriptionResource("Norderio.Sculpture.ServiceHasOperations.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DomainRelationship(IsEmbedding=true)]
	public class ServiceHasOperations : ElementLink
	{

		#region Static Fields
		/// <summary>
		/// DomainClass ServiceHasOperations.
		/// Id: 48a9eb1d-bd46-459a-86aa-3d582caa0f4d.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x48a9eb1d,0xbd46,0x459a,0x86,0xaa,0x3d,0x58,0x2c,0xaa,0x0f,0x4d);
		/// <summary>
		/// DomainRole Service.
		/// Id: e623dee9-f72c-4005-9967-856ba78740ab.
		/// </summary>
		public static readonly System.Guid ServiceDomainRoleId = new System.Guid(0xe623dee9,0xf72c,0x4005,0x99,0x67,0x85,0x6b,0xa7,0x87,0x40,0xab);
		/// <summary>
		/// DomainRole Operation.
		/// Id: 16b5ef22-7bd1-48f0-8b18-af84572f9ba4.
		/// </summary>
		public static readonly System.Guid OperationDomainRoleId = new System.Guid(0x16b5ef22,0x7bd1,0x48f0,0x8b,0x18,0xaf,0x84,0x57,0x2f,0x9b,0xa4);
		#endregion

		#region Constructors

		/// <summary>
		/// ServiceHasOperations Constructor
		/// </summary>
		/// <param name="source">Service</param>
		/// <param name="target">Operation</param>
		public ServiceHasOperations(global::Norderio.Sculpture.Service source, global::Norderio.Sculpture.Operation target) : 
				base(source != null ? source.Partition : null, new RoleAssignment[] { new RoleAssignment(ServiceDomainRoleId, source), new RoleAssignment(OperationDomainRoleId, target) }, null)
		
		{
		}

		/// <summary>
		/// ServiceHasOperations Constructor
		/// </summary>
		/// <param name="store">Store in which to create this instance of ServiceHasOperations</param>
		/// <param name="roleAssignments">Updates to the roles to associate third party objects as Service and Operation</param>
		public ServiceHasOperations(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(store, roleAssignments, null)
		{
		}
		/// <summary>
		/// ServiceHasOperations Constructor
		/// </summary>
		/// <param name="store">Store in which to create this instance of ServiceHasOperations</param>
		/// <param name="roleAssignments">Updates to the roles to associate third party objects as Service and Operation</param>
		/// <param name="propertyAssignments">New value for properties of ServiceHasOperations.</param>
		public ServiceHasOperations(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: 
				base(store != null ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// ServiceHasOperations Constructor
		/// </summary>
		/// <param name="partition">Partition in which to create this instance of ServiceHasOperations</param>
		/// <param name="roleAssignments">Updates to the roles to associate third party objects as Service and Operation</param>
		public ServiceHasOperations(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}
		/// <summary>
		/// ServiceHasOperations Constructor
		/// </summary>
		/// <param name="partition">Partition in which to create this instance of ServiceHasOperations</param>
		/// <param name="roleAssignments">Updates to the roles to associate third party objects as Service and Operation</param>
		/// <param name="propertyAssignments">New value for properties of ServiceHasOperations.</param>
		public ServiceHasOperations(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: 
				base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion

		/// <summary>
		/// DomainRole Service.
		/// Role ID: e623dee9-f72c-4005-9967-856ba78740ab.
		/// </summary>
		[DomainObjectId("e623dee9-f72c-4005-9967-856ba78740ab")]
		[DomainRole(DomainRoleOrder.Source, Multiplicity=Multiplicity.ZeroMany, PropertyName="Operations", PropertyDisplayNameKey="Norderio.Sculpture.ServiceHasOperations/Service.PropertyDisplayName")]
		[DisplayNameResource("Norderio.Sculpture.ServiceHasOperations/Service.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DescriptionResource("Norderio.Sculpture.ServiceHasOperations/Service.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public virtual Service Service
		{
			// The debugger steps over this accessor and every other one marked the same way below.
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Here ServiceDomainRoleId names the parent end. In SculptureModelHasServices, a
				// field of the same name names the child end, so the two ids must not be swapped.
				return (Service)DomainRoleInfo.GetRolePlayer(this, ServiceDomainRoleId);
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assigning moves this operation link to another Service. It has to run inside an
				// open store transaction.
				DomainRoleInfo.SetRolePlayer(this, ServiceDomainRoleId, value);
			}
		}

		/// <summary>
		/// GetService is a convenience method to get to the
		/// <see cref="Service"/> using this element.
		/// </summary>
		/// <param name="element">Operation</param>
		/// <returns>A strongly typed Service</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.Service GetService(global::Norderio.Sculpture.Operation element)
		{
			// Looks up from the Operation side. The role is declared with multiplicity one, yet
			// this still returns null for an Operation that currently has no service link.
			return DomainRoleInfo.GetLinkedElement(element, ServiceHasOperations.OperationDomainRoleId) as global::Norderio.Sculpture.Service;
		}
		/// <summary>
		/// SetService is a convenience method to get to the
		/// <see cref="Service"/> using this element.
		/// </summary>
		/// <param name="element">Operation</param>
		/// <param name="newService">A new value for the Service</param>
		[System.Diagnostics.DebuggerStepThrough]
		public static void SetService(global::Norderio.Sculpture.Operation element, global::Norderio.Sculpture.Service newService)
		{
			// An Operation has a single Service, so this replaces its current parent link rather
			// than adding a second. It must run inside a store transaction.
			DomainRoleInfo.SetLinkedElement(element, ServiceHasOperations.OperationDomainRoleId, newService);
		}

		/// <summary>
		/// DomainRole Operation.
		/// Role ID: 16b5ef22-7bd1-48f0-8b18-af84572f9ba4.
		/// </summary>
		[DomainObjectId("16b5ef22-7bd1-48f0-8b18-af84572f9ba4")]
		[DomainRole(DomainRoleOrder.Target, Multiplicity=Multiplicity.One, PropertyName="Service", PropertyDisplayNameKey="Norderio.Sculpture.ServiceHasOperations/Operation.PropertyDisplayName", PropagatesDelete=true, PropagatesCopy=true)]
		[DisplayNameResource("Norderio.Sculpture.ServiceHasOperations/Operation.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DescriptionResource("Norderio.Sculpture.ServiceHasOperations/Operation.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public virtual Operation Operation
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the embedded child end. This role is marked to propagate delete and copy,
				// so deleting or copying the link carries the Operation with it.
				return (Operation)DomainRoleInfo.GetRolePlayer(this, OperationDomainRoleId);
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, OperationDomainRoleId, value);
			}
		}

		/// <summary>
		/// GetOperations is a convenience method to get to the
		/// collection of <see cref="Operation"/> values using this element.
		/// </summary>
		/// <param name="element">Service</param>
		/// <returns>Read Only collection of Operation instances.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<Norderio.Sculpture.Operation> GetOperations(global::Norderio.Sculpture.Service element)
		{
			// Returns a live view over the service's operation links. Adding or removing through
			// it creates or deletes links, so it needs a store transaction.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<Norderio.Sculpture.Operation>(element, ServiceDomainRoleId);
		}

		#region Custom ReadOnlyCollection Accessors

		/// <summary>
		/// Retrieves Operation collection through relationship ServiceHasOperations.
		/// </summary>
		/// <param name="serviceInstance">The source of the ServiceHasOperations relationship.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<ServiceHasOperations> GetLinksToOperations(global::Norderio.Sculpture.Service serviceInstance)
		{
			// Returns the link objects rather than the operations. The collection is empty for a
			// service with no operations.
			return DomainRoleInfo.GetElementLinks<ServiceHasOperations>(serviceInstance, ServiceDomainRoleId);
		}
		/// <summary>
		/// Retrieves Service target through relationship ServiceHasOperations.
		/// </summary>
		/// <param name="operationInstance">The target of the ServiceHasOperations relationship.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.ServiceHasOperations GetLinkToService(global::Norderio.Sculpture.Operation operationInstance)
		{
			// Queries the links where this operation plays the target role, which is the end
			// limited to one link.
			IList<ServiceHasOperations> links = DomainRoleInfo.GetElementLinks<ServiceHasOperations>(operationInstance, OperationDomainRoleId);
			// Only checked in debug builds. A release build with several service links silently
			// takes the first.
			global::System.Diagnostics.Debug.Assert(links.Count <= 1, "Multiplicity of Operation not obeyed.");
			// When the operation has no service link, return null instead of indexing into an
			// empty list.
			if (links.Count == 0)	return null;
			return links[0];
		}
		/// <summary>
		/// Retrieves a collection of links of type
		/// <see cref="ServiceHasOperations"/> to the <see cref="global::Norderio.Sculpture.Operation"/> 
		/// target  through the <see cref="ServiceHasOperations"/> relationship.
		/// </summary>
		/// <param name="source"> The source of the ServiceHasOperations relationship.</param>
		/// <param name="target"> The target of the ServiceHasOperations relationship.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<ServiceHasOperations> GetLinks(global::Norderio.Sculpture.Service source, global::Norderio.Sculpture.Operation target)
		{
			// A fresh list gives the caller a snapshot that later store changes leave untouched.
			global::System.Collections.Generic.List<ServiceHasOperations> result = new global::System.Collections.Generic.List<ServiceHasOperations>();
			IList<ServiceHasOperations> all = DomainRoleInfo.GetElementLinks<ServiceHasOperations>(source, ServiceDomainRoleId);
            foreach (ServiceHasOperations link in all)
			{
                // Equals is called on target, so a null target throws NullReferenceException as
                // soon as the service has any operation.
                if (target.Equals(link.Operation))
				{
					result.Add(link);
				}
			}
			// When nothing matches, the result is an empty read-only collection, not null.
			return result.AsReadOnly();	}
		/// <summary>
		/// Retrieves ServiceHasOperations link
		/// from the <see cref="global::Norderio.Sculpture.Service"/>
		/// source through <see cref="ServiceHasOperations"/> link
		/// to the <see cref="global::Norderio.Sculpture.Operation"/> target.
		/// </summary>
		/// <param name="source"> The source of the ServiceHasOperations relationship.</param>
		/// <param name="target"> The target of the ServiceHasOperations relationship.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.ServiceHasOperations GetLink(global::Norderio.Sculpture.Service source, global::Norderio.Sculpture.Operation target)
		{
			IList<ServiceHasOperations> allLinks = DomainRoleInfo.GetElementLinks<ServiceHasOperations>(source, ServiceDomainRoleId);
			foreach (ServiceHasOperations link in allLinks)
			{
				// This uses the same comparison as GetLinks, so a null target throws here too. The
				// first match ends the loop.
				if (target.Equals(link.Operation))
				{
					return link;
				}
			}
			// Returns null when the operation is not embedded in this service, including when
			// another service owns it.
			return null;	}

		#endregion
	}
}
