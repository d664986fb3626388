namespace MoldBase
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class EntitiesLocatorForm : Form
    {
        private TreeView _entitiestrv;
        private Button Generatebtn;
        private Button Cancelbtn;
        private Panel panel1;
        private Label label1;
        private PictureBox pictureBox2;
        private CheckBox _translatorChkbx;
        private CheckBox _dataCollectionChkbx;
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._entitiestrv = new TreeView();
            this.Generatebtn = new Button();
            this.Cancelbtn = new Button();
            this.panel1 = new Panel();
            this.pictureBox2 = new PictureBox();
            this.label1 = new Label();
            this._translatorChkbx = new CheckBox();
            this._dataCollectionChkbx = new CheckBox();
            this.panel1.SuspendLayout();
            ((ISupportInitialize) this.pictureBox2).BeginInit();
            base.SuspendLayout();
            this._entitiestrv.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._entitiestrv.CheckBoxes = true;
            this._entitiestrv.Location = new Point(13, 0x3e);
            this._entitiestrv.Margin = new Padding(4);
            this._entitiestrv.Name = "_entitiestrv";
            this._entitiestrv.ShowNodeToolTips = true;
            this._entitiestrv.Size = new Size(470, 0xdb);
            this._entitiestrv.TabIndex = 3;
            this._entitiestrv.AfterCheck += new TreeViewEventHandler(this._entitiestrv_AfterCheck);
            this.Generatebtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Generatebtn.Font = new Font("Tahoma", 8f);
            this.Generatebtn.ImeMode = ImeMode.NoControl;
            this.Generatebtn.Location = new Point(0x147, 0x14e);
            this.Generatebtn.Name = "Generatebtn";
            this.Generatebtn.Size = new Size(0x4b, 0x17);
            this.Generatebtn.TabIndex = 2;
            this.Generatebtn.Text = "Generate";
            this.Generatebtn.UseVisualStyleBackColor = true;
            this.Generatebtn.Click += new EventHandler(this.Generatebtn_Click);
            this.Cancelbtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Cancelbtn.DialogResult = DialogResult.Cancel;
            this.Cancelbtn.Font = new Font("Tahoma", 8f);
            this.Cancelbtn.ImeMode = ImeMode.NoControl;
            this.Cancelbtn.Location = new Point(0x198, 0x14e);
            this.Cancelbtn.Name = "Cancelbtn";
            this.Cancelbtn.Size = new Size(0x4b, 0x17);
            this.Cancelbtn.TabIndex = 0;
            this.Cancelbtn.Text = "Cancel";
            this.Cancelbtn.UseVisualStyleBackColor = true;
            this.panel1.BackColor = Color.White;
            this.panel1.Controls.Add(this.pictureBox2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x1ef, 0x37);
            this.panel1.TabIndex = 4;
            this.pictureBox2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pictureBox2.Image = Resources.Logo;
            this.pictureBox2.Location = new Point(0x177, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(0x75, 0x25);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 2;
            this.pictureBox2.TabStop = false;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Tahoma", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(3, 0x1e);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x142, 0x13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Generate Data Contracts from Entities";
            this._translatorChkbx.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this._translatorChkbx.AutoSize = true;
            this._translatorChkbx.Checked = true;
            this._translatorChkbx.CheckState = CheckState.Checked;
            this._translatorChkbx.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this._translatorChkbx.Location = new Point(13, 0x120);
            this._translatorChkbx.Name = "_translatorChkbx";
            this._translatorChkbx.Size = new Size(0x10b, 0x11);
            this._translatorChkbx.TabIndex = 5;
            this._translatorChkbx.Text = "Generate Entity-Data Contract Translators";
            this._translatorChkbx.UseVisualStyleBackColor = true;
            this._dataCollectionChkbx.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this._dataCollectionChkbx.AutoSize = true;
            this._dataCollectionChkbx.Checked = true;
            this._dataCollectionChkbx.CheckState = CheckState.Checked;
            this._dataCollectionChkbx.Font = new Font("Tahoma", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this._dataCollectionChkbx.Location = new Point(13, 0x137);
            this._dataCollectionChkbx.Name = "_dataCollectionChkbx";
            this._dataCollectionChkbx.Size = new Size(0xad, 0x11);
            this._dataCollectionChkbx.TabIndex = 6;
            this._dataCollectionChkbx.Text = "Generate Data Collections";
            this._dataCollectionChkbx.UseVisualStyleBackColor = true;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.WhiteSmoke;
            base.CancelButton = this.Cancelbtn;
            base.ClientSize = new Size(0x1ef, 0x171);
            base.Controls.Add(this._dataCollectionChkbx);
            base.Controls.Add(this._translatorChkbx);
            base.Controls.Add(this.panel1);
            base.Controls.Add(this.Generatebtn);
            base.Controls.Add(this._entitiestrv);
            base.Controls.Add(this.Cancelbtn);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "EntitiesLocatorForm";
            base.ShowIcon = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Generate Data Contracts from Entities";
            base.Load += new EventHandler(this.EntitiesLocatorForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize) this.pictureBox2).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
