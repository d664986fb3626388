/*
 * Defines an abstract domain class for a Visual Studio DSL model that adds two string properties,
 * Description and Comments, to NamedElement. Each value is kept in a private field that starts
 * empty. The getters read that field directly, while the setters go through a singleton
 * DomainPropertyValueHandler. The handler acts only when the new value differs from the old one:
 * it calls ValueChanging, writes the field, then calls ValueChanged, so the modeling store sees
 * each real change.
 */
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel;

namespace Norderio.Sculpture
{
	/// <summary>
	/// Abstract, so instances come only from derived domain classes whose constructors pass a
	/// partition and property assignments down to NamedElement.
	/// </summary>
	[CLSCompliant(true)]
	[DescriptionResourceAttribute("Norderio.Sculpture.ClassModelElement.Description", typeof(SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DisplayNameResourceAttribute("Norderio.Sculpture.ClassModelElement.DisplayName", typeof(SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DomainObjectIdAttribute("bf98e576-3fcd-452b-b190-b9b07febc8c5")]
	public abstract class ClassModelElement : NamedElement
	{
		/// <summary>
		/// Each id repeats the string in the matching DomainObjectId attribute, and the handlers
		/// report the property ids; changing one copy without the other separates the class or
		/// property from its metadata.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid("bf98e576-3fcd-452b-b190-b9b07febc8c5");
		public static readonly Guid DescriptionDomainPropertyId = new Guid("ddc5cd76-ad8f-470c-af99-2482cd80a9f9");
		public static readonly Guid CommentsDomainPropertyId = new Guid("975761ab-a74b-47d8-9aa1-ef68578edf62");

		/// <summary>
		/// Backing values start as empty strings, so a new element reads empty rather than null
		/// until a value is assigned.
		/// </summary>
		private string descriptionPropertyStorage = string.Empty;
		private string commentsPropertyStorage = string.Empty;

		protected ClassModelElement(Partition partition, PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments)
		{
		}

		[DescriptionResourceAttribute("Norderio.Sculpture.ClassModelElement/Description.Description", typeof(SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DisplayNameResourceAttribute("Norderio.Sculpture.ClassModelElement/Description.DisplayName", typeof(SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[CategoryResourceAttribute("Norderio.Sculpture.ClassModelElement/Description.Category", typeof(SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DomainObjectIdAttribute("ddc5cd76-ad8f-470c-af99-2482cd80a9f9")]
		public string Description
		{
			[DebuggerStepThrough]
			get
			{
				// Reads the field without the handler, so getting the value raises no change
				// notification.
				return descriptionPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				// Writes go through the handler so the change notifications run; assigning the
				// field directly would skip them.
				DescriptionPropertyHandler.Instance.SetValue(this, value);
			}
		}

		[DescriptionResourceAttribute("Norderio.Sculpture.ClassModelElement/Comments.Description", typeof(SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DisplayNameResourceAttribute("Norderio.Sculpture.ClassModelElement/Comments.DisplayName", typeof(SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[CategoryResourceAttribute("Norderio.Sculpture.ClassModelElement/Comments.Category", typeof(SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DomainObjectIdAttribute("975761ab-a74b-47d8-9aa1-ef68578edf62")]
		public string Comments
		{
			[DebuggerStepThrough]
			get
			{
				return commentsPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				CommentsPropertyHandler.Instance.SetValue(this, value);
			}
		}

		internal sealed class DescriptionPropertyHandler : DomainPropertyValueHandler<ClassModelElement, string>
		{
			public static readonly DescriptionPropertyHandler Instance = new DescriptionPropertyHandler();

			private DescriptionPropertyHandler()
			{
			}

			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					return DescriptionDomainPropertyId;
				}
			}

			public sealed override string GetValue(ClassModelElement element)
			{
				if (element == null) throw new ArgumentNullException("element");
				return element.descriptionPropertyStorage;
			}

			public sealed override void SetValue(ClassModelElement element, string newValue)
			{
				if (element == null) throw new ArgumentNullException("element");
				// Compares string values: setting "abc" over "abc" does nothing, while setting
				// null over the initial empty string counts as a change.
				string oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					// ValueChanging runs while the field still holds the old value and
					// ValueChanged runs after the write, so listeners see the before and after
					// states in that order.
					ValueChanging(element, oldValue, newValue);
					element.descriptionPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}

		/// <summary>
		/// Same scheme as DescriptionPropertyHandler, applied to the comments field and
		/// CommentsDomainPropertyId.
		/// </summary>
		internal sealed class CommentsPropertyHandler : DomainPropertyValueHandler<ClassModelElement, string>
		{
			public static readonly CommentsPropertyHandler Instance = new CommentsPropertyHandler();

			private CommentsPropertyHandler()
			{
			}

			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					return CommentsDomainPropertyId;
				}
			}

			public sealed override string GetValue(ClassModelElement element)
			{
				if (element == null) throw new ArgumentNullException("element");
				return element.commentsPropertyStorage;
			}

			public sealed override void SetValue(ClassModelElement element, string newValue)
			{
				if (element == null) throw new ArgumentNullException("element");
				string oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					element.commentsPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
	}
}
