using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

#region DomainSpecific
namespace Norderio.Sculpture
{
	#region Entity
	/// <summary>
	/// Class to represent Member
	/// </summary>
	[DisplayNameResource("Norderio.Sculpture.Member.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DescriptionResource("Norderio.Sculpture.Member.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DomainObjectId("5900533c-3765-4820-a372-ceda63b7d6bd")]
	[global::Microsoft.VisualStudio.Modeling.Validation.ValidationStateAttribute(global::Microsoft.VisualStudio.Modeling.Validation.ValidationState.Enabled)]
	[CLSCompliant(true)]
	public class Member : CommentDisconnectableElement
	{
		/// <summary>
		/// Member domain class Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid("5900533c-3765-4820-a372-ceda63b7d6bd");

		#region Constructors
		/// <summary>
		/// Initializes a new instance of Member
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public Member(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of Member
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public Member(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Methods
		/// <summary>
		/// Validate this object - method is called when validation is requested.
		/// </summary>
		/// <param name="context">ValidationContext object is used to report errors.</param>
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open)]
		public virtual void Validate(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
			// Requires the member to be owned by an entity, and that entity to be linked to a
			// model. Otherwise one of the two property reads yields null and this call throws.
			this.Entity.SculptureModel.ExecuteValidators(this, context, SerializableTypes.ElementType.Member);
		}
		#endregion
		#region Domain Properties
		/// <summary>
		/// DomainRole Entity, which is opposite DomainRole Member in DomainRelationship EntityHasMembers
		/// </summary>
		public virtual Entity Entity
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Null while the member is not linked to an entity through EntityHasMembers.
				return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, EntityHasMembers.AttributeDomainRoleId) as Entity;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assigning an entity relinks the member. Assigning null removes the
				// EntityHasMembers link.
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, EntityHasMembers.AttributeDomainRoleId, value);
			}
		}
		#endregion
	}
	#endregion
}
#endregion
