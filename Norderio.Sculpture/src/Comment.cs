using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
namespace Norderio.Sculpture
{
	#region Comment domain class
	/// <summary>
	/// Domain Class Norderio.Sculpture.Comment.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("11ac86cb-006c-4582-b6d0-4b3a665244bb")]
	[DisplayNameResource("Norderio.Sculpture.Comment.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DescriptionResource("Norderio.Sculpture.Comment.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	public partial class Comment : ModelElement
	{
		#region Text domain property code

		/// <summary>
		/// Text domain property id.
		/// </summary>
		public static readonly global::System.Guid TextDomainPropertyId = new global::System.Guid(0x909b25bf, 0x2142, 0x4f73, 0xba, 0x65, 0x20, 0x59, 0x2e, 0xdd, 0xb9, 0xd7);

		/// <summary>
		/// Storage for Text.
		/// </summary>
		private string textPropertyStorage = string.Empty;

		/// <summary>
		/// Gets or sets the value of Text.
		/// </summary>
		[DefaultValue("")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", Justification = "'string' is part of name of the property.")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("909b25bf-2142-4f73-ba65-20592eddb9d7")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.Comment/Text.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.Comment/Text.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public string Text
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The getter reads the field directly. Reads never go through the handler, so no
				// change events are raised for them.
				return this.textPropertyStorage;
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				// All writes are routed through the handler so the store can record the change for
				// undo and raise its change events. Writing the field directly would bypass both.
				TextPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#region TextPropertyHandler

		/// <summary>
		/// Domain Property Norderio.Sculpture.Comment.Text value handler.
		/// </summary>
		internal sealed partial class TextPropertyHandler : DomainPropertyValueHandler<Comment, string>
		{
			/// <summary>
			/// Private constructor for singleton pattern.
			/// </summary>
			private TextPropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// Singleton instance of TextPropertyHandler.
			/// </summary>
			public static readonly TextPropertyHandler Instance = new TextPropertyHandler();
			/// <summary>
			/// DomainProperty Id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get { return TextDomainPropertyId; }
			}
			/// <summary>
			/// Gets the value of the property for the given element.
			/// </summary>
			/// <param name="element">Element for which to get the value.</param>
			/// <returns></returns>
			public sealed override string GetValue(Comment element)
			{
				// A null element is rejected before its storage field is touched.
				if (element == null) throw new ArgumentNullException("element");
				return element.textPropertyStorage;
			}
			/// <summary>
			/// Sets the value of the property for the given element.
			/// </summary>
			/// <param name="element">Element for which to set the value.</param>
			/// <param name="newValue">New value to set.</param>
			public sealed override void SetValue(Comment element, string newValue)
			{
				if (element == null) throw new ArgumentNullException("element");
				// The comparison is ordinal string equality. Assigning the same text again is a
				// no-op and raises no events.
				string oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					// ValueChanging runs before the field is written and ValueChanged runs after
					// it. Listeners rely on this order to see the old value first and the new
					// value second.
					ValueChanging(element, oldValue, newValue);
					// Null is stored as given, even though the field starts as an empty string, so
					// Text can later read back as null.
					element.textPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion
		#endregion
		/// <summary>
		/// The SculptureModel that links to this element via the SculptureModelHasComments relationship.
		/// </summary>
		public virtual global::Norderio.Sculpture.SculptureModel SculptureModel
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Returns null until the comment is linked into a model through
				// SculptureModelHasComments.
				return DomainRoleInfo.GetLinkedElement(this, global::Norderio.Sculpture.SculptureModelHasComments.CommentDomainRoleId) as global::Norderio.Sculpture.SculptureModel;
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Setting this replaces the comment's single model link. Setting null detaches the
				// comment from the model.
				DomainRoleInfo.SetLinkedElement(this, global::Norderio.Sculpture.SculptureModelHasComments.CommentDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the collection of CommentConnectableElement linked to this element via one or more CommentLink relationships.
		/// </summary>
			public virtual LinkedElementCollection<global::Norderio.Sculpture.CommentConnectableElement> Subjects
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The Subjects are the elements this comment is attached to through CommentLink. A
				// new wrapper is built on each call, but it works on the live links in the store.
				return new LinkedElementCollection<global::Norderio.Sculpture.CommentConnectableElement>(this, global::Norderio.Sculpture.CommentLink.CommentDomainRoleId);
			}
		}
		#region Constructor, domain class Id
		/// <summary>
		/// Comment domain class id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x11ac86cb, 0x006c, 0x4582, 0xb6, 0xd0, 0x4b, 0x3a, 0x66, 0x52, 0x44, 0xbb);
		/// <summary>
		/// Initializes a new instance of <see cref="Comment"/>.
		/// </summary>
		/// <param name="store"><see cref="Store"/> where the new element is to be initialized.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is initialized. The element will be invalid unless all required domain properties are included.</param>
		public Comment(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null ? null : store.DefaultPartition), propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="Comment"/>.
		/// </summary>
		/// <param name="partition"><see cref="global::Microsoft.VisualStudio.Modeling.Partition"/> where the new element is to be initialized.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is initialized. The element will be invalid unless all required domain properties are included.</param>
		public Comment(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
	}
	#endregion
}
