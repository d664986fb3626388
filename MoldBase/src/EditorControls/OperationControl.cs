/*
 * Edits the parameters of the selected Operation in a grid and writes every edit back into the
 * modeling store. When the selection changes, NotifySelectionChanged copies the operation's
 * parameters and the offered contract types into two DataTables and fills the grid from them
 * through GridHelper, with grid events suspended. Cell edits, added or deleted rows and the delete
 * button all lead to RefreshModel. Inside one transaction it renames, creates or updates
 * parameters by name, then removes parameters that no longer have a row. CellBeginEdit records a
 * name cell's old value first, so that RefreshModel can rename a parameter instead of creating a
 * new one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using Norderio.Sculpture;
using Microsoft.VisualStudio.Modeling;
using Norderio.Sculpture.MoldInterfaces;
using MoldBase.Editors;
using Norderio.Sculpture.SerializableTypes;
using MoldBase.Helpers;

namespace MoldBase.EditorControls
{
  public class OperationControl : UserControl, ISelectionMonitor
  {
    private DataGridView _parametersGrd;
    private ToolStrip toolStrip1;
    private ToolStripLabel TitleLbl;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripButton deleteToolStripButton;
    private DataGridViewComboBoxColumn TypeCol;
    private DataGridViewTextBoxColumn NameCol;
    private DataGridViewTextBoxColumn CommentCol;
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Holds one row per parameter with Type, Name and Comment, while _typesDt holds the combo
    /// choices. PrepareTable adds their columns once, and FillTable only clears their rows.
    /// </summary>
    DataTable _dataTable = new DataTable();
    /// <summary>
    /// Set while code fills or clears the grid, so the value-changed and row events this raises
    /// don't write half-loaded rows back into the model.
    /// </summary>
    bool _suspendGridEvents = false;
    Operation _currentOperation = null;
    DataTable _typesDt = new DataTable();
    /// <summary>
    /// The name a cell held when editing began. The next RefreshModel uses it and then clears it.
    /// </summary>
    string _renamedFrom = null;

    public OperationControl()
    {
      InitializeComponent();
      // Setup events
      _parametersGrd.UserAddedRow += new DataGridViewRowEventHandler(RefreshModel);
      _parametersGrd.UserDeletedRow += new DataGridViewRowEventHandler(RefreshModel);
      _parametersGrd.CellValueChanged += new DataGridViewCellEventHandler(RefreshModel);
      _parametersGrd.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(_parametersGrd_EditingControlShowing);
      _parametersGrd.DataError +=new DataGridViewDataErrorEventHandler(_parametersGrd_DataError);
      GridHelper.KeepTypedTypes(_parametersGrd, TypeCol);
      _parametersGrd.CellBeginEdit += new DataGridViewCellCancelEventHandler(_parametersGrd_CellBeginEdit);

      // Must run before the first selection, because FillTable writes to the columns this creates.
      PrepareTable();
    }

    #region Designer

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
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
      alternatingStyle.WrapMode = DataGridViewTriState.True;
      this._parametersGrd.AlternatingRowsDefaultCellStyle = alternatingStyle;
      this._parametersGrd.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this._parametersGrd.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
      this._parametersGrd.BackgroundColor = Color.White;
      this._parametersGrd.BorderStyle = BorderStyle.Fixed3D;
      this._parametersGrd.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
      this._parametersGrd.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this._parametersGrd.Columns.AddRange(new DataGridViewColumn[] { this.TypeCol, this.NameCol, this.CommentCol });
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
      this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.TitleLbl, this.toolStripSeparator1, this.deleteToolStripButton });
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
      this.TitleLbl.Size = new Size(73, 22);
      this.TitleLbl.Text = "Parameters ..";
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
      // OperationControl
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackColor = Color.WhiteSmoke;
      this.Controls.Add(this.toolStrip1);
      this.Controls.Add(this._parametersGrd);
      this.Name = "OperationControl";
      this.Size = new Size(641, 185);
      ((System.ComponentModel.ISupportInitialize)(this._parametersGrd)).EndInit();
      this.toolStrip1.ResumeLayout(false);
      this.toolStrip1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    #region ISelectionMonitor Members

    public string Title
    {
      get { return "Operation"; }
    }

    public ElementType? FocusOn
    {
      get { return ElementType.Operation; }
    }

    public void NotifySelectionChanged(ModelElement element)
    {
      if (element is Operation)
      {
        _currentOperation = element as Operation;
        _parametersGrd.Enabled = true;
        toolStrip1.Enabled = true;
        TitleLbl.Text = "Parameters of [" + _currentOperation.Name + "]";

        // Suspend the grid events
        _suspendGridEvents = true;
        // Mono's grid mishandles a bound table, so the grid is filled unbound.
        FillTable();
        GridHelper.Fill(_parametersGrd, _dataTable, TypeCol, _typesDt);

        _suspendGridEvents = false;
      }
      else
      {
        // A null element or any other element type lands here. With _currentOperation null,
        // RefreshModel returns at once until an Operation is selected again.
        _currentOperation = null;
        _parametersGrd.Enabled = false;
        TitleLbl.Text = "Choose Operation ...";   
        toolStrip1.Enabled = false;

        // Suspend the grid events
        _suspendGridEvents = true;

        // clear the grid
        _parametersGrd.Rows.Clear();
        _suspendGridEvents = false;
      }

    }
    #endregion

    #region Events
    /// <summary>
    /// Rows are matched to parameters by name only. A name edit first renames the parameter the
    /// row held. If two rows share a name, both update the same parameter and the later row wins.
    /// </summary>
    private void RefreshModel(object sender, EventArgs e)
    {
      // If the grid events are suspended, don't do anything
      if (_suspendGridEvents)
        return;

      // A null Store means the operation is no longer in a model.
      if (_currentOperation == null || _currentOperation.Store == null)
        return;

      // All edits go through one transaction. If anything throws before Commit, disposing it rolls
      // the whole pass back.
      using (Transaction t = _currentOperation.Store.TransactionManager.BeginTransaction())
      {
        // An edited name cell renames the parameter it held before the edit, so its data stays.
        string newName = GridHelper.EditedName(_parametersGrd, NameCol, e);
        // Example: a row edited from "a" to "b" gives _renamedFrom "a". If no parameter is named
        // "b", parameter "a" becomes "b" and the loop below finds it with its data. If "b" already
        // exists, no rename happens. That row then updates "b", and RemoveDeleted drops "a".
        DataMember renamed = _renamedFrom == null ? null : GetParameter(_renamedFrom);
        if (renamed != null && !string.IsNullOrEmpty(newName) && GetParameter(newName) == null)
          renamed.Name = newName;
        // Cleared so a later event that is not a name edit can't repeat the rename.
        _renamedFrom = null;

        DataMember param;

        foreach (DataGridViewRow row in _parametersGrd.Rows)
        {
          // check to not pickup the last null row
          if (row.Cells["NameCol"].Value == null)
            continue;

          if (row.Cells["NameCol"].Value.ToString() == string.Empty)
            continue;

          param = GetParameter(row.Cells["NameCol"].Value.ToString());

          // A row name that matches no parameter, such as a newly typed row, creates a DataMember
          // through the store's factory and attaches it to the operation.
          if (param == null)
          {
            param = _currentOperation.Store.ElementFactory.CreateElement(DataMember.DomainClassId) as DataMember;
            param.Name = row.Cells["NameCol"].Value.ToString();
            _currentOperation.Parameters.Add(param);
          }

          // Set parameter values into model
          MoldHelper.SetPropertyValue<string>(param, "Type", Convert.ToString(row.Cells["TypeCol"].Value));
          // Convert.ToString turns a null cell into an empty string, so blank Type or Comment
          // cells store "" rather than null.
          MoldHelper.SetPropertyValue<string>(param, "Comment", Convert.ToString(row.Cells["CommentCol"].Value));
        }

        // Runs after the loop, so parameters created or renamed for the current rows already carry
        // names that IsExist can match.
        RemoveDeleted();

        t.Commit();
      }
    }

    void _parametersGrd_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
    {
      if (e.Control is DataGridViewComboBoxEditingControl && _currentOperation != null)
      {
        DataGridViewComboBoxEditingControl combo = e.Control as DataGridViewComboBoxEditingControl;

        // DropDown lets the user type a type name that is not in the list.
        if (combo.DropDownStyle != ComboBoxStyle.DropDown)
          combo.DropDownStyle = ComboBoxStyle.DropDown;
      }
    }

    /// <summary>
    /// A stored type missing from the combo list raises DataError. Handling it stops the grid
    /// showing its default error dialog.
    /// </summary>
    void _parametersGrd_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
      e.Cancel = true;
    }

    void _parametersGrd_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
    {
      // Runs before any cell edit. The value comes from GridHelper and is kept for the following
      // RefreshModel.
      _renamedFrom = GridHelper.NameBeforeEdit(_parametersGrd, NameCol, e);
    }

    private void deleteToolStripButton_Click(object sender, EventArgs e)
    {
      // MultiSelect is off, so at most one row is selected. The uncommitted new row is never
      // removed.
      if (_parametersGrd.SelectedRows.Count > 0)
        if (_parametersGrd.SelectedRows[0].IsNewRow == false)
        {
          // Removing a row in code does not raise UserDeletedRow, so the model is refreshed here
          // directly.
          _parametersGrd.Rows.Remove(_parametersGrd.SelectedRows[0]);
          RefreshModel(sender, e);
        }
    }

    #endregion

    #region Helpers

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

      // Fill the Types Grid
      List<string> list = ContractTypesEditor.GetContractTypes(_currentOperation);
      // except void
      list.Remove("void");

      DataRow row;
      foreach (string i in list)
      {
        row = _typesDt.NewRow();
        row["TypeName"] = i;
        _typesDt.Rows.Add(row);
      }
      
      // Grid rows follow the order of the model's Parameters collection.
      foreach (DataMember param in _currentOperation.Parameters)
      {
        row = _dataTable.NewRow();
        row["Type"] = MoldHelper.GetPropertyValue<string>(param, "Type");
        row["Name"] = param.Name;
        row["Comment"] = MoldHelper.GetPropertyValue<string>(param, "Comment");

        _dataTable.Rows.Add(row);
      }
    }

    /// <summary>
    /// Linear scan with exact, case-sensitive comparison. When names repeat, only the first
    /// parameter with that name is ever returned. Returns null when nothing matches.
    /// </summary>
    private DataMember GetParameter(string parameterName)
    {
      foreach (DataMember param in _currentOperation.Parameters)
      {
        if (param.Name == parameterName)
          return param;
      }
      return null;
    }

    /// <summary>
    /// Drops every parameter whose name has no grid row, including rows left with an empty name.
    /// </summary>
    private void RemoveDeleted()
    {
      foreach (DataMember param in _currentOperation.Parameters)
      {
        // A parameter is kept while any grid row holds exactly its name, so two rows with one name
        // still keep just that one parameter.
        if (IsExist(param.Name) == false)
        {
          _currentOperation.Parameters.Remove(param);
          // Removing from Parameters invalidates this enumerator, so the scan restarts from the
          // top after each removal. Each removed parameter adds one level of recursion.
          RemoveDeleted(); // to restart the enumeration
          break;
        }
      }
    }

    private bool IsExist(string parameterName)
    {
      foreach (DataGridViewRow row in _parametersGrd.Rows)
      {
        // The trailing placeholder row for new entries never counts as an existing name.
        if (row.IsNewRow)
          continue;

        if (row.Cells["NameCol"].Value == null)
          continue;

        // Compared exactly as text. A parameter renamed outside this control counts as deleted
        // unless a row still shows its new name.
        if (row.Cells["NameCol"].Value.ToString() == parameterName)
          return true;        
      }

      return false;
    }
    #endregion
  }
}
