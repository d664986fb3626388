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
	#region Parameter domain class
	/// <summary>
	/// Domain Class Norderio.Sculpture.Parameter.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("d66b856b-198e-45b6-bee4-debc11ebf119")]
	[DisplayNameResource("Norderio.Sculpture.Parameter.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DescriptionResource("Norderio.Sculpture.Parameter.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	[ValidationState(ValidationState.Enabled)]
	public partial class Parameter : CommentDisconnectableElement
	{
		/// <summary>
		/// The CustomMethod that links to this element via the CustomMethodHasParameters relationship.
		/// </summary>
		public virtual global::Norderio.Sculpture.CustomMethod CustomMethod
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Returns null when no CustomMethodHasParameters link exists yet, or when the
				// linked element is not a CustomMethod.
				return DomainRoleInfo.GetLinkedElement(this, global::Norderio.Sculpture.CustomMethodHasParameters.ParameterDomainRoleId) as global::Norderio.Sculpture.CustomMethod;
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Setting a new value replaces the existing link for this role. Setting null
				// removes the link and leaves the parameter without a parent method.
				DomainRoleInfo.SetLinkedElement(this, global::Norderio.Sculpture.CustomMethodHasParameters.ParameterDomainRoleId, value);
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
			// The validators are reached through the chain parameter, then its method, then the
			// method's entity, then the model. All three must be linked when validation runs on
			// save, open or menu request. The ElementType tells the shared runner which rule set
			// applies.
			CustomMethod.Entity.SculptureModel.ExecuteValidators(this, context, ElementType.Parameter);
		}
		#endregion
		#region Constructor, domain class Id
		/// <summary>
		/// Parameter domain class id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0xd66b856b, 0x198e, 0x45b6, 0xbe, 0xe4, 0xde, 0xbc, 0x11, 0xeb, 0xf1, 0x19);
		/// <summary>
		/// Initializes a new instance of <see cref="Parameter"/>.
		/// </summary>
		/// <param name="store"><see cref="Store"/> where the new element is to be initialized.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is initialized. The element will be invalid unless all required domain properties are included.</param>
		public Parameter(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null ? null : store.DefaultPartition), propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="Parameter"/>.
		/// </summary>
		/// <param name="partition"><see cref="global::Microsoft.VisualStudio.Modeling.Partition"/> where the new element is to be initialized.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is initialized. The element will be invalid unless all required domain properties are included.</param>
		public Parameter(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
	}
	#endregion
}
