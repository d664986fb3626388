using System;
using System.Diagnostics;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;

using Microsoft.VisualStudio.Modeling.Design;
// Disable some recommended warnings
#pragma warning disable 1591

namespace Norderio.Sculpture
{
	/// <summary>
	/// Property of a Contract
	/// </summary>
	[CLSCompliant(true)]
	[DomainObjectId("42f5c64c-8b5f-4c4d-9987-0aee8bae148f")]
	[Microsoft.VisualStudio.Modeling.Validation.ValidationState(Microsoft.VisualStudio.Modeling.Validation.ValidationState.Enabled)]
	[DisplayNameResource("Norderio.Sculpture.DataMember.DisplayName", typeof(SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DescriptionResource("Norderio.Sculpture.DataMember.Description", typeof(SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	public class DataMember : CommentDisconnectableElement
	{
		/// <summary>
		/// DataMember domain class Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid("42f5c64c-8b5f-4c4d-9987-0aee8bae148f");

		#region Constructor

		/// <summary>
		/// Initializes a new instance of DataMember
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Objects are owned by the model store and will be disposed on store disposal.")]
		public DataMember(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of DataMember
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public DataMember(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Methods

		/// <summary>
		/// Validate this object - method is called when validation is requested.
		/// </summary>
		/// <param name="context">ValidationContext object is used to report errors.</param>
		[Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu | Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save | Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open)]
		public virtual void Validate(Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
			#region Model Validation
			// Uses the first SculptureModel in the store, because a DataMember may be owned by a
			// contract, a fault contract or an operation. This requires at least one
			// SculptureModel in the store, or the index throws.
			SculptureModel scModel =  this.Store.ElementDirectory.FindElements<SculptureModel>()[0];
			// The ElementType tells the model's validators which rule set to apply to this
			// element.
			scModel.ExecuteValidators(this, context, SerializableTypes.ElementType.DataMember);
			#endregion //Model Validation

		}
		#endregion
		#region Custom Code


		/// <summary>
		/// Gets or sets the related DataContract for this DataMember.
		/// </summary>
		public virtual DataContract DataContract
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Null unless the member is held by a data contract. The same member class also
				// serves fault contracts and operation parameters.
				return DomainRoleInfo.GetLinkedElement(this, DataContractHasDataMembers.DataMemberDomainRoleId) as DataContract;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetLinkedElement(this, DataContractHasDataMembers.DataMemberDomainRoleId, value);
			}
		}


		/// <summary>
		/// Gets or sets the related FaultContract for this DataMember.
		/// </summary>
		public virtual FaultContract FaultContract
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Null unless the member is held by a fault contract through
				// FaultContractHasDataMembers.
				return DomainRoleInfo.GetLinkedElement(this, FaultContractHasDataMembers.DataMemberDomainRoleId) as FaultContract;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetLinkedElement(this, FaultContractHasDataMembers.DataMemberDomainRoleId, value);
			}
		}


		/// <summary>
		/// Gets or sets the related Operation for this DataMember.
		/// </summary>
		public virtual Operation Operation
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Null unless the member is a parameter of an operation through
				// OperationHasParameters.
				return DomainRoleInfo.GetLinkedElement(this, OperationHasParameters.DataMemberDomainRoleId) as Operation;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetLinkedElement(this, OperationHasParameters.DataMemberDomainRoleId, value);
			}
		}
		#endregion
	}
}
#pragma warning restore 1591
