using System;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Modeling.Shell;

namespace Norderio.Sculpture.DslPackage
{
	/// <summary>
	/// Editor factory of .sculpture files: a SculptureDocData holds the model, a SculptureDocView shows it.
	/// </summary>
	[Guid(Constants.SculptureEditorFactoryId)]
	internal class SculptureEditorFactory : ModelingEditorFactory
	{
		public SculptureEditorFactory(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}

		protected override ModelingDocData CreateDocData(string fileName)
		{
			return new SculptureDocData(this.ServiceProvider);
		}

		protected override ModelingDocView CreateDocView(ModelingDocData docData, string physicalView, out string editorCaption)
		{
			editorCaption = string.Empty;
			return new SculptureDocView(docData, this.ServiceProvider);
		}
	}

	/// <summary>
	/// The view of a .sculpture document.
	/// </summary>
	internal class SculptureDocView : ModelingDocView
	{
		public SculptureDocView(ModelingDocData docData, IServiceProvider serviceProvider)
			: base(docData, serviceProvider)
		{
		}
	}
}
