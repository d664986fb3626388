/*
 * Defines the ExternalType model element, which is owned directly by a SculptureModel through the
 * SculptureModelHasExternalTypes relationship. Validate passes the element, the context and the
 * ExternalType element type to that SculptureModel's ExecuteValidators. Unlike elements reached
 * through an Entity, it needs only this one link to be set. The SculptureModel property reads and
 * writes that link through DomainRoleInfo. Both constructors end in the partition constructor, and
 * the numeric DomainClassId repeats the value in the DomainObjectId attribute.
 */
namespace Norderio.Sculpture
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Collections.Generic;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement;
	using Microsoft.VisualStudio.Modeling.Validation;

	/// <summary>
	/// ModelElement Concrete class 
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("99c83fc1-5815-4e46-a164-c996ac1b71f0")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.ExternalType.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Validation.ValidationState(Microsoft.VisualStudio.Modeling.Validation.ValidationState.Enabled)]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.ExternalType.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[System.CLSCompliant(true)]
	public class ExternalType : CommentDisconnectableElement
	{
		#region Custom Code
		/// <summary>
		/// The validation framework calls this on a menu request, on save and on open, since all
		/// three categories are combined here and the class has ValidationState.Enabled.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu | Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save | Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open)]
		public virtual void Validate(ValidationContext context)
		{
			// Precondition: SculptureModel must be set, because it is dereferenced directly.
			// ElementType.ExternalType tells ExecuteValidators which kind of element it is given.
			this.SculptureModel.ExecuteValidators(this, context, Norderio.Sculpture.SerializableTypes.ElementType.ExternalType);
		}
		#endregion

		#region Constructor, domain class Id
			
		/// <summary>
		/// ExternalType class constructor
		/// </summary>
		/// <param name="store">Store where instance is to be created</param>
		/// <param name="propertyAssignments">List of domain properties and their corresponding values</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "It is done in the expression.")]
		public ExternalType(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}
		
		/// <summary>
		/// ExternalType class constructor
		/// </summary>
		/// <param name="partition">Partition where instance is to be created</param>
		/// <param name="propertyAssignments">List of domain properties and their corresponding values</param>
		public ExternalType(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		
		/// <summary>
		/// Domain Class Id for ExternalType
		/// </summary>
		public static readonly new System.Guid DomainClassId = new System.Guid(0x99c83fc1, 0x5815, 0x4e46, 0xa1, 0x64, 0xc9, 0x96, 0xac, 0x1b, 0x71, 0xf0);
		#endregion
	
		#region DomainRole instance methods
		#region SculptureModel domain role
		/// <summary>
		/// Gets SculptureModel property
		/// </summary>
		public virtual SculptureModel SculptureModel
		{
			// The debugger steps over this getter rather than into it.
			[DebuggerStepThrough]
			get
			{
				// Returns the element on the opposite end of the SculptureModelHasExternalTypes
				// link from this element's ExternalType role, or null through the as cast when
				// there is no link.
				return DomainRoleInfo.GetLinkedElement(this, SculptureModelHasExternalTypes.ExternalTypeDomainRoleId) as SculptureModel;
			}
			[DebuggerStepThrough]
			set
			{
				// Sets that link to value; being a store change, it needs an open transaction.
				DomainRoleInfo.SetLinkedElement(this, SculptureModelHasExternalTypes.ExternalTypeDomainRoleId, value);
			}
		}
		#endregion
		
		#endregion
	}
}
