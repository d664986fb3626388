// Stand-in for the Visual Studio shell's DSL Tools layer (Microsoft.VisualStudio.Modeling.Shell): the model explorer,
// a tool window that shows the model of the active document as a tree, follows the store's changes and selects the
// element of a node the user picks.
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
				EventManagerDirectory events = view.DocData.Store.EventManagerDirectory;
				events.ElementAdded.Add(new EventHandler<ElementAddedEventArgs>(this.OnElementAdded));
				events.ElementDeleted.Add(new EventHandler<ElementDeletedEventArgs>(this.OnElementDeleted));
				events.ElementPropertyChanged.Add(new EventHandler<ElementPropertyChangedEventArgs>(this.OnElementPropertyChanged));
			}
		}

		/// <summary>
		/// A new embedding link puts a node for its child (with the child's own children) in its parent's folder.
		/// </summary>
		private void OnElementAdded(object sender, ElementAddedEventArgs e)
		{
			ElementLink link = e.ModelElement as ElementLink;
			DomainRelationshipInfo relationship = link == null ? null : link.GetDomainRelationship();
			if (relationship == null || link.IsDeleted || !relationship.IsEmbedding)
				return;
			DomainRoleInfo parentRole = relationship.DomainRoles[0];
			ModelElement child = link.GetRolePlayer(relationship.DomainRoles[1].Id);
			TreeNode parent = FindNode(this.tree.Nodes, link.GetRolePlayer(parentRole.Id));
			if (parent == null || FindNode(this.tree.Nodes, child) != null)
				return;
			TreeNode folder = null;
			foreach (TreeNode node in parent.Nodes)
			{
				if (node.Tag == null && node.Text == parentRole.PropertyName)
					folder = node;
			}
			if (folder == null)
			{
				folder = new TreeNode(parentRole.PropertyName);
				parent.Nodes.Add(folder);
			}
			folder.Nodes.Add(CreateNode(child));
		}

		/// <summary>
		/// A deleted element's node goes, and its folder with it when it is left empty.
		/// </summary>
		private void OnElementDeleted(object sender, ElementDeletedEventArgs e)
		{
			TreeNode node = FindNode(this.tree.Nodes, e.ModelElement);
			if (node == null)
				return;
			TreeNode folder = node.Parent;
			node.Remove();
			if (folder != null && folder.Tag == null && folder.Nodes.Count == 0)
				folder.Remove();
		}

		/// <summary>
		/// A renamed element's node shows the new name.
		/// </summary>
		private void OnElementPropertyChanged(object sender, ElementPropertyChangedEventArgs e)
		{
			TreeNode node = e.DomainProperty.IsElementName ? FindNode(this.tree.Nodes, e.ModelElement) : null;
			if (node != null)
				node.Text = SerializationUtilities.GetElementName(e.ModelElement);
		}

		private static TreeNode FindNode(TreeNodeCollection nodes, ModelElement element)
		{
			foreach (TreeNode node in nodes)
			{
				TreeNode found = node.Tag == element ? node : FindNode(node.Nodes, element);
				if (found != null)
					return found;
			}
			return null;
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
