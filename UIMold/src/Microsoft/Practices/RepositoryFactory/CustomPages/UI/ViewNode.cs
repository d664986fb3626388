/*
 * Tree node for a schema view, labelled with the view's full name and holding the view in Tag.
 */
using System.Windows.Forms;
using Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base;
using View = Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.View;

namespace Microsoft.Practices.RepositoryFactory.CustomPages.UI
{
    public class ViewNode : TreeNode
    {
        public ViewNode(View view)
        {
            Text = view.FullName;
            // Keeps the View so it can be read back from the node.
            Tag = view;
            ImageIndex = 0;
            SelectedImageIndex = 0;
        }
    }
}
