namespace MoldBase.EditorControls
{
    partial class DefaultMethodsControl
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this._defaultMethodsGrd = new System.Windows.Forms.DataGridView();
            this.GenerateCol = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.TypeCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NameCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CommentCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.EntityNameLbl = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            ((System.ComponentModel.ISupportInitialize)(this._defaultMethodsGrd)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _defaultMethodsGrd
            // 
            this._defaultMethodsGrd.AllowUserToAddRows = false;
            this._defaultMethodsGrd.AllowUserToDeleteRows = false;
            this._defaultMethodsGrd.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._defaultMethodsGrd.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this._defaultMethodsGrd.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._defaultMethodsGrd.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this._defaultMethodsGrd.BackgroundColor = System.Drawing.Color.White;
            this._defaultMethodsGrd.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._defaultMethodsGrd.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this._defaultMethodsGrd.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._defaultMethodsGrd.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.GenerateCol,
            this.TypeCol,
            this.NameCol,
            this.CommentCol});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._defaultMethodsGrd.DefaultCellStyle = dataGridViewCellStyle2;
            this._defaultMethodsGrd.GridColor = System.Drawing.Color.WhiteSmoke;
            this._defaultMethodsGrd.Location = new System.Drawing.Point(0, 25);
            this._defaultMethodsGrd.MultiSelect = false;
            this._defaultMethodsGrd.Name = "_defaultMethodsGrd";
            this._defaultMethodsGrd.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this._defaultMethodsGrd.RowHeadersVisible = false;
            this._defaultMethodsGrd.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._defaultMethodsGrd.Size = new System.Drawing.Size(523, 160);
            this._defaultMethodsGrd.TabIndex = 0;
            // 
            // GenerateCol
            // 
            this.GenerateCol.DataPropertyName = "Generate";
            this.GenerateCol.FalseValue = "False";
            this.GenerateCol.HeaderText = "Generate";
            this.GenerateCol.Name = "GenerateCol";
            this.GenerateCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.GenerateCol.TrueValue = "True";
            // 
            // TypeCol
            // 
            this.TypeCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.TypeCol.DataPropertyName = "Type";
            this.TypeCol.HeaderText = "Type";
            this.TypeCol.Name = "TypeCol";
            this.TypeCol.ReadOnly = true;
            this.TypeCol.Width = 150;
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
            // CommentCol
            // 
            this.CommentCol.DataPropertyName = "Comment";
            this.CommentCol.HeaderText = "Comment";
            this.CommentCol.Name = "CommentCol";
            // 
            // toolStrip1
            // 
            this.toolStrip1.AllowMerge = false;
            this.toolStrip1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.toolStrip1.CanOverflow = false;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EntityNameLbl,
            this.toolStripSeparator1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(523, 25);
            this.toolStrip1.TabIndex = 2;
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
            // DefaultMethodsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this._defaultMethodsGrd);
            this.Name = "DefaultMethodsControl";
            this.Size = new System.Drawing.Size(523, 185);
            ((System.ComponentModel.ISupportInitialize)(this._defaultMethodsGrd)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridView _defaultMethodsGrd;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel EntityNameLbl;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn GenerateCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn TypeCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn NameCol;
        private System.Windows.Forms.DataGridViewTextBoxColumn CommentCol;
    }
}
