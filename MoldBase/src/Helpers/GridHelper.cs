using System.Data;
using System.Windows.Forms;

namespace MoldBase.Helpers
{
    /// <summary>
    /// Fills a selection control's grid from its table. Mono's grid mishandles the new row of a bound table (it
    /// hides the last row, adds blank rows, throws when the new row is committed) and opens no list over a bound
    /// types list, so the grid and the type names are filled unbound from the tables.
    /// </summary>
    public static class GridHelper
    {
        /// <summary>
        /// Puts each TypeName of the types table into the type column's items, then each row of the table into the grid.
        /// </summary>
        public static void Fill(DataGridView grid, DataTable table, DataGridViewComboBoxColumn typeColumn, DataTable types)
        {
            typeColumn.Items.Clear();
            foreach (DataRow type in types.Rows)
                typeColumn.Items.Add(type["TypeName"]);
            grid.Rows.Clear();
            foreach (DataRow row in table.Rows)
                grid.Rows.Add(row.ItemArray);
        }
    }
}
