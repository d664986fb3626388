/*
 * Edits a menu hierarchy that is kept as a serialized string property of the Sculpture model. The
 * constructor reads that string, and Load turns it into TreeView nodes, each holding its
 * MenuItemInfo in Tag. The editor controls write back into the selected node's MenuItemInfo
 * through UpdateNodeInfo. OK rebuilds the hierarchy from the tree order, serializes it and exposes
 * it through MenuInfoString. The _suspendControlEvents flag keeps control changes made by the code
 * itself from being written into the selected node.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;

using Norderio.Sculpture;
using Norderio.Sculpture.CommonHelpers;

namespace UIMold.CommandSet
{
  /// <summary>
  /// This form using in the Menu Manager Edit form for the UIMold.
  /// </summary>
  public partial class MenuManagerForm : Form {
    private SculptureModel _sculptureModel;
    /// <summary>
    /// Serialized menu with '&lt;' and '&gt;' replaced by '{' and '}'; it is read in the
    /// constructor and replaced when OK is clicked.
    /// </summary>
    private string _menuInfoString;
    /// <summary>
    /// Set while the code fills or clears the editor, so that the change events raised then leave
    /// node data untouched.
    /// </summary>
    private bool _suspendControlEvents = false;

    /// <summary>
    /// Create a Menu Manager Form instance
    /// </summary>
    /// <param name="sculptureModel">The Sculpture Model instance</param>
    public MenuManagerForm(SculptureModel sculptureModel) {
      InitializeComponent();

      _sculptureModel = sculptureModel;
      // Read here so that FillTree has the string to parse when Load runs.
      _menuInfoString = UIMold.Helpers.MoldHelper.GetPropertyValue(_sculptureModel, "MenuInfo");

      // Display and value are both Name, so EntityCbx.Text is the entity name that gets stored in
      // MenuItemInfo.EntityName.
      this.EntityCbx.DataSource = _sculptureModel.Entities;
      this.EntityCbx.DisplayMember = "Name";
      this.EntityCbx.ValueMember = "Name";
    }

    /// <summary>
    /// The menu information string for menu manager
    /// </summary>
    public string MenuInfoString {
      get { return _menuInfoString; }
      set { _menuInfoString = value; }
    }

    private void MenuManagerForm_Load(object sender, EventArgs e) {
      // Setting Checked fires Radio_CheckedChanged. FillTree then selects the root, which disables
      // the editor through AfterSelect.
      this.EntityRadio.Checked = true;
      FillTree();
    }

    private void MenuTrv_AfterSelect(object sender, TreeViewEventArgs e) {
      // The designer's root "Menu" node has no Tag, so selecting it clears and disables the
      // editor.
      if (e.Node.Tag == null) {
        EnableControls(false);
      } else {
        EnableControls(true);
        // Without this, setting ItemNameTxt.Text would fire UpdateNodeInfo and copy the previous
        // item's combo values into this item's info before they are loaded.
        _suspendControlEvents = true;
        MenuItemInfo info = e.Node.Tag as MenuItemInfo;
        this.ItemNameTxt.Text = info.Name;
        // An empty Url marks an entity/form item; any other value marks a URL item.
        if (string.IsNullOrEmpty(info.Url)) {
          this.EntityCbx.Text = info.EntityName;
          this.FormCbx.Text = info.Form;
          this.EntityRadio.Checked = true;
        } else {
          this.EntityCbx.SelectedIndex = -1;
          this.FormCbx.SelectedIndex = -1;
          this.UrlTxt.Text = info.Url;
          this.UrlRadio.Checked = true;
        }
        // Called directly because Checked may not change, so no event fires. EnableControls(true)
        // has just enabled both the group and the URL box, and only one of them should stay
        // enabled.
        Radio_CheckedChanged(null, null);
        _suspendControlEvents = false;
      }
    }

    private void Radio_CheckedChanged(object sender, EventArgs e) {
      if (this.EntityRadio.Checked) {
        this.EntityGrp.Enabled = true;
        this.UrlTxt.Enabled = false;
      } else {
        this.EntityGrp.Enabled = false;
        this.UrlTxt.Enabled = true;
      }
    }

    /// <summary>
    /// Shared handler for name text changes, name Leave, URL text changes and both combo
    /// selections.
    /// </summary>
    private void UpdateNodeInfo(object sender, EventArgs e) {
      if (this.MenuTrv.SelectedNode == null || _suspendControlEvents) return;
      if (this.MenuTrv.SelectedNode.Tag == null) return;

      this.MenuTrv.SelectedNode.Text = this.ItemNameTxt.Text;
      (this.MenuTrv.SelectedNode.Tag as MenuItemInfo).Name = this.ItemNameTxt.Text;
      // Entity mode and URL mode exclude each other, so the unused side is cleared. A cleared Url
      // is what AfterSelect reads as entity mode.
      if (this.EntityRadio.Checked) {
        (this.MenuTrv.SelectedNode.Tag as MenuItemInfo).EntityName = this.EntityCbx.Text;
        (this.MenuTrv.SelectedNode.Tag as MenuItemInfo).Form = this.FormCbx.Text;
        (this.MenuTrv.SelectedNode.Tag as MenuItemInfo).Url = string.Empty;
      } else {
        (this.MenuTrv.SelectedNode.Tag as MenuItemInfo).EntityName = string.Empty;
        (this.MenuTrv.SelectedNode.Tag as MenuItemInfo).Form = string.Empty;
        (this.MenuTrv.SelectedNode.Tag as MenuItemInfo).Url = this.UrlTxt.Text;
      }
    }

    private void OkBtn_Click(object sender, EventArgs e) {
      // A fresh untagged root whose children are the tag objects of the level-1 nodes, rebuilt in
      // tree order.
      MenuItemInfo menuInfo = new MenuItemInfo();
      foreach (TreeNode node in this.MenuTrv.Nodes[0].Nodes) {
        menuInfo.Childs.Add(GetMenuItemInfo(node));
      }
      _menuInfoString = SerializationHelper.Serialize(menuInfo);
      _menuInfoString = _menuInfoString.Replace('<', '{').Replace('>', '}');
      this.DialogResult = DialogResult.OK;
    }

    private void MenuFromEntitiesBtn_Click(object sender, EventArgs e) {
      foreach (Entity entity in _sculptureModel.Entities) {
        // Only the exact text "False" skips an entity; any other value, including empty, gets menu
        // items.
        if (UIMold.Helpers.MoldHelper.GetPropertyValue(entity, "IsManagedEntity") == "False") continue;

        // Matching is by node text, so repeated runs add only what is missing. For entity "Order",
        // the result is "Order" with children "Order List" and "Add Order". A renamed node is not
        // matched, so a new one is added.
        TreeNode entityNode = GetNode(entity.Name, this.MenuTrv.Nodes[0].Nodes);
        if (entityNode == null) {
          entityNode = new TreeNode(entity.Name);
          MenuItemInfo info = new MenuItemInfo();

          info.Name = entity.Name;
          entityNode.Tag = info;
          this.MenuTrv.Nodes[0].Nodes.Add(entityNode);
        }

        TreeNode subNode = GetNode(entity.Name + " List", entityNode.Nodes);
        if (subNode == null) {
          subNode = new TreeNode(entity.Name + " List");
          MenuItemInfo info = new MenuItemInfo();

          info.Name = entity.Name + " List";
          info.EntityName = entity.Name;
          info.Form = "List Form";
          subNode.Tag = info;
          entityNode.Nodes.Add(subNode);
        }

        subNode = GetNode("Add " + entity.Name, entityNode.Nodes);
        if (subNode == null) {
          subNode = new TreeNode("Add " + entity.Name);
          MenuItemInfo info = new MenuItemInfo();

          info.Name = "Add " + entity.Name;
          info.EntityName = entity.Name;
          info.Form = "Add Form";
          subNode.Tag = info;
          entityNode.Nodes.Add(subNode);
        }
      }

      this.MenuTrv.ExpandAll();
      this.MenuTrv.Focus();
    }

    private void DeleteMenuItemBtn_Click(object sender, EventArgs e) {
      if (this.MenuTrv.SelectedNode == null) return;
      // The root node cannot be removed.
      if (this.MenuTrv.SelectedNode.Level == 0) return;

      this.MenuTrv.SelectedNode.Remove();
    }

    private void AddMenuItemBtn_Click(object sender, EventArgs e) {
      if (this.MenuTrv.SelectedNode == null) return;

      TreeNode node = new TreeNode();
      node.Text = "Menu Item";
      MenuItemInfo info = new MenuItemInfo();
      info.Name = "Menu Item";
      node.Tag = info;

      // With a level-2 item selected, the new item becomes its sibling. Otherwise it becomes a
      // child of the selection, so selecting the root adds at level 1.
      if (this.MenuTrv.SelectedNode.Level == 2)
        this.MenuTrv.SelectedNode.Parent.Nodes.Add(node);
      else
        this.MenuTrv.SelectedNode.Nodes.Add(node);

      // Selecting the node fires AfterSelect, which loads its info into the editor before the name
      // is focused for typing.
      this.MenuTrv.SelectedNode = node;

      this.ItemNameTxt.Focus();
      this.ItemNameTxt.SelectAll();
    }

    private void MoveUpBtn_Click(object sender, EventArgs e) {
      if (this.MenuTrv.SelectedNode == null) return;
      if (this.MenuTrv.SelectedNode.Level == 0) return;

      TreeNode node = this.MenuTrv.SelectedNode;
      TreeNode parentNode = node.Parent;
      int index = node.Index;
      // In this example a level-2 node sits at index 0 under a parent at root index 3. It is moved
      // to root index 3, which pushes its parent to index 4. Level-1 nodes stop at the top.
      if (index > 0) {
        parentNode.Nodes.Remove(node);
        parentNode.Nodes.Insert(index - 1, node);
        this.MenuTrv.SelectedNode = node;
      } else {
        if (this.MenuTrv.SelectedNode.Level == 1)
          return;

        parentNode.Nodes.Remove(node);
        parentNode.Parent.Nodes.Insert(parentNode.Index, node);
        this.MenuTrv.SelectedNode = node;
      }
    }

    private void MoveDownBtn_Click(object sender, EventArgs e) {
      if (this.MenuTrv.SelectedNode == null) return;
      if (this.MenuTrv.SelectedNode.Level == 0) return;

      TreeNode node = this.MenuTrv.SelectedNode;
      TreeNode parentNode = node.Parent;
      int index = node.Index;
      // Mirrors MoveUp: a last child below level 1 moves to just after its parent, and level-1
      // nodes stop at the bottom.
      if (index < parentNode.Nodes.Count - 1) {
        parentNode.Nodes.Remove(node);
        parentNode.Nodes.Insert(index + 1, node);
        this.MenuTrv.SelectedNode = node;
      } else {
        if (this.MenuTrv.SelectedNode.Level == 1)
          return;

        parentNode.Nodes.Remove(node);
        parentNode.Parent.Nodes.Insert(parentNode.Index + 1, node);
        this.MenuTrv.SelectedNode = node;
      }
    }

    /// <summary>
    /// Searches direct children only and returns the first exact text match, or null if none.
    /// </summary>
    private TreeNode GetNode(string nodeName, TreeNodeCollection nodes) {
      foreach (TreeNode node in nodes) {
        if (node.Text == nodeName)
          return node;
      }
      return null;
    }

    /// <summary>
    /// Reuses the node's own tag object and refills Childs, so the data follows the current tree
    /// order. An untagged node adds a null entry to its parent.
    /// </summary>
    private MenuItemInfo GetMenuItemInfo(TreeNode node) {
      if (node.Tag == null) return null;

      MenuItemInfo returnInfo = node.Tag as MenuItemInfo;
      returnInfo.Childs.Clear();
      foreach (TreeNode subNode in node.Nodes) {
        returnInfo.Childs.Add(GetMenuItemInfo(subNode));
      }

      return returnInfo;
    }

    private void EnableControls(bool flag) {
      this.label1.Enabled =
      this.ItemNameTxt.Enabled =
      this.EntityRadio.Enabled =
      this.EntityGrp.Enabled =
      this.UrlRadio.Enabled =
      this.UrlTxt.Enabled = flag;

      // Clearing happens under suspension, so the emptied fields are not written into the selected
      // node's info.
      this._suspendControlEvents = true;
      this.ItemNameTxt.Text = string.Empty;
      this.EntityCbx.SelectedIndex = -1;
      this.FormCbx.SelectedIndex = -1;
      this.UrlTxt.Text = string.Empty;
      this._suspendControlEvents = false;
    }

    private void FillTree() {
      // With no stored menu, the tree keeps only the designer's root.
      if (string.IsNullOrEmpty(_menuInfoString)) return;

      // Reverses the bracket substitution done in OkBtn_Click before deserializing.
      MenuItemInfo mainMenuInfo = SerializationHelper.Deserialize(_menuInfoString.Replace('{', '<').Replace('}', '>'), typeof(MenuItemInfo)) as MenuItemInfo;

      this.MenuTrv.Nodes[0].Nodes.Clear();
      foreach (var item in mainMenuInfo.Childs) {
        this.MenuTrv.Nodes[0].Nodes.Add(GetNodeFromMenuInfo(item));
      }

      this.MenuTrv.ExpandAll();
      this.MenuTrv.SelectedNode = this.MenuTrv.Nodes[0];
      this.MenuTrv.Focus();
    }

    /// <summary>
    /// The Tag is the deserialized object itself, so edits in the form change it directly.
    /// </summary>
    private TreeNode GetNodeFromMenuInfo(MenuItemInfo subMenuInfo) {
      TreeNode node = new TreeNode();
      node.Text = subMenuInfo.Name;
      node.Tag = subMenuInfo;
      foreach (var item in subMenuInfo.Childs) {
        node.Nodes.Add(GetNodeFromMenuInfo(item));
      }

      return node;
    }
  }
}
