namespace UIMold.Editors
{
    partial class DisplayStyleEditorForm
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
            this.OkBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ImageRadio = new System.Windows.Forms.RadioButton();
            this.CheckBoxRadio = new System.Windows.Forms.RadioButton();
            this.ButtonRadio = new System.Windows.Forms.RadioButton();
            this.LinkRadio = new System.Windows.Forms.RadioButton();
            this.RadioButtonRadio = new System.Windows.Forms.RadioButton();
            this.ListBoxRadio = new System.Windows.Forms.RadioButton();
            this.DropdownRadio = new System.Windows.Forms.RadioButton();
            this.TextBoxRadio = new System.Windows.Forms.RadioButton();
            this.LabelRadio = new System.Windows.Forms.RadioButton();
            this.LabelGrp = new System.Windows.Forms.GroupBox();
            this.NullTxt = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.TextBoxGrp = new System.Windows.Forms.GroupBox();
            this.LinesTxt = new System.Windows.Forms.TextBox();
            this.MultiLineRadio = new System.Windows.Forms.RadioButton();
            this.PasswordRadio = new System.Windows.Forms.RadioButton();
            this.SingleLineRadio = new System.Windows.Forms.RadioButton();
            this.WidthTxt = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ListGrp = new System.Windows.Forms.GroupBox();
            this.ListTxt = new System.Windows.Forms.TextBox();
            this.ValuesListRadio = new System.Windows.Forms.RadioButton();
            this.ListRadio = new System.Windows.Forms.RadioButton();
            this.CheckBoxGrp = new System.Windows.Forms.GroupBox();
            this.UnCheckedValueTxt = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.CheckedValueTxt = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ButtonGrp = new System.Windows.Forms.GroupBox();
            this.EditFormRadio = new System.Windows.Forms.RadioButton();
            this.CustomRadio = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.LabelGrp.SuspendLayout();
            this.TextBoxGrp.SuspendLayout();
            this.ListGrp.SuspendLayout();
            this.CheckBoxGrp.SuspendLayout();
            this.ButtonGrp.SuspendLayout();
            this.SuspendLayout();
            // 
            // OkBtn
            // 
            this.OkBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OkBtn.Location = new System.Drawing.Point(332, 394);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(75, 23);
            this.OkBtn.TabIndex = 5;
            this.OkBtn.Text = "Ok";
            this.OkBtn.UseVisualStyleBackColor = true;
            this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(413, 394);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 4;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ImageRadio);
            this.groupBox1.Controls.Add(this.CheckBoxRadio);
            this.groupBox1.Controls.Add(this.ButtonRadio);
            this.groupBox1.Controls.Add(this.LinkRadio);
            this.groupBox1.Controls.Add(this.RadioButtonRadio);
            this.groupBox1.Controls.Add(this.ListBoxRadio);
            this.groupBox1.Controls.Add(this.DropdownRadio);
            this.groupBox1.Controls.Add(this.TextBoxRadio);
            this.groupBox1.Controls.Add(this.LabelRadio);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(117, 376);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Styles";
            // 
            // ImageRadio
            // 
            this.ImageRadio.AutoSize = true;
            this.ImageRadio.Location = new System.Drawing.Point(6, 265);
            this.ImageRadio.Name = "ImageRadio";
            this.ImageRadio.Size = new System.Drawing.Size(55, 17);
            this.ImageRadio.TabIndex = 8;
            this.ImageRadio.TabStop = true;
            this.ImageRadio.Text = "Image";
            this.ImageRadio.UseVisualStyleBackColor = true;
            this.ImageRadio.CheckedChanged += new System.EventHandler(this.StylesRadio_CheckedChanged);
            // 
            // CheckBoxRadio
            // 
            this.CheckBoxRadio.AutoSize = true;
            this.CheckBoxRadio.Location = new System.Drawing.Point(6, 224);
            this.CheckBoxRadio.Name = "CheckBoxRadio";
            this.CheckBoxRadio.Size = new System.Drawing.Size(75, 17);
            this.CheckBoxRadio.TabIndex = 7;
            this.CheckBoxRadio.TabStop = true;
            this.CheckBoxRadio.Text = "Check Box";
            this.CheckBoxRadio.UseVisualStyleBackColor = true;
            this.CheckBoxRadio.CheckedChanged += new System.EventHandler(this.StylesRadio_CheckedChanged);
            // 
            // ButtonRadio
            // 
            this.ButtonRadio.AutoSize = true;
            this.ButtonRadio.Location = new System.Drawing.Point(6, 347);
            this.ButtonRadio.Name = "ButtonRadio";
            this.ButtonRadio.Size = new System.Drawing.Size(57, 17);
            this.ButtonRadio.TabIndex = 6;
            this.ButtonRadio.TabStop = true;
            this.ButtonRadio.Text = "Button";
            this.ButtonRadio.UseVisualStyleBackColor = true;
            this.ButtonRadio.CheckedChanged += new System.EventHandler(this.StylesRadio_CheckedChanged);
            // 
            // LinkRadio
            // 
            this.LinkRadio.AutoSize = true;
            this.LinkRadio.Location = new System.Drawing.Point(6, 306);
            this.LinkRadio.Name = "LinkRadio";
            this.LinkRadio.Size = new System.Drawing.Size(43, 17);
            this.LinkRadio.TabIndex = 5;
            this.LinkRadio.TabStop = true;
            this.LinkRadio.Text = "Link";
            this.LinkRadio.UseVisualStyleBackColor = true;
            this.LinkRadio.CheckedChanged += new System.EventHandler(this.StylesRadio_CheckedChanged);
            // 
            // RadioButtonRadio
            // 
            this.RadioButtonRadio.AutoSize = true;
            this.RadioButtonRadio.Location = new System.Drawing.Point(6, 183);
            this.RadioButtonRadio.Name = "RadioButtonRadio";
            this.RadioButtonRadio.Size = new System.Drawing.Size(106, 17);
            this.RadioButtonRadio.TabIndex = 4;
            this.RadioButtonRadio.TabStop = true;
            this.RadioButtonRadio.Text = "Radio Button List";
            this.RadioButtonRadio.UseVisualStyleBackColor = true;
            this.RadioButtonRadio.CheckedChanged += new System.EventHandler(this.StylesRadio_CheckedChanged);
            // 
            // ListBoxRadio
            // 
            this.ListBoxRadio.AutoSize = true;
            this.ListBoxRadio.Location = new System.Drawing.Point(6, 142);
            this.ListBoxRadio.Name = "ListBoxRadio";
            this.ListBoxRadio.Size = new System.Drawing.Size(62, 17);
            this.ListBoxRadio.TabIndex = 3;
            this.ListBoxRadio.TabStop = true;
            this.ListBoxRadio.Text = "List Box";
            this.ListBoxRadio.UseVisualStyleBackColor = true;
            this.ListBoxRadio.CheckedChanged += new System.EventHandler(this.StylesRadio_CheckedChanged);
            // 
            // DropdownRadio
            // 
            this.DropdownRadio.AutoSize = true;
            this.DropdownRadio.Location = new System.Drawing.Point(6, 101);
            this.DropdownRadio.Name = "DropdownRadio";
            this.DropdownRadio.Size = new System.Drawing.Size(93, 17);
            this.DropdownRadio.TabIndex = 2;
            this.DropdownRadio.TabStop = true;
            this.DropdownRadio.Text = "Dropdown List";
            this.DropdownRadio.UseVisualStyleBackColor = true;
            this.DropdownRadio.CheckedChanged += new System.EventHandler(this.StylesRadio_CheckedChanged);
            // 
            // TextBoxRadio
            // 
            this.TextBoxRadio.AutoSize = true;
            this.TextBoxRadio.Location = new System.Drawing.Point(6, 60);
            this.TextBoxRadio.Name = "TextBoxRadio";
            this.TextBoxRadio.Size = new System.Drawing.Size(68, 17);
            this.TextBoxRadio.TabIndex = 1;
            this.TextBoxRadio.TabStop = true;
            this.TextBoxRadio.Text = "Text Box";
            this.TextBoxRadio.UseVisualStyleBackColor = true;
            this.TextBoxRadio.CheckedChanged += new System.EventHandler(this.StylesRadio_CheckedChanged);
            // 
            // LabelRadio
            // 
            this.LabelRadio.AutoSize = true;
            this.LabelRadio.Location = new System.Drawing.Point(6, 19);
            this.LabelRadio.Name = "LabelRadio";
            this.LabelRadio.Size = new System.Drawing.Size(50, 17);
            this.LabelRadio.TabIndex = 0;
            this.LabelRadio.TabStop = true;
            this.LabelRadio.Text = "Label";
            this.LabelRadio.UseVisualStyleBackColor = true;
            this.LabelRadio.CheckedChanged += new System.EventHandler(this.StylesRadio_CheckedChanged);
            // 
            // LabelGrp
            // 
            this.LabelGrp.Controls.Add(this.NullTxt);
            this.LabelGrp.Controls.Add(this.label1);
            this.LabelGrp.Location = new System.Drawing.Point(135, 12);
            this.LabelGrp.Name = "LabelGrp";
            this.LabelGrp.Size = new System.Drawing.Size(160, 50);
            this.LabelGrp.TabIndex = 7;
            this.LabelGrp.TabStop = false;
            this.LabelGrp.Text = "Label Options";
            // 
            // NullTxt
            // 
            this.NullTxt.Location = new System.Drawing.Point(69, 18);
            this.NullTxt.Name = "NullTxt";
            this.NullTxt.Size = new System.Drawing.Size(85, 20);
            this.NullTxt.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Null Value:";
            // 
            // TextBoxGrp
            // 
            this.TextBoxGrp.Controls.Add(this.LinesTxt);
            this.TextBoxGrp.Controls.Add(this.MultiLineRadio);
            this.TextBoxGrp.Controls.Add(this.PasswordRadio);
            this.TextBoxGrp.Controls.Add(this.SingleLineRadio);
            this.TextBoxGrp.Controls.Add(this.WidthTxt);
            this.TextBoxGrp.Controls.Add(this.label2);
            this.TextBoxGrp.Location = new System.Drawing.Point(135, 72);
            this.TextBoxGrp.Name = "TextBoxGrp";
            this.TextBoxGrp.Size = new System.Drawing.Size(160, 121);
            this.TextBoxGrp.TabIndex = 8;
            this.TextBoxGrp.TabStop = false;
            this.TextBoxGrp.Text = "Text Box Options";
            // 
            // LinesTxt
            // 
            this.LinesTxt.Location = new System.Drawing.Point(79, 93);
            this.LinesTxt.Name = "LinesTxt";
            this.LinesTxt.Size = new System.Drawing.Size(57, 20);
            this.LinesTxt.TabIndex = 5;
            this.LinesTxt.Text = "2";
            // 
            // MultiLineRadio
            // 
            this.MultiLineRadio.AutoSize = true;
            this.MultiLineRadio.Location = new System.Drawing.Point(9, 94);
            this.MultiLineRadio.Name = "MultiLineRadio";
            this.MultiLineRadio.Size = new System.Drawing.Size(71, 17);
            this.MultiLineRadio.TabIndex = 4;
            this.MultiLineRadio.TabStop = true;
            this.MultiLineRadio.Text = "Multi-line:";
            this.MultiLineRadio.UseVisualStyleBackColor = true;
            this.MultiLineRadio.CheckedChanged += new System.EventHandler(this.TextBoxRadio_CheckedChanged);
            // 
            // PasswordRadio
            // 
            this.PasswordRadio.AutoSize = true;
            this.PasswordRadio.Location = new System.Drawing.Point(9, 71);
            this.PasswordRadio.Name = "PasswordRadio";
            this.PasswordRadio.Size = new System.Drawing.Size(71, 17);
            this.PasswordRadio.TabIndex = 3;
            this.PasswordRadio.TabStop = true;
            this.PasswordRadio.Text = "Password";
            this.PasswordRadio.UseVisualStyleBackColor = true;
            this.PasswordRadio.CheckedChanged += new System.EventHandler(this.TextBoxRadio_CheckedChanged);
            // 
            // SingleLineRadio
            // 
            this.SingleLineRadio.AutoSize = true;
            this.SingleLineRadio.Location = new System.Drawing.Point(9, 48);
            this.SingleLineRadio.Name = "SingleLineRadio";
            this.SingleLineRadio.Size = new System.Drawing.Size(75, 17);
            this.SingleLineRadio.TabIndex = 2;
            this.SingleLineRadio.TabStop = true;
            this.SingleLineRadio.Text = "Single Line";
            this.SingleLineRadio.UseVisualStyleBackColor = true;
            this.SingleLineRadio.CheckedChanged += new System.EventHandler(this.TextBoxRadio_CheckedChanged);
            // 
            // WidthTxt
            // 
            this.WidthTxt.Location = new System.Drawing.Point(97, 19);
            this.WidthTxt.Name = "WidthTxt";
            this.WidthTxt.Size = new System.Drawing.Size(57, 20);
            this.WidthTxt.TabIndex = 1;
            this.WidthTxt.Text = "20";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(85, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Text Box Width:";
            // 
            // ListGrp
            // 
            this.ListGrp.Controls.Add(this.ListTxt);
            this.ListGrp.Controls.Add(this.ValuesListRadio);
            this.ListGrp.Controls.Add(this.ListRadio);
            this.ListGrp.Location = new System.Drawing.Point(135, 199);
            this.ListGrp.Name = "ListGrp";
            this.ListGrp.Size = new System.Drawing.Size(160, 121);
            this.ListGrp.TabIndex = 9;
            this.ListGrp.TabStop = false;
            this.ListGrp.Text = "List Options";
            // 
            // ListTxt
            // 
            this.ListTxt.Location = new System.Drawing.Point(6, 60);
            this.ListTxt.Multiline = true;
            this.ListTxt.Name = "ListTxt";
            this.ListTxt.Size = new System.Drawing.Size(148, 55);
            this.ListTxt.TabIndex = 5;
            // 
            // ValuesListRadio
            // 
            this.ValuesListRadio.AutoSize = true;
            this.ValuesListRadio.Location = new System.Drawing.Point(6, 37);
            this.ValuesListRadio.Name = "ValuesListRadio";
            this.ValuesListRadio.Size = new System.Drawing.Size(71, 17);
            this.ValuesListRadio.TabIndex = 3;
            this.ValuesListRadio.TabStop = true;
            this.ValuesListRadio.Text = "Static List";
            this.ValuesListRadio.UseVisualStyleBackColor = true;
            this.ValuesListRadio.CheckedChanged += new System.EventHandler(this.ListRadio_CheckedChanged);
            // 
            // ListRadio
            // 
            this.ListRadio.AutoSize = true;
            this.ListRadio.Location = new System.Drawing.Point(6, 19);
            this.ListRadio.Name = "ListRadio";
            this.ListRadio.Size = new System.Drawing.Size(84, 17);
            this.ListRadio.TabIndex = 2;
            this.ListRadio.TabStop = true;
            this.ListRadio.Text = "Dynamic List";
            this.ListRadio.UseVisualStyleBackColor = true;
            this.ListRadio.CheckedChanged += new System.EventHandler(this.ListRadio_CheckedChanged);
            // 
            // CheckBoxGrp
            // 
            this.CheckBoxGrp.Controls.Add(this.UnCheckedValueTxt);
            this.CheckBoxGrp.Controls.Add(this.label4);
            this.CheckBoxGrp.Controls.Add(this.CheckedValueTxt);
            this.CheckBoxGrp.Controls.Add(this.label3);
            this.CheckBoxGrp.Location = new System.Drawing.Point(301, 12);
            this.CheckBoxGrp.Name = "CheckBoxGrp";
            this.CheckBoxGrp.Size = new System.Drawing.Size(187, 77);
            this.CheckBoxGrp.TabIndex = 10;
            this.CheckBoxGrp.TabStop = false;
            this.CheckBoxGrp.Text = "Check Box Options";
            // 
            // UnCheckedValueTxt
            // 
            this.UnCheckedValueTxt.Location = new System.Drawing.Point(104, 44);
            this.UnCheckedValueTxt.Name = "UnCheckedValueTxt";
            this.UnCheckedValueTxt.Size = new System.Drawing.Size(77, 20);
            this.UnCheckedValueTxt.TabIndex = 3;
            this.UnCheckedValueTxt.Text = "False";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(92, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Unchecked Value:";
            // 
            // CheckedValueTxt
            // 
            this.CheckedValueTxt.Location = new System.Drawing.Point(104, 18);
            this.CheckedValueTxt.Name = "CheckedValueTxt";
            this.CheckedValueTxt.Size = new System.Drawing.Size(77, 20);
            this.CheckedValueTxt.TabIndex = 1;
            this.CheckedValueTxt.Text = "True";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(81, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Checked Value:";
            // 
            // ButtonGrp
            // 
            this.ButtonGrp.Controls.Add(this.EditFormRadio);
            this.ButtonGrp.Controls.Add(this.CustomRadio);
            this.ButtonGrp.Location = new System.Drawing.Point(301, 95);
            this.ButtonGrp.Name = "ButtonGrp";
            this.ButtonGrp.Size = new System.Drawing.Size(187, 140);
            this.ButtonGrp.TabIndex = 11;
            this.ButtonGrp.TabStop = false;
            this.ButtonGrp.Text = "Button Options";
            // 
            // EditFormRadio
            // 
            this.EditFormRadio.AutoSize = true;
            this.EditFormRadio.Location = new System.Drawing.Point(6, 98);
            this.EditFormRadio.Name = "EditFormRadio";
            this.EditFormRadio.Size = new System.Drawing.Size(148, 30);
            this.EditFormRadio.TabIndex = 3;
            this.EditFormRadio.TabStop = true;
            this.EditFormRadio.Text = "Go to the edit form of the\r\ncurrent record.";
            this.EditFormRadio.UseVisualStyleBackColor = true;
            // 
            // CustomRadio
            // 
            this.CustomRadio.AutoSize = true;
            this.CustomRadio.Location = new System.Drawing.Point(6, 30);
            this.CustomRadio.Name = "CustomRadio";
            this.CustomRadio.Size = new System.Drawing.Size(175, 56);
            this.CustomRadio.TabIndex = 2;
            this.CustomRadio.TabStop = true;
            this.CustomRadio.Text = "Custom (Add your custom code\r\nto MemberName_Click\r\n(EntityName EntityName)\r\nE" +
    "vent Handler.\r\n";
            this.CustomRadio.UseVisualStyleBackColor = true;
            // 
            // DisplayStyleEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(500, 429);
            this.Controls.Add(this.ButtonGrp);
            this.Controls.Add(this.CheckBoxGrp);
            this.Controls.Add(this.ListGrp);
            this.Controls.Add(this.TextBoxGrp);
            this.Controls.Add(this.LabelGrp);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.OkBtn);
            this.Controls.Add(this.CancelBtn);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DisplayStyleEditorForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Member Display Style";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.LabelGrp.ResumeLayout(false);
            this.LabelGrp.PerformLayout();
            this.TextBoxGrp.ResumeLayout(false);
            this.TextBoxGrp.PerformLayout();
            this.ListGrp.ResumeLayout(false);
            this.ListGrp.PerformLayout();
            this.CheckBoxGrp.ResumeLayout(false);
            this.CheckBoxGrp.PerformLayout();
            this.ButtonGrp.ResumeLayout(false);
            this.ButtonGrp.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton LabelRadio;
        private System.Windows.Forms.RadioButton DropdownRadio;
        private System.Windows.Forms.RadioButton TextBoxRadio;
        private System.Windows.Forms.RadioButton ListBoxRadio;
        private System.Windows.Forms.RadioButton RadioButtonRadio;
        private System.Windows.Forms.RadioButton ButtonRadio;
        private System.Windows.Forms.RadioButton LinkRadio;
        private System.Windows.Forms.RadioButton CheckBoxRadio;
        private System.Windows.Forms.RadioButton ImageRadio;
        private System.Windows.Forms.GroupBox LabelGrp;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox NullTxt;
        private System.Windows.Forms.GroupBox TextBoxGrp;
        private System.Windows.Forms.TextBox WidthTxt;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton SingleLineRadio;
        private System.Windows.Forms.TextBox LinesTxt;
        private System.Windows.Forms.RadioButton MultiLineRadio;
        private System.Windows.Forms.RadioButton PasswordRadio;
        private System.Windows.Forms.GroupBox ListGrp;
        private System.Windows.Forms.TextBox ListTxt;
        private System.Windows.Forms.RadioButton ValuesListRadio;
        private System.Windows.Forms.RadioButton ListRadio;
        private System.Windows.Forms.GroupBox CheckBoxGrp;
        private System.Windows.Forms.TextBox UnCheckedValueTxt;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox CheckedValueTxt;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox ButtonGrp;
        private System.Windows.Forms.RadioButton EditFormRadio;
        private System.Windows.Forms.RadioButton CustomRadio;
    }
}
