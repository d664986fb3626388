using System;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;

using Microsoft.VisualStudio.Modeling.Design;
// Disable some recommended warnings
#pragma warning disable 1591

namespace Norderio.Sculpture
{
	/// <summary>
	/// ValueType
	/// </summary>
	[CLSCompliant(true)]
	[DomainObjectId("cd56658f-3602-40c2-9935-6e1089381238")]
	[Microsoft.VisualStudio.Modeling.Validation.ValidationState(Microsoft.VisualStudio.Modeling.Validation.ValidationState.Enabled)]
	[DisplayNameResource("Norderio.Sculpture.DataContractEnum.DisplayName", typeof(SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DescriptionResource("Norderio.Sculpture.DataContractEnum.Description", typeof(SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	public class DataContractEnum : CommentConnectableElement
	{
		/// <summary>
		/// DataContractEnum domain class Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid("cd56658f-3602-40c2-9935-6e1089381238");

		#region Constructor

		/// <summary>
		/// Initializes a new instance of DataContractEnum
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Objects are owned by the model store and will be disposed on store disposal.")]
		public DataContractEnum(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of DataContractEnum
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public DataContractEnum(Partition partition, params PropertyAssignment[] propertyAssignments)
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
			// Requires the enum to be linked to a SculptureModel. Without that link the property
			// is null and this call throws.
			this.SculptureModel.ExecuteValidators(this, context, SerializableTypes.ElementType.DataContractEnum);
			#endregion //Model Validation

		}
		#endregion
		#region Custom Code



		/// <summary>
		/// Gets or sets the related SculptureModel for this DataContractEnum.
		/// </summary>
		public virtual SculptureModel SculptureModel
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Returns null while the enum is not linked to a model.
				return DomainRoleInfo.GetLinkedElement(this, SculptureModelHasDataContractEnum.DataContractEnumDomainRoleId) as SculptureModel;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assigning a model relinks the enum. Assigning null removes the link.
				DomainRoleInfo.SetLinkedElement(this, SculptureModelHasDataContractEnum.DataContractEnumDomainRoleId, value);
			}
		}


		/// <summary>
		/// Gets the Related EnumNamedValues collection for a DataContractEnum.
		/// </summary>
		public virtual Microsoft.VisualStudio.Modeling.LinkedElementCollection<EnumNamedValue> EnumNamedValues
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// A new collection wrapper is created on each get. It reads and writes the
				// DataContractEnumHasEnumNamedValues links directly, so changes made through it
				// are model changes.
				return new Microsoft.VisualStudio.Modeling.LinkedElementCollection<EnumNamedValue>(this, DataContractEnumHasEnumNamedValues.DataContractEnumDomainRoleId);
			}
		}

		/// <summary>
        /// Checks whether the specified element can be merged with this element and the given element group.
        /// </summary>
        /// <param name="rootElement">Element being pasted/dragged.</param>
        /// <param name="elementGroupPrototype">Element group being pasted/dragged.</param>
        /// <returns>True if merge is allowed, false if it is not allowed.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "elementGroupPrototype", Justification = "Need to consider position of the element group in this method")]
		protected override bool CanMerge(ProtoElementBase rootElement, ElementGroupPrototype elementGroupPrototype)
        {
            // Throws even though the override itself only passes the group on to the base.
            if(elementGroupPrototype == null)
                throw new ArgumentNullException("elementGroupPrototype");
            if (rootElement != null)
            {
                DomainClassInfo domainClass = this.Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);

                // Any EnumNamedValue, including derived classes, may be pasted or dragged onto an
                // enum, whatever the rest of the group holds.
                if (domainClass.IsDerivedFrom(EnumNamedValue.DomainClassId))
                    return true;
            }
            // A null rootElement, or an element of another class, is left to the base rule.
            return base.CanMerge(rootElement, elementGroupPrototype);
        }

        /// <summary>
        /// Merges in an element that will be related to this element
        /// <param name="sourceElement">The element being merged from.</param>
        /// <param name="elementGroup">The group being merged.</param>
        /// </summary>
		protected override void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
        {
            if (sourceElement == null)
                throw new ArgumentNullException("sourceElement");

            EnumNamedValue enumNamedValue = sourceElement as EnumNamedValue;

            if (enumNamedValue != null)
            {
                // Adding to the collection creates the DataContractEnumHasEnumNamedValues link
                // that owns the value.
                EnumNamedValues.Add(enumNamedValue);
            }
            else
                base.MergeRelate(sourceElement, elementGroup);
        }
        /// <summary>
        /// Disconnect a merged element from this element but do not delete
        /// </summary>
        /// <param name="sourceElement">The element being disconnected from.</param>
		protected override void MergeDisconnect(ModelElement sourceElement)
        {
            // A null sourceElement throws ArgumentNullException.
            if (sourceElement == null)
                throw new ArgumentNullException("sourceElement");

            EnumNamedValue enumNamedValue = sourceElement as EnumNamedValue;

            if(enumNamedValue != null)
            {
                // There can be more than one link between this enum and the same value. All of
                // them are removed.
                foreach (ElementLink link in DataContractEnumHasEnumNamedValues.GetLinks(this, enumNamedValue))
                {
                    // Passing both role ids keeps the delete from spreading to either end, so the
                    // enum and the value both survive. Only the link goes.
                    link.Delete(DataContractEnumHasEnumNamedValues.DataContractEnumDomainRoleId, DataContractEnumHasEnumNamedValues.EnumNamedValueDomainRoleId);
                }
            }
            else
                base.MergeDisconnect(sourceElement);
        }
		#endregion
	}
}
#pragma warning restore 1591
