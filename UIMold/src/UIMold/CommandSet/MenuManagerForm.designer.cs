namespace UIMold.CommandSet
{
    partial class MenuManagerForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MenuManagerForm));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Menu");
            this.CancelBtn = new System.Windows.Forms.Button();
            this.OkBtn = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.MenuFromEntitiesBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.AddMenuItemBtn = new System.Windows.Forms.ToolStripButton();
            this.DeleteMenuItemBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.MoveUpBtn = new System.Windows.Forms.ToolStripButton();
            this.MoveDownBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuTrv = new System.Windows.Forms.TreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.ItemNameTxt = new System.Windows.Forms.TextBox();
            this.EntityRadio = new System.Windows.Forms.RadioButton();
            this.UrlRadio = new System.Windows.Forms.RadioButton();
            this.UrlTxt = new System.Windows.Forms.TextBox();
            this.EntityCbx = new System.Windows.Forms.ComboBox();
            this.EntityGrp = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.FormCbx = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.EntityGrp.SuspendLayout();
            this.SuspendLayout();
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(522, 416);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 0;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // OkBtn
            // 
            this.OkBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OkBtn.Location = new System.Drawing.Point(441, 416);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(75, 23);
            this.OkBtn.TabIndex = 1;
            this.OkBtn.Text = "Ok";
            this.OkBtn.UseVisualStyleBackColor = true;
            this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Controls.Add(this.MenuTrv);
            this.panel1.Location = new System.Drawing.Point(1, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(247, 407);
            this.panel1.TabIndex = 2;
            // 
            // toolStrip1
            // 
            this.toolStrip1.AllowMerge = false;
            this.toolStrip1.CanOverflow = false;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuFromEntitiesBtn,
            this.toolStripSeparator1,
            this.AddMenuItemBtn,
            this.DeleteMenuItemBtn,
            this.toolStripSeparator3,
            this.MoveUpBtn,
            this.MoveDownBtn,
            this.toolStripSeparator2});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(247, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // MenuFromEntitiesBtn
            // 
            this.MenuFromEntitiesBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.MenuFromEntitiesBtn.Image = ((System.Drawing.Image)(resources.GetObject("MenuFromEntitiesBtn.Image")));
            this.MenuFromEntitiesBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MenuFromEntitiesBtn.Name = "MenuFromEntitiesBtn";
            this.MenuFromEntitiesBtn.Size = new System.Drawing.Size(23, 22);
            this.MenuFromEntitiesBtn.Text = "Generate Menu From Entities";
            this.MenuFromEntitiesBtn.Click += new System.EventHandler(this.MenuFromEntitiesBtn_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // AddMenuItemBtn
            // 
            this.AddMenuItemBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AddMenuItemBtn.Image = ((System.Drawing.Image)(resources.GetObject("AddMenuItemBtn.Image")));
            this.AddMenuItemBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddMenuItemBtn.Name = "AddMenuItemBtn";
            this.AddMenuItemBtn.Size = new System.Drawing.Size(23, 22);
            this.AddMenuItemBtn.Text = "Add Menu Item";
            this.AddMenuItemBtn.Click += new System.EventHandler(this.AddMenuItemBtn_Click);
            // 
            // DeleteMenuItemBtn
            // 
            this.DeleteMenuItemBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.DeleteMenuItemBtn.Image = ((System.Drawing.Image)(resources.GetObject("DeleteMenuItemBtn.Image")));
            this.DeleteMenuItemBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DeleteMenuItemBtn.Name = "DeleteMenuItemBtn";
            this.DeleteMenuItemBtn.Size = new System.Drawing.Size(23, 22);
            this.DeleteMenuItemBtn.Text = "Delete Menu Item";
            this.DeleteMenuItemBtn.Click += new System.EventHandler(this.DeleteMenuItemBtn_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // MoveUpBtn
            // 
            this.MoveUpBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.MoveUpBtn.Image = ((System.Drawing.Image)(resources.GetObject("MoveUpBtn.Image")));
            this.MoveUpBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MoveUpBtn.Name = "MoveUpBtn";
            this.MoveUpBtn.Size = new System.Drawing.Size(23, 22);
            this.MoveUpBtn.Text = "Move Up";
            this.MoveUpBtn.Click += new System.EventHandler(this.MoveUpBtn_Click);
            // 
            // MoveDownBtn
            // 
            this.MoveDownBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.MoveDownBtn.Image = ((System.Drawing.Image)(resources.GetObject("MoveDownBtn.Image")));
            this.MoveDownBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MoveDownBtn.Name = "MoveDownBtn";
            this.MoveDownBtn.Size = new System.Drawing.Size(23, 22);
            this.MoveDownBtn.Text = "Move Down";
            this.MoveDownBtn.Click += new System.EventHandler(this.MoveDownBtn_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // MenuTrv
            // 
            this.MenuTrv.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MenuTrv.Location = new System.Drawing.Point(0, 28);
            this.MenuTrv.Name = "MenuTrv";
            treeNode1.Name = "MenuNode";
            treeNode1.Text = "Menu";
            this.MenuTrv.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.MenuTrv.Size = new System.Drawing.Size(247, 379);
            this.MenuTrv.TabIndex = 0;
            this.MenuTrv.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.MenuTrv_AfterSelect);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(251, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(92, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Menu Item Name:";
            // 
            // ItemNameTxt
            // 
            this.ItemNameTxt.Location = new System.Drawing.Point(349, 48);
            this.ItemNameTxt.Name = "ItemNameTxt";
            this.ItemNameTxt.Size = new System.Drawing.Size(248, 20);
            this.ItemNameTxt.TabIndex = 4;
            this.ItemNameTxt.TextChanged += new System.EventHandler(this.UpdateNodeInfo);
            this.ItemNameTxt.Leave += new System.EventHandler(this.UpdateNodeInfo);
            // 
            // EntityRadio
            // 
            this.EntityRadio.AutoSize = true;
            this.EntityRadio.Location = new System.Drawing.Point(251, 96);
            this.EntityRadio.Name = "EntityRadio";
            this.EntityRadio.Size = new System.Drawing.Size(92, 17);
            this.EntityRadio.TabIndex = 5;
            this.EntityRadio.Text = "Specific Entity";
            this.EntityRadio.UseVisualStyleBackColor = true;
            this.EntityRadio.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
            // 
            // UrlRadio
            // 
            this.UrlRadio.AutoSize = true;
            this.UrlRadio.Location = new System.Drawing.Point(254, 246);
            this.UrlRadio.Name = "UrlRadio";
            this.UrlRadio.Size = new System.Drawing.Size(38, 17);
            this.UrlRadio.TabIndex = 6;
            this.UrlRadio.Text = "Url";
            this.UrlRadio.UseVisualStyleBackColor = true;
            this.UrlRadio.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
            // 
            // UrlTxt
            // 
            this.UrlTxt.Location = new System.Drawing.Point(283, 269);
            this.UrlTxt.Name = "UrlTxt";
            this.UrlTxt.Size = new System.Drawing.Size(314, 20);
            this.UrlTxt.TabIndex = 7;
            this.UrlTxt.TextChanged += new System.EventHandler(this.UpdateNodeInfo);
            // 
            // EntityCbx
            // 
            this.EntityCbx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.EntityCbx.FormattingEnabled = true;
            this.EntityCbx.Location = new System.Drawing.Point(66, 19);
            this.EntityCbx.Name = "EntityCbx";
            this.EntityCbx.Size = new System.Drawing.Size(167, 21);
            this.EntityCbx.TabIndex = 8;
            this.EntityCbx.SelectedIndexChanged += new System.EventHandler(this.UpdateNodeInfo);
            // 
            // EntityGrp
            // 
            this.EntityGrp.Controls.Add(this.label3);
            this.EntityGrp.Controls.Add(this.FormCbx);
            this.EntityGrp.Controls.Add(this.label2);
            this.EntityGrp.Controls.Add(this.EntityCbx);
            this.EntityGrp.Location = new System.Drawing.Point(283, 119);
            this.EntityGrp.Name = "EntityGrp";
            this.EntityGrp.Size = new System.Drawing.Size(314, 93);
            this.EntityGrp.TabIndex = 9;
            this.EntityGrp.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "Form:";
            // 
            // FormCbx
            // 
            this.FormCbx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FormCbx.FormattingEnabled = true;
            this.FormCbx.Items.AddRange(new object[] {
            "List Form",
            "Add Form"});
            this.FormCbx.Location = new System.Drawing.Point(66, 60);
            this.FormCbx.Name = "FormCbx";
            this.FormCbx.Size = new System.Drawing.Size(167, 21);
            this.FormCbx.TabIndex = 10;
            this.FormCbx.SelectedIndexChanged += new System.EventHandler(this.UpdateNodeInfo);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Entity:";
            // 
            // MenuManagerForm
            // 
            this.AcceptButton = this.OkBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(609, 451);
            this.Controls.Add(this.EntityGrp);
            this.Controls.Add(this.UrlTxt);
            this.Controls.Add(this.UrlRadio);
            this.Controls.Add(this.EntityRadio);
            this.Controls.Add(this.ItemNameTxt);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.OkBtn);
            this.Controls.Add(this.CancelBtn);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MenuManagerForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Menu Manager";
            this.Load += new System.EventHandler(this.MenuManagerForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.EntityGrp.ResumeLayout(false);
            this.EntityGrp.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.TreeView MenuTrv;
        private System.Windows.Forms.ToolStripButton MoveDownBtn;
        private System.Windows.Forms.ToolStripButton MoveUpBtn;
        private System.Windows.Forms.ToolStripButton MenuFromEntitiesBtn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton DeleteMenuItemBtn;
        private System.Windows.Forms.ToolStripButton AddMenuItemBtn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox ItemNameTxt;
        private System.Windows.Forms.RadioButton EntityRadio;
        private System.Windows.Forms.RadioButton UrlRadio;
        private System.Windows.Forms.TextBox UrlTxt;
        private System.Windows.Forms.ComboBox EntityCbx;
        private System.Windows.Forms.GroupBox EntityGrp;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox FormCbx;
    }
}
