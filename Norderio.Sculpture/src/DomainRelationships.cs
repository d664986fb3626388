using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
namespace Norderio.Sculpture
{
	#region OperationHasFaultContractReferences
	/// <summary>
	/// DomainRelationship OperationHasFaultContractReferences.
	/// </summary>
	[DomainObjectId("d3ce6213-d39b-4f36-9dff-5f8efb487b6d")]
	[DisplayNameResource("Norderio.Sculpture.OperationHasFaultContractReferences.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DescriptionResource("Norderio.Sculpture.OperationHasFaultContractReferences.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	[DomainRelationship(IsEmbedding=true)]
	public class OperationHasFaultContractReferences : ElementLink
	{
		#region Constructors, Domain Class Id

		/// <summary>
		/// OperationHasFaultContractReferences domain relationship Id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0xd3ce6213, 0xd39b, 0x4f36, 0x9d, 0xff, 0x5f, 0x8e, 0xfb, 0x48, 0x7b, 0x6d);
		/// <summary>
		/// Operation domain role Id.
		/// </summary>
		public static readonly Guid OperationDomainRoleId = new Guid(0x25fbbae0, 0xa3c6, 0x49fc, 0xac, 0xda, 0xab, 0xe3, 0xe3, 0xad, 0x02, 0x60);
		/// <summary>
		/// FaultContractReference domain role Id.
		/// </summary>
		public static readonly Guid FaultContractReferenceDomainRoleId = new Guid(0x509a2d7d, 0x03e6, 0x444b, 0xa1, 0x53, 0x7d, 0x9e, 0xd5, 0xd1, 0xf8, 0x09);


		/// <summary>
		/// Relationship OperationHasFaultContractReferences between Operation (source domain role) and FaultContractReference (target domain role).
		/// </summary>
		/// <param name="source">Operation to be related.</param>
		/// <param name="target">FaultContractReference to be related.</param>
		public OperationHasFaultContractReferences(Operation source, FaultContractReference target)
			: base(((source != null) ? source.Partition : null),
				new RoleAssignment[] { new RoleAssignment(OperationDomainRoleId, source),
				new RoleAssignment(FaultContractReferenceDomainRoleId, target) },
				null)
		{
		}

		/// <summary>
		/// Relationship OperationHasFaultContractReferences between Operation (source domain role) and FaultContractReference (target domain role).
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignments for the new link.</param>
		public OperationHasFaultContractReferences(Store store, params RoleAssignment[] roleAssignments)
			: base(((store != null) ? store.DefaultPartition : null), roleAssignments, null)
		{
		}

		/// <summary>
		/// Relationship OperationHasFaultContractReferences between Operation (source domain role) and FaultContractReference (target domain role).
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignments for the new link.</param>
		/// <param name="propertyAssignments">Property assignments for the new link.</param>
		public OperationHasFaultContractReferences(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(((store != null) ? store.DefaultPartition : null), roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Relationship OperationHasFaultContractReferences between Operation (source domain role) and FaultContractReference (target domain role).
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignments for the new link.</param>
		public OperationHasFaultContractReferences(Partition partition, params RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// Relationship OperationHasFaultContractReferences between Operation (source domain role) and FaultContractReference (target domain role).
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignments for the new link.</param>
		/// <param name="propertyAssignments">Property assignments for the new link.</param>
		public OperationHasFaultContractReferences(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		#endregion
		#region Operation domain role

		/// <summary>
		/// DomainRole Operation, Source Domain Role.
		/// </summary>
		[DisplayNameResource("Norderio.Sculpture.OperationHasFaultContractReferences/Operation.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DomainObjectId("25fbbae0-a3c6-49fc-acda-abe3e3ad0260")]
		[DescriptionResource("Norderio.Sculpture.OperationHasFaultContractReferences/Operation.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Source, PropertyName="FaultContractReferences", PropertyDisplayNameKey="Norderio.Sculpture.OperationHasFaultContractReferences/Operation.PropertyDisplayName", Multiplicity=Multiplicity.ZeroMany)]
		public virtual global::Norderio.Sculpture.Operation Operation
		{
			[DebuggerStepThrough]
			get
			{
				return ((global::Norderio.Sculpture.Operation)(DomainRoleInfo.GetRolePlayer(this, OperationHasFaultContractReferences.OperationDomainRoleId)));
			}
			[DebuggerStepThrough]
			set
			{
				// This re-points this existing link at another operation, using the same role id
				// the getter reads.
				DomainRoleInfo.SetRolePlayer(this, OperationHasFaultContractReferences.OperationDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the Operation in the specified OperationHasFaultContractReferences, Target Domain Role.
		/// </summary>
		[DebuggerStepThrough]
		public static global::Norderio.Sculpture.Operation GetOperation(global::Norderio.Sculpture.FaultContractReference element)
		{
			// The lookup starts from the reference's side of the link. The "as" cast yields null
			// both when no operation is linked and when the linked element is not an Operation.
			return DomainRoleInfo.GetLinkedElement(element, FaultContractReferenceDomainRoleId) as global::Norderio.Sculpture.Operation;
		}

		/// <summary>
		/// Sets the Operation in the specified OperationHasFaultContractReferences, Target Domain Role.
		/// </summary>
		[DebuggerStepThrough]
		public static void SetOperation(global::Norderio.Sculpture.FaultContractReference element, global::Norderio.Sculpture.Operation newOperation)
		{
			// The owner is set through the reference's role, the side that allows at most one
			// link, so the reference ends up with the single operation given.
			DomainRoleInfo.SetLinkedElement(element, FaultContractReferenceDomainRoleId, newOperation);
		}
		#endregion
		#region FaultContractReference domain role

		/// <summary>
		/// DomainRole FaultContractReference, Target Domain Role.
		/// </summary>
		[DisplayNameResource("Norderio.Sculpture.OperationHasFaultContractReferences/FaultContractReference.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DomainObjectId("509a2d7d-03e6-444b-a153-7d9ed5d1f809")]
		[DescriptionResource("Norderio.Sculpture.OperationHasFaultContractReferences/FaultContractReference.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Target, PropertyName="Operation", PropertyDisplayNameKey="Norderio.Sculpture.OperationHasFaultContractReferences/FaultContractReference.PropertyDisplayName", PropagatesDelete=true, PropagatesCopy=true, Multiplicity=Multiplicity.One)]
		public virtual global::Norderio.Sculpture.FaultContractReference FaultContractReference
		{
			[DebuggerStepThrough]
			get
			{
				return ((global::Norderio.Sculpture.FaultContractReference)(DomainRoleInfo.GetRolePlayer(this, OperationHasFaultContractReferences.FaultContractReferenceDomainRoleId)));
			}
			[DebuggerStepThrough]
			set
			{
				// This re-points this existing link at another reference, using the same role id
				// the getter reads. The target role propagates delete and copy, so whatever
				// element is placed here is removed and copied along with its operation.
				DomainRoleInfo.SetRolePlayer(this, OperationHasFaultContractReferences.FaultContractReferenceDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets IEnumerable&lt;FaultContractReference&gt; in the specified Operation, Target role DomainRoleId.
		/// </summary>
		[DebuggerStepThrough]
		public static LinkedElementCollection<global::Norderio.Sculpture.FaultContractReference> GetFaultContractReferences(global::Norderio.Sculpture.Operation element)
		{
			// The collection is bound to the element and the Operation role instead of copying the
			// links. It lists the references linked when it is read, in contrast to the read-only
			// snapshot from GetLinksToFaultContractReferences.
			return new LinkedElementCollection<FaultContractReference>(element, OperationHasFaultContractReferences.OperationDomainRoleId);
		}

		/// <summary>
		/// Gets ReadOnlyCollection&lt;OperationHasFaultContractReferences&gt; instances with the specifed Operation.
		/// </summary>
		[DebuggerStepThrough]
		public static ReadOnlyCollection<OperationHasFaultContractReferences> GetLinksToFaultContractReferences(global::Norderio.Sculpture.Operation operationInstance)
		{
			// This returns the link objects themselves rather than the referenced elements, so
			// callers can reach the links as well as the role players.
			return DomainRoleInfo.GetElementLinks<OperationHasFaultContractReferences>(operationInstance, OperationHasFaultContractReferences.OperationDomainRoleId);
		}

		/// <summary>
		/// Gets OperationHasFaultContractReferences instance that's references the specified FaultContractReference.
		/// </summary>
		[DebuggerStepThrough]
		public static OperationHasFaultContractReferences GetLinkToOperation(global::Norderio.Sculpture.FaultContractReference faultContractReferenceInstance)
		{
			IList<OperationHasFaultContractReferences> links = DomainRoleInfo.GetElementLinks<OperationHasFaultContractReferences>(faultContractReferenceInstance, OperationHasFaultContractReferences.FaultContractReferenceDomainRoleId);
			// The FaultContractReference role has multiplicity One, so a valid model holds exactly
			// one such link per reference. The assert runs only in debug builds; in a release
			// build a model that breaks the rule still returns the first link.
			Debug.Assert(links.Count <= 1, "Multiplicity of FaultContractReference not obeyed.");
			if (links.Count == 0)
			{
				// An unlinked reference gives null rather than an exception, so callers must check
				// the result before using it.
				return null;
			}
			else
			{
				return links[0];
			}
		}

		#endregion
		#region Link enumeration methods

		/// <summary>
		/// Gets list of links that are instantiations of OperationHasFaultContractReferences for a specified source and target.
		/// </summary>
		[DebuggerStepThrough]
		public static ReadOnlyCollection<OperationHasFaultContractReferences> GetLinks(Operation source, global::Norderio.Sculpture.FaultContractReference target)
		{
			List<OperationHasFaultContractReferences> linkList = new List<OperationHasFaultContractReferences>();
			// The search starts from the operation's side, so the cost grows with the number of
			// fault contract references that operation owns, not with the size of the store.
			IList<OperationHasFaultContractReferences> linksToTargets = DomainRoleInfo.GetElementLinks<OperationHasFaultContractReferences>(source, OperationHasFaultContractReferences.OperationDomainRoleId);

			foreach (OperationHasFaultContractReferences link in linksToTargets)
			{
				// The target must not be null once the source has at least one link, because
				// Equals is called on it. With no links the loop never runs and an empty list
				// comes back.
				if (target.Equals(link.FaultContractReference))
				{
					linkList.Add(link);
				}
			}

			// The result is a fresh list, so links added or removed later do not appear in it.
			// Because a reference accepts at most one owning link, the list holds zero or one
			// entries when the multiplicity is obeyed.
			return linkList.AsReadOnly();
		}

		/// <summary>
		/// Gets OperationHasFaultContractReferences instance for the specified source and target if it exists in the Store.
		/// </summary>
		[DebuggerStepThrough]
		public static global::Norderio.Sculpture.OperationHasFaultContractReferences GetLink(Operation source, global::Norderio.Sculpture.FaultContractReference target)
		{
			IList<OperationHasFaultContractReferences> linksToTargets = DomainRoleInfo.GetElementLinks<OperationHasFaultContractReferences>(source, OperationHasFaultContractReferences.OperationDomainRoleId);

			foreach (OperationHasFaultContractReferences link in linksToTargets)
			{
				if (target.Equals(link.FaultContractReference))
				{
					// The first match is returned. Under the target's multiplicity of One there is
					// no second match to miss.
					return link;
				}
			}

			// Null also comes back when the target is owned by a different operation, not only
			// when it is unowned.
			return null;
		}
		#endregion
	}
	#endregion OperationHasFaultContractReferences
	#region OperationHasParameters
	/// <summary>
	/// DomainRelationship OperationHasParameters.
	/// </summary>
	[DomainObjectId("3609c05c-ac4c-4422-b92f-ac287baa6648")]
	[DisplayNameResource("Norderio.Sculpture.OperationHasParameters.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DescriptionResource("Norderio.Sculpture.OperationHasParameters.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	[DomainRelationship(IsEmbedding=true)]
	public class OperationHasParameters : ElementLink
	{
		#region Constructors, Domain Class Id

		/// <summary>
		/// OperationHasParameters domain relationship Id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x3609c05c, 0xac4c, 0x4422, 0xb9, 0x2f, 0xac, 0x28, 0x7b, 0xaa, 0x66, 0x48);
		/// <summary>
		/// Operation domain role Id.
		/// </summary>
		public static readonly Guid OperationDomainRoleId = new Guid(0xbe6ab3c4, 0x1d91, 0x43c5, 0x9b, 0xd0, 0x92, 0x4c, 0xae, 0x85, 0xbb, 0x51);
		/// <summary>
		/// DataMember domain role Id.
		/// </summary>
		public static readonly Guid DataMemberDomainRoleId = new Guid(0x8d4444db, 0xdca3, 0x458b, 0xa2, 0xd4, 0x21, 0xd9, 0xd7, 0xd6, 0x82, 0x01);


		/// <summary>
		/// Relationship OperationHasParameters between Operation (source domain role) and DataMember (target domain role).
		/// </summary>
		/// <param name="source">Operation to be related.</param>
		/// <param name="target">DataMember to be related.</param>
		public OperationHasParameters(Operation source, DataMember target)
			: base(((source != null) ? source.Partition : null),
				new RoleAssignment[] { new RoleAssignment(OperationDomainRoleId, source),
				new RoleAssignment(DataMemberDomainRoleId, target) },
				null)
		{
		}

		/// <summary>
		/// Relationship OperationHasParameters between Operation (source domain role) and DataMember (target domain role).
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignments for the new link.</param>
		public OperationHasParameters(Store store, params RoleAssignment[] roleAssignments)
			: base(((store != null) ? store.DefaultPartition : null), roleAssignments, null)
		{
		}

		/// <summary>
		/// Relationship OperationHasParameters between Operation (source domain role) and DataMember (target domain role).
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignments for the new link.</param>
		/// <param name="propertyAssignments">Property assignments for the new link.</param>
		public OperationHasParameters(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(((store != null) ? store.DefaultPartition : null), roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Relationship OperationHasParameters between Operation (source domain role) and DataMember (target domain role).
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignments for the new link.</param>
		public OperationHasParameters(Partition partition, params RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// Relationship OperationHasParameters between Operation (source domain role) and DataMember (target domain role).
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">Role assignments for the new link.</param>
		/// <param name="propertyAssignments">Property assignments for the new link.</param>
		public OperationHasParameters(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		#endregion
		#region Operation domain role

		/// <summary>
		/// DomainRole Operation, Source Domain Role.
		/// </summary>
		[DisplayNameResource("Norderio.Sculpture.OperationHasParameters/Operation.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DomainObjectId("be6ab3c4-1d91-43c5-9bd0-924cae85bb51")]
		[DescriptionResource("Norderio.Sculpture.OperationHasParameters/Operation.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Source, PropertyName="Parameters", PropertyDisplayNameKey="Norderio.Sculpture.OperationHasParameters/Operation.PropertyDisplayName", Multiplicity=Multiplicity.ZeroMany)]
		public virtual global::Norderio.Sculpture.Operation Operation
		{
			[DebuggerStepThrough]
			get
			{
				return ((global::Norderio.Sculpture.Operation)(DomainRoleInfo.GetRolePlayer(this, OperationHasParameters.OperationDomainRoleId)));
			}
			[DebuggerStepThrough]
			set
			{
				// This re-points this existing link at another operation, using the same role id
				// the getter reads.
				DomainRoleInfo.SetRolePlayer(this, OperationHasParameters.OperationDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the Operation in the specified OperationHasParameters, Target Domain Role.
		/// </summary>
		[DebuggerStepThrough]
		public static global::Norderio.Sculpture.Operation GetOperation(global::Norderio.Sculpture.DataMember element)
		{
			// The lookup starts from the data member's side of the link. The "as" cast yields null
			// both when no operation is linked and when the linked element is not an Operation.
			return DomainRoleInfo.GetLinkedElement(element, DataMemberDomainRoleId) as global::Norderio.Sculpture.Operation;
		}

		/// <summary>
		/// Sets the Operation in the specified OperationHasParameters, Target Domain Role.
		/// </summary>
		[DebuggerStepThrough]
		public static void SetOperation(global::Norderio.Sculpture.DataMember element, global::Norderio.Sculpture.Operation newOperation)
		{
			// The owner is set through the data member's role, the side that allows at most one
			// link, so the data member ends up with the single operation given.
			DomainRoleInfo.SetLinkedElement(element, DataMemberDomainRoleId, newOperation);
		}
		#endregion
		#region DataMember domain role

		/// <summary>
		/// DomainRole DataMember, Target Domain Role.
		/// </summary>
		[DisplayNameResource("Norderio.Sculpture.OperationHasParameters/DataMember.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DomainObjectId("8d4444db-dca3-458b-a2d4-21d9d7d68201")]
		[DescriptionResource("Norderio.Sculpture.OperationHasParameters/DataMember.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Target, PropertyName="Operation", PropertyDisplayNameKey="Norderio.Sculpture.OperationHasParameters/DataMember.PropertyDisplayName", PropagatesDelete=true, PropagatesCopy=true, Multiplicity=Multiplicity.ZeroOne)]
		public virtual global::Norderio.Sculpture.DataMember DataMember
		{
			[DebuggerStepThrough]
			get
			{
				return ((global::Norderio.Sculpture.DataMember)(DomainRoleInfo.GetRolePlayer(this, OperationHasParameters.DataMemberDomainRoleId)));
			}
			[DebuggerStepThrough]
			set
			{
				// This re-points this existing link at another data member, using the same role id
				// the getter reads. The target role propagates delete and copy, so whatever
				// element is placed here is removed and copied along with its operation.
				DomainRoleInfo.SetRolePlayer(this, OperationHasParameters.DataMemberDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets IEnumerable&lt;DataMember&gt; in the specified Operation, Target role DomainRoleId.
		/// </summary>
		[DebuggerStepThrough]
		public static LinkedElementCollection<global::Norderio.Sculpture.DataMember> GetParameters(global::Norderio.Sculpture.Operation element)
		{
			// The collection is bound to the element and the Operation role instead of copying the
			// links. It lists the parameters linked when it is read, in contrast to the read-only
			// snapshot from GetLinksToParameters.
			return new LinkedElementCollection<DataMember>(element, OperationHasParameters.OperationDomainRoleId);
		}

		/// <summary>
		/// Gets ReadOnlyCollection&lt;OperationHasParameters&gt; instances with the specifed Operation.
		/// </summary>
		[DebuggerStepThrough]
		public static ReadOnlyCollection<OperationHasParameters> GetLinksToParameters(global::Norderio.Sculpture.Operation operationInstance)
		{
			// This returns the link objects themselves rather than the parameter elements, so
			// callers can reach the links as well as the role players.
			return DomainRoleInfo.GetElementLinks<OperationHasParameters>(operationInstance, OperationHasParameters.OperationDomainRoleId);
		}

		/// <summary>
		/// Gets OperationHasParameters instance that's references the specified DataMember.
		/// </summary>
		[DebuggerStepThrough]
		public static OperationHasParameters GetLinkToOperation(global::Norderio.Sculpture.DataMember dataMemberInstance)
		{
			IList<OperationHasParameters> links = DomainRoleInfo.GetElementLinks<OperationHasParameters>(dataMemberInstance, OperationHasParameters.DataMemberDomainRoleId);
			// The DataMember role has multiplicity ZeroOne, unlike FaultContractReference's One. A
			// data member with no link here is therefore valid, and this method returns null for
			// it.
			Debug.Assert(links.Count <= 1, "Multiplicity of DataMember not obeyed.");
			if (links.Count == 0)
			{
				// An unlinked data member gives null rather than an exception, so callers must
				// check the result before using it.
				return null;
			}
			else
			{
				return links[0];
			}
		}

		#endregion
		#region Link enumeration methods

		/// <summary>
		/// Gets list of links that are instantiations of OperationHasParameters for a specified source and target.
		/// </summary>
		[DebuggerStepThrough]
		public static ReadOnlyCollection<OperationHasParameters> GetLinks(Operation source, global::Norderio.Sculpture.DataMember target)
		{
			List<OperationHasParameters> linkList = new List<OperationHasParameters>();
			// The search starts from the operation's side, so the cost grows with the number of
			// parameters that operation owns, not with the size of the store.
			IList<OperationHasParameters> linksToTargets = DomainRoleInfo.GetElementLinks<OperationHasParameters>(source, OperationHasParameters.OperationDomainRoleId);

			foreach (OperationHasParameters link in linksToTargets)
			{
				// The target must not be null once the source has at least one link, because
				// Equals is called on it. With no links the loop never runs and an empty list
				// comes back.
				if (target.Equals(link.DataMember))
				{
					linkList.Add(link);
				}
			}

			// The result is a fresh list, so links added or removed later do not appear in it.
			// Because a data member accepts at most one owning link, the list holds zero or one
			// entries when the multiplicity is obeyed.
			return linkList.AsReadOnly();
		}

		/// <summary>
		/// Gets OperationHasParameters instance for the specified source and target if it exists in the Store.
		/// </summary>
		[DebuggerStepThrough]
		public static global::Norderio.Sculpture.OperationHasParameters GetLink(Operation source, global::Norderio.Sculpture.DataMember target)
		{
			IList<OperationHasParameters> linksToTargets = DomainRoleInfo.GetElementLinks<OperationHasParameters>(source, OperationHasParameters.OperationDomainRoleId);

			foreach (OperationHasParameters link in linksToTargets)
			{
				if (target.Equals(link.DataMember))
				{
					// The first match is returned. Under the target's ZeroOne multiplicity there
					// is no second match to miss.
					return link;
				}
			}

			// Null also comes back when the target is owned by a different operation, not only
			// when it is unowned.
			return null;
		}
		#endregion
	}
	#endregion OperationHasParameters
}
