using System;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Modeling.Shell;

namespace Norderio.Sculpture.DslPackage
{
	/// <summary>
	/// The Sculpture Explorer: the open model as a tree.
	/// </summary>
	[Guid(Constants.SculptureModelExplorerToolWindowId)]
	internal class SculptureExplorerToolWindow : ModelExplorerToolWindow
	{
		public SculptureExplorerToolWindow(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
			this.Caption = "Sculpture Explorer";
		}
	}
}
