#pragma warning disable 219, 162
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;
using Norderio.Sculpture.SerializableTypes;
namespace Norderio.Sculpture
{
	/// <summary>
	/// DomainClass Norderio.Sculpture.Service.
	/// </summary>
	[ValidationState(ValidationState.Enabled)]
	[DisplayNameResource("Norderio.Sculpture.Service.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DescriptionResource("Norderio.Sculpture.Service.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DomainObjectId("347456fc-4a74-4d6c-941a-d30854efc4d6")]
	[CLSCompliant(true)]
	public class Service : CommentConnectableElement
	{

		#region ValidationMethods
		/// <summary>
		/// Validation method that runs the validators of the owning model for this element.
		/// </summary>
		/// <param name="context">ValidationContext that the method fills</param>
		[ValidationMethod(ValidationCategories.Open | ValidationCategories.Save | ValidationCategories.Menu)]
		public virtual void Validate(ValidationContext context)
		{
			// This throws NullReferenceException if the service is not attached to a model,
			// because SculptureModel is then null.
			this.SculptureModel.ExecuteValidators(this, context, ElementType.Service);
		}
		#endregion
		
		/// <summary>
		/// Service DomainClass id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x347456fc, 0x4a74, 0x4d6c, 0x94, 0x1a, 0xd3, 0x08, 0x54, 0xef, 0xc4, 0xd6);
		
        #region Constructor, domain properties and domain relationships
		
		/// <summary>
		/// Service domain class constructor.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">New element property assignments.</param>
		public Service(Store store, params PropertyAssignment[] propertyAssignments) : 
				this((store == null ? null : store.DefaultPartition), propertyAssignments)
		{
		}

		/// <summary>
		/// Service domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">New element property assignments.</param>
		public Service(Partition partition, params PropertyAssignment[] propertyAssignments) : 
				base(partition, propertyAssignments)
		{
		}

		#region Domain Role

		/// <summary>
		/// Returns the source of relationship SculptureModelHasServices via domain role Service.
		/// </summary>
		public virtual global::Norderio.Sculpture.SculptureModel SculptureModel
		{
			[DebuggerStepThrough]
			get
			{
				// The result is null when no SculptureModelHasServices link exists yet, for
				// example during creation or after the service is detached.
				return DomainRoleInfo.GetLinkedElement(this, global::Norderio.Sculpture.SculptureModelHasServices.ServiceDomainRoleId) as global::Norderio.Sculpture.SculptureModel;
			}
			[DebuggerStepThrough]
			set
			{
				// Setting a model replaces the current link, and assigning null removes it.
				DomainRoleInfo.SetLinkedElement(this, global::Norderio.Sculpture.SculptureModelHasServices.ServiceDomainRoleId, value);
			}
		}

		/// <summary>
		/// Returns targets of relationship ServiceHasOperations via domain role Service.
		/// </summary>
		public virtual LinkedElementCollection<Operation> Operations
		{
			[DebuggerStepThrough]
			get
			{
				// A new collection is built on each call, but it is a live view of the links, so
				// adding or removing through it changes the model.
				return new LinkedElementCollection<Operation>(this, global::Norderio.Sculpture.ServiceHasOperations.ServiceDomainRoleId);
			}
		}

		/// <summary>
		/// Returns the target of relationship EntityServiceDependency via domain role Service.
		/// </summary>
		public virtual global::Norderio.Sculpture.Entity Entity
		{
			[DebuggerStepThrough]
			get
			{
				// The result is null when the service has no entity dependency; a service has at
				// most one.
				return DomainRoleInfo.GetLinkedElement(this, global::Norderio.Sculpture.EntityServiceDependency.ServiceDomainRoleId) as global::Norderio.Sculpture.Entity;
			}
			[DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetLinkedElement(this, global::Norderio.Sculpture.EntityServiceDependency.ServiceDomainRoleId, value);
			}
		}
		#endregion
		#endregion
		
		#region Custom ElementGroup prototype code
		/// <summary>
		/// Determines whether the new relate operation of a merge for this element should continue.
		/// </summary>
		/// <param name="rootElement">The root element of a merge.</param>
		/// <param name="elementGroupPrototype">A group of elements to merge into the model.</param>
		/// <returns>True to allow the operation to continue, False to stop.</returns>
		protected override bool CanMerge(ProtoElementBase rootElement, ElementGroupPrototype elementGroupPrototype)
		{
			if (elementGroupPrototype == null)
			{
				throw new ArgumentNullException("elementGroupPrototype");
			}
			if (rootElement != null)
			{
				// The root is a prototype, not a live element, so its class is looked up by id in
				// this partition's domain data directory.
				DomainClassInfo rootClassInfo = base.Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
				// IsDerivedFrom accepts Operation and any class derived from it, so subclasses of
				// Operation can also be dropped onto a service.
				if (rootClassInfo.IsDerivedFrom(global::Norderio.Sculpture.Operation.DomainClassId))
					return true;
			}
			// Anything that is not an operation falls back to the base class rules, which may
			// still allow or refuse the merge.
			return base.CanMerge(rootElement, elementGroupPrototype);
		}
		
		/// <summary>
		/// Merges an element relationship with this element.
		/// </summary>
		/// <param name="sourceElement">Element to relate to this element.</param>
		/// <param name="elementGroup">The model element group to merge.</param>
		protected override void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
		{
			if (sourceElement == null)
			{
				throw new ArgumentNullException("sourceElement");
			}
			global::Norderio.Sculpture.Operation relatedOperation = sourceElement as global::Norderio.Sculpture.Operation;
			if (relatedOperation != null)
			{
				// Adding to Operations creates a ServiceHasOperations link; returning here keeps
				// the base class from relating the same element a second time.
				this.Operations.Add(relatedOperation);
				return;
			}
			// Elements other than operations are left to the base class, which CanMerge may also
			// have let through.
			base.MergeRelate(sourceElement, elementGroup);
		}
		
		/// <summary>
		/// Removes any related merge elements prototypes from this element.
		/// </summary>
		/// <param name="sourceElement">Element group.</param>
		protected override void MergeDisconnect(ModelElement sourceElement)
		{
			if (sourceElement == null)
			{
				throw new ArgumentNullException("sourceElement");
			}
			global::Norderio.Sculpture.Operation relatedOperation = sourceElement as global::Norderio.Sculpture.Operation;
			if (relatedOperation != null)
			{
				// Only the ServiceHasOperations links between this service and this operation are
				// removed; the operation itself is not deleted and may still be linked elsewhere.
				foreach (ElementLink current in global::Norderio.Sculpture.ServiceHasOperations.GetLinks(this, relatedOperation))
				{
					// The two role ids tell the store which ends of the link take part in the
					// delete, so the delete acts on this link from both the service side and the
					// operation side.
					current.Delete(ServiceHasOperations.ServiceDomainRoleId, ServiceHasOperations.OperationDomainRoleId);
				}
				return;
			}
			base.MergeDisconnect(sourceElement);
		}
		#endregion
	}
}
#pragma warning restore 219, 162
