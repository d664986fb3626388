using System;
using System.Diagnostics;
using System.ComponentModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;
using Norderio.Sculpture.SerializableTypes;


namespace Norderio.Sculpture
{
	#region DataCollectionPlacementAction
	#endregion DataCollectionPlacementAction

	#region DataCollectionConnectAction
	#endregion DataCollectionConnectAction

	#region DataCollectionDeleteAction
	#endregion DataCollectionDeleteAction

	/// <summary>
	/// Element owned by a SculptureModel through SculptureModelHasDataCollections. Its validation
	/// is handed to that model's validators.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[DescriptionResource(@"Norderio.Sculpture.DataCollection.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), @"Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DomainObjectId("b68a25b7-e6e8-4ee1-9048-2cf829fad1bd")]
	[DisplayNameResource(@"Norderio.Sculpture.DataCollection.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), @"Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[ValidationState(ValidationState.Enabled)]
	public class DataCollection : CommentConnectableElement
	{
		#region Constructor, domain class Id

		/// <summary>
		/// DataCollection domain class id.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid(0xb68a25b7, 0xe6e8, 0x4ee1, 0x90, 0x48, 0x2c, 0xf8, 0x29, 0xfa, 0xd1, 0xbd);

		/// <summary>
		/// Creates new instance of DataCollection. Properties of the newly created element
		/// will be set according to values supplied in the propertyAssignments. If the parameter is null,
		/// all properties will remain unitialized. When called in the partition initialization context,
		/// no events are raised during analysis, validation and rule execution.
		/// </summary>
		public DataCollection(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Creates new instance of DataCollection. Properties of the newly created element
		/// will be set according to values supplied in the propertyAssignments. If the parameter is null,
		/// all properties will remain unitialized. When called in the partition initialization context,
		/// no events are raised during analysis, validation and rule execution.
		/// </summary>
		public DataCollection(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region Custom accessors, event methods and handlers

		#region SculptureModelHasDataCollections link
		/// <summary>
		/// Link to parent domain model.
		/// </summary>
		public virtual SculptureModel SculptureModel
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Null when the collection is not linked to a model, because of the "as" cast.
				return DomainRoleInfo.GetLinkedElement(this, SculptureModelHasDataCollections.DataCollectionDomainRoleId) as SculptureModel;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Changes the SculptureModelHasDataCollections link, so the collection moves to
				// another model rather than just updating a field.
				DomainRoleInfo.SetLinkedElement(this, SculptureModelHasDataCollections.DataCollectionDomainRoleId, value);
			}
		}

		#endregion SculptureModelHasDataCollections link

		/// <summary>
		/// DataCollection validation
		/// </summary>
		[ValidationMethod(ValidationCategories.Open | ValidationCategories.Save | ValidationCategories.Menu)]
		public virtual void Validate(ValidationContext context)
		{
			// Needs SculptureModel to be set: a collection with no parent model throws a
			// NullReferenceException here instead of logging a validation error.
			this.SculptureModel.ExecuteValidators(this, context, ElementType.DataCollection);
		}

		#endregion Custom accessors, event methods and handlers
	}
}
