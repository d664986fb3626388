/*
 * Tree node that shows a given label with a fixed image and no attached object.
 */
using System.Windows.Forms;

namespace Microsoft.Practices.RepositoryFactory.CustomPages.UI
{
    public class DataBaseNode : TreeNode
    {
        public DataBaseNode(string text)
        {
            Text = text;
            Tag = null;
            ImageIndex = 7;
            // Same index when selected, so the icon stays unchanged.
            SelectedImageIndex = 7;
            
        }
    }
}
