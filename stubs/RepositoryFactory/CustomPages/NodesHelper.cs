// Stand-in for the Repository Factory's wizard pages: the validator contract and the check-box tree helpers.
using System.Windows.Forms;

namespace Microsoft.Practices.RepositoryFactory.CustomPages.Validators
{
    public interface IValidator
    {
        bool IsValid();
    }
}

namespace Microsoft.Practices.RepositoryFactory.CustomPages.Helpers
{
    public static class NodesHelper
    {
        /// <summary>
        /// True when another node beside this one is checked.
        /// </summary>
        public static bool AreSiblingNodesChecked(TreeNode node)
        {
            TreeNodeCollection siblings = node.Parent != null ? node.Parent.Nodes : node.TreeView.Nodes;
            foreach (TreeNode sibling in siblings)
            {
                if (sibling != node && sibling.Checked)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Checks or unchecks every node below this one.
        /// </summary>
        public static void CheckNodes(TreeNode node, bool check)
        {
            foreach (TreeNode child in node.Nodes)
            {
                child.Checked = check;
                CheckNodes(child, check);
            }
        }

        /// <summary>
        /// A node checked by code checks its parent too, so a checked node never hangs under an unchecked one.
        /// </summary>
        public static void VerifyParent(TreeViewEventArgs e)
        {
            if (e.Node.Checked && e.Node.Parent != null && !e.Node.Parent.Checked)
                e.Node.Parent.Checked = true;
        }
    }
}
