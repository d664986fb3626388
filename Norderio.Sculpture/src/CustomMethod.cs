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
	#region CustomMethod domain class
	/// <summary>
	/// Domain Class Norderio.Sculpture.CustomMethod.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("ba404c2e-45c3-408d-953f-a28b989705fc")]
	[ValidationState(ValidationState.Enabled)]
	[DisplayNameResource("Norderio.Sculpture.CustomMethod.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DescriptionResource("Norderio.Sculpture.CustomMethod.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	public partial class CustomMethod : CommentDisconnectableElement
	{
		/// <summary>
		/// The Entity that links to this element via the EntityHasCustomMethods relationship.
		/// </summary>
		public virtual global::Norderio.Sculpture.Entity Entity
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Returns null when the method is not yet linked to an entity through
				// EntityHasCustomMethods.
				return DomainRoleInfo.GetLinkedElement(this, global::Norderio.Sculpture.EntityHasCustomMethods.CustomMethodDomainRoleId) as global::Norderio.Sculpture.Entity;
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Setting this replaces the owning-entity link. Setting null leaves the method
				// without an entity.
				DomainRoleInfo.SetLinkedElement(this, global::Norderio.Sculpture.EntityHasCustomMethods.CustomMethodDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the collection of Parameter linked to this element via one or more CustomMethodHasParameters relationships.
		/// </summary>
			public virtual LinkedElementCollection<global::Norderio.Sculpture.Parameter> Parameters
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The collection is backed by the live CustomMethodHasParameters links. Adding to
				// it links the parameter to this method.
				return new LinkedElementCollection<global::Norderio.Sculpture.Parameter>(this, global::Norderio.Sculpture.CustomMethodHasParameters.CustomMethodDomainRoleId);
			}
		}
		/// <summary>
		/// Decides whether a element can be merged into this element.
		/// </summary>
		/// <param name="rootElement">An prototype element that will appear as root element of the merging graph.</param>
		/// <param name="elementGroupPrototype">The prototype of element group that is being merging with this one.</param>
		/// <returns>True if the type of the prototype being merged is supported, otherwise, returns false.</returns>
		protected override bool CanMerge(ProtoElementBase rootElement, ElementGroupPrototype elementGroupPrototype)
		{
			// A null group prototype is rejected. A null root element is left to the base
			// decision.
			if (elementGroupPrototype == null)
		throw new ArgumentNullException("elementGroupPrototype");				   
			if (rootElement != null)
			{					
				// The root prototype exposes only a class id, so it is resolved through the
				// partition's domain data directory before the type test.
				DomainClassInfo rootItemClassInfo = this.Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);			
				// IsDerivedFrom also admits subclasses of Parameter, so they can be merged onto a
				// method as well.
				if (rootItemClassInfo.IsDerivedFrom(global::Norderio.Sculpture.Parameter.DomainClassId))
				{
					return true;						
				}													  
		    }
		    
			// Any root that is not a Parameter is left to the base class, which applies its own
			// merge rules.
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
		// A null source is rejected before the type test.
		if (sourceElement == null)
		throw new ArgumentNullException("sourceElement");				   
		// This must accept exactly what CanMerge admits. If it did not, an accepted Parameter
		// would be merged in without being linked to this method.
		global::Norderio.Sculpture.Parameter parameterTarget = sourceElement as global::Norderio.Sculpture.Parameter; 
			if (parameterTarget != null)
			{
					Parameters.Add(parameterTarget);
			}
			else
			{
			// Sources that are not parameters are delegated to the base class.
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
		    // Only the CustomMethodHasParameters links are removed here. The Parameter element
		    // itself is not deleted.
		    global::Norderio.Sculpture.Parameter parameterTarget = sourceElement as global::Norderio.Sculpture.Parameter; 
			if(parameterTarget != null)
			{			    
		    // Every link between this method and the parameter is removed, including duplicates.
		    foreach(ElementLink link in CustomMethodHasParameters.GetLinks(this, parameterTarget))   
          	{
            // Passing both role ids limits the deletion to the link itself, so delete propagation
            // does not remove the method or the parameter.
            link.Delete(CustomMethodHasParameters.CustomMethodDomainRoleId, CustomMethodHasParameters.ParameterDomainRoleId);
          	}
			}
			else 
			{
			// Any other element type is disconnected by the base class.
			base.MergeDisconnect(sourceElement);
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
			// The validators come from the model that owns this method's entity. The method must
			// therefore be linked to an entity that is in turn linked to a model.
			Entity.SculptureModel.ExecuteValidators(this, context, ElementType.CustomMethod);
		}
		#endregion
		#region Constructor, domain class Id
		/// <summary>
		/// CustomMethod domain class id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0xba404c2e, 0x45c3, 0x408d, 0x95, 0x3f, 0xa2, 0x8b, 0x98, 0x97, 0x05, 0xfc);
		/// <summary>
		/// Initializes a new instance of <see cref="CustomMethod"/>.
		/// </summary>
		/// <param name="store"><see cref="Store"/> where the new element is to be initialized.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is initialized. The element will be invalid unless all required domain properties are included.</param>
		public CustomMethod(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null ? null : store.DefaultPartition), propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="CustomMethod"/>.
		/// </summary>
		/// <param name="partition"><see cref="global::Microsoft.VisualStudio.Modeling.Partition"/> where the new element is to be initialized.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is initialized. The element will be invalid unless all required domain properties are included.</param>
		public CustomMethod(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
	}
	#endregion
}
