// Stand-in for the DSL Editor Power Toy: the hosted editor definitions that a DSL package's editor tool window finds by
// their attribute, and the selection contract of the editors it hosts.
using System;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;

namespace DslEditorPowerToy.Controls
{
	/// <summary>
	/// Marks a HostedEditorDefinitionBase class that the editor tool window shows.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class HostedEditorDefinitionAttribute : Attribute
	{
	}

	/// <summary>
	/// An editor hosted in the tool window: its caption, image and control, strings and images from its resources.
	/// </summary>
	public abstract class HostedEditorDefinitionBase
	{
		private Guid id;
		private ResourceManager resources;

		protected HostedEditorDefinitionBase(Guid id)
		{
			this.id = id;
		}

		public Guid Id
		{
			get { return this.id; }
		}

		protected abstract Assembly ResourceAssembly { get; }

		protected abstract string ResourceFileName { get; }

		public abstract string Caption { get; }

		public abstract Control Control { get; }

		public abstract Bitmap Image { get; }

		protected string GetStringResource(string name)
		{
			return this.Resources.GetString(name);
		}

		protected Bitmap GetIconResource(string name)
		{
			return (Bitmap)this.Resources.GetObject(name);
		}

		private ResourceManager Resources
		{
			get
			{
				if (this.resources == null)
					this.resources = new ResourceManager(this.ResourceFileName, this.ResourceAssembly);
				return this.resources;
			}
		}
	}

	/// <summary>
	/// Where a selection change came from.
	/// </summary>
	public enum SelectionChangeSource
	{
		Diagram,
		Explorer
	}

	/// <summary>
	/// Gives the current selection to a hosted editor.
	/// </summary>
	public interface ISelectionProvider
	{
		object PrimarySelection { get; }
	}

	/// <summary>
	/// A hosted editor control that follows the selection.
	/// </summary>
	public interface IMonitorSelection
	{
		void NotifySelectionChanged(ISelectionProvider provider, SelectionChangeSource source);
	}
}

namespace DslEditorPowerToy.Languages
{
	public static class ModelHelper
	{
		/// <summary>
		/// The model element a selected object stands for: a shape's element, or the element itself.
		/// </summary>
		public static ModelElement GetRepresentedElement(object selection)
		{
			Microsoft.VisualStudio.Modeling.Diagrams.PresentationElement presentation = selection as Microsoft.VisualStudio.Modeling.Diagrams.PresentationElement;
			if (presentation != null)
				return presentation.ModelElement;
			return selection as ModelElement;
		}
	}
}

namespace DslEditorPowerToy.Controls.Editors
{
	using DslEditorPowerToy.Languages;

	/// <summary>
	/// The stock hosted editor: shows which element the selection represents.
	/// </summary>
	public class SelectionTrackerEditor : Label, IMonitorSelection
	{
		public void NotifySelectionChanged(ISelectionProvider provider, SelectionChangeSource source)
		{
			ModelElement element = ModelHelper.GetRepresentedElement(provider.PrimarySelection);
			this.Text = element == null ? string.Empty : element.GetDomainClass().Name + ": " + SerializationUtilities.GetElementName(element);
		}
	}
}
