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
	#region FaultContractReference domain class
	/// <summary>
	/// Domain Class Norderio.Sculpture.FaultContractReference.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("8a9ed749-a02b-4c25-b158-ded031367704")]
	[ValidationState(ValidationState.Enabled)]
	[DisplayNameResource("Norderio.Sculpture.FaultContractReference.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DescriptionResource("Norderio.Sculpture.FaultContractReference.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	public partial class FaultContractReference : CommentDisconnectableElement
	{
		/// <summary>
		/// The Operation that links to this element via the OperationHasFaultContractReferences relationship.
		/// </summary>
		public virtual global::Norderio.Sculpture.Operation Operation
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Returns null until the reference is linked to an operation through
				// OperationHasFaultContractReferences.
				return DomainRoleInfo.GetLinkedElement(this, global::Norderio.Sculpture.OperationHasFaultContractReferences.FaultContractReferenceDomainRoleId) as global::Norderio.Sculpture.Operation;
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Setting this replaces the owning-operation link. Setting null detaches the
				// reference from its operation.
				DomainRoleInfo.SetLinkedElement(this, global::Norderio.Sculpture.OperationHasFaultContractReferences.FaultContractReferenceDomainRoleId, value);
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
			// The model is reached through the chain reference, then its operation, then the
			// operation's service, then the model. Each link in that chain must be present when
			// validation runs.
			Operation.Service.SculptureModel.ExecuteValidators(this, context, ElementType.FaultContractReference);
		}
		#endregion
		#region Constructor, domain class Id
		/// <summary>
		/// FaultContractReference domain class id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x8a9ed749, 0xa02b, 0x4c25, 0xb1, 0x58, 0xde, 0xd0, 0x31, 0x36, 0x77, 0x04);
		/// <summary>
		/// Initializes a new instance of <see cref="FaultContractReference"/>.
		/// </summary>
		/// <param name="store"><see cref="Store"/> where the new element is to be initialized.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is initialized. The element will be invalid unless all required domain properties are included.</param>
		public FaultContractReference(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null ? null : store.DefaultPartition), propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="FaultContractReference"/>.
		/// </summary>
		/// <param name="partition"><see cref="global::Microsoft.VisualStudio.Modeling.Partition"/> where the new element is to be initialized.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is initialized. The element will be invalid unless all required domain properties are included.</param>
		public FaultContractReference(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
	}
	#endregion
}
