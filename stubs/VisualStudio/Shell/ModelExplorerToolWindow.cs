// Stand-in for the Visual Studio shell's DSL Tools layer (Microsoft.VisualStudio.Modeling.Shell): the model explorer,
// a tool window that shows the model of the active document as a tree and selects the element of a node the user picks.
using System;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;

namespace Microsoft.VisualStudio.Modeling.Shell
{
	public abstract class ModelExplorerToolWindow : ModelingWindowPane
	{
		private TreeView tree = new TreeView();
		private IMonitorSelectionService monitorSelection;

		protected ModelExplorerToolWindow(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
			this.monitorSelection = (IMonitorSelectionService)this.GetService(typeof(IMonitorSelectionService));
			this.monitorSelection.DocumentWindowChanged += new EventHandler(this.OnDocumentWindowChanged);
			this.tree.AfterSelect += new TreeViewEventHandler(this.OnAfterSelect);
		}

		public override IWin32Window Window
		{
			get { return this.tree; }
		}

		private void OnDocumentWindowChanged(object sender, EventArgs e)
		{
			this.tree.Nodes.Clear();
			ModelingDocView view = this.monitorSelection.CurrentDocumentView as ModelingDocView;
			if (view != null && view.DocData.RootElement != null)
			{
				TreeNode root = CreateNode(view.DocData.RootElement);
				this.tree.Nodes.Add(root);
				root.Expand();
			}
		}

		/// <summary>
		/// A node for the element, with one folder node for each of its embedding roles that holds elements.
		/// </summary>
		private static TreeNode CreateNode(ModelElement element)
		{
			TreeNode node = new TreeNode(SerializationUtilities.GetElementName(element));
			node.Tag = element;
			foreach (DomainRoleInfo role in element.GetDomainClass().AllDomainRolesPlayed)
			{
				if (!role.IsEmbedding)
					continue;
				TreeNode folder = new TreeNode(role.PropertyName);
				foreach (ModelElement child in DomainRoleInfo.GetLinkedElements(element, role.Id))
				{
					folder.Nodes.Add(CreateNode(child));
				}
				if (folder.Nodes.Count > 0)
					node.Nodes.Add(folder);
			}
			return node;
		}

		private void OnAfterSelect(object sender, TreeViewEventArgs e)
		{
			if (e.Action != TreeViewAction.Unknown && e.Node.Tag != null)
				this.SelectObjects(1, new object[] { e.Node.Tag }, 0);
		}
	}
}
