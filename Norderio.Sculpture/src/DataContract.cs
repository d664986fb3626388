using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;
using Norderio.Sculpture.SerializableTypes;
namespace Norderio.Sculpture
{
	#region DataContract domain class
	/// <summary>
	/// Domain Class Norderio.Sculpture.DataContract.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("0aa2b215-6bad-46ee-89c7-71edba4cacc5")]
	[ValidationState(ValidationState.Enabled)]
	[DisplayNameResource("Norderio.Sculpture.DataContract.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DescriptionResource("Norderio.Sculpture.DataContract.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	public partial class DataContract : CommentConnectableElement
	{
		/// <summary>
		/// The SculptureModel that links to this element via the SculptureModelHasDataContracts relationship.
		/// </summary>
		public virtual global::Norderio.Sculpture.SculptureModel SculptureModel
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Returns null until the contract is linked into a model through
				// SculptureModelHasDataContracts.
				return DomainRoleInfo.GetLinkedElement(this, global::Norderio.Sculpture.SculptureModelHasDataContracts.DataContractDomainRoleId) as global::Norderio.Sculpture.SculptureModel;
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Setting this replaces the contract's single model link. Setting null detaches
				// the contract from the model.
				DomainRoleInfo.SetLinkedElement(this, global::Norderio.Sculpture.SculptureModelHasDataContracts.DataContractDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the collection of DataMember linked to this element via one or more DataContractHasDataMembers relationships.
		/// </summary>
			public virtual LinkedElementCollection<global::Norderio.Sculpture.DataMember> DataMembers
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// A new collection wrapper is built on every call, but it reads and writes the
				// live links in the store. Adding to it creates a DataContractHasDataMembers link
				// rather than a detached copy.
				return new LinkedElementCollection<global::Norderio.Sculpture.DataMember>(this, global::Norderio.Sculpture.DataContractHasDataMembers.DataContractDomainRoleId);
			}
		}

		/// <summary>
		/// Gets the collection of Entities linked to this element via one or more EntityDataContractTranslator relationships.
		/// </summary>
			public virtual LinkedElementCollection<global::Norderio.Sculpture.Entity> Entities
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This follows EntityDataContractTranslator links from the contract side. Entities
				// reached this way are related to the contract, not owned by it.
				return new LinkedElementCollection<global::Norderio.Sculpture.Entity>(this, global::Norderio.Sculpture.EntityDataContractTranslator.DataContractDomainRoleId);
			}
		}
		#region Validation methods
		/// <summary>
		/// Validates this element by executing all active custom validators.
		/// </summary>
		/// <param name="context"></param>
		[ValidationMethod(ValidationCategories.Save | ValidationCategories.Open | ValidationCategories.Menu)]
		public virtual void Validate(ValidationContext context)
		{
			// The contract must be linked to a model when validation runs, because the validators
			// are taken from SculptureModel.
			SculptureModel.ExecuteValidators(this, context, ElementType.DataContract);
		}
		#endregion
		/// <summary>
		/// Decides whether a element can be merged into this element.
		/// </summary>
		/// <param name="rootElement">An prototype element that will appear as root element of the merging graph.</param>
		/// <param name="elementGroupPrototype">The prototype of element group that is being merging with this one.</param>
		/// <returns>True if the type of the prototype being merged is supported, otherwise, returns false.</returns>
		protected override bool CanMerge(ProtoElementBase rootElement, ElementGroupPrototype elementGroupPrototype)
		{
			// A null group prototype is rejected outright. Only the root element may be null, and
			// a null root falls through to the base decision.
			if (elementGroupPrototype == null)
		throw new ArgumentNullException("elementGroupPrototype");				   
			if (rootElement != null)
			{					
				// The prototype carries only a class id, so the id is resolved through the
				// partition's directory before any type test can be made.
				DomainClassInfo rootItemClassInfo = this.Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);			
				// IsDerivedFrom also accepts classes derived from DataMember, so subclasses can be
				// dropped onto a contract as well.
				if (rootItemClassInfo.IsDerivedFrom(global::Norderio.Sculpture.DataMember.DomainClassId))
				{
					return true;						
				}													  
		    }
		    
			// Anything that is not a DataMember is left to the base class, which keeps whatever
			// merge rules the base type defines.
			return base.CanMerge(rootElement, elementGroupPrototype); 
		}

/// <summary>
/// Create element link with the giving source element.
/// </summary>
/// <param name="sourceElement">A ModelElement instance you want to relate to. </param>
/// <param name="elementGroup">ElementGroup containing all merging elements</param>
/// <returns>Returns void </returns>
		protected override void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
		{
		// A null source is rejected before the type test. A null would otherwise fall through to
		// the base class unnoticed.
		if (sourceElement == null)
		throw new ArgumentNullException("sourceElement");				   
		// The type test here must stay in step with CanMerge. A DataMember accepted there has to
		// be linked here, or the merge would leave it unparented.
		global::Norderio.Sculpture.DataMember dataMemberTarget = sourceElement as global::Norderio.Sculpture.DataMember; 
			if (dataMemberTarget != null)
			{
					DataMembers.Add(dataMemberTarget);
			}
			else
			{
			// Sources that are not data members are handed to the base class unchanged.
			base.MergeRelate(sourceElement, elementGroup);
			}
		}
		/// <summary>
		/// Remove element link with the giving source element.
		/// </summary>
		/// <param name="sourceElement">A ModelElement instance you want to dettach from. </param>
		/// <returns>Returns void </returns>
		protected override void MergeDisconnect(ModelElement sourceElement)
		{
			// A null source is rejected for the same reason as in MergeRelate.
			if (sourceElement == null)
			throw new ArgumentNullException("sourceElement");				   
		    // Only the DataContractHasDataMembers links are removed here. The DataMember element
		    // itself stays in the store.
		    global::Norderio.Sculpture.DataMember dataMemberTarget = sourceElement as global::Norderio.Sculpture.DataMember; 
			if(dataMemberTarget != null)
			{			    
		    // Every link between this pair is removed, so duplicate links are also cleared.
		    foreach(ElementLink link in DataContractHasDataMembers.GetLinks(this, dataMemberTarget))   
          	{
            // Both role ids are passed to Delete. This limits the deletion to the link itself and
            // stops it from spreading to the role players through delete propagation.
            link.Delete(DataContractHasDataMembers.DataContractDomainRoleId, DataContractHasDataMembers.DataMemberDomainRoleId);
          	}
			}
			else 
			{
			// Any other element type is disconnected by the base class.
			base.MergeDisconnect(sourceElement);
			}
		}
		#region Constructor, domain class Id
		/// <summary>
		/// DataContract domain class id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0xaa2b215, 0x6bad, 0x46ee, 0x89, 0xc7, 0x71, 0xed, 0xba, 0x4c, 0xac, 0xc5);
		/// <summary>
		/// Initializes a new instance of <see cref="DataContract"/>.
		/// </summary>
		/// <param name="store"><see cref="Store"/> where the new element is to be initialized.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is initialized. The element will be invalid unless all required domain properties are included.</param>
		public DataContract(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null ? null : store.DefaultPartition), propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="DataContract"/>.
		/// </summary>
		/// <param name="partition"><see cref="global::Microsoft.VisualStudio.Modeling.Partition"/> where the new element is to be initialized.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is initialized. The element will be invalid unless all required domain properties are included.</param>
		public DataContract(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
	}
	#endregion
}
