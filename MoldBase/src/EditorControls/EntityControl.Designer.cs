namespace MoldBase.EditorControls
{
    partial class EntityControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this._membersGrd = new System.Windows.Forms.DataGridView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.EntityNameLbl = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.NameCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TypeCol = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.IsPrimaryKeyCol = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.IsNullableCol = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.CommentCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            this._membersGrd.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this._membersGrd.BackgroundColor = System.Drawing.Color.White;
            this._membersGrd.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._membersGrd.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this._membersGrd.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._membersGrd.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NameCol,
            this.TypeCol,
            this.IsPrimaryKeyCol,
            this.IsNullableCol,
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
            // 
            // toolStrip1
            // 
            this.toolStrip1.AllowMerge = false;
            this.toolStrip1.BackColor = System.Drawing.Color.WhiteSmoke;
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
            this.deleteToolStripButton.Image = global::MoldBase.Resources.DeleteItem;
            this.deleteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteToolStripButton.Name = "deleteToolStripButton";
            this.deleteToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.deleteToolStripButton.Text = "&Delete";
            this.deleteToolStripButton.Click += new System.EventHandler(this.deleteToolStripButton_Click);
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
            // IsPrimaryKeyCol
            // 
            this.IsPrimaryKeyCol.DataPropertyName = "IsPrimaryKey";
            this.IsPrimaryKeyCol.FalseValue = "False";
            this.IsPrimaryKeyCol.HeaderText = "Primary Key";
            this.IsPrimaryKeyCol.Name = "IsPrimaryKeyCol";
            this.IsPrimaryKeyCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.IsPrimaryKeyCol.TrueValue = "True";
            // 
            // IsNullableCol
            // 
            this.IsNullableCol.DataPropertyName = "IsNullable";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.NullValue = "true";
            this.IsNullableCol.DefaultCellStyle = dataGridViewCellStyle3;
            this.IsNullableCol.FalseValue = "False";
            this.IsNullableCol.HeaderText = "Allow Nulls";
            this.IsNullableCol.Name = "IsNullableCol";
            this.IsNullableCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.IsNullableCol.TrueValue = "True";
            // 
            // CommentCol
            // 
            this.CommentCol.DataPropertyName = "Comment";
            this.CommentCol.HeaderText = "Comment";
            this.CommentCol.Name = "CommentCol";
            // 
            // EntityControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this._membersGrd);
            this.Name = "EntityControl";
            this.Size = new System.Drawing.Size(523, 185);
            ((System.ComponentModel.ISupportInitialize)(this._membersGrd)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView _membersGrd;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton deleteToolStripButton;
        private System.Windows.Forms.ToolStripLabel EntityNameLbl;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.DataGridViewTextBoxColumn NameCol;
        private System.Windows.Forms.DataGridViewComboBoxColumn TypeCol;
        private System.Windows.Forms.DataGridViewCheckBoxColumn IsPrimaryKeyCol;
        private System.Windows.Forms.DataGridViewCheckBoxColumn IsNullableCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn CommentCol;
    }
}
