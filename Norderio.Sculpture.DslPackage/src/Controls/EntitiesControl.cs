/*
 * Shows the members of the entity selected in the designer in an editable grid, and writes grid
 * edits back to the model. A selection notification picks the current entity, either an Entity
 * directly or the owner of a selected SimpleMember or ManagedMember, then refills a DataTable
 * bound to the grid. Added rows, deleted rows, cell edits and the delete button all run
 * RefreshModel. In one store transaction it creates or updates a member for each named row, then
 * removes members whose names no longer appear. The _suspendGridEvents flag is set around every
 * programmatic fill or clear so those changes are not written back to the model.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using Microsoft.VisualStudio.Modeling;
using System.Collections.ObjectModel;
using DslEditorPowerToy.Controls;
using DslEditorPowerToy.Languages;

namespace Norderio.Sculpture.DslPackage.Controls
{
  public class EntitiesControl : UserControl, IMonitorSelection
  {
    #region Private_members

    /// <summary>
    /// Bound as the grid's data source; its column names match the DataPropertyName of the designer
    /// columns.
    /// </summary>
    private DataTable _dataTable = new DataTable();
    /// <summary>
    /// Null means no entity is chosen, and RefreshModel then does nothing.
    /// </summary>
    private Entity _currentEntity = null;

    /// <summary>
    /// While true, RefreshModel returns at once, so rows loaded from the model are not saved back
    /// into it.
    /// </summary>
    private bool _suspendGridEvents = false;

    #endregion


    #region Constructor
    public EntitiesControl()
    {
      InitializeComponent();

      // Columns must exist before the table is bound below.
      PrepareTable();

      // Filling the combo and binding can raise grid events, so writes are suspended until both
      // are done.
      _suspendGridEvents = true;

      FillTypeCombo();
      
      _membersGrd.DataSource = _dataTable;

      _suspendGridEvents = false;
    }
    #endregion


    #region IMonitorSelection Methods
    public void NotifySelectionChanged(ISelectionProvider selectionProvider, SelectionChangeSource source)
    {
      bool isSelectionMade = false;
      ModelElement modelElement = 
        ModelHelper.GetRepresentedElement(selectionProvider.PrimarySelection);

      if (modelElement is Entity)
      {
        _currentEntity = (Entity)modelElement;
        isSelectionMade = true;
      }
      // For a member, the entity shown is its owner, so selecting a member lists its siblings.
      if (modelElement is SimpleMember)
      {
        _currentEntity = ((SimpleMember)(modelElement)).SimpleEntity;
        isSelectionMade = true;
      }
      if (modelElement is ManagedMember)
      {
        _currentEntity = ((ManagedMember)(modelElement)).ManagedEntity;
        isSelectionMade = true;
      }

      if (isSelectionMade)
      {
        _membersGrd.Enabled = true;
        toolStrip1.Enabled = true;
        EntityNameLbl.Text = "Members of [" + _currentEntity.Name + "]";

        _suspendGridEvents = true;
        FillTable();
        _suspendGridEvents = false;
      }
      else
      {
        // Another kind of model element disables and clears the grid. A selection that represents
        // no element leaves the previous entity and rows in place.
        if (ModelHelper.GetRepresentedElement(selectionProvider.PrimarySelection) != null)
        {
          _currentEntity = null;
          _membersGrd.Enabled = false;
          EntityNameLbl.Text = "Choose Entity ...";
          toolStrip1.Enabled = false;

          _suspendGridEvents = true;
          _dataTable.Clear();
          _suspendGridEvents = false;
        }
      }

    }

    #endregion


    #region Event Handlers
    private void RefreshModel(object sender, EventArgs e)
    {
      if (_suspendGridEvents) return;

      // can't do anything if we don't have a current entity (yet)
      if (_currentEntity == null || _currentEntity.Store == null) return;
      
      // start a transaction
      using (Transaction modification = _currentEntity.Store.TransactionManager.BeginTransaction())
      {

        // go thru rows and save the data to the entity members
        foreach (DataGridViewRow row in _membersGrd.Rows)
        {
          // skip the new (empty) row
          if (row.IsNewRow || row.Cells["NameCol"].Value == null) { continue; }

          // don't do nothing if the name is empty (though this shouldn't logically happen)
          if (row.Cells["NameCol"].Value.ToString() == string.Empty) continue;

          // check if this member already exist and, if it doesn't, create it
          Member m = GetMember(row.Cells["NameCol"].Value.ToString());

          // The member's kind follows the entity's kind. It is added under its name at once, so a
          // later row with the same name finds it through GetMember and overwrites its values.
          if (m == null)
          {
            if (_currentEntity is SimpleEntity)
              m = _currentEntity.Store.ElementFactory.CreateElement(SimpleMember.DomainClassId) as Member;

            if (_currentEntity is ManagedEntity)
              m = _currentEntity.Store.ElementFactory.CreateElement(ManagedMember.DomainClassId) as Member;

            m.Name = row.Cells["NameCol"].Value.ToString();
            AddMemberToCurrentEntity(m);
          }


          //finally, populate the attributes
          if (row.Cells["TypeCol"].Value.ToString() == string.Empty)
            m.Type = null;
          else
            m.Type = typeof(string).Assembly.GetType(row.Cells["TypeCol"].Value.ToString(), false, true);

          // The check box columns store the strings "true" and "false", which bool.Parse accepts,
          // and an empty cell counts as false.
          if (row.Cells["IsNullableCol"].Value.ToString() == string.Empty)
            m.IsNullable = false;
          else
            m.IsNullable = bool.Parse(row.Cells["IsNullableCol"].Value.ToString());

          if (row.Cells["IsReadOnlyCol"].Value.ToString() == string.Empty)
            m.IsReadOnly = false;
          else
            m.IsReadOnly = bool.Parse(row.Cells["IsReadOnlyCol"].Value.ToString());

          m.Comments = row.Cells["CommentCol"].Value.ToString();

          if (m is ManagedMember)
          {
            // A ManagedMember's ColumnName defaults to the member name only while it is empty, so
            // a later rename keeps the old column name.
            if (((ManagedMember)m).ColumnName == string.Empty)
            {
              ((ManagedMember)m).ColumnName = m.Name;
            }
          }
        }

        // remove all that do not exist in the grid
        RemoveDeleted();

        // Commits only after the removals, so the additions, updates and deletions land as one
        // change.
        modification.Commit();
      }
    }


    private void deleteToolStripButton_Click(object sender, EventArgs e)
    {
      if (_membersGrd.SelectedRows.Count > 0)
      {
        // The placeholder new row cannot be removed. RefreshModel is called directly because
        // removing a row from code does not raise UserDeletedRow.
        if (!_membersGrd.SelectedRows[0].IsNewRow)
        {
          _membersGrd.Rows.Remove(_membersGrd.SelectedRows[0]);     
          RefreshModel(sender, e);
        }
      }
    }
    #endregion


    #region Private Methods
      private void PrepareTable()
    {
      _dataTable.Columns.Add("Name");
      _dataTable.Columns.Add("Type");
      _dataTable.Columns.Add("IsNullable");
      _dataTable.Columns.Add("IsReadOnly");
      _dataTable.Columns.Add("Comment");
    }

    private void FillTable()
    {
      // Reads the members before clearing the rows they will replace.
      Collection<Member> ml = GetMembers();
      _dataTable.Clear();

      foreach (Member m in ml)
      {
        DataRow r = _dataTable.NewRow();
        r["Name"] = m.Name;
        // Stores the Type object itself in the row.
        r["Type"] = m.Type;
        r["IsNullable"] = m.IsNullable;
        r["IsReadOnly"] = m.IsReadOnly;
        r["Comment"] = m.Comments;

        _dataTable.Rows.Add(r);
      }
    }

    /// <summary>
    /// Returns a new collection holding the entity's members, so callers can add or remove members
    /// while iterating it. It is empty when there is no entity.
    /// </summary>
    private Collection<Member> GetMembers()
    {
      Collection<Member> ml = new Collection<Member>();

      if (_currentEntity is SimpleEntity)
        foreach (Member m in ((SimpleEntity)_currentEntity).Members)
          ml.Add(m);
      if (_currentEntity is ManagedEntity)
        foreach (Member m in ((ManagedEntity)_currentEntity).Members)
          ml.Add(m);

      return ml;
    }

    private void AddMemberToCurrentEntity(Member member)
    {
      if (_currentEntity is SimpleEntity)
        ((SimpleEntity)_currentEntity).Members.Add((SimpleMember)member);
      if (_currentEntity is ManagedEntity)
        ((ManagedEntity)_currentEntity).Members.Add((ManagedMember)member);
    }

    /// <summary>
    /// Uses an exact, case-sensitive name match, returns the first hit, and returns null if no
    /// member matches.
    /// </summary>
    private Member GetMember(string memberName)
    {
      foreach (Member member in GetMembers())
        if (member.Name == memberName) return member;

      return null;
    }

    /// <summary>
    /// Removes one missing member, then starts again with a fresh list. For example, with members
    /// A, B and C and only B in the grid, the first call removes A, the nested call removes C, and
    /// the third call finds nothing. Nesting depth equals the number removed.
    /// </summary>
    private void RemoveDeleted()
    { 
      // go thru all the members
      // if a member is not in the grid, delete it
      foreach (Member member in GetMembers())
        if (!IsExist(member.Name))
        {
          RemoveMember(member);
          RemoveDeleted();
          break;
        }
    }

    private void RemoveMember(Member member)
    {
      if (_currentEntity is SimpleEntity)
        ((SimpleEntity)_currentEntity).Members.Remove((SimpleMember)member);
      if (_currentEntity is ManagedEntity)
        ((ManagedEntity)_currentEntity).Members.Remove((ManagedMember)member);
    }

    /// <summary>
    /// Uses the same row skipping as RefreshModel, so a member counts as present only if a saved
    /// row carries its name.
    /// </summary>
    private bool IsExist(string memberName)
    {
      foreach (DataGridViewRow row in _membersGrd.Rows)
      {
        // skip the new (empty) row
        if (row.IsNewRow || row.Cells["NameCol"].Value == null) { continue; }

        if (row.Cells["NameCol"].Value.ToString() == memberName) return true;
      }

      return false;
    }

    private void FillTypeCombo()
    { 
      // The combo offers the keys of DataTypes.Values. RefreshModel later resolves the chosen text
      // with a case-insensitive GetType on the core library assembly.
      foreach (KeyValuePair<string,Type> entry in DataTypes.Values)
        TypeCol.Items.Add(entry.Key);
    }
    #endregion


    #region Dispose
    /// <summary>
    /// Releases the designer components before the base control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion


    #region Component Designer generated code

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      this._membersGrd = new System.Windows.Forms.DataGridView();
      this.NameCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.TypeCol = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.IsNullableCol = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.IsReadOnlyCol = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.CommentCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.toolStrip1 = new System.Windows.Forms.ToolStrip();
      this.EntityNameLbl = new System.Windows.Forms.ToolStripLabel();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.deleteToolStripButton = new System.Windows.Forms.ToolStripButton();
      ((System.ComponentModel.ISupportInitialize)(this._membersGrd)).BeginInit();
      this.toolStrip1.SuspendLayout();
      this.SuspendLayout();
      // 
      // _membersGrd
      // 
      dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this._membersGrd.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
      this._membersGrd.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this._membersGrd.BackgroundColor = System.Drawing.Color.White;
      this._membersGrd.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this._membersGrd.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
      this._membersGrd.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this._membersGrd.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NameCol,
            this.TypeCol,
            this.IsNullableCol,
            this.IsReadOnlyCol,
            this.CommentCol});
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8F);
      dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this._membersGrd.DefaultCellStyle = dataGridViewCellStyle2;
      this._membersGrd.GridColor = System.Drawing.Color.WhiteSmoke;
      this._membersGrd.Location = new System.Drawing.Point(0, 25);
      this._membersGrd.MultiSelect = false;
      this._membersGrd.Name = "_membersGrd";
      this._membersGrd.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
      this._membersGrd.RowHeadersVisible = false;
      this._membersGrd.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this._membersGrd.Size = new System.Drawing.Size(523, 160);
      this._membersGrd.TabIndex = 0;
      this._membersGrd.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.RefreshModel);
      this._membersGrd.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.RefreshModel);
      this._membersGrd.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.RefreshModel);
      // 
      // NameCol
      // 
      this.NameCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.NameCol.DataPropertyName = "Name";
      this.NameCol.HeaderText = "Name";
      this.NameCol.MaxInputLength = 50;
      this.NameCol.Name = "NameCol";
      this.NameCol.Width = 150;
      // 
      // TypeCol
      // 
      this.TypeCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.TypeCol.DataPropertyName = "Type";
      this.TypeCol.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
      this.TypeCol.HeaderText = "Type";
      this.TypeCol.Name = "TypeCol";
      this.TypeCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      this.TypeCol.Width = 150;
      // 
      // IsNullableCol
      // 
      this.IsNullableCol.DataPropertyName = "IsNullable";
      this.IsNullableCol.FalseValue = "false";
      this.IsNullableCol.HeaderText = "Nullable";
      this.IsNullableCol.Name = "IsNullableCol";
      this.IsNullableCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      this.IsNullableCol.TrueValue = "true";
      this.IsNullableCol.Width = 80;
      // 
      // IsReadOnlyCol
      // 
      this.IsReadOnlyCol.DataPropertyName = "IsReadOnly";
      this.IsReadOnlyCol.FalseValue = "false";
      this.IsReadOnlyCol.HeaderText = "Read Only";
      this.IsReadOnlyCol.Name = "IsReadOnlyCol";
      this.IsReadOnlyCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      this.IsReadOnlyCol.TrueValue = "true";
      this.IsReadOnlyCol.Width = 80;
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
      this.toolStrip1.CanOverflow = false;
      this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EntityNameLbl,
            this.toolStripSeparator1,
            this.deleteToolStripButton});
      this.toolStrip1.Location = new System.Drawing.Point(0, 0);
      this.toolStrip1.Name = "toolStrip1";
      this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
      this.toolStrip1.Size = new System.Drawing.Size(523, 25);
      this.toolStrip1.TabIndex = 1;
      this.toolStrip1.Text = "toolStrip1";
      // 
      // EntityNameLbl
      // 
      this.EntityNameLbl.Name = "EntityNameLbl";
      this.EntityNameLbl.Size = new System.Drawing.Size(0, 22);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
      // 
      // deleteToolStripButton
      // 
      this.deleteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.deleteToolStripButton.Image = global::Norderio.Sculpture.DslPackage.VSPackage.DeleteItem;
      this.deleteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.deleteToolStripButton.Name = "deleteToolStripButton";
      this.deleteToolStripButton.Size = new System.Drawing.Size(23, 22);
      this.deleteToolStripButton.Text = "&Delete";
      this.deleteToolStripButton.Click += new System.EventHandler(this.deleteToolStripButton_Click);
      // 
      // EntitiesControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.toolStrip1);
      this.Controls.Add(this._membersGrd);
      this.Name = "EntitiesControl";
      this.Size = new System.Drawing.Size(523, 185);
      ((System.ComponentModel.ISupportInitialize)(this._membersGrd)).EndInit();
      this.toolStrip1.ResumeLayout(false);
      this.toolStrip1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    /// <summary>
    /// Created in InitializeComponent. The column names such as "NameCol" are the keys used in
    /// row.Cells lookups.
    /// </summary>
    private DataGridView _membersGrd;
    private ToolStrip toolStrip1;
    private ToolStripButton deleteToolStripButton;
    private ToolStripLabel EntityNameLbl;
    private ToolStripSeparator toolStripSeparator1;

    private DataGridViewTextBoxColumn NameCol;
    private DataGridViewComboBoxColumn TypeCol;
    private DataGridViewCheckBoxColumn IsNullableCol;
    private DataGridViewCheckBoxColumn IsReadOnlyCol;
    private DataGridViewTextBoxColumn CommentCol;


  }

}
