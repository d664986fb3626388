// Stand-in for the Visual Studio shell (Microsoft.VisualStudio.Shell): the package base that the host creates, sites and
// initialises, its tool window panes and its menu command service. Visual Studio itself is not rebuilt: the host that
// sites a package provides the shell's services through the real interop interfaces (Microsoft.VisualStudio.Interop).
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Microsoft.VisualStudio.Shell.Interop;

namespace Microsoft.VisualStudio.Shell
{
	/// <summary>
	/// Base of a package: answers its own services (the menu command service) first, then those of its site.
	/// </summary>
	public abstract class Package : IServiceProvider
	{
		private IServiceProvider site;
		private Dictionary<Type, object> services = new Dictionary<Type, object>();
		private Dictionary<Type, ToolWindowPane> toolWindows = new Dictionary<Type, ToolWindowPane>();

		/// <summary>
		/// Sites the package with the host's services, then initialises it.
		/// </summary>
		public int SetSite(IServiceProvider serviceProvider)
		{
			this.site = serviceProvider;
			this.Initialize();
			return 0;
		}

		/// <summary>
		/// Called right after the package is sited; adds the package's menu command service.
		/// </summary>
		protected virtual void Initialize()
		{
			this.services[typeof(IMenuCommandService)] = new OleMenuCommandService(this);
		}

		protected virtual object GetService(Type serviceType)
		{
			object service;
			if (this.services.TryGetValue(serviceType, out service))
				return service;
			return this.site == null ? null : this.site.GetService(serviceType);
		}

		object IServiceProvider.GetService(Type serviceType)
		{
			return this.GetService(serviceType);
		}

		/// <summary>
		/// Registers an editor factory with the shell under the Guid of its type.
		/// </summary>
		protected void RegisterEditorFactory(IVsEditorFactory factory)
		{
			IVsRegisterEditors registerEditors = (IVsRegisterEditors)this.GetService(typeof(SVsRegisterEditors));
			Guid editorGuid = factory.GetType().GUID;
			uint cookie;
			registerEditors.RegisterEditor(ref editorGuid, factory, out cookie);
		}

		/// <summary>
		/// Returns the package's tool window of the given type; when asked to create it, the pane is built with the
		/// package as its service provider and the shell gives it a frame.
		/// </summary>
		public ToolWindowPane FindToolWindow(Type toolWindowType, int id, bool create)
		{
			ToolWindowPane pane;
			if (!this.toolWindows.TryGetValue(toolWindowType, out pane) && create)
			{
				pane = (ToolWindowPane)Activator.CreateInstance(toolWindowType, new object[] { this });
				IVsUIShell uiShell = (IVsUIShell)this.GetService(typeof(SVsUIShell));
				Guid persistenceSlot = toolWindowType.GUID;
				Guid none = Guid.Empty;
				IVsWindowFrame frame;
				uiShell.CreateToolWindow(0, (uint)id, pane, ref none, ref persistenceSlot, ref none, null, pane.Caption, null, out frame);
				pane.Frame = frame;
				this.toolWindows[toolWindowType] = pane;
			}
			return pane;
		}
	}

	/// <summary>
	/// A window that the shell shows in a frame; Window is the control it shows.
	/// </summary>
	public abstract class ToolWindowPane
	{
		private IServiceProvider provider;

		protected ToolWindowPane(IServiceProvider provider)
		{
			this.provider = provider;
		}

		public string Caption { get; set; }

		/// <summary>
		/// The frame the shell made for this pane (an IVsWindowFrame).
		/// </summary>
		public object Frame { get; set; }

		public abstract IWin32Window Window { get; }

		protected object GetService(Type serviceType)
		{
			return this.provider.GetService(serviceType);
		}
	}

	/// <summary>
	/// The package's menu command service: commands are found and invoked by their CommandID.
	/// </summary>
	public class OleMenuCommandService : MenuCommandService
	{
		public OleMenuCommandService(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}
	}
}
