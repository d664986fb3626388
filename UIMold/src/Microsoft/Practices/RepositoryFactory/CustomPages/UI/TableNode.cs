/*
 * Tree node for a schema table, labelled with the table's full name and holding the table in Tag.
 */
using System.Windows.Forms;
using Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base;

namespace Microsoft.Practices.RepositoryFactory.CustomPages.UI
{
    public class TableNode : TreeNode
    {
        public TableNode(Table table)
        {
            // A null table throws here, because FullName is read first.
            Text = table.FullName;
            // Keeps the Table so it can be read back from the node.
            Tag = table;
            ImageIndex = 5;
            SelectedImageIndex = 5;
        }
    }
}
