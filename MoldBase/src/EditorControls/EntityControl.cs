using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Norderio.Sculpture;
using Microsoft.VisualStudio.Modeling;
using Norderio.Sculpture.MoldInterfaces;
using MoldBase.Helpers;

namespace MoldBase.EditorControls
{
    /// <summary>
    /// This controls is used to manage all the memebers of an entity
    /// </summary>
    public partial class EntityControl : UserControl, ISelectionMonitor
    {
        #region Fields (4) 

        DataTable _dataTable = new DataTable();
        Entity _currentEntity = null;
        Boolean _suspendGridEvents = false;
        DataTable _typesDt = new DataTable();
        string _renamedFrom = null;

        #endregion Fields 

        #region Constructors (1) 

        public EntityControl()
        {
            InitializeComponent();

            // Handlers run in subscription order, so the model is written before the nullable
            // normalisation below runs.
            _membersGrd.UserAddedRow += RefreshModel;
            _membersGrd.UserDeletedRow += RefreshModel;
            _membersGrd.CellValueChanged += RefreshModel;
            _membersGrd.CellValueChanged += _membersGrd_CellValueChanged;
            _membersGrd.EditingControlShowing += _membersGrd_EditingControlShowing;
            _membersGrd.DataError += _membersGrd_DataError;
            GridHelper.KeepTypedTypes(_membersGrd, TypeCol);
            _membersGrd.CellBeginEdit += _membersGrd_CellBeginEdit;

            PrepareTable();
        }

        #endregion Constructors 

        #region Properties (2) 

        /// <summary>
        /// Gets the tool window title.
        /// </summary>
        public string Title
        {
            get
            {
                return "Entity";
            }
        }

        public Norderio.Sculpture.SerializableTypes.ElementType? FocusOn
        {
            get { return Norderio.Sculpture.SerializableTypes.ElementType.Entity; }
        }

        #endregion Properties 

        #region Methods (11) 

        // Public Methods (1) 

        public void NotifySelectionChanged(Microsoft.VisualStudio.Modeling.ModelElement element)
        {
            bool isEntity = false;

            if (element is Entity)
            {
                _currentEntity = (Entity)element;
                isEntity = true;
            }

            // Selecting a member shows the members of its owning entity.
            if (element is Member)
            {
                _currentEntity = ((Member)element).Entity;
                isEntity = true;
            }

            if (isEntity)
            {
                _membersGrd.Enabled = true;
                toolStrip1.Enabled = true;
                EntityNameLbl.Text = "Members of [" + _currentEntity.Name + "]";

                _suspendGridEvents = true;

                // Mono's grid mishandles a bound table, so the grid is filled unbound.
                FillTable();
                GridHelper.Fill(_membersGrd, _dataTable, TypeCol, _typesDt);

                _suspendGridEvents = false;
            }
            else
            {
                _currentEntity = null;
                _membersGrd.Enabled = false;
                EntityNameLbl.Text = "Choose Entity ...";
                toolStrip1.Enabled = false;

                _suspendGridEvents = true;
                _membersGrd.Rows.Clear();
                _suspendGridEvents = false;
            }
        }

        // Private Methods (10) 

        private Member GetMember(String memberName)
        {
            // Matches the first member with exactly this name, case-sensitively. Returns null if
            // there is none.
            foreach (Member member in _currentEntity.Members)
                if (member.Name == memberName)
                    return member;
            return null;
        }

        private Boolean IsExist(String memberName)
        {
            // The placeholder new row and rows without a name never count as existing.
            foreach (DataGridViewRow row in _membersGrd.Rows)
                if (!row.IsNewRow)
                {
                    if (row.Cells["NameCol"].Value == null) continue;
                    if (row.Cells["NameCol"].Value.ToString() == memberName)
                        return true;
                }
            return false;
        }

        /// <summary>
        /// This event handler is used to adjust the value of the IsNullable
        /// property in accordance with the value of the IsPrimaryKey property
        /// </summary>
        private void _membersGrd_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Mono's grid raises this event for the new row too, whose cells always read empty.
            if (_membersGrd.Rows[e.RowIndex].IsNewRow) return;

            // An empty cell is checked. A checked one is left alone: Mono raises this event again
            // for every boolean written.
            if(Convert.ToString(_membersGrd.Rows[e.RowIndex].Cells["IsNullableCol"].Value) == string.Empty)
                _membersGrd.Rows[e.RowIndex].Cells["IsNullableCol"].Value = true;

            //If the IsPrimaryKey property is changed to true
            if (e.ColumnIndex == IsPrimaryKeyCol.Index)
            {
                if (Convert.ToString(_membersGrd.Rows[e.RowIndex].Cells["IsPrimaryKeyCol"].Value).ToLower() == "true")
                    _membersGrd.Rows[e.RowIndex].Cells["IsNullableCol"].Value = false;
            }
        }

        /// <summary>
        /// This event handler is used to make the comboboxes in the controls
        /// editable so the user can enter custom data types if required
        /// </summary>
        private void _membersGrd_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewComboBoxEditingControl && _currentEntity != null)
            {
                DataGridViewComboBoxEditingControl combo = e.Control as DataGridViewComboBoxEditingControl;

                // DropDown lets the user type a type name that is not in the list.
                if(combo.DropDownStyle != ComboBoxStyle.DropDown)
                    combo.DropDownStyle = ComboBoxStyle.DropDown;
            }
        }

        /// <summary>
        /// This event is raised when there is an error in the data in the DataTable
        /// but in this case we suppress it because there is no undesired situtations
        /// If this is not suppressed there will be distracting error messages
        /// </summary>
        private void _membersGrd_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Typed type names absent from the combo list raise this error. Cancelling shows no
            // message; GridHelper.KeepTypedTypes adds such a name to the list, so the cell keeps it.
            e.Cancel = true;
        }

        private void _membersGrd_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            _renamedFrom = GridHelper.NameBeforeEdit(_membersGrd, NameCol, e);
        }

        private void deleteToolStripButton_Click(object sender, EventArgs e)
        {
            if (_membersGrd.SelectedRows.Count > 0)
                if (!_membersGrd.SelectedRows[0].IsNewRow)
                {
                    _membersGrd.Rows.Remove(_membersGrd.SelectedRows[0]);
                    // Rows.Remove does not raise UserDeletedRow, so the model is refreshed
                    // explicitly.
                    RefreshModel(sender, e);
                }
        }

        private void FillTable()
        {
            _dataTable.Clear();

            _typesDt.Clear();
            // Only the keys of Constants.DataTypes.Values become type names. The list is rebuilt
            // on every entity selection.
            foreach (KeyValuePair<string, string> kvp in Constants.DataTypes.Values)
            {
                DataRow dr = _typesDt.NewRow();
                dr["TypeName"] = kvp.Key;
                _typesDt.Rows.Add(dr);
            }

            foreach (Member member in _currentEntity.Members)
            {
                DataRow dr = _dataTable.NewRow();
                dr["Name"] = member.Name;
                dr["Type"] = MoldHelper.GetPropertyValue(member, "Type");
                dr["IsNullable"] = MoldHelper.GetPropertyValue(member, "IsNullable");
                dr["IsPrimaryKey"] = MoldHelper.GetPropertyValue(member, "IsPrimaryKey");
                dr["Comment"] = MoldHelper.GetPropertyValue(member, "Comment");

                _dataTable.Rows.Add(dr);
            }
        }

        private void PrepareTable()
        {
            // The columns stand in the grid's order. The check box columns hold booleans, the only
            // values Mono's check box cells show; the others hold strings.
            _dataTable.Columns.Add("Name");
            _dataTable.Columns.Add("Type");
            _dataTable.Columns.Add("IsPrimaryKey", typeof(bool));
            _dataTable.Columns.Add("IsNullable", typeof(bool));
            _dataTable.Columns.Add("Comment");
            _typesDt.Columns.Add("TypeName");
        }

        private void RefreshModel(object sender, EventArgs e)
        {
            // Loading rows from the model or clearing them must not write back to the model.
            if (_suspendGridEvents) return;

            if (_currentEntity == null || _currentEntity.Store == null) return;
            // All row writes and deletions share one transaction. If anything throws outside the
            // try below, the transaction is disposed without Commit and the whole refresh is
            // rolled back.
            using (Transaction t = _currentEntity.Store.TransactionManager.BeginTransaction())
            {
                // An edited name cell renames the member it held before the edit, so its data stays.
                string newName = GridHelper.EditedName(_membersGrd, NameCol, e);
                Member renamed = _renamedFrom == null ? null : GetMember(_renamedFrom);
                if (renamed != null && !string.IsNullOrEmpty(newName) && GetMember(newName) == null)
                    renamed.Name = newName;
                _renamedFrom = null;

                foreach (DataGridViewRow row in _membersGrd.Rows)
                {
                    // Rows without a name are not written. Their members are removed by
                    // RemoveDeleted.
                    if (row.IsNewRow || row.Cells["NameCol"].Value == null) continue;
                    if (row.Cells["NameCol"].Value.ToString() == string.Empty) continue;

                    // Rows are matched to members by name. A name edit has already renamed its
                    // member above. If two rows share a name, both write to the same member.
                    Member member = GetMember(row.Cells["NameCol"].Value.ToString());
                    if (member == null)
                    {
                        member = _currentEntity.Store.ElementFactory.CreateElement(
                            Member.DomainClassId) as Member;
                        _currentEntity.Members.Add(member);
                        member.Name = row.Cells["NameCol"].Value.ToString();
                    }

                    // A failed property write is reported and the row's comment is still written.
                    // The transaction is not aborted.
                    try
                    {
                        // An empty type is not written. Instead the cell is refilled with the
                        // member's current type.
                        if (Convert.ToString(row.Cells["TypeCol"].Value) == string.Empty)
                            row.Cells["TypeCol"].Value = MoldHelper.GetPropertyValue(member, "Type");
                        else MoldHelper.SetPropertyValue(member, "Type", Convert.ToString(row.Cells["TypeCol"].Value));

                        // An empty cell, or any text other than "false" in any case, is stored as
                        // True.
                        if (Convert.ToString(row.Cells["IsNullableCol"].Value) == string.Empty)
                            MoldHelper.SetPropertyValue(member, "IsNullable", "True");
                        else
                            MoldHelper.SetPropertyValue(member, "IsNullable", Convert.ToString(row.Cells["IsNullableCol"].Value).ToLower() == "false" ? "False" : "True");

                        // Only "true" in any case is stored as True. Empty or any other text is
                        // stored as False.
                        if (Convert.ToString(row.Cells["IsPrimaryKeyCol"].Value) == string.Empty)
                            MoldHelper.SetPropertyValue(member, "IsPrimaryKey", "False");
                        else
                            MoldHelper.SetPropertyValue(member, "IsPrimaryKey", Convert.ToString(row.Cells["IsPrimaryKeyCol"].Value).ToLower() == "true" ? "True" : "False");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show( ex.Message);
                    }

                    MoldHelper.SetPropertyValue(member, "Comment", Convert.ToString(row.Cells["CommentCol"].Value));
                }

                RemoveDeleted();

                t.Commit();
            }
        }

        private void RemoveDeleted()
        {
            foreach (Member member in _currentEntity.Members)
            {
                if (!IsExist(member.Name))
                {
                    _currentEntity.Members.Remove(member);
                    // Removing a member while iterating Members invalidates the enumerator, so
                    // each removal stops this loop and restarts the scan from the beginning. The
                    // recursion depth equals the number of members removed.
                    RemoveDeleted();            // call recursively to check if there is any others to be deleted
                    break;
                }
            }
        }

        #endregion Methods 
    }
}
