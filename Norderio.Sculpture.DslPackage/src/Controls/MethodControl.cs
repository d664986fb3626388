/*
 * Edits a collection of Method model elements in a three-column grid bound to a DataTable, and
 * writes each grid change back to the modeling Store in one transaction. Setting Methods fills the
 * table from the model while grid events are suspended. After that, user edits, added rows and
 * deleted rows reach RefreshModel, which renames, creates, updates and removes Methods by matching
 * rows on their name. CellBeginEdit records the old name so that a later name change becomes a
 * rename. Selecting a row hands that Method's parameters to a separate ParameterControl, which the
 * host must assign before Methods is set to null or a row is selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Norderio.Sculpture.DslPackage.Forms;
using EnvDTE80;

namespace Norderio.Sculpture.DslPackage.Controls
{
    public class MethodControl : UserControl
    {
        /// <summary>
        /// The model collection being edited; setting Methods to null leaves the previous
        /// collection here.
        /// </summary>
        private LinkedElementCollection<Method> _methods;
        /// <summary>
        /// Opens the transactions and creates new Method elements; while it is null, RefreshModel
        /// writes nothing to the model.
        /// </summary>
        private Store _store;
        /// <summary>
        /// Shows the selected Method's parameters; it is used without a null check in the Methods
        /// setter and in SelectionChanged.
        /// </summary>
        private ParameterControl _parameterControl;
        /// <summary>
        /// Passed to the locator form opened by the copy button.
        /// </summary>
        private RepositoryModel _repositoryModel;

        private DataGridView _methodsGrd;
        private ToolStrip toolStrip1;
        private ToolStripLabel TitleLbl;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton deleteToolStripButton;
        private DataGridViewTextBoxColumn ReturnTypeCol;
        private DataGridViewTextBoxColumn NameCol;
        private DataGridViewTextBoxColumn CommentCol;
        private ToolStripButton copyToolStripButton;

        // Fields
        private DataTable _dataTable = new DataTable();
        private bool _suspendGridEvents = false;
        /// <summary>
        /// Name the name cell held when its edit began; null when the edit is on another column or
        /// on the new-row placeholder; the next RefreshModel reads it and then resets it.
        /// </summary>
        private string _renamedFrom = null;

        private IContainer components = null;

        public MethodControl()
        {
            InitializeComponent();
            // Adds the DataTable columns that the grid columns' DataPropertyName values point to,
            // before the grid is bound to the table.
            PrepareTable();

            // Binding fills the grid and raises cell events, so they are ignored until binding
            // finishes.
            _suspendGridEvents = true;
            _methodsGrd.DataSource = _dataTable;
            _suspendGridEvents = false;
        }

        #region Property Methods
        public string Title
        {
            get { return TitleLbl.Text; }
            set { TitleLbl.Text = value; }
        }

        public LinkedElementCollection<Method> Methods
        {
            get { return _methods; }
            set
            {
                // A null collection disables editing and clears the parameter panel.
                if (value == null)
                {
                    // Only the table and the controls are cleared here; _methods still refers to
                    // the earlier collection.
                    _dataTable.Clear();
                    _methodsGrd.Enabled = false;
                    TitleLbl.Text = "No Items Selected ...";
                    toolStrip1.Enabled = false;
                    _parameterControl.Parameters = null;
                }
                else
                {
                    _methods = value;
                    _methodsGrd.Enabled = true;
                    toolStrip1.Enabled = true;

                    _suspendGridEvents = true;
                    FillTable();
                    _suspendGridEvents = false;
                }
            }
        }

        public Store Store
        {
            get { return _store; }
            set { _store = value; }
        }

        public ParameterControl ParameterControl
        {
            set { _parameterControl = value; }
        }

        public RepositoryModel RepositoryModel
        {
            set
            {
                _repositoryModel = value;
                // The copy button stays hidden until a repository is supplied.
                copyToolStripButton.Visible = true;
            }
        }
        #endregion

        #region Event Handlers
        private void RefreshModel(object sender, EventArgs e)
        {
            // FillTable and data binding raise CellValueChanged for every cell they write, so this
            // flag keeps a half-filled table from being written back to the model.
            if (_suspendGridEvents) return;
            if (_methods == null || _store == null) return;

            // Renames, creations, updates and removals are committed together, and only after
            // RemoveDeleted returns.
            using (Transaction t = _store.TransactionManager.BeginTransaction())
            {
                // An edited name cell renames the Method it held before the edit, so its data stays.
                DataGridViewCellEventArgs cellArgs = e as DataGridViewCellEventArgs;
                // Example: the user edits "Load" to "Fetch". CellBeginEdit stored "Load",
                // GetMethod("Load") finds the Method and GetMethod("Fetch") is null, so the Method
                // is renamed and the loop below updates it instead of creating a new one. If
                // "Fetch" already exists, the rename is skipped, that Method takes the row's
                // values, and RemoveDeleted drops "Load".
                if (cellArgs != null && cellArgs.RowIndex >= 0 && cellArgs.ColumnIndex >= 0 && _renamedFrom != null
                    && _methodsGrd.Columns[cellArgs.ColumnIndex].Name == "NameCol")
                {
                    Method renamed = GetMethod(_renamedFrom);
                    object newName = _methodsGrd.Rows[cellArgs.RowIndex].Cells["NameCol"].Value;
                    if (renamed != null && newName != null && newName.ToString() != string.Empty && GetMethod(newName.ToString()) == null)
                        renamed.Name = newName.ToString();
                }
                // Reset so that a later event on another column cannot reuse a stale name.
                _renamedFrom = null;

                foreach (DataGridViewRow row in _methodsGrd.Rows)
                {
                    // Rows without a name, including the new-row placeholder, are never created in
                    // the model.
                    if (row.Cells["NameCol"].Value == null) continue; // Skip new row
                    if (row.Cells["NameCol"].Value.ToString() == string.Empty) continue;

                    // Rows are matched to the model only by name. A name edit has already renamed
                    // its Method above. With duplicate names, every row updates the first match,
                    // and the last row's values win.
                    Method item = GetMethod(row.Cells["NameCol"].Value.ToString());
                    if (item == null)
                    {
                        // A row whose name matches no Method becomes a new element, created by the
                        // store and appended to the collection.
                        item = _store.ElementFactory.CreateElement(Method.DomainClassId) as Method;
                        item.Name = row.Cells["NameCol"].Value.ToString();
                        _methods.Add(item);
                    }

                    // An empty bound cell holds DBNull, whose ToString gives an empty string.
                    item.ReturnValue = row.Cells["ReturnTypeCol"].Value.ToString();
                    item.Comments = row.Cells["CommentCol"].Value.ToString();
                }

                // Removals run inside the same transaction as the adds and updates, so the whole
                // grid state commits as one unit.
                RemoveDeleted();
                t.Commit();
            }
        }

        /// <summary>
        /// Runs before the edit is applied, so the cell still holds the old name; header cells,
        /// other columns and the new-row placeholder leave _renamedFrom null.
        /// </summary>
        private void _methodsGrd_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            _renamedFrom = null;
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || _methodsGrd.Rows[e.RowIndex].IsNewRow) return;
            if (_methodsGrd.Columns[e.ColumnIndex].Name != "NameCol") return;
            object value = _methodsGrd.Rows[e.RowIndex].Cells["NameCol"].Value;
            _renamedFrom = value == null ? null : value.ToString();
        }

        /// <summary>
        /// MultiSelect is off, so at most one row is selected. The Method is looked up by the row's
        /// name. If no Method has that name yet, the title changes but the panel keeps its earlier
        /// parameters.
        /// </summary>
        private void _methodsGrd_SelectionChanged(object sender, EventArgs e)
        {
            if (_methodsGrd.SelectedRows.Count > 0)
            {
                if (!_methodsGrd.SelectedRows[0].IsNewRow)
                {
                    _parameterControl.Title = "Parameters of [" + _methodsGrd.SelectedRows[0].Cells["NameCol"].Value.ToString() + "]";
                    Method currentMethod = GetMethod(_methodsGrd.SelectedRows[0].Cells["NameCol"].Value.ToString());
                    if (currentMethod != null)
                    {
                        _parameterControl.Store = currentMethod.Store;
                        _parameterControl.Parameters = currentMethod.Parameters;
                    }
                    return;
                }
            }
            // With no selection, or with the new-row placeholder selected, the parameter panel is
            // cleared.
            _parameterControl.Parameters = null;
        }

        /// <summary>
        /// Deletes only the selected data row; the new-row placeholder cannot be deleted.
        /// </summary>
        private void deleteToolStripButton_Click(object sender, EventArgs e)
        {
            if (_methodsGrd.SelectedRows.Count > 0)
            {
                if (!_methodsGrd.SelectedRows[0].IsNewRow)
                {
                    _methodsGrd.Rows.Remove(_methodsGrd.SelectedRows[0]);
                    // Removing a row from code does not raise UserDeletedRow, so the model has to
                    // be refreshed here.
                    RefreshModel(sender, e);
                }
            }
        }

        /// <summary>
        /// Methods chosen in the locator form are added to this collection in one transaction
        /// opened on the Store property.
        /// </summary>
        private void copyToolStripButton_Click(object sender, EventArgs e)
        {
            MethodsLocatorForm locatorForm = new MethodsLocatorForm();
            locatorForm.RepositoryModel = _repositoryModel;

            if (locatorForm.ShowDialog() == DialogResult.OK)
            {
                using (Transaction t = Store.TransactionManager.BeginTransaction())
                {
                    foreach (Method newMethod in locatorForm.Methods)
                        _methods.Add(newMethod);
                    t.Commit();
                }

                // The grid is rebuilt from the model so the copied Methods appear, without echoing
                // them back through RefreshModel.
                _suspendGridEvents = true;
                FillTable();
                _suspendGridEvents = false;
            }
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Every column is a string column, and the names must match the grid columns'
        /// DataPropertyName values.
        /// </summary>
        private void PrepareTable()
        {
            _dataTable.Columns.Add("ReturnType");
            _dataTable.Columns.Add("Name");
            _dataTable.Columns.Add("Comment");
        }

        /// <summary>
        /// Rebuilds the table in collection order. Callers set _suspendGridEvents around it so the
        /// refill is not written back to the model.
        /// </summary>
        private void FillTable()
        {
            _dataTable.Clear();
            foreach (Method item in _methods)
            {
                DataRow row = _dataTable.NewRow();
                row["ReturnType"] = item.ReturnValue;
                row["Name"] = item.Name;
                row["Comment"] = item.Comments;
                _dataTable.Rows.Add(row);
            }
        }

        /// <summary>
        /// Linear search with a case-sensitive string comparison; returns the first match, or null
        /// when no Method has the name.
        /// </summary>
        private Method GetMethod(string methodName)
        {
            foreach (Method item in _methods)
                if (item.Name == methodName) return item;
            return null;
        }

        /// <summary>
        /// Example: the rows hold "Load" and "Save" while the model holds Load, Save and Delete.
        /// The first pass removes Delete and recurses, and the second pass finds nothing to remove.
        /// </summary>
        private void RemoveDeleted()
        {
            // The collection cannot change while it is being enumerated, so each call removes at
            // most one Method and then restarts with a fresh enumeration. Recursion depth equals
            // the number of removed items.
            foreach (Method item in _methods)
                if (!IsExist(item.Name))
                {
                    _methods.Remove(item);
                    RemoveDeleted();
                    break;
                }
        }

        /// <summary>
        /// Compares each row's name cell text with the given name; a Method counts as present if
        /// any data row holds its name.
        /// </summary>
        private bool IsExist(string methodName)
        {
            // The new-row placeholder never counts as an existing method.
            foreach (DataGridViewRow row in _methodsGrd.Rows)
            {
                if (!row.IsNewRow && row.Cells["NameCol"].Value != null)
                    if (row.Cells["NameCol"].Value.ToString() == methodName)
                        return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Disposes the designer container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Designer layout: it wires UserAddedRow, UserDeletedRow and CellValueChanged to
        /// RefreshModel, limits names to 50 characters, and starts with the copy button hidden.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this._methodsGrd = new DataGridView();
            this.ReturnTypeCol = new DataGridViewTextBoxColumn();
            this.NameCol = new DataGridViewTextBoxColumn();
            this.CommentCol = new DataGridViewTextBoxColumn();
            this.toolStrip1 = new ToolStrip();
            this.TitleLbl = new ToolStripLabel();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.deleteToolStripButton = new ToolStripButton();
            this.copyToolStripButton = new ToolStripButton();
            ((ISupportInitialize)(this._methodsGrd)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _methodsGrd
            // 
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this._methodsGrd.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this._methodsGrd.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._methodsGrd.BackgroundColor = Color.White;
            this._methodsGrd.BorderStyle = BorderStyle.Fixed3D;
            this._methodsGrd.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this._methodsGrd.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._methodsGrd.Columns.AddRange(new DataGridViewColumn[] {
                this.ReturnTypeCol,
                this.NameCol,
                this.CommentCol});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Tahoma", 8F);
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this._methodsGrd.DefaultCellStyle = dataGridViewCellStyle2;
            this._methodsGrd.GridColor = Color.WhiteSmoke;
            this._methodsGrd.Location = new Point(0, 25);
            this._methodsGrd.MultiSelect = false;
            this._methodsGrd.Name = "_methodsGrd";
            this._methodsGrd.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this._methodsGrd.RowHeadersVisible = false;
            this._methodsGrd.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this._methodsGrd.Size = new Size(641, 160);
            this._methodsGrd.TabIndex = 0;
            this._methodsGrd.UserAddedRow += new DataGridViewRowEventHandler(this.RefreshModel);
            this._methodsGrd.UserDeletedRow += new DataGridViewRowEventHandler(this.RefreshModel);
            this._methodsGrd.CellValueChanged += new DataGridViewCellEventHandler(this.RefreshModel);
            this._methodsGrd.CellBeginEdit += new DataGridViewCellCancelEventHandler(this._methodsGrd_CellBeginEdit);
            this._methodsGrd.SelectionChanged += new EventHandler(this._methodsGrd_SelectionChanged);
            // 
            // ReturnTypeCol
            // 
            this.ReturnTypeCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.ReturnTypeCol.DataPropertyName = "ReturnType";
            this.ReturnTypeCol.HeaderText = "Return Type";
            this.ReturnTypeCol.Name = "ReturnTypeCol";
            this.ReturnTypeCol.Width = 150;
            // 
            // NameCol
            // 
            this.NameCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.NameCol.DataPropertyName = "Name";
            this.NameCol.HeaderText = "Method Name";
            this.NameCol.MaxInputLength = 50;
            this.NameCol.Name = "NameCol";
            this.NameCol.Width = 150;
            // 
            // CommentCol
            // 
            this.CommentCol.DataPropertyName = "Comment";
            this.CommentCol.HeaderText = "Comment";
            this.CommentCol.Name = "CommentCol";
            this.CommentCol.Width = 200;
            // 
            // toolStrip1
            // 
            this.toolStrip1.AllowMerge = false;
            this.toolStrip1.BackColor = Color.Transparent;
            this.toolStrip1.CanOverflow = false;
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.TitleLbl,
                this.toolStripSeparator1,
                this.deleteToolStripButton,
                this.copyToolStripButton});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = ToolStripRenderMode.System;
            this.toolStrip1.Size = new Size(641, 25);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // TitleLbl
            // 
            this.TitleLbl.Name = "TitleLbl";
            this.TitleLbl.Size = new Size(126, 22);
            this.TitleLbl.Text = "Business Components ...";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // deleteToolStripButton
            // 
            this.deleteToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.deleteToolStripButton.Image = VSPackage.DeleteItem;
            this.deleteToolStripButton.ImageTransparentColor = Color.Magenta;
            this.deleteToolStripButton.Name = "deleteToolStripButton";
            this.deleteToolStripButton.Size = new Size(23, 22);
            this.deleteToolStripButton.Text = "&Delete";
            this.deleteToolStripButton.Click += new EventHandler(this.deleteToolStripButton_Click);
            // 
            // copyToolStripButton
            // 
            this.copyToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.copyToolStripButton.Image = VSPackage.copyToolStrip;
            this.copyToolStripButton.ImageTransparentColor = Color.Magenta;
            this.copyToolStripButton.Name = "copyToolStripButton";
            this.copyToolStripButton.Size = new Size(23, 22);
            this.copyToolStripButton.Text = "&Copy";
            this.copyToolStripButton.Visible = false;
            this.copyToolStripButton.Click += new EventHandler(this.copyToolStripButton_Click);
            // 
            // MethodControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this._methodsGrd);
            this.Name = "MethodControl";
            this.Size = new Size(641, 185);
            ((ISupportInitialize)(this._methodsGrd)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
