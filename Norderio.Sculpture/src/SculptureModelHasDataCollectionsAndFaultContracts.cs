/*
 * Defines two embedding relationships in the Visual Studio modeling store, each linking a
 * SculptureModel to one kind of child: DataCollection in the first class and FaultContract in the
 * second. The role attributes give the model side ZeroMany and the child side One, so a model may
 * hold any number of children while each child expects a single parent link. Both classes follow
 * the same pattern: static Guid role ids feed every lookup, instance role properties read and
 * write the two players of one link, and static helpers go through DomainRoleInfo to reach linked
 * elements or the links themselves from either end. No member caches a result; each call goes back
 * to DomainRoleInfo.
 */
using System.Diagnostics;

namespace Norderio.Sculpture
{
	#region SculptureModelHasDataCollections relationship

	/// <summary>
	/// SculptureModelHasDataCollections relationship
	/// </summary>
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("b7c0cc86-accf-48dc-8186-6c40018f8db4")]
	[global::Microsoft.VisualStudio.Modeling.DomainRelationship(IsEmbedding = true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.SculptureModelHasDataCollections.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.SculptureModelHasDataCollections.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	public class SculptureModelHasDataCollections : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constants
		/// <summary>
		/// SculptureModelHasDataCollections domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid("b7c0cc86-accf-48dc-8186-6c40018f8db4");

		/// <summary>
		/// SculptureModel domain role Id.
		/// </summary>
		public static readonly global::System.Guid SculptureModelDomainRoleId = new global::System.Guid("374f3417-c407-44cb-8dfa-128ce631cc29");

		/// <summary>
		/// DataCollection domain role Id.
		/// </summary>
		public static readonly global::System.Guid DataCollectionDomainRoleId = new global::System.Guid("0a52c382-34a3-4479-9606-3b6ee0c37bad");
		#endregion

		#region Constructor
		/// <summary>
		/// SculptureModelHasDataCollections domain relationship constructor.
		/// </summary>
		public SculptureModelHasDataCollections(global::Norderio.Sculpture.SculptureModel source, global::Norderio.Sculpture.DataCollection target)
			: base(source != null ? source.Partition : null, new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] { new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::Norderio.Sculpture.SculptureModelHasDataCollections.SculptureModelDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::Norderio.Sculpture.SculptureModelHasDataCollections.DataCollectionDomainRoleId, target) }, null)
		{
		}

		/// <summary>
		/// SculptureModelHasDataCollections domain relationship constructor.
		/// </summary>
		public SculptureModelHasDataCollections(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this((store != null ? store.DefaultPartition : null), roleAssignments, null)
		{
		}

		/// <summary>
		/// SculptureModelHasDataCollections domain relationship constructor.
		/// </summary>
		public SculptureModelHasDataCollections(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// SculptureModelHasDataCollections domain relationship constructor.
		/// </summary>
		public SculptureModelHasDataCollections(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// SculptureModelHasDataCollections domain relationship constructor.
		/// </summary>
		public SculptureModelHasDataCollections(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		#region Accessor/Utility Methods

		/// <summary>
		/// Gets the SculptureModel opposite instance of the SculptureModelHasDataCollections relationship.
		/// </summary>
		[DebuggerStepThrough]
		public static global::Norderio.Sculpture.SculptureModel GetSculptureModel(global::Norderio.Sculpture.DataCollection element)
		{
		   // Looks up from the child side: DataCollectionDomainRoleId names the role the element
		   // plays, and DomainRoleInfo returns the element at the opposite end of its link. The as
		   // cast yields null rather than throwing when that result is null or is not a
		   // SculptureModel.
		   return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, global::Norderio.Sculpture.SculptureModelHasDataCollections.DataCollectionDomainRoleId) as global::Norderio.Sculpture.SculptureModel;
		}

		/// <summary>
		/// Sets the SculptureModel opposite instance of the SculptureModelHasDataCollections relationship.
		/// </summary>	
		[DebuggerStepThrough]
		public static void SetSculptureModel(global::Norderio.Sculpture.DataCollection element, global::Norderio.Sculpture.SculptureModel newSculptureModel)
		{
		   // Passes the child's role id to DomainRoleInfo, so the store, not this class, decides
		   // how any existing parent link is replaced. Changes to the modeling store are made
		   // inside a transaction, so call this within one.
		   global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, global::Norderio.Sculpture.SculptureModelHasDataCollections.DataCollectionDomainRoleId, newSculptureModel);
		}

		/// <summary>
		/// Gets the DataCollections linked to the given SculptureModel.
		/// </summary>
		[DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.DataCollection> GetDataCollections(global::Norderio.Sculpture.SculptureModel element)
		{
			// Builds a new collection on each call, keyed on SculptureModelDomainRoleId, so the
			// model's own links in this relationship decide which DataCollections it yields. A
			// model with no data collections gives an empty collection.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.DataCollection>(element, global::Norderio.Sculpture.SculptureModelHasDataCollections.SculptureModelDomainRoleId);
		}
		#endregion
		#region Properties
		/// <summary>
		/// SculptureModel domain role.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source,
		   PropertyName = "DataCollections",
		   PropertyDisplayNameKey = "Norderio.Sculpture.SculptureModelHasDataCollections/SculptureModel.PropertyDisplayName",
		   Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("374f3417-c407-44cb-8dfa-128ce631cc29")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.SculptureModelHasDataCollections/SculptureModel.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.SculptureModelHasDataCollections/SculptureModel.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public virtual global::Norderio.Sculpture.SculptureModel SculptureModel
		{
			// DebuggerStepThrough on each accessor lets the debugger step over these one-line
			// store calls and stay in the caller's code.
			[DebuggerStepThrough]
			get
			{
				// Returns whichever element plays the Source role on this link. The explicit cast
				// throws InvalidCastException if that player is not a SculptureModel, unlike the
				// as casts in the static helpers, which give null instead.
				return (global::Norderio.Sculpture.SculptureModel)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, SculptureModelDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				// Reassigns the source player of this existing link in the store. The link object
				// stays the same, and only its SculptureModel end moves.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, SculptureModelDomainRoleId, value);
			}
		}

		/// <summary>
		/// DataCollection domain role.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target,
		   PropertyName = "SculptureModel",
		   PropertyDisplayNameKey = "Norderio.Sculpture.SculptureModelHasDataCollections/DataCollection.PropertyDisplayName",
		   Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.One,
		   PropagatesDelete = true,
		   PropagatesCopy = true)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("0a52c382-34a3-4479-9606-3b6ee0c37bad")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.SculptureModelHasDataCollections/DataCollection.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.SculptureModelHasDataCollections/DataCollection.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public virtual global::Norderio.Sculpture.DataCollection DataCollection
		{
			[DebuggerStepThrough]
			get
			{
				// Works like the SculptureModel getter, but for the Target role. That is the end
				// with multiplicity One, and the attribute above also marks it with
				// PropagatesDelete and PropagatesCopy.
				return (global::Norderio.Sculpture.DataCollection)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, DataCollectionDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				// Moves this link's target end to another DataCollection. Because that role has
				// multiplicity One, the new player should not already be held by another
				// SculptureModelHasDataCollections link.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, DataCollectionDomainRoleId, value);
			}
		}

		#endregion
		#region Link accessors
		/// <summary>
		/// Get the list of SculptureModelHasDataCollections links to a SculptureModel.
		/// </summary>
		[DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::Norderio.Sculpture.SculptureModelHasDataCollections> GetLinksToDataCollections(global::Norderio.Sculpture.SculptureModel sculptureModelInstance)
		{
			// Returns the link objects themselves rather than the DataCollections at their far
			// ends, so a caller can work on or delete a single link. For a model with no children
			// the collection is empty.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.SculptureModelHasDataCollections>(sculptureModelInstance, global::Norderio.Sculpture.SculptureModelHasDataCollections.SculptureModelDomainRoleId);
		}

		/// <summary>
		/// Get the SculptureModelHasDataCollections link to a DataCollection.
		/// </summary>
		[DebuggerStepThrough]
		public static global::Norderio.Sculpture.SculptureModelHasDataCollections GetLinkToSculptureModel(global::Norderio.Sculpture.DataCollection dataCollectionInstance)
		{
			// Queries from the child side with DataCollectionDomainRoleId, so the list holds the
			// links in which this element is the DataCollection. Under the One multiplicity there
			// should be at most one.
			global::System.Collections.Generic.IList<global::Norderio.Sculpture.SculptureModelHasDataCollections> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.SculptureModelHasDataCollections>(dataCollectionInstance, global::Norderio.Sculpture.SculptureModelHasDataCollections.DataCollectionDomainRoleId);
			// Debug.Assert only runs in builds with DEBUG defined. In other builds a second link
			// passes silently, and the code below returns whichever link comes first.
			global::System.Diagnostics.Debug.Assert(links.Count <= 1, "Multiplicity of DataCollection not obeyed.");
			// A DataCollection with no parent link, such as one not yet placed in a model, gives
			// null, so callers must check the result before using it.
			if (links.Count == 0)
			{
				return null;
			}
			else
			{
				// Exactly one link, the normal case: it is returned directly.
				return links[0];
			}
		}

		/// <summary>
		/// Get any SculptureModelHasDataCollections links between a given SculptureModel and a DataCollection.
		/// </summary>
		[DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::Norderio.Sculpture.SculptureModelHasDataCollections> GetLinks(global::Norderio.Sculpture.SculptureModel source, global::Norderio.Sculpture.DataCollection target)
		{
			// Matches are gathered into a fresh local list, so the collection returned later does
			// not change if the store's links change afterwards.
			global::System.Collections.Generic.List<global::Norderio.Sculpture.SculptureModelHasDataCollections> outLinks = new global::System.Collections.Generic.List<global::Norderio.Sculpture.SculptureModelHasDataCollections>();
			// Only the model's links are fetched here; the target is then found by scanning them
			// one by one.
			global::System.Collections.Generic.IList<global::Norderio.Sculpture.SculptureModelHasDataCollections> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.SculptureModelHasDataCollections>(source, global::Norderio.Sculpture.SculptureModelHasDataCollections.SculptureModelDomainRoleId);
			foreach (global::Norderio.Sculpture.SculptureModelHasDataCollections link in links)
			{
				// Equals is called on target, so a null target throws NullReferenceException,
				// while a link whose DataCollection is null simply fails to match. For example,
				// links to A, B and A with target A keep the first and third links, in that order.
				if (target.Equals(link.DataCollection))
				{
					outLinks.Add(link);
				}
			}
			// Wrapped with AsReadOnly so callers cannot add or remove entries. An empty result
			// means the two elements are not linked.
			return outLinks.AsReadOnly();
		}

		/// <summary>
		/// Get the one SculptureModelHasDataCollections link between a given SculptureModel and a DataCollection.
		/// </summary>
		[DebuggerStepThrough]
		public static global::Norderio.Sculpture.SculptureModelHasDataCollections GetLink(global::Norderio.Sculpture.SculptureModel source, global::Norderio.Sculpture.DataCollection target)
		{
			// Uses the same scan as GetLinks, but stops at the first match instead of collecting
			// all of them.
			global::System.Collections.Generic.IList<global::Norderio.Sculpture.SculptureModelHasDataCollections> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.SculptureModelHasDataCollections>(source, global::Norderio.Sculpture.SculptureModelHasDataCollections.SculptureModelDomainRoleId);
			foreach (global::Norderio.Sculpture.SculptureModelHasDataCollections link in links)
			{
				// With links to A, B and A and target A, the loop returns at the first link and
				// never reaches the third. A null target throws here, as it does in GetLinks.
				if (target.Equals(link.DataCollection))
				{
					return link;
				}
			}
			// Reached only when no link from source points at target, including when source has no
			// links at all.
			return null;
		}

		#endregion
	}

	#endregion


	#region SculptureModelHasFaultContracts relationship

	/// <summary>
	/// SculptureModelHasFaultContracts relationship
	/// </summary>
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("e62ecd06-4bde-4c56-8d77-dd80d3d52c57")]
	[global::Microsoft.VisualStudio.Modeling.DomainRelationship(IsEmbedding = true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.SculptureModelHasFaultContracts.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.SculptureModelHasFaultContracts.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	public class SculptureModelHasFaultContracts : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constants
		/// <summary>
		/// SculptureModelHasFaultContracts domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid("e62ecd06-4bde-4c56-8d77-dd80d3d52c57");

		/// <summary>
		/// SculptureModel domain role Id.
		/// </summary>
		public static readonly global::System.Guid SculptureModelDomainRoleId = new global::System.Guid("942ea179-84f9-4760-91a6-7d47463cc8d6");

		/// <summary>
		/// FaultContract domain role Id.
		/// </summary>
		public static readonly global::System.Guid FaultContractDomainRoleId = new global::System.Guid("7b954537-a718-4e49-a29c-5ad050823544");
		#endregion

		#region Constructor
		/// <summary>
		/// SculptureModelHasFaultContracts domain relationship constructor.
		/// </summary>
		public SculptureModelHasFaultContracts(global::Norderio.Sculpture.SculptureModel source, global::Norderio.Sculpture.FaultContract target)
			: base(source != null ? source.Partition : null, new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] { new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::Norderio.Sculpture.SculptureModelHasFaultContracts.SculptureModelDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::Norderio.Sculpture.SculptureModelHasFaultContracts.FaultContractDomainRoleId, target) }, null)
		{
		}

		/// <summary>
		/// SculptureModelHasFaultContracts domain relationship constructor.
		/// </summary>
		public SculptureModelHasFaultContracts(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this((store != null ? store.DefaultPartition : null), roleAssignments, null)
		{
		}

		/// <summary>
		/// SculptureModelHasFaultContracts domain relationship constructor.
		/// </summary>
		public SculptureModelHasFaultContracts(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// SculptureModelHasFaultContracts domain relationship constructor.
		/// </summary>
		public SculptureModelHasFaultContracts(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// SculptureModelHasFaultContracts domain relationship constructor.
		/// </summary>
		public SculptureModelHasFaultContracts(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion
		#region Accessor/Utility Methods

		/// <summary>
		/// Gets the SculptureModel opposite instance of the SculptureModelHasFaultContracts relationship.
		/// </summary>
		[DebuggerStepThrough]
		public static global::Norderio.Sculpture.SculptureModel GetSculptureModel(global::Norderio.Sculpture.FaultContract element)
		{
		   // Mirrors the DataCollection lookup: the fault contract's own role id is passed,
		   // DomainRoleInfo returns the element at the other end, and the as cast turns an absent
		   // or mistyped parent into null.
		   return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, global::Norderio.Sculpture.SculptureModelHasFaultContracts.FaultContractDomainRoleId) as global::Norderio.Sculpture.SculptureModel;
		}

		/// <summary>
		/// Sets the SculptureModel opposite instance of the SculptureModelHasFaultContracts relationship.
		/// </summary>	
		[DebuggerStepThrough]
		public static void SetSculptureModel(global::Norderio.Sculpture.FaultContract element, global::Norderio.Sculpture.SculptureModel newSculptureModel)
		{
		   // Hands the parent change to DomainRoleInfo under FaultContractDomainRoleId. Like any
		   // store change, it belongs inside a modeling transaction.
		   global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, global::Norderio.Sculpture.SculptureModelHasFaultContracts.FaultContractDomainRoleId, newSculptureModel);
		}

		/// <summary>
		/// Gets the FaultContracts linked to the given SculptureModel.
		/// </summary>
		[DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.FaultContract> GetFaultContracts(global::Norderio.Sculpture.SculptureModel element)
		{
			// Creates a new collection over the model's side, keyed on SculptureModelDomainRoleId,
			// so the model's fault-contract links choose the elements returned. A model with none
			// gives an empty collection.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.FaultContract>(element, global::Norderio.Sculpture.SculptureModelHasFaultContracts.SculptureModelDomainRoleId);
		}
		#endregion
		#region Properties
		/// <summary>
		/// SculptureModel domain role.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source,
		   PropertyName = "FaultContracts",
		   PropertyDisplayNameKey = "Norderio.Sculpture.SculptureModelHasFaultContracts/SculptureModel.PropertyDisplayName",
		   Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("942ea179-84f9-4760-91a6-7d47463cc8d6")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.SculptureModelHasFaultContracts/SculptureModel.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.SculptureModelHasFaultContracts/SculptureModel.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public virtual global::Norderio.Sculpture.SculptureModel SculptureModel
		{
			[DebuggerStepThrough]
			get
			{
				// Reads the Source player of this link. The hard cast throws InvalidCastException
				// if the store holds some other type there.
				return (global::Norderio.Sculpture.SculptureModel)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, SculptureModelDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				// Points this same link object at a different SculptureModel, leaving the
				// FaultContract end as it is.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, SculptureModelDomainRoleId, value);
			}
		}

		/// <summary>
		/// FaultContract domain role.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target,
		   PropertyName = "SculptureModel",
		   PropertyDisplayNameKey = "Norderio.Sculpture.SculptureModelHasFaultContracts/FaultContract.PropertyDisplayName",
		   Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.One,
		   PropagatesDelete = true,
		   PropagatesCopy = true)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("7b954537-a718-4e49-a29c-5ad050823544")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.SculptureModelHasFaultContracts/FaultContract.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.SculptureModelHasFaultContracts/FaultContract.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public virtual global::Norderio.Sculpture.FaultContract FaultContract
		{
			[DebuggerStepThrough]
			get
			{
				// Reads the Target player, which is the FaultContract end. The attribute above
				// gives it multiplicity One, along with PropagatesDelete and PropagatesCopy.
				return (global::Norderio.Sculpture.FaultContract)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, FaultContractDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				// Swaps the FaultContract on this link. Given the One multiplicity, do not assign
				// a fault contract that already has a parent link.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, FaultContractDomainRoleId, value);
			}
		}

		#endregion
		#region Link accessors
		/// <summary>
		/// Get the list of SculptureModelHasFaultContracts links to a SculptureModel.
		/// </summary>
		[DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::Norderio.Sculpture.SculptureModelHasFaultContracts> GetLinksToFaultContracts(global::Norderio.Sculpture.SculptureModel sculptureModelInstance)
		{
			// Gives every SculptureModelHasFaultContracts link owned by the model rather than the
			// fault contracts, so single links can be inspected or removed. The collection is
			// empty when the model has none.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.SculptureModelHasFaultContracts>(sculptureModelInstance, global::Norderio.Sculpture.SculptureModelHasFaultContracts.SculptureModelDomainRoleId);
		}

		/// <summary>
		/// Get the SculptureModelHasFaultContracts link to a FaultContract.
		/// </summary>
		[DebuggerStepThrough]
		public static global::Norderio.Sculpture.SculptureModelHasFaultContracts GetLinkToSculptureModel(global::Norderio.Sculpture.FaultContract faultContractInstance)
		{
			// Fetched from the fault contract's end, so the list holds its parent links, at most
			// one while the One multiplicity holds.
			global::System.Collections.Generic.IList<global::Norderio.Sculpture.SculptureModelHasFaultContracts> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.SculptureModelHasFaultContracts>(faultContractInstance, global::Norderio.Sculpture.SculptureModelHasFaultContracts.FaultContractDomainRoleId);
			// Checked only in DEBUG builds. In other builds extra links go unreported, and
			// links[0] below is returned.
			global::System.Diagnostics.Debug.Assert(links.Count <= 1, "Multiplicity of FaultContract not obeyed.");
			// A fault contract with no parent gives null rather than an exception.
			if (links.Count == 0)
			{
				return null;
			}
			else
			{
				// A single parent link is returned as it is.
				return links[0];
			}
		}

		/// <summary>
		/// Get any SculptureModelHasFaultContracts links between a given SculptureModel and a FaultContract.
		/// </summary>
		[DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::Norderio.Sculpture.SculptureModelHasFaultContracts> GetLinks(global::Norderio.Sculpture.SculptureModel source, global::Norderio.Sculpture.FaultContract target)
		{
			// Matches are copied into a new local list, so the caller's result does not follow
			// later link changes.
			global::System.Collections.Generic.List<global::Norderio.Sculpture.SculptureModelHasFaultContracts> outLinks = new global::System.Collections.Generic.List<global::Norderio.Sculpture.SculptureModelHasFaultContracts>();
			// Loads all of source's fault-contract links, then filters them against target one at
			// a time.
			global::System.Collections.Generic.IList<global::Norderio.Sculpture.SculptureModelHasFaultContracts> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.SculptureModelHasFaultContracts>(source, global::Norderio.Sculpture.SculptureModelHasFaultContracts.SculptureModelDomainRoleId);
			foreach (global::Norderio.Sculpture.SculptureModelHasFaultContracts link in links)
			{
				// A null target throws NullReferenceException on this call. For example, with
				// links to X, Y and X and target X, both X links are kept, the first before the
				// third.
				if (target.Equals(link.FaultContract))
				{
					outLinks.Add(link);
				}
			}
			// Returned read-only. A count of zero means no link joins source and target.
			return outLinks.AsReadOnly();
		}

		/// <summary>
		/// Get the one SculptureModelHasFaultContracts link between a given SculptureModel and a FaultContract.
		/// </summary>
		[DebuggerStepThrough]
		public static global::Norderio.Sculpture.SculptureModelHasFaultContracts GetLink(global::Norderio.Sculpture.SculptureModel source, global::Norderio.Sculpture.FaultContract target)
		{
			// Runs the same scan as GetLinks, but returns at the first hit instead of collecting
			// every match.
			global::System.Collections.Generic.IList<global::Norderio.Sculpture.SculptureModelHasFaultContracts> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.SculptureModelHasFaultContracts>(source, global::Norderio.Sculpture.SculptureModelHasFaultContracts.SculptureModelDomainRoleId);
			foreach (global::Norderio.Sculpture.SculptureModelHasFaultContracts link in links)
			{
				// For links to X, Y and X with target X, the first link is returned and the third
				// is never reached.
				if (target.Equals(link.FaultContract))
				{
					return link;
				}
			}
			// Reached when no link from source leads to target, or when source has no
			// fault-contract links.
			return null;
		}

		#endregion
	}

	#endregion
}
