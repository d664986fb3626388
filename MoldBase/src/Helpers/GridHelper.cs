using System;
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

        /// <summary>
        /// Lets the type column keep a type name typed into its cell that is not in its items: the name is added to them.
        /// Mono's grid throws when the items change while its editing box selects nothing, so the box selects the name first.
        /// </summary>
        public static void KeepTypedTypes(DataGridView grid, DataGridViewComboBoxColumn typeColumn)
        {
            grid.CellValidating += delegate(object sender, DataGridViewCellValidatingEventArgs e)
            {
                string typeName = e.FormattedValue as string;
                if (e.ColumnIndex != typeColumn.Index || string.IsNullOrEmpty(typeName) || typeColumn.Items.Contains(typeName)) return;
                ComboBox combo = grid.EditingControl as ComboBox;
                if (combo != null) combo.SelectedIndex = combo.Items.Add(typeName);
                typeColumn.Items.Add(typeName);
            };
        }

        /// <summary>
        /// The name an existing row held when its name cell starts to be edited; null for another cell or the new row.
        /// </summary>
        public static string NameBeforeEdit(DataGridView grid, DataGridViewColumn nameColumn, DataGridViewCellCancelEventArgs e)
        {
            if (e.ColumnIndex != nameColumn.Index || grid.Rows[e.RowIndex].IsNewRow) return null;
            return Convert.ToString(grid.Rows[e.RowIndex].Cells[nameColumn.Index].Value);
        }

        /// <summary>
        /// The name now in the row's name cell when e reports a change of that cell; null for any other event.
        /// </summary>
        public static string EditedName(DataGridView grid, DataGridViewColumn nameColumn, EventArgs e)
        {
            DataGridViewCellEventArgs cell = e as DataGridViewCellEventArgs;
            if (cell == null || cell.RowIndex < 0 || cell.ColumnIndex != nameColumn.Index) return null;
            return Convert.ToString(grid.Rows[cell.RowIndex].Cells[nameColumn.Index].Value);
        }
    }
}
