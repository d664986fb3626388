using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using global::DslEditorPowerToy.Controls;
using global::DslEditorPowerToy.Languages;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Shell;
using Norderio.Sculpture.CommonHelpers;
using Norderio.Sculpture.Controls;
using Norderio.Sculpture.MoldInterfaces;
using Norderio.Sculpture.SerializableTypes;

namespace Norderio.Sculpture.DslPackage.DslEditorPowerToy.Controls
{
	/// <summary>
	/// The Sculpture editor tool window. It follows the selection and shows, for the selected element, the hosted editors
	/// of this package, the selection-following controls of the model's molds (the one that focuses on the element's type
	/// in front), the element's mold properties, and the molds' toolbar commands.
	/// </summary>
	[Guid(Constants.SculptureDslEditorToolWindowId)]
	internal class SculptureDslEditorToolWindow : ToolWindowPane, ISelectionProvider
	{
		#region Fields

		private SplitContainer split = new SplitContainer();
		private ToolStrip toolBar = new ToolStrip();
		private TabControl editors = new TabControl();
		private SculpturePropertyGrid propertyGrid = new SculpturePropertyGrid();
		private IMonitorSelectionService monitorSelection;
		private List<IMonitorSelection> hostedEditors = new List<IMonitorSelection>();
		private List<TabPage> moldPages = new List<TabPage>();
		private SculptureModel moldsModel;
		private ModelElement selectedElement;

		#endregion

		#region Constructor

		public SculptureDslEditorToolWindow(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
			this.Caption = "Sculpture DSL Editor";
			this.split.Orientation = Orientation.Horizontal;
			this.split.Dock = DockStyle.Fill;
			this.toolBar.Dock = DockStyle.Top;
			this.editors.Dock = DockStyle.Fill;
			this.editors.ImageList = new ImageList();
			this.propertyGrid.Dock = DockStyle.Fill;
			this.split.Panel1.Controls.Add(this.editors);
			this.split.Panel1.Controls.Add(this.toolBar);
			this.split.Panel2.Controls.Add(this.propertyGrid);

			// Every type in this assembly carrying HostedEditorDefinitionAttribute directly
			// becomes a tab. It must derive from HostedEditorDefinitionBase and have a public
			// parameterless constructor, or the cast or CreateInstance throws.
			foreach (Type type in this.GetType().Assembly.GetTypes())
			{
				if (type.IsDefined(typeof(HostedEditorDefinitionAttribute), false))
					this.AddHostedEditor((HostedEditorDefinitionBase)Activator.CreateInstance(type));
			}

			this.monitorSelection = (IMonitorSelectionService)this.GetService(typeof(IMonitorSelectionService));
			this.monitorSelection.SelectionChanged += new EventHandler(this.OnSelectionChanged);
		}

		#endregion

		#region Properties

		/// <summary>
		/// The split container is the root of all of this pane's controls.
		/// </summary>
		public override IWin32Window Window
		{
			get { return this.split; }
		}

		/// <summary>
		/// The primary selection of the window whose selection is current.
		/// </summary>
		public object PrimarySelection
		{
			get
			{
				ModelingWindowPane container = this.monitorSelection.CurrentSelectionContainer as ModelingWindowPane;
				return container == null ? null : container.PrimarySelection;
			}
		}

		#endregion

		#region Methods

		private void AddHostedEditor(HostedEditorDefinitionBase definition)
		{
			TabPage page = new TabPage(definition.Caption);
			// The Id string both names the page and keys its image.
			page.Name = definition.Id.ToString();
			if (definition.Image != null)
			{
				this.editors.ImageList.Images.Add(page.Name, definition.Image);
				page.ImageKey = page.Name;
			}
			Control control = definition.Control;
			control.Dock = DockStyle.Fill;
			page.Controls.Add(control);
			this.editors.TabPages.Add(page);
			// Only controls that implement IMonitorSelection are told of selection changes.
			if (control is IMonitorSelection)
				this.hostedEditors.Add((IMonitorSelection)control);
		}

		private void OnSelectionChanged(object sender, EventArgs e)
		{
			// Any selection container that is not a ModelingDocView is treated as the explorer.
			SelectionChangeSource source = this.monitorSelection.CurrentSelectionContainer is ModelingDocView ? SelectionChangeSource.Diagram : SelectionChangeSource.Explorer;
			// Hosted editors are notified before the null check, so they hear of every change,
			// even when no model element is selected.
			foreach (IMonitorSelection editor in this.hostedEditors)
				editor.NotifySelectionChanged(this, source);

			this.selectedElement = ModelHelper.GetRepresentedElement(this.PrimarySelection);
			if (this.selectedElement == null)
			{
				this.propertyGrid.SelectedObject = null;
				return;
			}

			// The first SculptureModel in the store is taken as the model. Molds are rebuilt only
			// when the selection moves to a different model.
			SculptureModel model = this.selectedElement.Store.ElementDirectory.FindElements<SculptureModel>()[0];
			if (model != this.moldsModel)
				this.ShowMolds(model);

			ElementType? elementType = ModelElementHelper.GetElementType(this.selectedElement);
			foreach (TabPage page in this.moldPages)
			{
				ISelectionMonitor monitor = (ISelectionMonitor)page.Tag;
				monitor.NotifySelectionChanged(this.selectedElement);
				// If several monitors focus on this type, the last one in the list ends up in
				// front.
				if (elementType != null && monitor.FocusOn == elementType)
					this.editors.SelectedTab = page;
			}
			this.propertyGrid.SelectedObject = new DynamicPropertyCollection(this.selectedElement);
		}

		/// <summary>
		/// Replaces the mold controls and toolbar commands with those of the given model's molds.
		/// </summary>
		private void ShowMolds(SculptureModel model)
		{
			this.moldsModel = model;
			// Only mold pages are removed; the hosted editors' pages stay. Every toolbar item
			// comes from a mold, so the toolbar is cleared completely.
			foreach (TabPage page in this.moldPages)
				this.editors.TabPages.Remove(page);
			this.moldPages.Clear();
			this.toolBar.Items.Clear();

			foreach (Type monitorType in model.SelectionMonitorTypes)
			{
				// Each monitor type must implement ISelectionMonitor, derive from Control, and
				// have a parameterless constructor.
				ISelectionMonitor monitor = (ISelectionMonitor)Activator.CreateInstance(monitorType);
				TabPage page = new TabPage(monitor.Title);
				page.Tag = monitor;
				((Control)monitor).Dock = DockStyle.Fill;
				page.Controls.Add((Control)monitor);
				this.editors.TabPages.Add(page);
				this.moldPages.Add(page);
			}
			foreach (ToolBarCommandSet commandSet in model.ToolBarCommandSets)
			{
				foreach (ToolBarCommand command in commandSet.GetToolBarCommandSet())
				{
					ToolStripButton button = new ToolStripButton(command.Text, command.Image);
					button.Tag = command;
					button.Click += new EventHandler(this.OnToolBarCommandClick);
					this.toolBar.Items.Add(button);
				}
			}
		}

		/// <summary>
		/// Runs a mold's toolbar command on the selected element.
		/// </summary>
		private void OnToolBarCommandClick(object sender, EventArgs e)
		{
			// Clicks made while no element is selected do nothing.
			if (this.selectedElement != null)
				((ToolBarCommand)((ToolStripButton)sender).Tag).Click(sender, new ModelElementEventArgs(this.selectedElement));
		}

		#endregion
	}
}
