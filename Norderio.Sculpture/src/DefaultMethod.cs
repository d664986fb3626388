/*
 * Defines the DefaultMethod model element, which belongs to one Entity through the
 * EntityHasDefaultMethods relationship and takes part in the Sculpture model's validation.
 * Validate goes from this element to its Entity, then to that Entity's SculptureModel. It passes
 * the element, the validation context and the DefaultMethod element type to that model's
 * ExecuteValidators. The Entity property reads and writes that single link through DomainRoleInfo,
 * so validation depends on the link being set. Both constructors end in the partition constructor,
 * and the numeric DomainClassId repeats the value in the DomainObjectId attribute.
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
	[Microsoft.VisualStudio.Modeling.DomainObjectId("e2d16e16-8563-4edf-900f-8f4f5ef308f1")]
	[Microsoft.VisualStudio.Modeling.Validation.ValidationState(Microsoft.VisualStudio.Modeling.Validation.ValidationState.Enabled)]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.DefaultMethod.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.DefaultMethod.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[System.CLSCompliant(true)]
	public class DefaultMethod : CommentDisconnectableElement
	{
		#region Custom Code
		/// <summary>
		/// These flags make the validation framework call this method when the user asks for
		/// validation from the menu, when the model is saved and when it is opened;
		/// ValidationState.Enabled on the class lets them run.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu | Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save | Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open)]
		public virtual void Validate(ValidationContext context)
		{
			// Precondition: both Entity and Entity.SculptureModel must be set, because each is
			// dereferenced in turn. ElementType.DefaultMethod tells ExecuteValidators which kind
			// of element it is given.
			this.Entity.SculptureModel.ExecuteValidators(this, context, Norderio.Sculpture.SerializableTypes.ElementType.DefaultMethod);
		}
		#endregion

		#region Constructor, domain class Id
			
		/// <summary>
		/// DefaultMethod class constructor
		/// </summary>
		/// <param name="store">Store where instance is to be created</param>
		/// <param name="propertyAssignments">List of domain properties and their corresponding values</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "It is done in the expression.")]
		public DefaultMethod(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}
		
		/// <summary>
		/// DefaultMethod class constructor
		/// </summary>
		/// <param name="partition">Partition where instance is to be created</param>
		/// <param name="propertyAssignments">List of domain properties and their corresponding values</param>
		public DefaultMethod(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		
		/// <summary>
		/// Domain Class Id for DefaultMethod
		/// </summary>
		public static readonly new System.Guid DomainClassId = new System.Guid(0xe2d16e16, 0x8563, 0x4edf, 0x90, 0xf, 0x8f, 0x4f, 0x5e, 0xf3, 0x8, 0xf1);
		#endregion
	
		#region DomainRole instance methods
		#region Entity domain role
		/// <summary>
		/// Gets Entity property
		/// </summary>
		public virtual Entity Entity
		{
			// DebuggerStepThrough makes the debugger step over this accessor instead of into it.
			[DebuggerStepThrough]
			get
			{
				// Finds the element at the other end of the EntityHasDefaultMethods link where
				// this element plays the DefaultMethod role; the as cast yields null when there is
				// no such link.
				return DomainRoleInfo.GetLinkedElement(this, EntityHasDefaultMethods.DefaultMethodDomainRoleId) as Entity;
			}
			[DebuggerStepThrough]
			set
			{
				// Links this element to value in that relationship; like any change to the store
				// it has to run inside a transaction.
				DomainRoleInfo.SetLinkedElement(this, EntityHasDefaultMethods.DefaultMethodDomainRoleId, value);
			}
		}
		#endregion
		
		#endregion
	}
}
