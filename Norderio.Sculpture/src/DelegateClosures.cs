using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Sculpture = global::Norderio.Sculpture;

namespace Norderio.Sculpture
{
	#region Delete closure base
	/// <summary>
	/// Represents the closure of the delete closure.
	/// </summary>
	public class SculptureDeleteClosureBase : IElementVisitorFilter
	{
		/// <summary>
		/// Role ids this closure accepts. Keys are domain role Guids; the boolean values are never
		/// read, because only Contains is queried.
		/// </summary>
		private HybridDictionary domainRoles;

		#region Constructor

		/// <summary>
		/// Creates an instance of the <see cref="SculptureDeleteClosureBase"/> class.
		/// </summary>
		public SculptureDeleteClosureBase()
		{
			// Create the list of validated, visited domain roles.
			DomainRoles.Add(EntityHasMembers.AttributeDomainRoleId, true);
			// Comments are listed only in the delete closure. Deleting reaches them, while the copy
			// closure never visits elements in this role.
			DomainRoles.Add(SculptureModelHasComments.CommentDomainRoleId, true);
			DomainRoles.Add(EntityHasCustomMethods.CustomMethodDomainRoleId, true);
			DomainRoles.Add(SculptureModelHasEntities.EntityDomainRoleId, true);
			DomainRoles.Add(EntityHasDefaultMethods.DefaultMethodDomainRoleId, true);
			DomainRoles.Add(CustomMethodHasParameters.ParameterDomainRoleId, true);
			DomainRoles.Add(SculptureModelHasExternalTypes.ExternalTypeDomainRoleId, true);
			DomainRoles.Add(SculptureModelHasDataContracts.DataContractDomainRoleId, true);
			DomainRoles.Add(DataContractHasDataMembers.DataMemberDomainRoleId, true);
			DomainRoles.Add(SculptureModelHasDataContractEnum.DataContractEnumDomainRoleId, true);
			DomainRoles.Add(DataContractEnumHasEnumNamedValues.EnumNamedValueDomainRoleId, true);
			DomainRoles.Add(SculptureModelHasDataCollections.DataCollectionDomainRoleId, true);
			DomainRoles.Add(SculptureModelHasFaultContracts.FaultContractDomainRoleId, true);
			DomainRoles.Add(FaultContractHasDataMembers.DataMemberDomainRoleId, true);
			DomainRoles.Add(SculptureModelHasServices.ServiceDomainRoleId, true);
			DomainRoles.Add(ServiceHasOperations.OperationDomainRoleId, true);
			DomainRoles.Add(OperationHasFaultContractReferences.FaultContractReferenceDomainRoleId, true);
			// HybridDictionary.Add throws ArgumentException for a key already present, so each
			// role may be listed only once. The order of entries does not matter.
			DomainRoles.Add(OperationHasParameters.DataMemberDomainRoleId, true);
		}
		#endregion

		#region Instance methods
		/// <summary>
		/// Indicates whether a relationship should be followed for closure.
		/// </summary>
		/// <param name="walker">The element walker for this closure.</param>
		/// <param name="sourceElement">The element across which the relationship link is walked.</param>
		/// <param name="sourceRoleInfo">The <see cref="DomainRoleInfo"/> for the source element role player.</param>
		/// <param name="domainRelationshipInfo">The <see cref="DomainRelationshipInfo"/> for the relationship.</param>
		/// <param name="targetRelationship">The relationship instance.</param>
		/// <returns>A <see cref="VisitorFilterResult"/> representing the result of the filter.</returns>
		public virtual VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
		{
			// Every relationship is followed. Which elements join the delete is decided only by
			// ShouldVisitRolePlayer, against the role list.
			return VisitorFilterResult.Yes;
		}

		/// <summary>
		/// Indicates whether an element should be visited for closure.
		/// </summary>
		/// <param name="walker">The element walker for this closure.</param>
		/// <param name="sourceElement">The element across which the relationship link is walked.</param>
		/// <param name="elementLink">The <see cref="ElementLink"/> for the relationship.</param>
		/// <param name="targetDomainRole">The <see cref="DomainRoleInfo"/> for the target domain role.</param>
		/// <param name="targetRolePlayer">The target <see cref="ModelElement"/>.</param>
		/// <returns>A <see cref="VisitorFilterResult"/> representing the result of the filter.</returns>
		public virtual VisitorFilterResult ShouldVisitRolePlayer( ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
		{
			// An element is visited only when the role it plays at the far end of the link is in
			// the list. For example, walking from an entity over EntityHasMembers reaches each
			// member, because the member plays AttributeDomainRoleId.
			if (targetDomainRole == null) throw new ArgumentNullException("targetDomainRole");
			if (this.DomainRoles.Contains(targetDomainRole.Id))
				return VisitorFilterResult.Yes;
			else
				return VisitorFilterResult.No;
		}

		/// <summary>
		/// Created on first use, which is the first Add in the constructor, so it is never null
		/// afterwards.
		/// </summary>
		private HybridDictionary DomainRoles
		{
			get
			{
				if (domainRoles == null)
				{
					domainRoles = new HybridDictionary();
				}
				return domainRoles;
			}
		}
		#endregion
	}
	#endregion

	#region Delete closure
	/// <summary>
	/// Represents the closure of the delete closure.
	/// </summary>
	[CLSCompliant(true)]
	public class SculptureDeleteClosure : SculptureDeleteClosureBase
	{
		#region Constructor

		/// <summary>
		/// Creates an instance of the <see cref="SculptureDeleteClosure"/> class.
		/// </summary>
		public SculptureDeleteClosure() : base()
		{
		}
		#endregion
	}
	#endregion

	#region Copy closure base
	/// <summary>
	/// Represents the copy closure.
	/// </summary>
	public class SculptureCopyClosureBase : IElementVisitorFilter
	{
		/// <summary>
		/// Kept separate from the delete closure's set, so editing one list does not change the
		/// other.
		/// </summary>
		private HybridDictionary domainRoles;
		#region Constructor

		/// <summary>
		/// Creates an instance of the <see cref="SculptureCopyClosureBase"/> class.
		/// </summary>
		public SculptureCopyClosureBase()
		{
			// Create the list of validated, visited domain roles.
			DomainRoles.Add(SculptureModelHasEntities.EntityDomainRoleId, true);
			DomainRoles.Add(EntityHasMembers.AttributeDomainRoleId, true);
			DomainRoles.Add(EntityHasCustomMethods.CustomMethodDomainRoleId, true);
			DomainRoles.Add(EntityHasDefaultMethods.DefaultMethodDomainRoleId, true);
			DomainRoles.Add(CustomMethodHasParameters.ParameterDomainRoleId, true);
			DomainRoles.Add(SculptureModelHasExternalTypes.ExternalTypeDomainRoleId, true);
			DomainRoles.Add(SculptureModelHasDataContracts.DataContractDomainRoleId, true);
			DomainRoles.Add(DataContractHasDataMembers.DataMemberDomainRoleId, true);
			DomainRoles.Add(SculptureModelHasDataContractEnum.DataContractEnumDomainRoleId, true);
			DomainRoles.Add(DataContractEnumHasEnumNamedValues.EnumNamedValueDomainRoleId, true);
			DomainRoles.Add(SculptureModelHasDataCollections.DataCollectionDomainRoleId, true);
			DomainRoles.Add(SculptureModelHasFaultContracts.FaultContractDomainRoleId, true);
			DomainRoles.Add(FaultContractHasDataMembers.DataMemberDomainRoleId, true);
			DomainRoles.Add(SculptureModelHasServices.ServiceDomainRoleId, true);
			DomainRoles.Add(ServiceHasOperations.OperationDomainRoleId, true);
			DomainRoles.Add(OperationHasFaultContractReferences.FaultContractReferenceDomainRoleId, true);
			DomainRoles.Add(OperationHasParameters.DataMemberDomainRoleId, true);
		}
		#endregion

		#region Instance methods
		/// <summary>
		/// Indicates whether a relationship should be followed for closure.
		/// </summary>
		/// <param name="walker">The element walker for this closure.</param>
		/// <param name="sourceElement">The element across which the relationship link is walked.</param>
		/// <param name="sourceRoleInfo">The <see cref="DomainRoleInfo"/> for the source element role player.</param>
		/// <param name="domainRelationshipInfo">The <see cref="DomainRelationshipInfo"/> for the relationship.</param>
		/// <param name="targetRelationship">The relationship instance.</param>
		/// <returns>A <see cref="VisitorFilterResult"/> representing the result of the filter.</returns>
		public virtual VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
		{
			// Unlike the delete closure, relationships are filtered too. A link is followed only
			// when the role opposite the element being walked from is listed, so links that lead
			// to no listed role add nothing further to the copy.
			if (sourceRoleInfo == null) throw new ArgumentNullException("sourceRoleInfo");
			if (this.DomainRoles.Contains(sourceRoleInfo.OppositeDomainRole.Id))
				return VisitorFilterResult.Yes;
			else
				return VisitorFilterResult.No;
		}

		/// <summary>
		/// Indicates whether an element should be visited for closure.
		/// </summary>
		/// <param name="walker">The element walker for this closure.</param>
		/// <param name="sourceElement">The element across which the relationship link is walked.</param>
		/// <param name="elementLink">The <see cref="ElementLink"/> for the relationship.</param>
		/// <param name="targetDomainRole">The <see cref="DomainRoleInfo"/> for the target domain role.</param>
		/// <param name="targetRolePlayer">The target <see cref="ModelElement"/>.</param>
		/// <returns>A <see cref="VisitorFilterResult"/> representing the result of the filter.</returns>
		public virtual VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
		{
			// The same list then decides whether the element at the far end is taken. A link is
			// followed through only when its target role is listed.
			if (targetDomainRole == null) throw new ArgumentNullException("targetDomainRole");
			if (this.DomainRoles.Contains(targetDomainRole.Id))
				return VisitorFilterResult.Yes;
			else
				return VisitorFilterResult.No;
		}

		private HybridDictionary DomainRoles
		{
			get
			{
				if (domainRoles == null)
				{
					domainRoles = new HybridDictionary();
				}
				return domainRoles;
			}
		}
		#endregion
	}
	#endregion

	#region Copy closure
	/// <summary>
	/// Represents the copy closure.
	/// </summary>
	[CLSCompliant(true)]
	public class SculptureCopyClosure : SculptureCopyClosureBase
	{
		#region Constructor

		/// <summary>
		/// Creates an instance of the <see cref="SculptureCopyClosure"/> class.
		/// </summary>
		public SculptureCopyClosure() : base()
		{
		}
		#endregion
	}
	#endregion
}
