using System;
using System.Diagnostics;
using Norderio.Sculpture.SerializableTypes;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;
using System.Collections.Generic;


namespace Norderio.Sculpture
{
	#region CommentConnectableElementDeleteAction
	#endregion CommentConnectableElementDeleteAction

	/// <summary>
	/// MetaClass for CommentConnectableElement.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[DomainObjectId("3c5aff4b-630a-4964-baee-8bbf3d11800c")]
	[DisplayNameResource(@"Norderio.Sculpture.CommentConnectableElement.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), @"Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DescriptionResource(@"Norderio.Sculpture.CommentConnectableElement.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), @"Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	public abstract class CommentConnectableElement : ExtendibleElement
	{
		#region Constructor, domain class Id

		/// <summary>
		/// CommentConnectableElement domain class id.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid(0x3c5aff4b, 0x630a, 0x4964, 0xba, 0xee, 0x8b, 0xbf, 0x3d, 0x11, 0x80, 0x0c);

		/// <summary>
		/// Constructor which takes the partition in which to create the element.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		protected CommentConnectableElement(Partition partition, params PropertyAssignment[] propertyAssignments)
			: 
			base(partition, propertyAssignments)
		{
		}
		#endregion      

		#region Custom accessors, event methods and handlers

		/// <summary>
		/// Comments linked to this element.
		/// </summary>
		public virtual LinkedElementCollection<global::Norderio.Sculpture.Comment> Comments
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// A new collection object is made on every read. It is bound to this element in
				// the CommentLink role, so adding or removing comments creates or deletes
				// CommentLink links. There is no separate list kept here.
				return new LinkedElementCollection<global::Norderio.Sculpture.Comment>(this, CommentLink.CommentConnectableElementDomainRoleId);
			}
		}

		#endregion Custom accessors, event methods and handlers

	}
}
