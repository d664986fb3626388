namespace Norderio.Sculpture
{
	using System;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using System.Collections.ObjectModel;
	using System.Collections.Generic;

	/// <summary>
	/// Relationship SculptureModelHasServices.
	/// Represents a composite to many relationship between a SculptureModel
	/// and the Services it contains.
	/// </summary>
	[System.CLSCompliant(true)]
	[DomainObjectId("1d3c0e0c-c2ed-427b-b182-4ce05a1c1877")]
	[DisplayNameResource("Norderio.Sculpture.SculptureModelHasServices.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DescriptionResource("Norderio.Sculpture.SculptureModelHasServices.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DomainRelationship(IsEmbedding=true)]
	public class SculptureModelHasServices : ElementLink
	{

		#region Static Fields
		/// <summary>
		/// DomainClass SculptureModelHasServices.
		/// Id: 1d3c0e0c-c2ed-427b-b182-4ce05a1c1877.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x1d3c0e0c,0xc2ed,0x427b,0xb1,0x82,0x4c,0xe0,0x5a,0x1c,0x18,0x77);
		/// <summary>
		/// DomainRole SculptureModel.
		/// Id: 5e5b3ccd-c343-404a-89e6-d86825dccc4a.
		/// </summary>
		public static readonly System.Guid SculptureModelDomainRoleId = new System.Guid(0x5e5b3ccd,0xc343,0x404a,0x89,0xe6,0xd8,0x68,0x25,0xdc,0xcc,0x4a);
		/// <summary>
		/// DomainRole Service.
		/// Id: 7beab3db-a71c-42a6-be6f-c7b158d940c0.
		/// </summary>
		public static readonly System.Guid ServiceDomainRoleId = new System.Guid(0x7beab3db,0xa71c,0x42a6,0xbe,0x6f,0xc7,0xb1,0x58,0xd9,0x40,0xc0);
		#endregion

		#region Constructors

		/// <summary>
		/// SculptureModelHasServices is a composite relationship	<para/>
		/// containing Service instances as children. 
		/// </summary>
		/// <param name="source">SculptureModel</param>
		/// <param name="target">Service</param>
		public SculptureModelHasServices(global::Norderio.Sculpture.SculptureModel source, global::Norderio.Sculpture.Service target) : 
				base(source != null ? source.Partition : null, new RoleAssignment[] { new RoleAssignment(SculptureModelDomainRoleId, source), new RoleAssignment(ServiceDomainRoleId, target) }, null)
		
		{

		}
		/// <summary>
		/// SculptureModelHasServices Constructor
		/// </summary>
		/// <param name="store">Store in which to create this instance of SculptureModelHasServices</param>
		/// <param name="roleAssignments">Updates to the roles to associate third party objects as SculptureModel and Service</param>
		public SculptureModelHasServices(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(store, roleAssignments, null)
		{
		}
		/// <summary>
		/// SculptureModelHasServices Constructor
		/// </summary>
		/// <param name="store">Store in which to create this instance of SculptureModelHasServices</param>
		/// <param name="roleAssignments">Updates to the roles to associate third party objects as SculptureModel and Service</param>
		/// <param name="propertyAssignments">New value for properties of SculptureModelHasServices.</param>
		public SculptureModelHasServices(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: 
				base(store != null ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// SculptureModelHasServices Constructor
		/// </summary>
		/// <param name="partition">Partition in which to create this instance of SculptureModelHasServices</param>
		/// <param name="roleAssignments">Updates to the roles to associate third party objects as SculptureModel and Service</param>
		public SculptureModelHasServices(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}
		/// <summary>
		/// SculptureModelHasServices Constructor
		/// </summary>
		/// <param name="partition">Partition in which to create this instance of SculptureModelHasServices</param>
		/// <param name="roleAssignments">Updates to the roles to associate third party objects as SculptureModel and Service</param>
		/// <param name="propertyAssignments">New value for properties of SculptureModelHasServices.</param>
		public SculptureModelHasServices(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: 
				base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion

		/// <summary>
		/// DomainRole SculptureModel.
		/// Role ID: 5e5b3ccd-c343-404a-89e6-d86825dccc4a.
		/// </summary>
		[DomainObjectId("5e5b3ccd-c343-404a-89e6-d86825dccc4a")]
		[DomainRole(DomainRoleOrder.Source, Multiplicity=Multiplicity.ZeroMany, PropertyName="Services", PropertyDisplayNameKey="Norderio.Sculpture.SculptureModelHasServices/SculptureModel.PropertyDisplayName")]
		[DisplayNameResource("Norderio.Sculpture.SculptureModelHasServices/SculptureModel.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DescriptionResource("Norderio.Sculpture.SculptureModelHasServices/SculptureModel.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public virtual SculptureModel SculptureModel
		{
			// The debugger steps over this accessor and every other one marked the same way below.
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the owning SculptureModel at the source end of this particular link.
				return (SculptureModel)DomainRoleInfo.GetRolePlayer(this, SculptureModelDomainRoleId);
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assigning moves this link to another model. It has to run inside an open store
				// transaction.
				DomainRoleInfo.SetRolePlayer(this, SculptureModelDomainRoleId, value);
			}
		}

		/// <summary>
		/// GetSculptureModel is a convenience method to get to the
		/// <see cref="SculptureModel"/> using this element.
		/// </summary>
		/// <param name="element">Service</param>
		/// <returns>A strongly typed SculptureModel</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.SculptureModel GetSculptureModel(global::Norderio.Sculpture.Service element)
		{
			// The Service role is declared with multiplicity one. Even so, this returns null
			// whenever the Service currently has no model link.
			return DomainRoleInfo.GetLinkedElement(element, SculptureModelHasServices.ServiceDomainRoleId) as global::Norderio.Sculpture.SculptureModel;
		}
		/// <summary>
		/// SetSculptureModel is a convenience method to get to the
		/// <see cref="SculptureModel"/> using this element.
		/// </summary>
		/// <param name="element">Service</param>
		/// <param name="newSculptureModel">A new value for the SculptureModel</param>
		[System.Diagnostics.DebuggerStepThrough]
		public static void SetSculptureModel(global::Norderio.Sculpture.Service element, global::Norderio.Sculpture.SculptureModel newSculptureModel)
		{
			// A Service belongs to a single SculptureModel, so this replaces the existing link
			// instead of adding another one. It must run inside a store transaction.
			DomainRoleInfo.SetLinkedElement(element, SculptureModelHasServices.ServiceDomainRoleId, newSculptureModel);
		}

		/// <summary>
		/// DomainRole Service.
		/// Role ID: 7beab3db-a71c-42a6-be6f-c7b158d940c0.
		/// </summary>
		[DomainObjectId("7beab3db-a71c-42a6-be6f-c7b158d940c0")]
		[DomainRole(DomainRoleOrder.Target, Multiplicity=Multiplicity.One, PropertyName="SculptureModel", PropertyDisplayNameKey="Norderio.Sculpture.SculptureModelHasServices/Service.PropertyDisplayName", PropagatesDelete=true, PropagatesCopy=true)]
		[DisplayNameResource("Norderio.Sculpture.SculptureModelHasServices/Service.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DescriptionResource("Norderio.Sculpture.SculptureModelHasServices/Service.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public virtual Service Service
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the embedded child end. This role is marked to propagate delete and copy,
				// so deleting or copying the link carries the Service with it.
				return (Service)DomainRoleInfo.GetRolePlayer(this, ServiceDomainRoleId);
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, ServiceDomainRoleId, value);
			}
		}

		/// <summary>
		/// GetServices is a convenience method to get to the
		/// collection of <see cref="Service"/> values using this element.
		/// </summary>
		/// <param name="element">SculptureModel</param>
		/// <returns>Read Only collection of Service instances.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<Norderio.Sculpture.Service> GetServices(global::Norderio.Sculpture.SculptureModel element)
		{
			// Returns a live view rather than a snapshot. Adding or removing through it creates or
			// deletes SculptureModelHasServices links inside the current transaction.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<Norderio.Sculpture.Service>(element, SculptureModelDomainRoleId);
		}

		#region Custom ReadOnlyCollection Accessors

		/// <summary>
		/// Retrieves Service collection through relationship SculptureModelHasServices.
		/// </summary>
		/// <param name="sculptureModelInstance">The source of the SculptureModelHasServices relationship.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<SculptureModelHasServices> GetLinksToServices(global::Norderio.Sculpture.SculptureModel sculptureModelInstance)
		{
			// Returns the link objects, not the services. The collection is empty for a model with
			// no services.
			return DomainRoleInfo.GetElementLinks<SculptureModelHasServices>(sculptureModelInstance, SculptureModelDomainRoleId);
		}
		/// <summary>
		/// Retrieves SculptureModel target through relationship SculptureModelHasServices.
		/// </summary>
		/// <param name="serviceInstance">The target of the SculptureModelHasServices relationship.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.SculptureModelHasServices GetLinkToSculptureModel(global::Norderio.Sculpture.Service serviceInstance)
		{
			// This passes this relationship's ServiceDomainRoleId. ServiceHasOperations declares a
			// field of the same name with a different id, and passing that one would query the
			// wrong relationship.
			IList<SculptureModelHasServices> links = DomainRoleInfo.GetElementLinks<SculptureModelHasServices>(serviceInstance, ServiceDomainRoleId);
			// Only checked in debug builds. A release build with several model links silently uses
			// the first.
			global::System.Diagnostics.Debug.Assert(links.Count <= 1, "Multiplicity of Service not obeyed.");
			// Despite the declared multiplicity of one, a Service with no model link returns null
			// here instead of throwing.
			if (links.Count == 0)	return null;
			return links[0];
		}
		/// <summary>
		/// Retrieves a collection of links of type
		/// <see cref="SculptureModelHasServices"/> to the <see cref="global::Norderio.Sculpture.Service"/> 
		/// target  through the <see cref="SculptureModelHasServices"/> relationship.
		/// </summary>
		/// <param name="source"> The source of the SculptureModelHasServices relationship.</param>
		/// <param name="target"> The target of the SculptureModelHasServices relationship.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<SculptureModelHasServices> GetLinks(global::Norderio.Sculpture.SculptureModel source, global::Norderio.Sculpture.Service target)
		{
			// Builds a separate list, so the returned collection does not change when the store
			// does.
			global::System.Collections.Generic.List<SculptureModelHasServices> result = new global::System.Collections.Generic.List<SculptureModelHasServices>();
			IList<SculptureModelHasServices> all = DomainRoleInfo.GetElementLinks<SculptureModelHasServices>(source, SculptureModelDomainRoleId);
            // Scans every service link of the model in order, so the cost grows with the number of
            // services.
            foreach (SculptureModelHasServices link in all)
			{
                // Equals is called on target, so a null target throws NullReferenceException once
                // the model has any service.
                if (target.Equals(link.Service))
				{
					result.Add(link);
				}
			}
			// When nothing matches, the result is an empty read-only collection, never null.
			return result.AsReadOnly();	}
		/// <summary>
		/// Retrieves SculptureModelHasServices link
		/// from the <see cref="global::Norderio.Sculpture.SculptureModel"/>
		/// source through <see cref="SculptureModelHasServices"/> link
		/// to the <see cref="global::Norderio.Sculpture.Service"/> target.
		/// </summary>
		/// <param name="source"> The source of the SculptureModelHasServices relationship.</param>
		/// <param name="target"> The target of the SculptureModelHasServices relationship.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.SculptureModelHasServices GetLink(global::Norderio.Sculpture.SculptureModel source, global::Norderio.Sculpture.Service target)
		{
			IList<SculptureModelHasServices> allLinks = DomainRoleInfo.GetElementLinks<SculptureModelHasServices>(source, SculptureModelDomainRoleId);
			foreach (SculptureModelHasServices link in allLinks)
			{
				// This uses the same comparison as GetLinks, so a null target throws here as well.
				// The loop stops at the first match.
				if (target.Equals(link.Service))
				{
					return link;
				}
			}
			// Returns null when the service is not embedded in this model, including when it
			// belongs to another model.
			return null;	}

		#endregion
	}
}
