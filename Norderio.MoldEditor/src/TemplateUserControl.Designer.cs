namespace Norderio.MoldEditor
{
    partial class TemplateUserControl
    {
        private System.ComponentModel.IContainer components = null;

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
            this.AddTemplateBtn = new System.Windows.Forms.Button();
            this.templateGridView = new System.Windows.Forms.DataGridView();
            this.LocalUITypeBtn = new System.Windows.Forms.Button();
            this.AssemblyPathBtn = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.PathTxt = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.NewBtn = new System.Windows.Forms.Button();
            this.DeleteBtn = new System.Windows.Forms.Button();
            this.OutputToSingleFileCB = new System.Windows.Forms.CheckBox();
            this.OverwriteCB = new System.Windows.Forms.CheckBox();
            this.OutputConditionTxt = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.OutputProjectTxt = new System.Windows.Forms.TextBox();
            this.OutputPatternTxt = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ApplieToCbx = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.openPathFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.OutputConditionCB = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.templateGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // AddTemplateBtn
            // 
            this.AddTemplateBtn.Enabled = false;
            this.AddTemplateBtn.Location = new System.Drawing.Point(433, 367);
            this.AddTemplateBtn.Name = "AddTemplateBtn";
            this.AddTemplateBtn.Size = new System.Drawing.Size(110, 23);
            this.AddTemplateBtn.TabIndex = 11;
            this.AddTemplateBtn.Text = "Save";
            this.AddTemplateBtn.UseVisualStyleBackColor = true;
            this.AddTemplateBtn.Click += new System.EventHandler(this.AddTemplateBtn_Click);
            // 
            // templateGridView
            // 
            this.templateGridView.AllowUserToAddRows = false;
            this.templateGridView.AllowUserToDeleteRows = false;
            this.templateGridView.AllowUserToResizeRows = false;
            this.templateGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.templateGridView.BackgroundColor = System.Drawing.Color.White;
            this.templateGridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.templateGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.templateGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.templateGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.templateGridView.GridColor = System.Drawing.SystemColors.Control;
            this.templateGridView.Location = new System.Drawing.Point(11, 18);
            this.templateGridView.MultiSelect = false;
            this.templateGridView.Name = "templateGridView";
            this.templateGridView.RowHeadersVisible = false;
            this.templateGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.templateGridView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.templateGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.templateGridView.Size = new System.Drawing.Size(303, 343);
            this.templateGridView.StandardTab = true;
            this.templateGridView.TabIndex = 0;
            this.templateGridView.TabStop = false;
            this.templateGridView.SelectionChanged += new System.EventHandler(this.templateGridView_SelectionChanged);
            // 
            // LocalUITypeBtn
            // 
            this.LocalUITypeBtn.Location = new System.Drawing.Point(811, 134);
            this.LocalUITypeBtn.Name = "LocalUITypeBtn";
            this.LocalUITypeBtn.Size = new System.Drawing.Size(32, 23);
            this.LocalUITypeBtn.TabIndex = 8;
            this.LocalUITypeBtn.Text = "...";
            this.LocalUITypeBtn.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.LocalUITypeBtn.UseVisualStyleBackColor = true;
            this.LocalUITypeBtn.Click += new System.EventHandler(this.LocalUITypeBtn_Click);
            // 
            // AssemblyPathBtn
            // 
            this.AssemblyPathBtn.Location = new System.Drawing.Point(811, 13);
            this.AssemblyPathBtn.Name = "AssemblyPathBtn";
            this.AssemblyPathBtn.Size = new System.Drawing.Size(32, 23);
            this.AssemblyPathBtn.TabIndex = 2;
            this.AssemblyPathBtn.Text = "...";
            this.AssemblyPathBtn.UseVisualStyleBackColor = true;
            this.AssemblyPathBtn.Click += new System.EventHandler(this.AssemblyPathBtn_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(11, 5);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(94, 13);
            this.label11.TabIndex = 64;
            this.label11.Text = "List Of Templates:";
            // 
            // PathTxt
            // 
            this.PathTxt.Location = new System.Drawing.Point(453, 15);
            this.PathTxt.Name = "PathTxt";
            this.PathTxt.Size = new System.Drawing.Size(358, 20);
            this.PathTxt.TabIndex = 1;
            this.PathTxt.Leave += new System.EventHandler(this.PathTxt_Leave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(325, 19);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(80, 13);
            this.label7.TabIndex = 63;
            this.label7.Text = "Template Path:";
            // 
            // NewBtn
            // 
            this.NewBtn.Location = new System.Drawing.Point(320, 367);
            this.NewBtn.Name = "NewBtn";
            this.NewBtn.Size = new System.Drawing.Size(107, 23);
            this.NewBtn.TabIndex = 13;
            this.NewBtn.Text = "New Template";
            this.NewBtn.UseVisualStyleBackColor = true;
            this.NewBtn.Click += new System.EventHandler(this.NewBtn_Click);
            // 
            // DeleteBtn
            // 
            this.DeleteBtn.Location = new System.Drawing.Point(9, 367);
            this.DeleteBtn.Name = "DeleteBtn";
            this.DeleteBtn.Size = new System.Drawing.Size(305, 23);
            this.DeleteBtn.TabIndex = 12;
            this.DeleteBtn.Text = "Remove";
            this.DeleteBtn.UseVisualStyleBackColor = true;
            this.DeleteBtn.Click += new System.EventHandler(this.DeleteBtn_Click);
            // 
            // OutputToSingleFileCB
            // 
            this.OutputToSingleFileCB.AutoSize = true;
            this.OutputToSingleFileCB.Location = new System.Drawing.Point(328, 216);
            this.OutputToSingleFileCB.Name = "OutputToSingleFileCB";
            this.OutputToSingleFileCB.Size = new System.Drawing.Size(125, 17);
            this.OutputToSingleFileCB.TabIndex = 10;
            this.OutputToSingleFileCB.Text = "Output To Single File";
            this.OutputToSingleFileCB.UseVisualStyleBackColor = true;
            this.OutputToSingleFileCB.Visible = false;
            this.OutputToSingleFileCB.CheckedChanged += new System.EventHandler(this.OutputToSingleFileCB_CheckedChanged);
            // 
            // OverwriteCB
            // 
            this.OverwriteCB.AutoSize = true;
            this.OverwriteCB.Location = new System.Drawing.Point(328, 179);
            this.OverwriteCB.Name = "OverwriteCB";
            this.OverwriteCB.Size = new System.Drawing.Size(74, 17);
            this.OverwriteCB.TabIndex = 9;
            this.OverwriteCB.Text = "Overwrite";
            this.OverwriteCB.UseVisualStyleBackColor = true;
            this.OverwriteCB.CheckedChanged += new System.EventHandler(this.OverwriteCB_CheckedChanged);
            // 
            // OutputConditionTxt
            // 
            this.OutputConditionTxt.Enabled = false;
            this.OutputConditionTxt.Location = new System.Drawing.Point(453, 135);
            this.OutputConditionTxt.Name = "OutputConditionTxt";
            this.OutputConditionTxt.Size = new System.Drawing.Size(357, 20);
            this.OutputConditionTxt.TabIndex = 7;
            this.OutputConditionTxt.TextChanged += new System.EventHandler(this.OutputConditionTxt_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(325, 79);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(121, 13);
            this.label4.TabIndex = 53;
            this.label4.Text = "Output Project Pattern:";
            // 
            // OutputProjectTxt
            // 
            this.OutputProjectTxt.Location = new System.Drawing.Point(453, 75);
            this.OutputProjectTxt.Name = "OutputProjectTxt";
            this.OutputProjectTxt.Size = new System.Drawing.Size(358, 20);
            this.OutputProjectTxt.TabIndex = 4;
            this.OutputProjectTxt.TextChanged += new System.EventHandler(this.OutputProjectTxt_TextChanged);
            // 
            // OutputPatternTxt
            // 
            this.OutputPatternTxt.Location = new System.Drawing.Point(453, 106);
            this.OutputPatternTxt.Name = "OutputPatternTxt";
            this.OutputPatternTxt.Size = new System.Drawing.Size(357, 20);
            this.OutputPatternTxt.TabIndex = 3;
            this.OutputPatternTxt.TextChanged += new System.EventHandler(this.OutputPatternTxt_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(325, 110);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(84, 13);
            this.label3.TabIndex = 49;
            this.label3.Text = "Output Pattern:";
            // 
            // ApplieToCbx
            // 
            this.ApplieToCbx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ApplieToCbx.FormattingEnabled = true;
            this.ApplieToCbx.Location = new System.Drawing.Point(453, 44);
            this.ApplieToCbx.Name = "ApplieToCbx";
            this.ApplieToCbx.Size = new System.Drawing.Size(141, 21);
            this.ApplieToCbx.TabIndex = 5;
            this.ApplieToCbx.SelectedIndexChanged += new System.EventHandler(this.ApplieToCbx_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(325, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 48;
            this.label2.Text = "Applied To:";
            // 
            // OutputConditionCB
            // 
            this.OutputConditionCB.AutoSize = true;
            this.OutputConditionCB.Location = new System.Drawing.Point(328, 139);
            this.OutputConditionCB.Name = "OutputConditionCB";
            this.OutputConditionCB.Size = new System.Drawing.Size(112, 17);
            this.OutputConditionCB.TabIndex = 6;
            this.OutputConditionCB.Text = "Output Condition:";
            this.OutputConditionCB.UseVisualStyleBackColor = true;
            this.OutputConditionCB.CheckedChanged += new System.EventHandler(this.OutputConditionCB_CheckedChanged);
            // 
            // TemplateUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.OutputConditionCB);
            this.Controls.Add(this.AssemblyPathBtn);
            this.Controls.Add(this.LocalUITypeBtn);
            this.Controls.Add(this.AddTemplateBtn);
            this.Controls.Add(this.templateGridView);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.PathTxt);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.NewBtn);
            this.Controls.Add(this.DeleteBtn);
            this.Controls.Add(this.OutputToSingleFileCB);
            this.Controls.Add(this.OverwriteCB);
            this.Controls.Add(this.OutputConditionTxt);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.OutputProjectTxt);
            this.Controls.Add(this.OutputPatternTxt);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.ApplieToCbx);
            this.Controls.Add(this.label2);
            this.Name = "TemplateUserControl";
            this.Size = new System.Drawing.Size(866, 400);
            this.Load += new System.EventHandler(this.TemplateUserControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.templateGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button AddTemplateBtn;
        private System.Windows.Forms.DataGridView templateGridView;
        private System.Windows.Forms.Button LocalUITypeBtn;
        private System.Windows.Forms.Button AssemblyPathBtn;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox PathTxt;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button NewBtn;
        private System.Windows.Forms.Button DeleteBtn;
        private System.Windows.Forms.CheckBox OutputToSingleFileCB;
        private System.Windows.Forms.CheckBox OverwriteCB;
        private System.Windows.Forms.TextBox OutputConditionTxt;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox OutputProjectTxt;
        private System.Windows.Forms.TextBox OutputPatternTxt;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox ApplieToCbx;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.OpenFileDialog openPathFileDialog;
        private System.Windows.Forms.CheckBox OutputConditionCB;
    }
}
