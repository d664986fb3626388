using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using EnvDTE;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextTemplating.VSHost;

namespace VisualStudioHost
{
	/// <summary>
	/// Visual Studio's part for a package: the services it sites the package with (DTE, editor registry, UI shell,
	/// selection, toolbox), the editor factories and tool windows the package registers, the active document and the
	/// current selection.
	/// </summary>
	public class Shell : IServiceProvider, IMonitorSelectionService
	{
		#region Fields

		private Dictionary<Type, object> services = new Dictionary<Type, object>();
		private Dictionary<Guid, IVsEditorFactory> editorFactories = new Dictionary<Guid, IVsEditorFactory>();
		private List<Frame> frames = new List<Frame>();
		private List<ToolboxItem> toolboxItems = new List<ToolboxItem>();
		private ToolboxItem selectedToolboxItem;
		private Package package;
		private ModelingDocView currentDocumentView;
		private object currentSelectionContainer;

		#endregion

		public Shell(string solutionDirectory, TextWriter output)
		{
			this.services[typeof(DTE)] = Automation.Of<DTE>(new HostDte(solutionDirectory, output));
			this.services[typeof(SVsRegisterEditors)] = Automation.Of<IVsRegisterEditors>(this);
			this.services[typeof(SVsUIShell)] = Automation.Of<IVsUIShell>(this);
			this.services[typeof(IMonitorSelectionService)] = this;
			this.services[typeof(IToolboxService)] = Automation.Of<IToolboxService>(this);
			this.services[typeof(ITextTemplating)] = new TextTemplatingService(this);
		}

		#region Properties

		public Package Package
		{
			get { return this.package; }
		}

		public IDictionary<Guid, IVsEditorFactory> EditorFactories
		{
			get { return this.editorFactories; }
		}

		public IList<Frame> Frames
		{
			get { return this.frames; }
		}

		public IList<ToolboxItem> ToolboxItems
		{
			get { return this.toolboxItems; }
		}

		public object CurrentDocumentView
		{
			get { return this.currentDocumentView; }
		}

		public object CurrentSelectionContainer
		{
			get { return this.currentSelectionContainer; }
		}

		public event EventHandler SelectionChanged;

		public event EventHandler DocumentWindowChanged;

		#endregion

		#region Methods

		public object GetService(Type serviceType)
		{
			object service;
			this.services.TryGetValue(serviceType, out service);
			return service;
		}

		/// <summary>
		/// Creates the package class of the assembly and sites it.
		/// </summary>
		public Package LoadPackage(Assembly assembly)
		{
			foreach (Type type in assembly.GetTypes())
			{
				if (!type.IsAbstract && typeof(Package).IsAssignableFrom(type))
				{
					this.package = (Package)Activator.CreateInstance(type);
					this.package.SetSite(this);
					return this.package;
				}
			}
			throw new ArgumentException("No package in " + assembly.FullName);
		}

		/// <summary>
		/// Opens a file in the editor factory that the package registered for its extension, makes it the active
		/// document and shows the tool windows that are visible with that editor.
		/// </summary>
		public ModelingDocView OpenDocument(string fileName)
		{
			foreach (ProvideEditorExtensionAttribute extension in this.package.GetType().GetCustomAttributes(typeof(ProvideEditorExtensionAttribute), true))
			{
				if (!string.Equals(extension.Extension, Path.GetExtension(fileName), StringComparison.OrdinalIgnoreCase))
					continue;

				IntPtr docView, docData;
				string caption;
				Guid commandUI;
				int flags;
				this.editorFactories[extension.FactoryType.GUID].CreateEditorInstance(0, fileName, null, null, 0, IntPtr.Zero, out docView, out docData, out caption, out commandUI, out flags);
				this.currentDocumentView = (ModelingDocView)Marshal.GetObjectForIUnknown(docView);
				((ModelingDocData)Marshal.GetObjectForIUnknown(docData)).LoadDocData(fileName);
				Marshal.Release(docView);
				Marshal.Release(docData);
				this.Track(this.currentDocumentView);
				if (this.DocumentWindowChanged != null)
					this.DocumentWindowChanged(this, EventArgs.Empty);

				foreach (ProvideToolWindowVisibilityAttribute visibility in this.package.GetType().GetCustomAttributes(typeof(ProvideToolWindowVisibilityAttribute), true))
				{
					if (visibility.CommandUIGuid == commandUI)
						((IVsWindowFrame)this.package.FindToolWindow(visibility.ToolWindow, 0, true).Frame).Show();
				}
				return this.currentDocumentView;
			}
			throw new ArgumentException("No editor is registered for " + fileName);
		}

		/// <summary>
		/// Selects the element of the given name (or id) in the active document.
		/// </summary>
		public bool Select(string name)
		{
			ModelElement element = this.FindElement(name);
			if (element != null)
				this.currentDocumentView.SelectObjects(1, new object[] { element }, 0);
			return element != null;
		}

		/// <summary>
		/// Selects the toolbox item of the given name and drops it on the active document's diagram: the elements
		/// made, or null when the diagram refuses it.
		/// </summary>
		public IList<ModelElement> Add(string tool)
		{
			this.SelectToolboxItem(tool);
			return this.currentDocumentView.CurrentDesigner.DiagramClientView.DropSelectedToolboxItem();
		}

		/// <summary>
		/// Selects the connection tool of the given name and drags from the shape of one named element to the other's:
		/// the links made, or null when the tool refuses to connect them.
		/// </summary>
		public IList<ElementLink> Connect(string tool, string source, string target)
		{
			this.SelectToolboxItem(tool);
			return this.currentDocumentView.CurrentDesigner.DiagramClientView.Drag(this.FindShape(source), this.FindShape(target));
		}

		/// <summary>
		/// Selects the shape of the named element and presses Delete (the Delete command).
		/// </summary>
		public void Delete(string name)
		{
			this.currentDocumentView.SelectObjects(1, new object[] { this.FindShape(name) }, 0);
			IMenuCommandService menuService = (IMenuCommandService)((IServiceProvider)this.package).GetService(typeof(IMenuCommandService));
			menuService.GlobalInvoke(StandardCommands.Delete);
		}

		private void SelectToolboxItem(string displayName)
		{
			ToolboxItem item = this.toolboxItems.Find(delegate(ToolboxItem candidate) { return candidate.DisplayName == displayName; });
			if (item == null)
				throw new ArgumentException("No toolbox item " + displayName);
			this.SetSelectedToolboxItem(item);
		}

		/// <summary>
		/// The element of the given name, or, for one that has no name, of the given id (as the host prints it).
		/// </summary>
		private ModelElement FindElement(string name)
		{
			Guid id;
			if (Guid.TryParse(name, out id))
				return this.currentDocumentView.DocData.Store.ElementDirectory.FindElement(id);
			foreach (ModelElement element in this.currentDocumentView.DocData.Store.ElementDirectory.AllElements)
			{
				if (DomainClassInfo.HasNameProperty(element) && name == (string)element.GetDomainClass().NameDomainProperty.GetValue(element))
					return element;
			}
			return null;
		}

		/// <summary>
		/// The shape of the named element on the active document's diagram.
		/// </summary>
		private ShapeElement FindShape(string name)
		{
			ModelElement element = this.FindElement(name);
			if (element != null)
			{
				foreach (PresentationElement presentation in PresentationViewsSubject.GetPresentation(element))
				{
					ShapeElement shape = presentation as ShapeElement;
					if (shape != null && shape.Diagram == this.currentDocumentView.CurrentDesigner.Diagram)
						return shape;
				}
			}
			throw new ArgumentException("No shape of an element named " + name);
		}

		/// <summary>
		/// Runs a package command by the name of the field that holds its CommandID, in the package's assembly or among
		/// the standard modeling commands; false when no such command is registered.
		/// </summary>
		public bool RunCommand(string name)
		{
			IMenuCommandService menuService = (IMenuCommandService)((IServiceProvider)this.package).GetService(typeof(IMenuCommandService));
			List<Type> types = new List<Type>(this.package.GetType().Assembly.GetTypes());
			types.Add(typeof(CommonModelingCommands));
			foreach (Type type in types)
			{
				FieldInfo field = type.GetField(name, BindingFlags.Public | BindingFlags.Static);
				if (field != null && field.FieldType == typeof(CommandID))
					return menuService.GlobalInvoke((CommandID)field.GetValue(null));
			}
			return false;
		}

		/// <summary>
		/// IVsRegisterEditors.RegisterEditor.
		/// </summary>
		public int RegisterEditor(ref Guid rguidEditor, IVsEditorFactory pVsPF, out uint pdwCookie)
		{
			this.editorFactories[rguidEditor] = pVsPF;
			pdwCookie = (uint)this.editorFactories.Count;
			return 0;
		}

		/// <summary>
		/// IVsUIShell.CreateToolWindow: a frame for the pane.
		/// </summary>
		public int CreateToolWindow(uint grfCTW, uint dwToolWindowId, object punkTool, ref Guid rclsidTool, ref Guid rguidPersistenceSlot, ref Guid rguidAutoActivate, Microsoft.VisualStudio.OLE.Interop.IServiceProvider psp, string pszCaption, int[] pfDefaultPosition, out IVsWindowFrame ppWindowFrame)
		{
			Frame frame = new Frame((ToolWindowPane)punkTool);
			this.frames.Add(frame);
			if (punkTool is ModelingWindowPane)
				this.Track((ModelingWindowPane)punkTool);
			ppWindowFrame = Automation.Of<IVsWindowFrame>(frame);
			return 0;
		}

		/// <summary>
		/// IToolboxService.AddToolboxItem: the toolbox keeps the item.
		/// </summary>
		public void AddToolboxItem(ToolboxItem toolboxItem, string category)
		{
			this.toolboxItems.Add(toolboxItem);
		}

		/// <summary>
		/// IToolboxService.GetSelectedToolboxItem.
		/// </summary>
		public ToolboxItem GetSelectedToolboxItem()
		{
			return this.selectedToolboxItem;
		}

		/// <summary>
		/// IToolboxService.SetSelectedToolboxItem.
		/// </summary>
		public void SetSelectedToolboxItem(ToolboxItem toolboxItem)
		{
			this.selectedToolboxItem = toolboxItem;
		}

		/// <summary>
		/// IToolboxService.SelectedToolboxItemUsed: the toolbox goes back to the pointer.
		/// </summary>
		public void SelectedToolboxItemUsed()
		{
			this.selectedToolboxItem = null;
		}

		/// <summary>
		/// A window whose selection changes becomes the current selection container.
		/// </summary>
		private void Track(ModelingWindowPane pane)
		{
			pane.SelectionChanged += delegate(object sender, EventArgs e)
			{
				this.currentSelectionContainer = sender;
				if (this.SelectionChanged != null)
					this.SelectionChanged(this, EventArgs.Empty);
			};
		}

		#endregion
	}

	/// <summary>
	/// The frame of a tool window (IVsWindowFrame); the host form shows the pane's window while the frame is shown.
	/// </summary>
	public class Frame
	{
		private ToolWindowPane pane;

		public Frame(ToolWindowPane pane)
		{
			this.pane = pane;
		}

		public ToolWindowPane Pane
		{
			get { return this.pane; }
		}

		public bool IsShown { get; private set; }

		public event EventHandler Shown;

		public int Show()
		{
			this.IsShown = true;
			if (this.Shown != null)
				this.Shown(this, EventArgs.Empty);
			return 0;
		}
	}
}
