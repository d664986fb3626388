/*
 * Tree node that shows a given label with a fixed image and no attached object.
 */
using System.Windows.Forms;

namespace Microsoft.Practices.RepositoryFactory.CustomPages.UI
{
    public class FolderNode : TreeNode
    {
        public FolderNode(string text)
        {
            Text = text;
            Tag = null;
            ImageIndex = 6;
            // Same index when selected, so the icon stays unchanged.
            SelectedImageIndex = 6;
            
        }
    }
}
