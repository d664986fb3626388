/*
 * Shows the default methods of the selected model entity in an editable grid and writes grid edits
 * back to the model. A selection change picks the entity, either directly or through a selected
 * member, reloads a DataTable from its DefaultMethods and binds it to the grid. Any other
 * selection clears and disables the grid. Each cell edit raises CellValueChanged, and RefreshModel
 * then copies every grid row into the entity inside one store transaction. The _suspendGridEvents
 * flag lets the reload path keep RefreshModel from writing while the table is being refilled.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Norderio.Sculpture;
using Norderio.Sculpture.MoldInterfaces;
using Norderio.Sculpture.SerializableTypes;
using Microsoft.VisualStudio.Modeling;
using MoldBase.Helpers;

namespace MoldBase.EditorControls
{
    public partial class DefaultMethodsControl : UserControl, ISelectionMonitor
    {
        #region Constructor

        public DefaultMethodsControl()
        {
            InitializeComponent();
            // The handler is attached before PrepareTable, but it does nothing until an entity has
            // been selected, because RefreshModel returns while _currentEntity is null.
            _defaultMethodsGrd.CellValueChanged += RefreshModel;

            PrepareTable();
        }

        #endregion Constructor

        #region Fields

        private IContainer components = null;
        /// <summary>
        /// The same table instance is rebound on every selection, and its columns are added once by
        /// PrepareTable.
        /// </summary>
        private DataTable _dataTable = new DataTable();
        /// <summary>
        /// While this is true, RefreshModel returns at once, so reloading or clearing the table is
        /// not copied back into the model.
        /// </summary>
        private bool _suspendGridEvents = false;
        private Entity _currentEntity = null;

        #endregion Fields

        #region ISelectionMonitor 成员

        public string Title
        {
            get { return "Default Methods"; }
        }

        public ElementType? FocusOn
        {
            // Returning null places no element-type filter on the selections reported here.
            get { return null; }
        }

        public void NotifySelectionChanged(ModelElement element)
        {
            var isConnected = false;
            if (element is Entity)
            {
                // A selected Member stands for its owning Entity, so both cases edit the same
                // entity's methods.
                _currentEntity = element as Entity;
                isConnected = true;
            }

            if (element is Member)
            {
                _currentEntity = (element as Member).Entity;
                isConnected = true;
            }

            if (isConnected)
            {
                // SetDefaultMethods is called before FillTable, so the table reflects the entity's
                // DefaultMethods after that call.
                DefaultMethodsHelper.SetDefaultMethods(_currentEntity);
                _defaultMethodsGrd.Enabled = true;
                toolStrip1.Enabled = true;

                EntityNameLbl.Text = "Default Methods of [" + _currentEntity.Name + "]";

                _suspendGridEvents = true;
                FillTable();
                _defaultMethodsGrd.DataSource = _dataTable;
                _suspendGridEvents = false;
            }
            else
            {
                _currentEntity = null;
                _defaultMethodsGrd.Enabled = false;
                EntityNameLbl.Text = "Choose Entity ...";
                toolStrip1.Enabled = false;

                _suspendGridEvents = true;
                _dataTable.Clear();
                _suspendGridEvents = false;
            }
        }

        #endregion ISelectionMonitor 成员

        #region 方法

        private void RefreshModel(object sender, EventArgs e)
        {
            if (_suspendGridEvents) return;
            if (_currentEntity == null || _currentEntity.Store == null) return;

            // Every row is rewritten, not just the edited cell, and all of those changes are
            // committed together in one transaction.
            using (Transaction trans = _currentEntity.Store.TransactionManager.BeginTransaction())
            {
                foreach (DataGridViewRow row in _defaultMethodsGrd.Rows)
                {
                    // Rows with no Type text are skipped, because Type is the key that matches a
                    // row to a DefaultMethod.
                    if (row.Cells["TypeCol"].Value == null)
                        continue;

                    if (row.Cells["TypeCol"].Value.ToString() == string.Empty)
                        continue;

                    var m = GetMethod(row.Cells["TypeCol"].Value.ToString());
                    if (m == null)
                    {
                        // A row whose Type matches no existing method gets a new DefaultMethod
                        // with that Type, added to the entity.
                        m = _currentEntity.Store.ElementFactory.CreateElement(DefaultMethod.DomainClassId) as DefaultMethod;
                        MoldHelper.SetPropertyValue(m, "Type", row.Cells["TypeCol"].Value.ToString());
                        _currentEntity.DefaultMethods.Add(m);
                    }

                    m.Name = row.Cells["NameCol"].Value.ToString();

                    MoldHelper.SetPropertyValue(m, "Comment", row.Cells["CommentCol"].Value.ToString());

                    // GenerateCol holds True or False. An empty cell counts as True, and any
                    // value other than False also becomes True.
                    if (row.Cells["GenerateCol"].Value.ToString() == string.Empty)
                        MoldHelper.SetPropertyValue(m, "Generate", "True");
                    else
                        MoldHelper.SetPropertyValue(m, "Generate", row.Cells["GenerateCol"].Value.ToString() == "False" ? "False" : "True");
                }

                trans.Commit();
            }
        }

        /// <summary>
        /// These column names must match the DataPropertyName of the grid columns (Generate, Type,
        /// Name, Comment), or the grid will not bind to them. Generate holds booleans, the only
        /// values Mono's check box cells show.
        /// </summary>
        private void PrepareTable()
        {
            _dataTable.Columns.Add("Generate", typeof(bool));
            _dataTable.Columns.Add("Type");
            _dataTable.Columns.Add("Name");
            _dataTable.Columns.Add("Comment");
        }

        private void FillTable()
        {
            _dataTable.Clear();
            // Rows follow the order of the entity's DefaultMethods. Generate, Type and Comment are
            // read through MoldHelper, and Name is read directly.
            foreach (var method in _currentEntity.DefaultMethods)
            {
                var row = _dataTable.NewRow();
                row["Generate"] = MoldHelper.GetPropertyValue(method, "Generate");
                row["Type"] = MoldHelper.GetPropertyValue(method, "Type");
                row["Name"] = method.Name;
                row["Comment"] = MoldHelper.GetPropertyValue(method, "Comment");
                _dataTable.Rows.Add(row);
            }
        }

        /// <summary>
        /// Returns the first method whose Type text equals methodType, or null if there is none,
        /// including when the entity has no methods.
        /// </summary>
        private DefaultMethod GetMethod(string methodType)
        {
            foreach (DefaultMethod m in _currentEntity.DefaultMethods)
            {
                if (MoldHelper.GetPropertyValue(m, "Type") == methodType) return m;
            }

            return null;
        }

        /// <summary>
        /// Scans the table rows comparing Type text, and returns false for an empty table.
        /// </summary>
        private bool IsExist(string name)
        {
            foreach (DataRow row in _dataTable.Rows)
            {
                if (row["Type"].ToString() == name) return true;
            }

            return false;
        }

        #endregion 方法
    }
}
