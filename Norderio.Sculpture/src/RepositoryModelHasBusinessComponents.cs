using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Norderio.Sculpture;
using Microsoft.VisualStudio.Modeling.Design;
namespace Norderio.Sculpture
{
	/// <summary>
	/// DomainRelationship RepositoryModelHasBusinessComponents.
	/// </summary>
	[DescriptionResource("Norderio.Sculpture.RepositoryModelHasBusinessComponents.Description" , typeof(global::Norderio.Sculpture.SculptureDomainModel) , "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("Norderio.Sculpture.RepositoryModelHasBusinessComponents.DisplayName" , typeof(global::Norderio.Sculpture.SculptureDomainModel) , "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliantAttribute(true)]
	[DomainObjectId("1208dbb7-54f1-44cd-a054-db90d2c46ab2")]
	[DomainRelationship(IsEmbedding=true)]
	public class RepositoryModelHasBusinessComponents : ElementLink
	{
		#region Constructor, domain properties

		/// <summary>
		/// RepositoryModelHasBusinessComponents domain class Id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x1208DBB7U, 0x54F1, 0x44CD, 160, 84, 219, 144, 210, 196, 106, 178);

		/// <summary>
		/// Role RepositoryModel.
		/// </summary>
		public static readonly Guid RepositoryModelDomainRoleId = new Guid(0xEC34A105U, 0xBFA0, 0x4B07, 133, 54, 224, 115, 13, 61, 76, 99);
		/// <summary>
		/// Role BusinessComponent.
		/// </summary>
		public static readonly Guid BusinessComponentDomainRoleId = new Guid(0xA3E1F7D8U, 0xA31E, 0x4FC8, 143, 14, 139, 7, 10, 198, 94, 172);
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public RepositoryModelHasBusinessComponents(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this((store != null) ? store.DefaultPartition : null, roleAssignments, null)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element has been created.</param>
		public RepositoryModelHasBusinessComponents(Microsoft.VisualStudio.Modeling.Store store, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null) ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public RepositoryModelHasBusinessComponents(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element has been created.</param>
		public RepositoryModelHasBusinessComponents(Microsoft.VisualStudio.Modeling.Partition partition, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="source">Element to which instances refers.</param>
		/// <param name="target">Element to which instances refers.</param>
		public RepositoryModelHasBusinessComponents(RepositoryModel source, BusinessComponent target)
			: base((source != null) ? source.Partition : null, new RoleAssignment[] { new RoleAssignment(RepositoryModelDomainRoleId, source), new RoleAssignment(BusinessComponentDomainRoleId, target) }, null)
		{
		}


		#endregion
		#region Role properties

		#region RepositoryModel domain role
		/// <summary>
		/// DomainRole RepositoryModel
		/// </summary>
		[DescriptionResource("Norderio.Sculpture.RepositoryModelHasBusinessComponents/RepositoryModel.Description" , typeof(global::Norderio.Sculpture.SculptureDomainModel) , "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
			[DomainRole(DomainRoleOrder.Source, PropertyName = "BusinessComponents", PropertyDisplayNameKey = "Norderio.Sculpture.RepositoryModelHasBusinessComponents/RepositoryModel.PropertyDisplayName", Multiplicity= Multiplicity.ZeroMany )]
		[DisplayNameResource("Norderio.Sculpture.RepositoryModelHasBusinessComponents/RepositoryModel.DisplayName" , typeof(global::Norderio.Sculpture.SculptureDomainModel) , "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
			[DomainObjectId("ec34a105-bfa0-4b07-8536-e0730d3d4c63")]
		public virtual RepositoryModel RepositoryModel
		{
			[DebuggerStepThrough]
			get
			{
				// A direct cast: this throws InvalidCastException if the player of this role is
				// not a RepositoryModel.
				return (RepositoryModel)DomainRoleInfo.GetRolePlayer(this, RepositoryModelDomainRoleId);
			}

			[DebuggerStepThrough]
			set
			{
				// Changes the owner on this existing link instead of creating another one. As with
				// any change to the model, it must run inside a store transaction.
				DomainRoleInfo.SetRolePlayer(this, RepositoryModelDomainRoleId, value);
			}
		}
		#endregion

		#region BusinessComponent domain role
		/// <summary>
		/// DomainRole BusinessComponent
		/// </summary>
		[DescriptionResource("Norderio.Sculpture.RepositoryModelHasBusinessComponents/BusinessComponent.Description" , typeof(global::Norderio.Sculpture.SculptureDomainModel) , "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
			[DomainRole(DomainRoleOrder.Target, PropertyName = "RepositoryModel", PropertyDisplayNameKey = "Norderio.Sculpture.RepositoryModelHasBusinessComponents/BusinessComponent.PropertyDisplayName", PropagatesDelete = true, PropagatesCopy = true, Multiplicity= Multiplicity.One )]
		[DisplayNameResource("Norderio.Sculpture.RepositoryModelHasBusinessComponents/BusinessComponent.DisplayName" , typeof(global::Norderio.Sculpture.SculptureDomainModel) , "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
			[DomainObjectId("a3e1f7d8-a31e-4fc8-8f0e-8b070ac65eac")]
		public virtual BusinessComponent BusinessComponent
		{
			// The component role is marked PropagatesDelete and PropagatesCopy. Deleting this link
			// deletes the business component, and copying the repository model copies its
			// components too.
			[DebuggerStepThrough]
			get
			{
				// A direct cast: this throws if the player of this role is not a
				// BusinessComponent.
				return (BusinessComponent)DomainRoleInfo.GetRolePlayer(this, BusinessComponentDomainRoleId);
			}

			[DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, BusinessComponentDomainRoleId, value);
			}
		}
		#endregion
		#endregion
		#region Role customization methods

		#region Accessor methods for RepositoryModel domain role
		/// <summary>
		/// Collection of BusinessComponent instances related to  instances of this domain class in this domain role RepositoryModel.
		/// </summary>
		[DebuggerStepThrough]
		public static LinkedElementCollection<BusinessComponent> GetBusinessComponents(RepositoryModel element)
		{
			// This collection is a live view over the links, not a copy. Adding or removing
			// through it creates or deletes links, which requires an open store transaction.
			return new LinkedElementCollection<BusinessComponent>(element, RepositoryModelDomainRoleId);
		}
		#endregion

		#region Accessor methods for BusinessComponent domain role
		/// <summary>
		/// Gets the RepositoryModel related to this BusinessComponent instance.
		/// </summary>
		[DebuggerStepThrough]
		public static RepositoryModel GetRepositoryModel(BusinessComponent element)
		{
			// The "as" cast yields null when the component has no owning link, where the
			// RepositoryModel property getter would throw on a player of the wrong type.
			return DomainRoleInfo.GetLinkedElement(element, BusinessComponentDomainRoleId) as RepositoryModel;
		}

		/// <summary>
		/// Sets the RepositoryModel related to this BusinessComponent through a RepositoryModelHasBusinessComponents link.
		/// </summary>
		[DebuggerStepThrough]
		public static void SetRepositoryModel(BusinessComponent element, RepositoryModel newRepositoryModel)
		{
			// A component belongs to exactly one repository model, so assigning a new one moves it
			// out of its previous model.
			DomainRoleInfo.SetLinkedElement(element, BusinessComponentDomainRoleId, newRepositoryModel);
		}
		#endregion
		#region Helper methods

		#region GetLinksToBusinessComponents methods
		/// <summary>
		/// Returns a collection of instances of the RepositoryModelHasBusinessComponents domain relationship where the domain role RepositoryModel has the specified instance of the RepositoryModel domain class playing the role of BusinessComponents.
		/// </summary>
		/// <param name="repositoryModelInstance"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static ReadOnlyCollection<RepositoryModelHasBusinessComponents> GetLinksToBusinessComponents(RepositoryModel repositoryModelInstance)
		{
			// Returns the link objects, not the components. Use this to work with a particular
			// link, for example to delete it without touching other links.
			return DomainRoleInfo.GetElementLinks<RepositoryModelHasBusinessComponents>(repositoryModelInstance, RepositoryModelDomainRoleId);
		}
		#endregion
		#region GetLinkToRepositoryModel methods
		/// <summary>
		/// Returns the instance of the RepositoryModelHasBusinessComponents domain relationship where the domain role BusinessComponent has the specified instance of the BusinessComponent domain class playing the role of RepositoryModel.
		/// </summary>
		/// <param name="businessComponentInstance"></param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static RepositoryModelHasBusinessComponents GetLinkToRepositoryModel(BusinessComponent businessComponentInstance)
		{
			// Each business component is owned through at most one link, because its role has
			// multiplicity One, so this list is either empty or holds a single link. An empty list
			// is valid for a component that has not yet been added to a repository model.
			IList<RepositoryModelHasBusinessComponents> links = DomainRoleInfo.GetElementLinks<RepositoryModelHasBusinessComponents>(businessComponentInstance, BusinessComponentDomainRoleId);
			// Checked only in debug builds. A release build that finds two links quietly returns
			// the first.
			Debug.Assert(links.Count <= 1, "Multiplicity of BusinessComponent not obeyed.");
			// Returns null rather than throwing when the component has no owning repository model.
			return links.Count == 0 ? null : links[0];
		}
		#endregion
		#region GetLinks methods
		/// <summary>
		/// Returns the collection of instances of the RepositoryModelHasBusinessComponents domain relationship from the specified instance of the RepositoryModel domain class to the specified instance of the BusinessComponent domain class.
		/// </summary>
		/// <param name="source">Specified instance of the RepositoryModel domain class.</param>
		/// <param name="target">Specified instance of the BusinessComponent domain class.</param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static ReadOnlyCollection<RepositoryModelHasBusinessComponents> GetLinks(RepositoryModel source, BusinessComponent target)
		{
			List<RepositoryModelHasBusinessComponents> result = new List<RepositoryModelHasBusinessComponents>();
			IList<RepositoryModelHasBusinessComponents> potentialMatches = DomainRoleInfo.GetElementLinks<RepositoryModelHasBusinessComponents>(source, RepositoryModelDomainRoleId);
			// A component has only one owning link, so no more than one link from this repository
			// model can match. The result is normally empty or holds one entry.
			foreach (RepositoryModelHasBusinessComponents link in potentialMatches)
			{
				// Equals is called on the target, so a null target throws NullReferenceException
				// instead of matching nothing.
				if (target.Equals(link.BusinessComponent))
				{
					result.Add(link);
				}
			}
			// Returns a read-only wrapper over a list built by this call. Links added or removed
			// afterwards are not reflected in it.
			return result.AsReadOnly();
		}
		#endregion
		#region GetLink methods
		/// <summary>
		/// Returns an instance of the RepositoryModelHasBusinessComponents domain relationship from the specified instance of the RepositoryModel domain class to the specified instance of the BusinessComponent domain class.
		/// </summary>
		/// <param name="source">Specified instance of the RepositoryModel domain class.</param>
		/// <param name="target">Specified instance of the BusinessComponent domain class.</param>
		/// <returns></returns>
		[DebuggerStepThrough]
		public static RepositoryModelHasBusinessComponents GetLink(RepositoryModel source, BusinessComponent target)
		{
			IList<RepositoryModelHasBusinessComponents> links = DomainRoleInfo.GetElementLinks<RepositoryModelHasBusinessComponents>(source, RepositoryModelDomainRoleId);
			foreach (RepositoryModelHasBusinessComponents link in links)
			{
				// Same rule as GetLinks: a null target throws rather than returning null.
				if (target.Equals(link.BusinessComponent))
				{
					return link;
				}
			}
			// Null means this repository model does not own this component.
			return null;
		}
		#endregion

		#endregion
		#endregion
	}
}
