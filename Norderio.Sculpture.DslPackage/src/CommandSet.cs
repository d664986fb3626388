/*
 * Adds two commands to the standard modeling ones: one shows the Sculpture Explorer tool window,
 * and the other runs a Generator over the store of the open model. Each handler is bound through a
 * command ID from Constants.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using EnvDTE;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextTemplating.VSHost;

namespace Norderio.Sculpture.DslPackage
{
	/// <summary>
	/// The Sculpture commands: the standard modeling commands, View Sculpture Explorer and Generate.
	/// </summary>
	internal class SculptureCommandSet : CommandSet
	{
		public SculptureCommandSet(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}

		protected override IList<MenuCommand> GetMenuCommands()
		{
			// The base list comes first, so the standard modeling commands stay registered
			// alongside the two added here.
			IList<MenuCommand> commands = base.GetMenuCommands();
			commands.Add(new MenuCommand(new EventHandler(this.OnMenuViewSculptureExplorer), Constants.ViewSculptureExplorerCommand));
			commands.Add(new MenuCommand(new EventHandler(this.OnMenuGenerateEntities), Constants.GenerateEntitiesCommand));
			return commands;
		}

		/// <summary>
		/// Shows the Sculpture Explorer.
		/// </summary>
		private void OnMenuViewSculptureExplorer(object sender, EventArgs e)
		{
			// The service provider must be the package itself for this cast to work. Instance 0
			// with create set to true makes the window on first use.
			ToolWindowPane explorer = ((Package)this.ServiceProvider).FindToolWindow(typeof(SculptureExplorerToolWindow), 0, true);
			((IVsWindowFrame)explorer.Frame).Show();
		}

		/// <summary>
		/// Generates code from the open model through its molds.
		/// </summary>
		private void OnMenuGenerateEntities(object sender, EventArgs e)
		{
			ModelingDocData docData = this.CurrentDocData;
			// When no modeling document is active, CurrentDocData is null and the command does
			// nothing.
			if (docData != null)
				new Generator().Generate((DTE)this.ServiceProvider.GetService(typeof(DTE)), null, (ITextTemplating)this.ServiceProvider.GetService(typeof(ITextTemplating)), docData.Store);
		}
	}
}
