using System;
using System.Diagnostics;
using System.ComponentModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Norderio.Sculpture.SerializableTypes;
using Microsoft.VisualStudio.Modeling.Validation;

namespace Norderio.Sculpture
{
	#region EnumNamedValueDeleteAction
	#endregion EnumNamedValueDeleteAction

	/// <summary>
	/// MetaClass for EnumNamedValue.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[DescriptionResource(@"Norderio.Sculpture.EnumNamedValue.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), @"Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DisplayNameResource(@"Norderio.Sculpture.EnumNamedValue.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), @"Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DomainObjectId("8decb51d-84af-4112-abd3-aac9d70c14d0")]
	[ValidationState(ValidationState.Enabled)]
	public class EnumNamedValue : CommentDisconnectableElement
	{
		#region Constructor, domain class Id

		/// <summary>
		/// EnumNamedValue domain class id.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid(0x8decb51d, 0x84af, 0x4112, 0xab, 0xd3, 0xaa, 0xc9, 0xd7, 0x0c, 0x14, 0xd0);

		/// <summary>
		/// Creates new instance of EnumNamedValue. Properties of the newly created element
		/// will be set according to values supplied in the propertyAssignments. If the parameter is null,
		/// all properties will remain unitialized. When called in the partition initialization context,
		/// no events are raised during analysis, validation and rule execution.
		/// </summary>
		public EnumNamedValue(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Creates new instance of EnumNamedValue. Properties of the newly created element
		/// will be set according to values supplied in the propertyAssignments. If the parameter is null,
		/// all properties will remain unitialized. When called in the partition initialization context,
		/// no events are raised during analysis, validation and rule execution.
		/// </summary>
		public EnumNamedValue(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region Custom accessors, event methods and handlers

		#region DataContractEnumHasEnumNamedValues link
		/// <summary>
		/// Link to parent data contract enumeration.
		/// </summary>
		public virtual DataContractEnum DataContractEnum
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Null when the value is not attached to an enumeration, because of the "as" cast.
				return DomainRoleInfo.GetLinkedElement(this, DataContractEnumHasEnumNamedValues.EnumNamedValueDomainRoleId) as DataContractEnum;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Changes the DataContractEnumHasEnumNamedValues link, so the value moves to
				// another enumeration.
				DomainRoleInfo.SetLinkedElement(this, DataContractEnumHasEnumNamedValues.EnumNamedValueDomainRoleId, value);
			}
		}

		#endregion DataContractEnumHasEnumNamedValues link

		/// <summary>
		/// EnumNamedValue validation
		/// </summary>
		[ValidationMethod(ValidationCategories.Open | ValidationCategories.Save | ValidationCategories.Menu)]
		public virtual void Validate(ValidationContext context)
		{
			// Reaches the model through two links. Both DataContractEnum and its SculptureModel
			// must be set, or validation throws a NullReferenceException instead of logging an
			// error.
			this.DataContractEnum.SculptureModel.ExecuteValidators(this, context, ElementType.EnumNamedValue);
		}

		#endregion Custom accessors, event methods and handlers
	}
}
