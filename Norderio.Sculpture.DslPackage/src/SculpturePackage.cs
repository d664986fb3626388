#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextTemplating.VSHost;
using Solution = EnvDTE.Solution;

#endregion

namespace Norderio.Sculpture.DslPackage
{
	/// <summary>
	/// This is the class that implements the package exposed by this assembly.
	/// </summary>
	/// <remarks>
	/// <para>
	/// The minimum requirement for a class to be considered a valid package for Visual Studio
	/// is to implement the IVsPackage interface and register itself with the shell.
	/// This package uses the helper classes defined inside the Managed Package Framework (MPF)
	/// to do it: it derives from the Package class that provides the implementation of the
	/// IVsPackage interface and uses the registration attributes defined in the framework to
	/// register itself and its components with the shell.
	/// </para>
	/// </remarks>
	[ProvideMenuResource(1000, 1)]
	[Guid("0d78c069-3d72-4f81-8fed-9241c4216def")]
	[ProvideToolWindow(typeof(DslEditorPowerToy.Controls.SculptureDslEditorToolWindow), MultiInstances = false,
		Style = VsDockStyle.Tabbed, Orientation = ToolWindowOrientation.Right, Window = "{4a9b7e51-aa16-11d0-a8c5-00a0c921a4d2}")]
	[ProvideToolWindowVisibility(typeof(DslEditorPowerToy.Controls.SculptureDslEditorToolWindow), "73a03217-c00c-4076-bee3-99ffaa4531f3")]
    [ProvideLoadKey("Standard", "1.0.0.0", "Sculpture", "Norderio", 1)]
    [ProvideDirectiveProcessor(typeof(SculptureDirectiveProcessor), "SculptureDirectiveProcessor", "A directive processor that provides access to Sculpture files")]
	[ProvideToolboxItems(1)]
	internal sealed class SculpturePackage : SculpturePackageBase
	{
		#region Package Members

		/// <summary>
		/// Initialization of the package; this method is called right after the package is sited, so this is the place
		/// where you can put all the intialization code that rely on services provided by VisualStudio.
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();

			// The editor tool window is added after the base initialization, which registers the
			// editor factory, the commands and the explorer.
			this.AddToolWindow(typeof(DslEditorPowerToy.Controls.SculptureDslEditorToolWindow));
		}

		#endregion
	}

	/// <summary>
	/// The registration attributes on this base class register the package, its editor factory for
	/// the ".Sculpture" extension, and the explorer tool window with the shell.
	/// </summary>
	[ComVisible(true)]
	[DefaultRegistryRoot(@"Software\Microsoft\VisualStudio\8.0")]
	[PackageRegistration(UseManagedResourcesOnly = true, RegisterUsing = RegistrationMethod.Assembly)]
	[ProvideToolWindow(typeof(SculptureExplorerToolWindow), MultiInstances = false, Style = VsDockStyle.Tabbed, Orientation = ToolWindowOrientation.Right, Window = "{3AE79031-E1BC-11D0-8F78-00A0C9110057}")]	// standard explorer guid
    [ProvideToolWindowVisibility(typeof(SculptureExplorerToolWindow), "73a03217-c00c-4076-bee3-99ffaa4531f3")]
    [ProvideEditorFactory(typeof(SculptureEditorFactory), 103, TrustLevel = __VSEDITORTRUSTLEVEL.ETL_AlwaysTrusted)]
    [ProvideEditorExtension(typeof(SculptureEditorFactory), ".Sculpture", 32)] // 32 is a high priority, required to win an "Open With..." scenario over the built-in text editor
	// Mark the Dsl Package as a registered Dsl Editor Framework.
	[RegisterAsDslToolsEditor]
	internal abstract class SculpturePackageBase : ModelingPackage
	{
		#region Package Members

		/// <summary>
		/// Initialization of the package; this method is called right after the package is sited, so this is the place
		/// where you can put all the intialization code that rely on services provided by VisualStudio.
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();

			this.RegisterEditorFactory(new SculptureEditorFactory(this));
			var commandSet = new SculptureCommandSet(this);
			commandSet.Initialize();
			this.AddToolWindow(typeof(SculptureExplorerToolWindow));

			// Dynamic toolbox support is set up only when Visual Studio runs in design mode.
			if (this.DesignTimeRunMode)
			{
				// Setup dynamic toolbox support.
				this.SetupDynamicToolbox();
			}
		}

		protected override IList<ModelingToolboxItem> CreateToolboxItems()
		{
			SculptureToolboxHelper helper = new SculptureToolboxHelper(this);
			try
			{
				return helper.CreateToolboxItems();
			}
			catch (Exception e)
			{
				// The failure is reported under the debugger and then rethrown, so that toolbox
				// creation errors are not hidden even though they may stop the package from
				// loading.
				Debug.Fail("Exception thrown during toolbox item creation.  This may result in Package Load Failure:\r\n\r\n" + e);
				throw;
			}
		}

		#endregion
	}
}
