#pragma warning disable 1591

namespace Norderio.Sculpture
{
	/// <summary>
	/// CommentDisconnectableElement is an abstract domain class.
	/// That means it is not intended to be included in model diagrams.
	/// However it may have base classes that do appear in diagrams.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("5f7d7b26-122a-4759-99e4-e51c0381de72")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.CommentDisconnectableElement.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.CommentDisconnectableElement.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	public abstract class CommentDisconnectableElement : ExtendibleElement
	{
		#region constructor, domain class Id
		/// <summary>
		/// CommentDisconnectableElement domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where CommentDisconnectableElement instance will belong to.</param>
		/// <param name="propertyAssignments">Initial assignment of property values for the newly created instance.</param>
		protected CommentDisconnectableElement(Microsoft.VisualStudio.Modeling.Partition partition, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// CommentDisconnectableElement domain class id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x5f7d7b26, 0x122a, 0x4759, 0x99, 0xe4, 0xe5, 0x1c, 0x3, 0x81, 0xde, 0x72);
		#endregion
	}
}
#pragma warning restore 1591
