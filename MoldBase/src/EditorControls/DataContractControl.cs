/*
 * A WinForms user control that shows the members of the selected DataContract in a grid and writes
 * grid edits back to the modeling store. NotifySelectionChanged loads members and the allowed type
 * names into two DataTables, and GridHelper copies them into the grid. Grid events and the delete
 * button run RefreshModel, which matches rows to members by name inside one store transaction,
 * creates missing members, copies Type and Comment, and removes members that no longer have a row.
 * _suspendGridEvents keeps programmatic fills from triggering RefreshModel, and _renamedFrom
 * carries a name from CellBeginEdit to the next RefreshModel.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;

using Norderio.Sculpture;
using Norderio.Sculpture.MoldInterfaces;

using MoldBase.Helpers;
using MoldBase.Editors;
using Microsoft.VisualStudio.Modeling;

namespace MoldBase.EditorControls
{
    public partial class DataContractControl : UserControl, ISelectionMonitor
    {
        /// <summary>
        /// Handlers are attached before PrepareTable, but no rows exist until a selection arrives,
        /// so the tables only need their columns before the first NotifySelectionChanged.
        /// </summary>
        public DataContractControl()
        {
            InitializeComponent();

            _membersGrd.UserAddedRow += new DataGridViewRowEventHandler(RefreshModel);
            _membersGrd.UserDeletedRow += new DataGridViewRowEventHandler(RefreshModel);
            _membersGrd.CellValueChanged += new DataGridViewCellEventHandler(RefreshModel);
            _membersGrd.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(_membersGrd_EditingControlShowing);
            _membersGrd.DataError += new DataGridViewDataErrorEventHandler(_membersGrd_DataError);
            GridHelper.KeepTypedTypes(_membersGrd, TypeCol);
            _membersGrd.CellBeginEdit += new DataGridViewCellCancelEventHandler(_membersGrd_CellBeginEdit);

            PrepareTable();
        }

        public string Title
        {
            get { return "Data Contract"; }
        }

        public Norderio.Sculpture.SerializableTypes.ElementType? FocusOn { get { return Norderio.Sculpture.SerializableTypes.ElementType.DataContract; } }

        public void NotifySelectionChanged(ModelElement element)
        {
            bool validType = false;

            if (element is Norderio.Sculpture.DataContract)
            {
                _currentDataContract = element as Norderio.Sculpture.DataContract;
                validType = true;
            }

            // Any selection that is not a DataContract, including null, takes the else branch and
            // disables the grid and toolbar.
            if (validType && _currentDataContract != null)
            {
                _currentDataContract = element as Norderio.Sculpture.DataContract;

                _membersGrd.Enabled = true;
                toolStrip1.Enabled = true;
                TitleLbl.Text = "Members of [" + _currentDataContract.Name + "]";

                // Filling raises CellValueChanged for each cell; without this flag RefreshModel
                // would rewrite every member while the grid is only being loaded.
                _suspendGridEvents = true;
                // Mono's grid mishandles a bound table, so the grid is filled unbound.
                FillTable();
                GridHelper.Fill(_membersGrd, _dataTable, TypeCol, _typesDt);

                _suspendGridEvents = false;
            }
            else
            {
                _currentDataContract = null;
                _membersGrd.Enabled = false;
                TitleLbl.Text = "Choose Data Contract ...";
                toolStrip1.Enabled = false;

                _suspendGridEvents = true;
                _membersGrd.Rows.Clear();
                _suspendGridEvents = false;
            }
        }

        /// <summary>
        /// Shared by the add, delete and cell-change events and by the delete button, so each call
        /// rebuilds the whole member list from the grid rather than applying one change.
        /// </summary>
        private void RefreshModel(object sender, EventArgs e)
        {
            if (_suspendGridEvents) return;
            if (_currentDataContract == null || _currentDataContract.Store == null)
                return;

            using (Transaction t = _currentDataContract.Store.TransactionManager.BeginTransaction())
            {
                // An edited name cell renames the member it held before the edit, so its data stays.
                string newName = GridHelper.EditedName(_membersGrd, NameCol, e);
                DataMember renamed = _renamedFrom == null ? null : GetMember(_renamedFrom);
                // The rename happens only when the new name is non-empty and unused. Example: rows
                // Id and Code, Code edited to Id: no rename, both rows then map to member Id, and
                // member Code has no row, so RemoveDeleted removes it.
                if (renamed != null && !string.IsNullOrEmpty(newName) && GetMember(newName) == null)
                    renamed.Name = newName;
                // Cleared so a later, unrelated event cannot reuse a stale old name.
                _renamedFrom = null;

                foreach (DataGridViewRow row in _membersGrd.Rows)
                {
                    if (row.Cells["NameCol"].Value == null) continue;
                    if (row.Cells["NameCol"].Value.ToString() == string.Empty)
                        continue;

                    // Rows are matched to members by name. A name edit has already renamed its
                    // member above. Two rows with the same name share one member, and the later
                    // row's Type and Comment win.
                    DataMember member = GetMember(row.Cells["NameCol"].Value.ToString());
                    if (member == null)
                    {
                        member = _currentDataContract.Store.ElementFactory.CreateElement(DataMember.DomainClassId) as DataMember;
                        _currentDataContract.DataMembers.Add(member);
                        member.Name = row.Cells["NameCol"].Value.ToString();
                    }

                    // Convert.ToString turns an empty cell (null) into an empty string, so the
                    // property is set to "" rather than skipped.
                    MoldHelper.SetPropertyValue(member, "Type", Convert.ToString(row.Cells["TypeCol"].Value));
                    MoldHelper.SetPropertyValue(member, "Comment", Convert.ToString(row.Cells["CommentCol"].Value));
                }

                RemoveDeleted();

                t.Commit();
            }
        }

        private void _membersGrd_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewComboBoxEditingControl && _currentDataContract != null)
            {
                DataGridViewComboBoxEditingControl cbo = e.Control as DataGridViewComboBoxEditingControl;
                // DropDown style lets the user type a type name that is not in the list.
                if (cbo.DropDownStyle != ComboBoxStyle.DropDown)
                    cbo.DropDownStyle = ComboBoxStyle.DropDown;
            }
        }

        private string _renamedFrom = null;

        private void _membersGrd_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            _renamedFrom = GridHelper.NameBeforeEdit(_membersGrd, NameCol, e);
        }

        private void _membersGrd_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling the event keeps the grid from showing its default error dialog for invalid
            // cell values.
            e.Cancel = true;
        }

        private void deleteToolStripButton_Click(object sender, EventArgs e)
        {
            // The uncommitted new row cannot be removed, so it is skipped.
            if (_membersGrd.SelectedRows.Count > 0)
                if (!_membersGrd.SelectedRows[0].IsNewRow)
                {
                    _membersGrd.Rows.Remove(_membersGrd.SelectedRows[0]);
                    // Rows.Remove does not raise UserDeletedRow, so the model is updated by
                    // calling RefreshModel directly.
                    RefreshModel(sender, e);
                }
        }

        private void PrepareTable()
        {
            _dataTable.Columns.Add("Type");
            _dataTable.Columns.Add("Name");
            _dataTable.Columns.Add("Comment");

            _typesDt.Columns.Add("TypeName");
        }

        private void FillTable()
        {
            // Both tables are cleared so reselecting a contract does not append duplicate rows.
            _dataTable.Clear();
            _typesDt.Clear();

            List<string> typenames = ContractTypesEditor.GetContractTypes(_currentDataContract);
            // void is dropped from the type choices offered for members.
            typenames.Remove("void");

            DataRow dr;
            foreach (string typename in typenames)
            {
                dr = _typesDt.NewRow();
                dr["TypeName"] = typename;

                _typesDt.Rows.Add(dr);
            }

            foreach (DataMember member in _currentDataContract.DataMembers)
            {
                dr = _dataTable.NewRow();
                dr["Type"] = MoldHelper.GetPropertyValue(member, "Type");
                dr["Name"] = member.Name;
                dr["Comment"] = MoldHelper.GetPropertyValue(member, "Comment");

                _dataTable.Rows.Add(dr);
            }
        }

        private DataMember GetMember(string memberName)
        {
            foreach (DataMember member in _currentDataContract.DataMembers)
            {
                // Exact, case-sensitive match; if two members share a name, the first one is
                // returned.
                if (member.Name == memberName)
                    return member;
            }
            return null;
        }

        private void RemoveDeleted()
        {
            // Removing an item invalidates this enumeration, so after each removal the scan
            // restarts by recursion and the current loop stops; one pass removes at most one
            // member.
            foreach (DataMember member in _currentDataContract.DataMembers)
            {
                if (!IsExist(member.Name))
                {
                    _currentDataContract.DataMembers.Remove(member);
                    RemoveDeleted();
                    break;
                }
            }
        }

        private bool IsExist(string memberName)
        {
            foreach (DataGridViewRow row in _membersGrd.Rows)
            {
                // The empty new row never keeps a member alive.
                if (row.IsNewRow) continue;

                if (row.Cells["NameCol"].Value == null) continue;
                if (row.Cells["NameCol"].Value.ToString() == memberName)
                    return true;
            }
            return false;
        }
    }
}
