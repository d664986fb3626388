/*
 * Shows a model element's linked Parameter collection in an editable grid and writes the user's
 * edits back to the modeling Store. Setting Parameters copies each Parameter into a DataTable that
 * the grid is bound to. Grid add, delete and cell-change events run RefreshModel, which in one
 * transaction matches rows to parameters by name, creates missing ones, copies Type and Comments,
 * and removes parameters whose name no longer appears in the grid. Store must be set as well as
 * Parameters before edits reach the model.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using System.Data;

namespace Norderio.Sculpture.DslPackage.Controls
{
    public partial class ParameterControl : UserControl
    {
        LinkedElementCollection<Parameter> _parameters;
        
        Store _store;

        DataTable _dataTable = new DataTable();
        /// <summary>
        /// Set while the control itself changes the grid or table, so that the events this raises
        /// return from RefreshModel without touching the model.
        /// </summary>
        bool _suspendGridEvents = false;

        public ParameterControl()
        {
            InitializeComponent();

            PrepareTable();

            _suspendGridEvents = true;
            _parametersGrd.DataSource = _dataTable;
            _suspendGridEvents = false;
        }

        public string Title
        {
            get { return TitleLbl.Text; }
            set { TitleLbl.Text = value; }
        }

        public LinkedElementCollection<Parameter> Parameters
        {
            get
            {
                return _parameters;
            }
            set
            {
                // A null value clears and disables the editor but leaves _parameters holding the
                // previously assigned collection.
                if (value == null)
                {
                    _dataTable.Clear();
                    _parametersGrd.Enabled = false;
                    TitleLbl.Text = "No Items Selected ...";
                    toolStrip1.Enabled = false;
                }
                else
                {
                    _parameters = value;

                    _parametersGrd.Enabled = true;
                    toolStrip1.Enabled = true;

                    // Filling the table raises grid cell events; the flag keeps them from writing
                    // the same values straight back to the model.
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
        
        private void RefreshModel(object sender, EventArgs e)
        {
            if (_suspendGridEvents)
                return;

            if (_parameters == null || _store == null)
                return;

            // Creations, updates and removals all happen in one transaction, committed only after
            // RemoveDeleted has run.
            using (Transaction trans = _store.TransactionManager.BeginTransaction())
            {
                foreach (DataGridViewRow row in _parametersGrd.Rows)
                {
                    // Rows with no name, such as the new-row placeholder, are neither created nor
                    // updated here.
                    if (row.Cells["NameCol"].Value == null)
                    {
                        continue;
                    }
                    else if (row.Cells["NameCol"].Value.ToString() == string.Empty)
                        continue;

                    // Rows are matched to parameters by name only. Renaming a cell from "id" to
                    // "key" finds no "key", so a new Parameter is created, and RemoveDeleted then
                    // drops "id". Two rows with the same name update one parameter, and the later
                    // row's values win.
                    Parameter parameter = GetParameter(row.Cells["NameCol"].Value.ToString());
                    
                    if (parameter == null)
                    {
                        parameter  = _store.ElementFactory.CreateElement(Parameter.DomainClassId) as Parameter;

                        parameter.Name = row.Cells["NameCol"].Value.ToString();

                        _parameters.Add(parameter);
                    }
                    
                    parameter.Type = row.Cells["TypeCol"].Value.ToString();
                    parameter.Comments = row.Cells["CommentCol"].Value.ToString();
                   
                }

                RemoveDeleted();

                trans.Commit();
            }            
        }

        private void deleteToolStripButton_Click(object sender, EventArgs e)
        {
            if (_parametersGrd.SelectedRows.Count > 0)
            {
                // RefreshModel is called directly because removing a row in code does not raise
                // UserDeletedRow.
                if (!_parametersGrd.SelectedRows[0].IsNewRow)
                {
                    _parametersGrd.Rows.Remove(_parametersGrd.SelectedRows[0]);
                  
                    RefreshModel(sender, e);
                }
            }
        }
        
        private void PrepareTable()
        {
            // These names match the DataPropertyName of the three grid columns, which is how the
            // binding places each value in its column.
            _dataTable.Columns.Add("Type");
            _dataTable.Columns.Add("Name");
            _dataTable.Columns.Add("Comment");
        }

        private void FillTable()
        {
            _dataTable.Clear();
            foreach (Parameter parameter in _parameters)
            {
                DataRow row = _dataTable.NewRow();

                row["Type"] = parameter.Type;
                row["Name"] = parameter.Name;
                row["Comment"] = parameter.Comments;

                _dataTable.Rows.Add(row);
            }
        }

        /// <summary>
        /// Linear scan that returns the first parameter with this exact name, or null if there is
        /// none.
        /// </summary>
        private Parameter GetParameter(string parameterName)
        {
            foreach (Parameter parameter in _parameters)
            {
                if (parameter.Name == parameterName)
                    return parameter;
            }

            return null;
        }

        private void RemoveDeleted()
        {
            // After each removal the scan restarts through recursion instead of continuing to
            // enumerate a collection it has just changed.
            foreach (Parameter parameter in _parameters)
            {
                if (!IsExist(parameter.Name))
                {
                    _parameters.Remove(parameter);
                    RemoveDeleted();
                    break;
                }
            }
        }

        private bool IsExist(string parameterName)
        {
            foreach (DataGridViewRow row in _parametersGrd.Rows)
            {
                // Skipping unnamed rows means a parameter whose name cell was cleared counts as
                // missing and is removed.
                if (row.IsNewRow || row.Cells["NameCol"].Value == null)
                    continue;

                if (row.Cells["NameCol"].Value.ToString() == parameterName)
                    return true;
            }

            return false;
        }
    }
}
