/*
 * A WinForms panel that shows the parameters of the selected custom method in a grid and writes
 * grid edits back to the model. A selection change refills two tables, one of parameter rows and
 * one of type choices, then loads the grid from them while change events are suppressed. After
 * that, each user add, delete or cell change runs one transaction that renames, creates or updates
 * parameters by name and removes parameters with no matching row. CellBeginEdit must record a
 * cell's old name before RefreshModel runs, so that a name edit can rename the parameter instead
 * of replacing it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using Microsoft.VisualStudio.Modeling;
using System.Windows.Forms;
using MoldBase;
using MoldBase.Helpers;
using Norderio.Sculpture.MoldInterfaces;
using Norderio.Sculpture;
using Norderio.Sculpture.SerializableTypes;
using MoldBase.Editors;

namespace MoldBase.EditorControls
{
    public class CustomMethodControl : UserControl, ISelectionMonitor
    {
        public CustomMethodControl()
        {
            InitializeComponent();
            // All three user edit events go to RefreshModel, which resyncs the whole parameter
            // list rather than only the changed row.
            _parametersGrd.UserAddedRow += new DataGridViewRowEventHandler(RefreshModel);
            _parametersGrd.UserDeletedRow += new DataGridViewRowEventHandler(RefreshModel);
            _parametersGrd.CellValueChanged += new DataGridViewCellEventHandler(RefreshModel);
            _parametersGrd.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(_parametersGrd_EditingControlShowing);
            _parametersGrd.DataError += new DataGridViewDataErrorEventHandler(_parametersGrd_DataError);
            GridHelper.KeepTypedTypes(_parametersGrd, TypeCol);
            _parametersGrd.CellBeginEdit += new DataGridViewCellCancelEventHandler(_parametersGrd_CellBeginEdit);
            // The columns are added once here, before any FillTable call needs them; adding them a
            // second time would throw on the duplicate names.
            PrepareTable();
        }        

        private DataTable _dataTable = new DataTable();
        /// <summary>
        /// True while the control fills or clears the grid itself, so RefreshModel ignores the
        /// events those changes raise.
        /// </summary>
        bool _suspendGridEvents = false;
        CustomMethod _currentMethod = null;
        DataTable _typesDt = new DataTable();
        /// <summary>
        /// Set by CellBeginEdit to the name a cell held when its edit began, and cleared at each
        /// RefreshModel.
        /// </summary>
        string _renamedFrom = null;
        public string Title
        {
            get { return "Custom Method"; }
        }
        #region ISelectionMonitor Members
        
        public ElementType? FocusOn
        {
            get { return ElementType.CustomMethod; }
        }

        public void NotifySelectionChanged(ModelElement element)
        {
            if (element is CustomMethod)
            {                
                _currentMethod = element as CustomMethod;
                _parametersGrd.Enabled = true;
                toolStrip1.Enabled = true;
                TitleLbl.Text = "Parameters of [" + _currentMethod.Name +"]";
                // Set before the fill so that CellValueChanged events raised while loading rows do
                // not write back into the model.
                _suspendGridEvents = true;

                // Mono's grid mishandles a bound table, so the grid is filled unbound.
                FillTable();
                GridHelper.Fill(_parametersGrd, _dataTable, TypeCol, _typesDt);
                _suspendGridEvents = false;
            }
            else
            {
                _currentMethod = null;
                _parametersGrd.Enabled = false;
                TitleLbl.Text = "Choose Custom Method ...";
                toolStrip1.Enabled = false;
                _suspendGridEvents = true;
                _parametersGrd.Rows.Clear();
                _suspendGridEvents = false;
            }
        }
        #endregion     

        /// <summary>
        /// Rows are matched to parameters by name only. A name edit first renames the parameter the
        /// row held. Two rows with the same name share one parameter, and the later row's type and
        /// comment win.
        /// </summary>
        private void RefreshModel(object sender, EventArgs e)
        {
            if (_suspendGridEvents || _currentMethod == null || _currentMethod.Store == null)
                return;
            using (Transaction t = _currentMethod.Store.TransactionManager.BeginTransaction())
            {
                // An edited name cell renames the parameter it held before the edit, so its data stays.
                string newName = GridHelper.EditedName(_parametersGrd, NameCol, e);
                // Example: a row named "a" is edited to "b". Parameter a is renamed b, and the
                // loop below then updates b. If a parameter named "b" already exists, the rename
                // is skipped, the loop updates the existing b, and RemoveDeleted drops a because
                // no row now carries that name.
                Parameter renamed = _renamedFrom == null ? null : GetParameter(_renamedFrom);
                if (renamed != null && !string.IsNullOrEmpty(newName) && GetParameter(newName) == null)
                    renamed.Name = newName;
                _renamedFrom = null;
                foreach (DataGridViewRow row in _parametersGrd.Rows)
                {
                    // Rows with a blank name create nothing. A parameter whose row was blanked is
                    // removed later, because no row matches it any more.
                    if (row.Cells["NameCol"].Value == null) continue;
                    if (row.Cells["NameCol"].Value.ToString() == string.Empty) continue;
                    Parameter newParameter = GetParameter(row.Cells["NameCol"].Value.ToString());
                    if (newParameter == null)
                    {
                        newParameter = _currentMethod.Store.ElementFactory.
                           CreateElement(Parameter.DomainClassId) as Parameter;
                        newParameter.Name = row.Cells["NameCol"].Value.ToString();
                        _currentMethod.Parameters.Add(newParameter);
                    }
                    // Convert.ToString turns an empty cell's null into an empty string, so an
                    // unset type or comment is stored as "".
                    MoldHelper.SetPropertyValue(newParameter, "Type", Convert.ToString(row.Cells["TypeCol"].Value));
                    MoldHelper.SetPropertyValue(newParameter, "Comment", Convert.ToString(row.Cells["CommentCol"].Value));
                }
                // This runs after the loop, so parameters just renamed or created already have
                // matching rows and are kept.
                RemoveDeleted();
                // If anything above throws, the transaction is disposed without a commit, and none
                // of the changes are kept.
                t.Commit();
            }
        }

        void _parametersGrd_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewComboBoxEditingControl && _currentMethod != null)
            {
                DataGridViewComboBoxEditingControl control = e.Control as DataGridViewComboBoxEditingControl;
                // DropDown style lets the user type a type name as well as choose one from the
                // list.
                if (control.DropDownStyle != ComboBoxStyle.DropDown)
                    control.DropDownStyle = ComboBoxStyle.DropDown;
            }
        }

        void _parametersGrd_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // This runs before the edit takes effect, so the value read is still the old name.
            _renamedFrom = GridHelper.NameBeforeEdit(_parametersGrd, NameCol, e);
        }

        private void _parametersGrd_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // With this handler attached the grid shows no error dialog of its own, and each data
            // error is cancelled.
            e.Cancel = true;
        }

        private void deleteToolStripButton_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row is selected. The empty new-row placeholder
            // cannot be removed and is skipped.
            if (_parametersGrd.SelectedRows.Count > 0)
                if (!_parametersGrd.SelectedRows[0].IsNewRow)
                {                    
                    _parametersGrd.Rows.Remove(_parametersGrd.SelectedRows[0]);
                    // Removing a row in code does not raise UserDeletedRow, so the model is
                    // resynced explicitly here.
                    RefreshModel(sender, e);
                }
        }
        /// <summary>
        /// These columns stand in the grid's order, because the grid is filled from their values.
        /// </summary>
        private void PrepareTable()
        {
            _dataTable.Columns.Add("Type");
            _dataTable.Columns.Add("Name");
            _dataTable.Columns.Add("Comment");
            _typesDt.Columns.Add("TypeName");
        }

        private void FillTable()
        {
            _dataTable.Clear();
            _typesDt.Clear();

            List<string> types = DataAccessTypesEditor.GetDataAccessTypes(_currentMethod);
            // "void" is dropped from the list so it is not offered as a parameter type.
            types.Remove("void");
            DataRow dr;
            foreach (string type in types)
            {
                dr = _typesDt.NewRow();
                dr["TypeName"] = type;
                _typesDt.Rows.Add(dr);
            }

            foreach (Parameter parameter in _currentMethod.Parameters)
            {
                dr = _dataTable.NewRow();
                dr["Type"] = MoldHelper.GetPropertyValue(parameter, "Type");
                dr["Name"] = parameter.Name;
                dr["Comment"] = MoldHelper.GetPropertyValue(parameter, "Comment");
                _dataTable.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Returns the first parameter whose name matches exactly, case-sensitively, or null if
        /// there is none.
        /// </summary>
        private Parameter GetParameter(string parameterName)
        {
            foreach (Parameter parameter in _currentMethod.Parameters)
            {
                if (parameter.Name == parameterName)
                    return parameter;
            }
            return null;
        }

        /// <summary>
        /// Removing an item inside the foreach would break the enumeration. Each call therefore
        /// removes at most one parameter, restarts by recursion and stops. Example: with three
        /// parameters and two matching rows, there is one removal, and the recursive pass finds
        /// nothing more to remove.
        /// </summary>
        private void RemoveDeleted()
        {
            foreach (Parameter parameter in _currentMethod.Parameters)
            {
                if (!IsExist(parameter.Name))
                {
                    _currentMethod.Parameters.Remove(parameter);
                    RemoveDeleted();
                    break;
                }
            }
        }

        private bool IsExist(string parameterName)
        {
            foreach (DataGridViewRow row in _parametersGrd.Rows)
            {
                // The new-row placeholder and rows with no name never count as a match.
                if (row.IsNewRow || row.Cells["NameCol"].Value == null) continue;
                if (row.Cells["NameCol"].Value.ToString() == parameterName)
                    return true;
            }
            return false;
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private DataGridView _parametersGrd;
        private ToolStrip toolStrip1;
        private ToolStripLabel TitleLbl;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton deleteToolStripButton;
        private DataGridViewComboBoxColumn TypeCol;
        private DataGridViewTextBoxColumn NameCol;
        private DataGridViewTextBoxColumn CommentCol;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid columns are added in the order Type, Name, Comment, which matches the column
        /// order of _dataTable.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this._parametersGrd = new DataGridView();
            this.TypeCol = new DataGridViewComboBoxColumn();
            this.NameCol = new DataGridViewTextBoxColumn();
            this.CommentCol = new DataGridViewTextBoxColumn();
            this.toolStrip1 = new ToolStrip();
            this.TitleLbl = new ToolStripLabel();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.deleteToolStripButton = new ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this._parametersGrd)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _parametersGrd
            // 
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this._parametersGrd.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this._parametersGrd.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this._parametersGrd.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this._parametersGrd.BackgroundColor = Color.White;
            this._parametersGrd.BorderStyle = BorderStyle.Fixed3D;
            this._parametersGrd.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this._parametersGrd.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._parametersGrd.Columns.AddRange(new DataGridViewColumn[] {
            this.TypeCol,
            this.NameCol,
            this.CommentCol});
            this._parametersGrd.GridColor = Color.WhiteSmoke;
            this._parametersGrd.Location = new Point(0, 25);
            this._parametersGrd.MultiSelect = false;
            this._parametersGrd.Name = "_parametersGrd";
            this._parametersGrd.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this._parametersGrd.RowHeadersVisible = false;
            this._parametersGrd.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this._parametersGrd.Size = new Size(641, 160);
            this._parametersGrd.TabIndex = 1;
            // 
            // TypeCol
            // 
            this.TypeCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.TypeCol.DataPropertyName = "Type";
            this.TypeCol.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            this.TypeCol.HeaderText = "Type";
            this.TypeCol.Name = "TypeCol";
            this.TypeCol.Resizable = DataGridViewTriState.True;
            this.TypeCol.SortMode = DataGridViewColumnSortMode.Automatic;
            this.TypeCol.Width = 150;
            // 
            // NameCol
            // 
            this.NameCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.NameCol.DataPropertyName = "Name";
            this.NameCol.HeaderText = "Name";
            this.NameCol.MaxInputLength = 50;
            this.NameCol.Name = "NameCol";
            this.NameCol.Width = 150;
            // 
            // CommentCol
            // 
            this.CommentCol.DataPropertyName = "Comment";
            this.CommentCol.HeaderText = "Comment";
            this.CommentCol.Name = "CommentCol";
            // 
            // toolStrip1
            // 
            this.toolStrip1.AllowMerge = false;
            this.toolStrip1.BackColor = Color.WhiteSmoke;
            this.toolStrip1.CanOverflow = false;
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.TitleLbl,
            this.toolStripSeparator1,
            this.deleteToolStripButton});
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
            this.TitleLbl.Size = new Size(59, 22);
            this.TitleLbl.Text = "Methods ..";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // deleteToolStripButton
            // 
            this.deleteToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.deleteToolStripButton.Image = Resources.DeleteItem;
            this.deleteToolStripButton.ImageTransparentColor = Color.Magenta;
            this.deleteToolStripButton.Name = "deleteToolStripButton";
            this.deleteToolStripButton.Size = new Size(23, 22);
            this.deleteToolStripButton.Text = "&Delete";
            this.deleteToolStripButton.Click += new EventHandler(this.deleteToolStripButton_Click);
            // 
            // CustomMethodControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.WhiteSmoke;
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this._parametersGrd);
            this.Name = "CustomMethodControl";
            this.Size = new Size(641, 185);
            ((System.ComponentModel.ISupportInitialize)(this._parametersGrd)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
