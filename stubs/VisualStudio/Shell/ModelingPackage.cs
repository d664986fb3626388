// Stand-in for the Visual Studio shell's DSL Tools layer (Microsoft.VisualStudio.Modeling.Shell): the modeling package,
// its editor factory, document data and view, and the command set. No diagram is drawn: the document view is the
// selection container of the open model.
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

namespace Microsoft.VisualStudio.Modeling.Shell
{
	/// <summary>
	/// Marks a package as a DSL Tools editor.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public sealed class RegisterAsDslToolsEditorAttribute : Attribute
	{
	}

	/// <summary>
	/// Base of a DSL package: its tool windows and its toolbox items.
	/// </summary>
	public abstract class ModelingPackage : Package
	{
		/// <summary>
		/// Creates the package's tool window of the given type, so the shell has its frame.
		/// </summary>
		protected void AddToolWindow(Type toolWindowType)
		{
			this.FindToolWindow(toolWindowType, 0, true);
		}

		/// <summary>
		/// True while the shell is in design mode (not debugging).
		/// </summary>
		protected bool DesignTimeRunMode
		{
			get
			{
				DTE dte = this.GetService(typeof(DTE)) as DTE;
				return dte == null || dte.Mode == vsIDEMode.vsIDEModeDesign;
			}
		}

		/// <summary>
		/// Hands the package's toolbox items to the shell's toolbox, each on its tab.
		/// </summary>
		protected void SetupDynamicToolbox()
		{
			IToolboxService toolbox = (IToolboxService)this.GetService(typeof(IToolboxService));
			foreach (ModelingToolboxItem item in this.CreateToolboxItems())
			{
				toolbox.AddToolboxItem(item, item.TabName);
			}
		}

		protected abstract IList<ModelingToolboxItem> CreateToolboxItems();
	}

	/// <summary>
	/// The shell's view of the current document and selection (a host service).
	/// </summary>
	public interface IMonitorSelectionService
	{
		/// <summary>
		/// The document view of the active document window.
		/// </summary>
		object CurrentDocumentView { get; }

		/// <summary>
		/// The window whose selection is the current one (a ModelingWindowPane).
		/// </summary>
		object CurrentSelectionContainer { get; }

		event EventHandler SelectionChanged;

		event EventHandler DocumentWindowChanged;
	}

	/// <summary>
	/// A window that holds a selection of model elements and tells when it changes.
	/// </summary>
	public abstract class ModelingWindowPane : ToolWindowPane
	{
		private object[] selection = new object[0];

		protected ModelingWindowPane(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}

		public event EventHandler SelectionChanged;

		public object PrimarySelection
		{
			get { return this.selection.Length == 0 ? null : this.selection[0]; }
		}

		public void SelectObjects(uint count, object[] objects, uint flags)
		{
			this.selection = objects;
			if (this.SelectionChanged != null)
				this.SelectionChanged(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// Creates the document data and view of a model file.
	/// </summary>
	public abstract class ModelingEditorFactory : IVsEditorFactory
	{
		private IServiceProvider serviceProvider;

		protected ModelingEditorFactory(IServiceProvider serviceProvider)
		{
			this.serviceProvider = serviceProvider;
		}

		protected IServiceProvider ServiceProvider
		{
			get { return this.serviceProvider; }
		}

		/// <summary>
		/// Creates the document data and view of a file; the shell loads the data. The command UI context of the view is
		/// the factory's Guid.
		/// </summary>
		public int CreateEditorInstance(uint grfCreateDoc, string pszMkDocument, string pszPhysicalView, IVsHierarchy pvHier, uint itemid, IntPtr punkDocDataExisting, out IntPtr ppunkDocView, out IntPtr ppunkDocData, out string pbstrEditorCaption, out Guid pguidCmdUI, out int pgrfCDW)
		{
			ModelingDocData docData = this.CreateDocData(pszMkDocument);
			ppunkDocData = Marshal.GetIUnknownForObject(docData);
			ppunkDocView = Marshal.GetIUnknownForObject(this.CreateDocView(docData, pszPhysicalView, out pbstrEditorCaption));
			pguidCmdUI = this.GetType().GUID;
			pgrfCDW = 0;
			return 0;
		}

		public int MapLogicalView(ref Guid rguidLogicalView, out string pbstrPhysicalView)
		{
			pbstrPhysicalView = null;
			return 0;
		}

		public int SetSite(Microsoft.VisualStudio.OLE.Interop.IServiceProvider psp)
		{
			return 0;
		}

		public int Close()
		{
			return 0;
		}

		protected abstract ModelingDocData CreateDocData(string fileName);

		protected abstract ModelingDocView CreateDocView(ModelingDocData docData, string physicalView, out string editorCaption);
	}

	/// <summary>
	/// The document data of a model file: its Store, loaded and saved by the derived class, and its validation.
	/// </summary>
	public abstract class ModelingDocData
	{
		private IServiceProvider serviceProvider;
		private Store store;
		private ValidationController validationController = new ValidationController();

		protected ModelingDocData(IServiceProvider serviceProvider)
		{
			this.serviceProvider = serviceProvider;
		}

		public Store Store
		{
			get { return this.store; }
		}

		public string FileName { get; private set; }

		/// <summary>
		/// The root element of the loaded model.
		/// </summary>
		public ModelElement RootElement { get; protected set; }

		/// <summary>
		/// Runs validation on the model; its messages are those of the last run.
		/// </summary>
		public ValidationController ValidationController
		{
			get { return this.validationController; }
		}

		protected IServiceProvider ServiceProvider
		{
			get { return this.serviceProvider; }
		}

		/// <summary>
		/// Loads the file into a new Store over the package's services, then validates the model for opening.
		/// </summary>
		public int LoadDocData(string pszMkDocument)
		{
			this.store = new Store(this.serviceProvider);
			this.store.LoadDomainModels(new List<Type>(this.GetDomainModels()).ToArray());
			this.FileName = pszMkDocument;
			this.Load(pszMkDocument);
			this.validationController.Validate(this.store.DefaultPartition, ValidationCategories.Open);
			return 0;
		}

		public int SaveDocData(string pszMkDocument)
		{
			this.Save(pszMkDocument);
			this.FileName = pszMkDocument;
			return 0;
		}

		protected abstract IList<Type> GetDomainModels();

		protected abstract void Load(string fileName);

		protected abstract void Save(string fileName);
	}

	/// <summary>
	/// The view of a document; the stand-in draws no diagram, so its window only names the file. Its designer is the
	/// diagram's view the user's gestures go to.
	/// </summary>
	public abstract class ModelingDocView : ModelingWindowPane
	{
		private ModelingDocData docData;
		private Label window = new Label();
		private DiagramView designer;

		protected ModelingDocView(ModelingDocData docData, IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
			this.docData = docData;
		}

		public ModelingDocData DocData
		{
			get { return this.docData; }
		}

		/// <summary>
		/// The view of the document's diagram over the host's toolbox, made the diagram's active view; null while no
		/// diagram is loaded.
		/// </summary>
		public DiagramView CurrentDesigner
		{
			get
			{
				if (this.designer == null && this.docData.Store != null && this.docData.Store.ElementDirectory.FindElements<Diagram>().Count > 0)
				{
					this.designer = new DiagramView((IToolboxService)this.GetService(typeof(IToolboxService)));
					this.designer.Diagram = this.docData.Store.ElementDirectory.FindElements<Diagram>()[0];
				}
				return this.designer;
			}
		}

		public override IWin32Window Window
		{
			get
			{
				this.window.Text = this.docData.FileName;
				return this.window;
			}
		}
	}

	/// <summary>
	/// The standard commands of a DSL editor.
	/// </summary>
	public static class CommonModelingCommands
	{
		public static readonly CommandID ValidateModel = new CommandID(new Guid("5d5a2a40-3b9e-4b9a-9d4e-0d1c6a51d7e3"), 0x0001);
	}

	/// <summary>
	/// Registers a DSL package's menu commands, the standard validate and delete commands among them.
	/// </summary>
	public abstract class CommandSet
	{
		private IServiceProvider serviceProvider;

		protected CommandSet(IServiceProvider serviceProvider)
		{
			this.serviceProvider = serviceProvider;
		}

		protected IServiceProvider ServiceProvider
		{
			get { return this.serviceProvider; }
		}

		/// <summary>
		/// The document data of the active document window, if it is a model.
		/// </summary>
		protected ModelingDocData CurrentDocData
		{
			get
			{
				IMonitorSelectionService monitorSelection = (IMonitorSelectionService)this.serviceProvider.GetService(typeof(IMonitorSelectionService));
				ModelingDocView view = monitorSelection.CurrentDocumentView as ModelingDocView;
				return view == null ? null : view.DocData;
			}
		}

		public virtual void Initialize()
		{
			IMenuCommandService menuService = (IMenuCommandService)this.serviceProvider.GetService(typeof(IMenuCommandService));
			foreach (MenuCommand command in this.GetMenuCommands())
			{
				menuService.AddCommand(command);
			}
		}

		protected virtual IList<MenuCommand> GetMenuCommands()
		{
			List<MenuCommand> commands = new List<MenuCommand>();
			commands.Add(new MenuCommand(new EventHandler(this.OnMenuValidateModel), CommonModelingCommands.ValidateModel));
			commands.Add(new MenuCommand(new EventHandler(this.OnMenuDelete), StandardCommands.Delete));
			return commands;
		}

		/// <summary>
		/// Deletes the selected element, or the element of the selected shape, in one transaction; its delete
		/// propagation runs, and the selection moves to the diagram, as in Visual Studio (in another window it is emptied).
		/// </summary>
		private void OnMenuDelete(object sender, EventArgs e)
		{
			IMonitorSelectionService monitorSelection = (IMonitorSelectionService)this.serviceProvider.GetService(typeof(IMonitorSelectionService));
			ModelingWindowPane pane = monitorSelection.CurrentSelectionContainer as ModelingWindowPane;
			ModelElement element = pane == null ? null : pane.PrimarySelection as ModelElement;
			if (element is PresentationElement)
				element = ((PresentationElement)element).ModelElement;
			if (element == null || element.IsDeleted)
				return;
			using (Transaction transaction = element.Store.TransactionManager.BeginTransaction("Delete"))
			{
				element.Delete();
				transaction.Commit();
			}
			DiagramView designer = pane is ModelingDocView ? ((ModelingDocView)pane).CurrentDesigner : null;
			pane.SelectObjects(1, designer == null ? new object[0] : new object[] { designer.Diagram }, 0);
		}

		/// <summary>
		/// Validates the open model for the Menu category.
		/// </summary>
		private void OnMenuValidateModel(object sender, EventArgs e)
		{
			ModelingDocData docData = this.CurrentDocData;
			if (docData != null)
				docData.ValidationController.Validate(docData.Store.DefaultPartition, ValidationCategories.Menu);
		}
	}
}
