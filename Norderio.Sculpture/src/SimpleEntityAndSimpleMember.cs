#pragma warning disable 1591
namespace Norderio.Sculpture
{
	#region SimpleEntity domain class
	/// <summary>
	/// DomainClass SimpleEntity.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.SimpleEntity.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.SimpleEntity.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainObjectId("b7e375f6-173b-4f5d-b92f-7cb33a087c8a")]
	public class SimpleEntity : Entity
	{
		#region Constructor
		/// <summary>
		/// SimpleEntity domain class constructor.
		/// </summary>
		public SimpleEntity(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}
		
		/// <summary>
		/// SimpleEntity domain class constructor.
		/// </summary>
		public SimpleEntity(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Relationship properties
		
		/// <summary>
		/// Returns a LinkedElementCollection to navigate the list of
		/// Members elements linked
		/// to this SimpleEntity element.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.SimpleMember> Members
		{
			// The debugger steps over this accessor instead of into it.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// A new collection wrapper is built on every read. It is a live view of this
				// entity's SimpleEntityHasMembers links, so Add and Remove on it create or delete
				// links in the store.
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.SimpleMember>(this, global::Norderio.Sculpture.SimpleEntityHasMembers.SimpleEntityDomainRoleId);
			}
		}
		#endregion
		#region CanMerge, Merge, and RelatedElementLinkMerge
		/// <summary>
		/// Determine whether a given ElementGroupPrototype can be merged with this type
		/// </summary>
		/// <param name="rootElement">The root element in the fragment being copied.</param>
		/// <param name="elementGroupPrototype">The fragment being copied.</param>
		/// <returns>true if this type can be merged into the target element, based on the type of the
		/// source element and their relationships.</returns>
		protected override bool CanMerge(global::Microsoft.VisualStudio.Modeling.ProtoElementBase rootElement, global::Microsoft.VisualStudio.Modeling.ElementGroupPrototype elementGroupPrototype)
		{
			// A null prototype always throws, but a null root element skips the member check and
			// leaves the answer to base.
			if (elementGroupPrototype == null)
				throw new global::System.ArgumentNullException("elementGroupPrototype");
			if (rootElement != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassInfo info = Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
				
				// IsDerivedFrom also accepts subclasses of SimpleMember. Only the root element's
				// class is checked, and any other root falls through to base.
				if (info.IsDerivedFrom(global::Norderio.Sculpture.SimpleMember.DomainClassId))
				{
					return true;
				}
			}
			return base.CanMerge(rootElement, elementGroupPrototype);
		}
		
		/// <summary>
		/// Perform any additional processing required when merging elements.
		/// </summary>
		/// <param name="sourceElement">An element from the data fragment being merged.
		/// The exact element is the one identified by the CopyMapping on the element group merge context.</param>
		/// <param name="elementGroup">The relationship to the source from another element.</param>
		protected override void MergeRelate(global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement, global::Microsoft.VisualStudio.Modeling.ElementGroup elementGroup )
		{
			if (sourceElement == null)
				throw new global::System.ArgumentNullException("sourceElement");
			global::Norderio.Sculpture.SimpleMember targetSimpleMember = sourceElement as global::Norderio.Sculpture.SimpleMember;
			if (targetSimpleMember != null)
			{
				// Adding through Members creates the SimpleEntityHasMembers link with this entity
				// as owner. The early return keeps base from handling the same element again.
				Members.Add(targetSimpleMember);
				return;
			}
			// Anything that is not a SimpleMember is left to base, which may reject or relate it
			// differently.
			base.MergeRelate(sourceElement, elementGroup);
		}
		/// <summary>
		/// Perform any additional processing required when merging elements.
		/// </summary>
		/// <param name="sourceElement">An element from the data fragment being merged.
		/// The exact element is the one identified by the CopyMapping on the element group merge context.</param>
		protected override void MergeDisconnect(global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement)
		{
			if (sourceElement == null)
				throw new global::System.ArgumentNullException("sourceElement");
			global::Norderio.Sculpture.SimpleMember targetSimpleMember = sourceElement as global::Norderio.Sculpture.SimpleMember;
			if (targetSimpleMember != null)
			{
				// GetLinks returns every link between this entity and the member, so duplicate
				// links are all removed. Links from other entities and the member itself stay.
				foreach (global::Norderio.Sculpture.SimpleEntityHasMembers link in global::Norderio.Sculpture.SimpleEntityHasMembers.GetLinks(this, targetSimpleMember))
				{
					// Passing both role ids keeps the deletion from propagating, so only the link
					// goes and neither the entity nor the member is deleted with it.
					link.Delete(global::Norderio.Sculpture.SimpleEntityHasMembers.SimpleEntityDomainRoleId, Norderio.Sculpture.SimpleEntityHasMembers.SimpleMemberDomainRoleId);
				}
				return;
			}
			base.MergeDisconnect(sourceElement);
		}
		#endregion
		#region Static Properties
		/// <summary>
		/// Returns DomainClassInfo instance corresponding to this class.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0xb7e375f6, 0x173b, 0x4f5d, 0xb9, 0x2f, 0x7c, 0xb3, 0x3a, 0x8, 0x7c, 0x8a);
		#endregion
	}
	#endregion
	#region SimpleMember domain class
	/// <summary>
	/// Member type owned by a SimpleEntity through SimpleEntityHasMembers. The DomainObjectId
	/// string must stay identical to DomainClassId below, since both identify the class.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.SimpleMember.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.SimpleMember.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainObjectId("77decf8d-f7b4-42d4-93d5-0ed639102d2c")]
	public class SimpleMember : Member
	{
		#region Constructor
		/// <summary>
		/// SimpleMember domain class constructor.
		/// </summary>
		public SimpleMember(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}
		
		/// <summary>
		/// SimpleMember domain class constructor.
		/// </summary>
		public SimpleMember(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Relationship properties
		
		/// <summary>
		/// Navigate to the SimpleEntity element linked by the
		/// SimpleEntityHasMembers element. to
		/// this SimpleMember element.
		/// </summary>
		public virtual global::Norderio.Sculpture.SimpleEntity SimpleEntity
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Returns null when the member has no link or the linked element is not a
				// SimpleEntity.
				return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::Norderio.Sculpture.SimpleEntityHasMembers.SimpleMemberDomainRoleId) as global::Norderio.Sculpture.SimpleEntity;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Setting links the member to the given entity through the SimpleMember role.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::Norderio.Sculpture.SimpleEntityHasMembers.SimpleMemberDomainRoleId, value);
			}
		}
		#endregion
		#region Static Properties
		/// <summary>
		/// Returns DomainClassInfo instance corresponding to this class.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0x77decf8d, 0xf7b4, 0x42d4, 0x93, 0xd5, 0xe, 0xd6, 0x39, 0x10, 0x2d, 0x2c);
		#endregion
	}
	#endregion
}
#pragma warning restore 1591
