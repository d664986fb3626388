/*
 * Builds the source text of one validation attribute from what the user enters in a fixed-size
 * modal dialog. The type drop-down decides which of ten stacked group boxes is visible. Every
 * input control in those groups and in the common-options group is wired to RebuildString, which
 * rewrites the read-only preview and switches Finish on or off. RebuildString appends the named
 * arguments from GetFixedParameter to each type's positional ones. Finish closes with OK, and the
 * caller reads ValidationSyntax, which returns the preview text as it was last written.
 */
namespace Norderio.Sculpture.Design {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Dialog that builds one validation attribute as text from the chosen rule type, its fields
    /// and the common options.
    /// </summary>
    public class ValidationForm : System.Windows.Forms.Form {
        /// <summary>
        /// Drop-down list of the ten rule names. ValidTypeCbx_SelectedIndexChanged and
        /// RebuildString both compare against this item text.
        /// </summary>
        private System.Windows.Forms.ComboBox ValidTypeCbx;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button FinishBtn;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// MessageTemplateCbx, NegatedCbx, TagCbx and RulesetCbx hold the common options read by
        /// GetFixedParameter. Negated is a drop-down list, so its text stays empty, and the
        /// argument is left out, until true or false is picked.
        /// </summary>
        private System.Windows.Forms.ComboBox MessageTemplateCbx;
        private System.Windows.Forms.ComboBox NegatedCbx;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox RulesetCbx;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox TagCbx;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox ContainsCharactersGbx;
        /// <summary>
        /// The Cbx numbers only count controls within a group. RebuildString alone decides which
        /// argument each one fills, and the order differs from group to group.
        /// </summary>
        private System.Windows.Forms.ComboBox ContainsCharactersCbx2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox ContainsCharactersCbx1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox DTRangeGbx;
        private System.Windows.Forms.ComboBox DTRangeCbx4;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox DTRangeCbx2;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox RangeGbx;
        /// <summary>
        /// RangeCbx1 and RangeCbx3 take free-text bounds. Cbx2 and Cbx4 are drop-down lists, so
        /// their text is empty until a boundary type is picked, and that keeps Finish disabled.
        /// </summary>
        private System.Windows.Forms.ComboBox RangeCbx4;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox RangeCbx3;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox RangeCbx2;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox RangeCbx1;
        private System.Windows.Forms.Label label16;
        /// <summary>
        /// DTRangeDt1 and DTRangeDt3 are the lower and upper dates. The numbers 2 and 4 belong to
        /// the matching boundary-type lists.
        /// </summary>
        private System.Windows.Forms.DateTimePicker DTRangeDt3;
        private System.Windows.Forms.DateTimePicker DTRangeDt1;
        private System.Windows.Forms.GroupBox DomainGbx;
        private System.Windows.Forms.Button addToDomainBtn;
        /// <summary>
        /// DomainLsbx keeps the domain values in the order they were added. textBox1 is the entry
        /// box whose text addToDomainBtn_Click appends.
        /// </summary>
        private System.Windows.Forms.ListBox DomainLsbx;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.GroupBox NotNullGbx;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.GroupBox PropertyComparisonGbx;
        private System.Windows.Forms.ComboBox PropertyComparisonCbx1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox PropertyComparisonCbx2;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.GroupBox RegularExpressionGbx;
        private System.Windows.Forms.ComboBox RegularExpressionCbx1;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.GroupBox RelativeDTGbx;
        private System.Windows.Forms.ComboBox RelativeDTCbx1;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ComboBox RelativeDTCbx2;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ComboBox RelativeDTCbx3;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox RelativeDTCbx4;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox RelativeDTCbx5;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox RelativeDTCbx6;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.GroupBox StringLengthGbx;
        private System.Windows.Forms.ComboBox StringLengthCbx1;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.ComboBox StringLengthCbx2;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.ComboBox StringLengthCbx3;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.ComboBox StringLengthCbx4;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.GroupBox TypeConversionGbx;
        private System.Windows.Forms.ComboBox TypeConversionCbx1;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Button removeFromDomainBtn;
        /// <summary>
        /// Read-only preview. It is both what the user sees and the value that ValidationSyntax
        /// hands back.
        /// </summary>
        private System.Windows.Forms.TextBox ValidationTxt;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // components is never assigned in the shown code, so this branch is skipped, and the
            // child controls are released through base.Dispose.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ValidTypeCbx = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.FinishBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.RulesetCbx = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.TagCbx = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.NegatedCbx = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.MessageTemplateCbx = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ContainsCharactersGbx = new System.Windows.Forms.GroupBox();
            this.ContainsCharactersCbx2 = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.ContainsCharactersCbx1 = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.DTRangeGbx = new System.Windows.Forms.GroupBox();
            this.DTRangeDt3 = new System.Windows.Forms.DateTimePicker();
            this.DTRangeDt1 = new System.Windows.Forms.DateTimePicker();
            this.DTRangeCbx4 = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.DTRangeCbx2 = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.RangeGbx = new System.Windows.Forms.GroupBox();
            this.RangeCbx4 = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.RangeCbx3 = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.RangeCbx2 = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.RangeCbx1 = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.DomainGbx = new System.Windows.Forms.GroupBox();
            this.removeFromDomainBtn = new System.Windows.Forms.Button();
            this.addToDomainBtn = new System.Windows.Forms.Button();
            this.DomainLsbx = new System.Windows.Forms.ListBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.NotNullGbx = new System.Windows.Forms.GroupBox();
            this.label17 = new System.Windows.Forms.Label();
            this.PropertyComparisonGbx = new System.Windows.Forms.GroupBox();
            this.PropertyComparisonCbx1 = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.PropertyComparisonCbx2 = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.RegularExpressionGbx = new System.Windows.Forms.GroupBox();
            this.RegularExpressionCbx1 = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.RelativeDTGbx = new System.Windows.Forms.GroupBox();
            this.RelativeDTCbx6 = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.RelativeDTCbx5 = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.RelativeDTCbx1 = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.RelativeDTCbx2 = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.RelativeDTCbx3 = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.RelativeDTCbx4 = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.StringLengthGbx = new System.Windows.Forms.GroupBox();
            this.StringLengthCbx1 = new System.Windows.Forms.ComboBox();
            this.label27 = new System.Windows.Forms.Label();
            this.StringLengthCbx2 = new System.Windows.Forms.ComboBox();
            this.label28 = new System.Windows.Forms.Label();
            this.StringLengthCbx3 = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.StringLengthCbx4 = new System.Windows.Forms.ComboBox();
            this.label30 = new System.Windows.Forms.Label();
            this.TypeConversionGbx = new System.Windows.Forms.GroupBox();
            this.TypeConversionCbx1 = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.ValidationTxt = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox2.SuspendLayout();
            this.ContainsCharactersGbx.SuspendLayout();
            this.DTRangeGbx.SuspendLayout();
            this.RangeGbx.SuspendLayout();
            this.DomainGbx.SuspendLayout();
            this.NotNullGbx.SuspendLayout();
            this.PropertyComparisonGbx.SuspendLayout();
            this.RegularExpressionGbx.SuspendLayout();
            this.RelativeDTGbx.SuspendLayout();
            this.StringLengthGbx.SuspendLayout();
            this.TypeConversionGbx.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // ValidTypeCbx
            // 
            this.ValidTypeCbx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ValidTypeCbx.FormattingEnabled = true;
            this.ValidTypeCbx.Items.AddRange(new object[] {
            "Contains Characters",
            "Date Time Range",
            "Domain",
            "Not Null",
            "Property Comparison",
            "Range",
            "Regular Expression",
            "Relative Date Time",
            "String Length",
            "Type Conversion"});
            this.ValidTypeCbx.Location = new System.Drawing.Point(262, 82);
            this.ValidTypeCbx.Name = "ValidTypeCbx";
            this.ValidTypeCbx.Size = new System.Drawing.Size(162, 21);
            this.ValidTypeCbx.TabIndex = 1;
            this.ValidTypeCbx.SelectedIndexChanged += new System.EventHandler(this.ValidTypeCbx_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(173, 85);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Validation Type :";
            // 
            // FinishBtn
            // 
            this.FinishBtn.Location = new System.Drawing.Point(429, 419);
            this.FinishBtn.Name = "FinishBtn";
            this.FinishBtn.Size = new System.Drawing.Size(75, 23);
            this.FinishBtn.TabIndex = 5;
            this.FinishBtn.Text = "Finish";
            this.FinishBtn.UseVisualStyleBackColor = true;
            this.FinishBtn.Click += new System.EventHandler(this.FinishBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(510, 419);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(75, 23);
            this.CancelBtn.TabIndex = 6;
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.RulesetCbx);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.TagCbx);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.NegatedCbx);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.MessageTemplateCbx);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Location = new System.Drawing.Point(10, 109);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(575, 74);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Common Validator Properties";
            // 
            // RulesetCbx
            // 
            this.RulesetCbx.FormattingEnabled = true;
            this.RulesetCbx.Location = new System.Drawing.Point(109, 47);
            this.RulesetCbx.Name = "RulesetCbx";
            this.RulesetCbx.Size = new System.Drawing.Size(173, 21);
            this.RulesetCbx.TabIndex = 10;
            this.RulesetCbx.SelectedIndexChanged += new System.EventHandler(this.RebuildString);
            this.RulesetCbx.TextUpdate += new System.EventHandler(this.RebuildString);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 50);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(50, 13);
            this.label6.TabIndex = 9;
            this.label6.Text = "Ruleset :";
            // 
            // TagCbx
            // 
            this.TagCbx.FormattingEnabled = true;
            this.TagCbx.Location = new System.Drawing.Point(400, 19);
            this.TagCbx.Name = "TagCbx";
            this.TagCbx.Size = new System.Drawing.Size(159, 21);
            this.TagCbx.TabIndex = 8;
            this.TagCbx.SelectedIndexChanged += new System.EventHandler(this.RebuildString);
            this.TagCbx.TextUpdate += new System.EventHandler(this.RebuildString);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(336, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(32, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Tag :";
            // 
            // NegatedCbx
            // 
            this.NegatedCbx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.NegatedCbx.FormattingEnabled = true;
            this.NegatedCbx.Items.AddRange(new object[] {
            "true",
            "false"});
            this.NegatedCbx.Location = new System.Drawing.Point(400, 47);
            this.NegatedCbx.Name = "NegatedCbx";
            this.NegatedCbx.Size = new System.Drawing.Size(159, 21);
            this.NegatedCbx.TabIndex = 6;
            this.NegatedCbx.SelectedIndexChanged += new System.EventHandler(this.RebuildString);
            this.NegatedCbx.TextUpdate += new System.EventHandler(this.RebuildString);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(336, 50);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Negated  :";
            // 
            // MessageTemplateCbx
            // 
            this.MessageTemplateCbx.FormattingEnabled = true;
            this.MessageTemplateCbx.Location = new System.Drawing.Point(109, 19);
            this.MessageTemplateCbx.Name = "MessageTemplateCbx";
            this.MessageTemplateCbx.Size = new System.Drawing.Size(173, 21);
            this.MessageTemplateCbx.TabIndex = 4;
            this.MessageTemplateCbx.SelectedIndexChanged += new System.EventHandler(this.RebuildString);
            this.MessageTemplateCbx.TextUpdate += new System.EventHandler(this.RebuildString);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(103, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Message Template :";
            // 
            // ContainsCharactersGbx
            // 
            this.ContainsCharactersGbx.Controls.Add(this.ContainsCharactersCbx2);
            this.ContainsCharactersGbx.Controls.Add(this.label7);
            this.ContainsCharactersGbx.Controls.Add(this.ContainsCharactersCbx1);
            this.ContainsCharactersGbx.Controls.Add(this.label8);
            this.ContainsCharactersGbx.Location = new System.Drawing.Point(10, 190);
            this.ContainsCharactersGbx.Name = "ContainsCharactersGbx";
            this.ContainsCharactersGbx.Size = new System.Drawing.Size(330, 74);
            this.ContainsCharactersGbx.TabIndex = 8;
            this.ContainsCharactersGbx.TabStop = false;
            this.ContainsCharactersGbx.Text = "Contains Characters";
            // 
            // ContainsCharactersCbx2
            // 
            this.ContainsCharactersCbx2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ContainsCharactersCbx2.FormattingEnabled = true;
            this.ContainsCharactersCbx2.Items.AddRange(new object[] {
            "Any",
            "All"});
            this.ContainsCharactersCbx2.Location = new System.Drawing.Point(149, 41);
            this.ContainsCharactersCbx2.Name = "ContainsCharactersCbx2";
            this.ContainsCharactersCbx2.Size = new System.Drawing.Size(173, 21);
            this.ContainsCharactersCbx2.TabIndex = 10;
            this.ContainsCharactersCbx2.SelectedIndexChanged += new System.EventHandler(this.RebuildString);
            this.ContainsCharactersCbx2.TextUpdate += new System.EventHandler(this.RebuildString);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(9, 44);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(110, 13);
            this.label7.TabIndex = 9;
            this.label7.Text = "Contains Character  :";
            // 
            // ContainsCharactersCbx1
            // 
            this.ContainsCharactersCbx1.FormattingEnabled = true;
            this.ContainsCharactersCbx1.Location = new System.Drawing.Point(149, 13);
            this.ContainsCharactersCbx1.Name = "ContainsCharactersCbx1";
            this.ContainsCharactersCbx1.Size = new System.Drawing.Size(173, 21);
            this.ContainsCharactersCbx1.TabIndex = 8;
            this.ContainsCharactersCbx1.SelectedIndexChanged += new System.EventHandler(this.RebuildString);
            this.ContainsCharactersCbx1.TextUpdate += new System.EventHandler(this.RebuildString);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(9, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(67, 13);
            this.label8.TabIndex = 7;
            this.label8.Text = "Characters :";
            // 
            // DTRangeGbx
            // 
            this.DTRangeGbx.Controls.Add(this.DTRangeDt3);
            this.DTRangeGbx.Controls.Add(this.DTRangeDt1);
            this.DTRangeGbx.Controls.Add(this.DTRangeCbx4);
            this.DTRangeGbx.Controls.Add(this.label9);
            this.DTRangeGbx.Controls.Add(this.label10);
            this.DTRangeGbx.Controls.Add(this.DTRangeCbx2);
            this.DTRangeGbx.Controls.Add(this.label11);
            this.DTRangeGbx.Controls.Add(this.label12);
            this.DTRangeGbx.Location = new System.Drawing.Point(10, 190);
            this.DTRangeGbx.Name = "DTRangeGbx";
            this.DTRangeGbx.Size = new System.Drawing.Size(330, 130);
            this.DTRangeGbx.TabIndex = 9;
            this.DTRangeGbx.TabStop = false;
            this.DTRangeGbx.Text = "Date Time Range";
            // 
            // DTRangeDt3
            // 
            this.DTRangeDt3.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DTRangeDt3.Location = new System.Drawing.Point(146, 71);
            this.DTRangeDt3.Name = "DTRangeDt3";
            this.DTRangeDt3.Size = new System.Drawing.Size(173, 20);
            this.DTRangeDt3.TabIndex = 12;
            this.DTRangeDt3.ValueChanged += new System.EventHandler(this.RebuildString);
            // 
            // DTRangeDt1
            // 
            this.DTRangeDt1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DTRangeDt1.Location = new System.Drawing.Point(146, 15);
            this.DTRangeDt1.Name = "DTRangeDt1";
            this.DTRangeDt1.Size = new System.Drawing.Size(173, 20);
            this.DTRangeDt1.TabIndex = 11;
            this.DTRangeDt1.ValueChanged += new System.EventHandler(this.RebuildString);
            // 
            // DTRangeCbx4
            // 
            this.DTRangeCbx4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DTRangeCbx4.FormattingEnabled = true;
            this.DTRangeCbx4.Items.AddRange(new object[] {
            "Exclusive",
            "Ignore",
            "Inclusive"});
            this.DTRangeCbx4.Location = new System.Drawing.Point(147, 100);
            this.DTRangeCbx4.Name = "DTRangeCbx4";
            this.DTRangeCbx4.Size = new System.Drawing.Size(173, 21);
            this.DTRangeCbx4.TabIndex = 10;
            this.DTRangeCbx4.SelectedIndexChanged += new System.EventHandler(this.RebuildString);
            this.DTRangeCbx4.TextUpdate += new System.EventHandler(this.RebuildString);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(7, 103);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(103, 13);
            this.label9.TabIndex = 9;
            this.label9.Text = "Upper Bound Type :";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(7, 75);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(76, 13);
            this.label10.TabIndex = 7;
            this.label10.Text = "Upper Bound :";
            // 
            // DTRangeCbx2
            // 
            this.DTRangeCbx2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DTRangeCbx2.FormattingEnabled = true;
            this.DTRangeCbx2.Items.AddRange(new object[] {
            "Exclusive",
            "Ignore",
            "Inclusive"});
            this.DTRangeCbx2.Location = new System.Drawing.Point(146, 44);
            this.DTRangeCbx2.Name = "DTRangeCbx2";
            this.DTRangeCbx2.Size = new System.Drawing.Size(173, 21);
            this.DTRangeCbx2.TabIndex = 6;
            this.DTRangeCbx2.SelectedIndexChanged += new System.EventHandler(this.RebuildString);
            this.DTRangeCbx2.TextUpdate += new System.EventHandler(this.RebuildString);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 47);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(103, 13);
            this.label11.TabIndex = 5;
            this.label11.Text = "Lower Bound Type :";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 19);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(76, 13);
            this.label12.TabIndex = 3;
            this.label12.Text = "Lower Bound :";
            // 
            // RangeGbx
            // 
            this.RangeGbx.Controls.Add(this.RangeCbx4);
            this.RangeGbx.Controls.Add(this.label13);
            this.RangeGbx.Controls.Add(this.RangeCbx3);
            this.RangeGbx.Controls.Add(this.label14);
            this.RangeGbx.Controls.Add(this.RangeCbx2);
            this.RangeGbx.Controls.Add(this.label15);
            this.RangeGbx.Controls.Add(this.RangeCbx1);
            this.RangeGbx.Controls.Add(this.label16);
            this.RangeGbx.Location = new System.Drawing.Point(10, 190);
            this.RangeGbx.Name = "RangeGbx";
            this.RangeGbx.Size = new System.Drawing.Size(330, 125);
            this.RangeGbx.TabIndex = 10;
            this.RangeGbx.TabStop = false;
            this.RangeGbx.Text = "Range";
            // 
            // RangeCbx4
            // 
            this.RangeCbx4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RangeCbx4.FormattingEnabled = true;
            this.RangeCbx4.Items.AddRange(new object[] {
            "Exclusive",
            "Ignore",
            "Inclusive"});
            this.RangeCbx4.Location = new System.Drawing.Point(147, 97);
            this.RangeCbx4.Name = "RangeCbx4";
            this.RangeCbx4.Size = new System.Drawing.Size(173, 21);
            this.RangeCbx4.TabIndex = 10;
            this.RangeCbx4.SelectedIndexChanged += new System.EventHandler(this.RebuildString);
            this.RangeCbx4.TextUpdate += new System.EventHandler(this.RebuildString);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(7, 100);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(103, 13);
            this.label13.TabIndex = 9;
            this.label13.Text = "Upper Bound Type :";
            // 
            // RangeCbx3
            // 
            this.RangeCbx3.FormattingEnabled = true;
            this.RangeCbx3.Location = new System.Drawing.Point(147, 69);
            this.RangeCbx3.Name = "RangeCbx3";
            this.RangeCbx3.Size = new System.Drawing.Size(173, 21);
            this.RangeCbx3.TabIndex = 8;
            this.RangeCbx3.SelectedIndexChanged += new System.EventHandler(this.RebuildString);
            this.RangeCbx3.TextUpdate += new System.EventHandler(this.RebuildString);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(7, 72);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(76, 13);
            this.label14.TabIndex = 7;
            this.label14.Text = "Upper Bound :";
            // 
            // RangeCbx2
            // 
            this.RangeCbx2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RangeCbx2.FormattingEnabled = true;
            this.RangeCbx2.Items.AddRange(new object[] {
            "Exclusive",
            "Ignore",
            "Inclusive"});
            this.RangeCbx2.Location = new System.Drawing.Point(146, 41);
            this.RangeCbx2.Name = "RangeCbx2";
            this.RangeCbx2.Size = new System.Drawing.Size(173, 21);
            this.RangeCbx2.TabIndex = 6;
            this.RangeCbx2.SelectedIndexChanged += new System.EventHandler(this.RebuildString);
            this.RangeCbx2.TextUpdate += new System.EventHandler(this.RebuildString);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 44);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(103, 13);
            this.label15.TabIndex = 5;
            this.label15.Text = "Lower Bound Type :";
            // 
            // RangeCbx1
            // 
            this.RangeCbx1.FormattingEnabled = true;
            this.RangeCbx1.Location = new System.Drawing.Point(146, 13);
            this.RangeCbx1.Name = "RangeCbx1";
            this.RangeCbx1.Size = new System.Drawing.Size(173, 21);
            this.RangeCbx1.TabIndex = 4;
            this.RangeCbx1.SelectedIndexChanged += new System.EventHandler(this.RebuildString);
            this.RangeCbx1.TextUpdate += new System.EventHandler(this.RebuildString);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 16);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(76, 13);
            this.label16.TabIndex = 3;
            this.label16.Text = "Lower Bound :";
            // 
            // DomainGbx
            // 
            this.DomainGbx.Controls.Add(this.removeFromDomainBtn);
            this.DomainGbx.Controls.Add(this.addToDomainBtn);
            this.DomainGbx.Controls.Add(this.DomainLsbx);
            this.DomainGbx.Controls.Add(this.textBox1);
            this.DomainGbx.Location = new System.Drawing.Point(10, 190);
            this.DomainGbx.Name = "DomainGbx";
            this.DomainGbx.Size = new System.Drawing.Size(330, 100);
            this.DomainGbx.TabIndex = 11;
            this.DomainGbx.TabStop = false;
            this.DomainGbx.Text = "Domain";
            // 
            // removeFromDomainBtn
            // 
            this.removeFromDomainBtn.Location = new System.Drawing.Point(41, 70);
            this.removeFromDomainBtn.Name = "removeFromDomainBtn";
            this.removeFromDomainBtn.Size = new System.Drawing.Size(75, 23);
            this.removeFromDomainBtn.TabIndex = 6;
            this.removeFromDomainBtn.Text = "Remove";
            this.removeFromDomainBtn.UseVisualStyleBackColor = true;
            this.removeFromDomainBtn.Click += new System.EventHandler(this.removeFromDomainBtn_Click);
            // 
            // addToDomainBtn
            // 
            this.addToDomainBtn.Location = new System.Drawing.Point(41, 44);
            this.addToDomainBtn.Name = "addToDomainBtn";
            this.addToDomainBtn.Size = new System.Drawing.Size(75, 23);
            this.addToDomainBtn.TabIndex = 5;
            this.addToDomainBtn.Text = "Add";
            this.addToDomainBtn.UseVisualStyleBackColor = true;
            this.addToDomainBtn.Click += new System.EventHandler(this.addToDomainBtn_Click);
            // 
            // DomainLsbx
            // 
            this.DomainLsbx.FormattingEnabled = true;
            this.DomainLsbx.Location = new System.Drawing.Point(147, 12);
            this.DomainLsbx.Name = "DomainLsbx";
            this.DomainLsbx.Size = new System.Drawing.Size(172, 82);
            this.DomainLsbx.TabIndex = 4;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(16, 20);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(116, 20);
            this.textBox1.TabIndex = 0;
            // 
            // NotNullGbx
            // 
            this.NotNullGbx.Controls.Add(this.label17);
            this.NotNullGbx.Location = new System.Drawing.Point(10, 190);
            this.NotNullGbx.Name = "NotNullGbx";
            this.NotNullGbx.Size = new System.Drawing.Size(330, 72);
            this.NotNullGbx.TabIndex = 12;
            this.NotNullGbx.TabStop = false;
            this.NotNullGbx.Text = "Not Null";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(116, 30);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(99, 13);
            this.label17.TabIndex = 6;
            this.label17.Text = "Does Not Allow Null";
            // 
            // PropertyComparisonGbx
            // 
            this.PropertyComparisonGbx.Controls.Add(this.PropertyComparisonCbx1);
            this.PropertyComparisonGbx.Controls.Add(this.label18);
            this.PropertyComparisonGbx.Controls.Add(this.PropertyComparisonCbx2);
            this.PropertyComparisonGbx.Controls.Add(this.label19);
            this.PropertyComparisonGbx.Location = new System.Drawing.Point(10, 190);
            this.PropertyComparisonGbx.Name = "PropertyComparisonGbx";
            this.PropertyComparisonGbx.Size = new System.Drawing.Size(330, 75);
            this.PropertyComparisonGbx.TabIndex = 13;
            this.PropertyComparisonGbx.TabStop = false;
            this.PropertyComparisonGbx.Text = "Property Comparison";
            // 
            // PropertyComparisonCbx1
            // 
            this.PropertyComparisonCbx1.FormattingEnabled = true;
            this.PropertyComparisonCbx1.Items.AddRange(new object[] {
            "True",
            "False"});
            this.PropertyComparisonCbx1.Location = new System.Drawing.Point(149, 41);
            this.PropertyComparisonCbx1.Name = "PropertyComparisonCbx1";
            this.PropertyComparisonCbx1.Size = new System.Drawing.Size(173, 21);
            this.PropertyComparisonCbx1.TabIndex = 10;
            this.PropertyComparisonCbx1.SelectedIndexChanged += new System.EventHandler(this.RebuildString);
            this.PropertyComparisonCbx1.TextUpdate += new System.EventHandler(this.RebuildString);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(9, 44);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(117, 13);
            this.label18.TabIndex = 9;
            this.label18.Text = "Property To Compare :";
            // 
            // PropertyComparisonCbx2
            // 
            this.PropertyComparisonCbx2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PropertyComparisonCbx2.FormattingEnabled = true;
            this.PropertyComparisonCbx2.Items.AddRange(new object[] {
            "Equal",
            "GreaterThan",
            "GreaterThanEqual",
            "LessThan",
            "LessThanEqual",
            "NotEqual"});
            this.PropertyComparisonCbx2.Location = new System.Drawing.Point(149, 13);
            this.PropertyComparisonCbx2.Name = "PropertyComparisonCbx2";
            this.PropertyComparisonCbx2.Size = new System.Drawing.Size(173, 21);
            this.PropertyComparisonCbx2.TabIndex = 8;
            this.PropertyComparisonCbx2.SelectedIndexChanged += new System.EventHandler(this.RebuildString);
            this.PropertyComparisonCbx2.TextUpdate += new System.EventHandler(this.RebuildString);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(9, 16);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(117, 13);
            this.label19.TabIndex = 7;
            this.label19.Text = "Comparison Operator :";
            // 
            // RegularExpressionGbx
            // 
            this.RegularExpressionGbx.Controls.Add(this.RegularExpressionCbx1);
            this.RegularExpressionGbx.Controls.Add(this.label20);
            this.RegularExpressionGbx.Location = new System.Drawing.Point(10, 190);
            this.RegularExpressionGbx.Name = "RegularExpressionGbx";
            this.RegularExpressionGbx.Size = new System.Drawing.Size(330, 53);
            this.RegularExpressionGbx.TabIndex = 14;
            this.RegularExpressionGbx.TabStop = false;
            this.RegularExpressionGbx.Text = "Regular Expression";
            // 
            // RegularExpressionCbx1
            // 
            this.RegularExpressionCbx1.FormattingEnabled = true;
            this.RegularExpressionCbx1.Location = new System.Drawing.Point(149, 18);
            this.RegularExpressionCbx1.Name = "RegularExpressionCbx1";
            this.RegularExpressionCbx1.Size = new System.Drawing.Size(173, 21);
            this.RegularExpressionCbx1.TabIndex = 10;
            this.RegularExpressionCbx1.SelectedIndexChanged += new System.EventHandler(this.RebuildString);
            this.RegularExpressionCbx1.TextUpdate += new System.EventHandler(this.RebuildString);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(9, 21);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(50, 13);
            this.label20.TabIndex = 9;
            this.label20.Text = "Pattern :";
            // 
            // RelativeDTGbx
            // 
            this.RelativeDTGbx.Controls.Add(this.RelativeDTCbx6);
            this.RelativeDTGbx.Controls.Add(this.label26);
            this.RelativeDTGbx.Controls.Add(this.RelativeDTCbx5);
            this.RelativeDTGbx.Controls.Add(this.label25);
            this.RelativeDTGbx.Controls.Add(this.RelativeDTCbx1);
            this.RelativeDTGbx.Controls.Add(this.label21);
            this.RelativeDTGbx.Controls.Add(this.RelativeDTCbx2);
            this.RelativeDTGbx.Controls.Add(this.label22);
            this.RelativeDTGbx.Controls.Add(this.RelativeDTCbx3);
            this.RelativeDTGbx.Controls.Add(this.label23);
            this.RelativeDTGbx.Controls.Add(this.RelativeDTCbx4);
            this.RelativeDTGbx.Controls.Add(this.label24);
            this.RelativeDTGbx.Location = new System.Drawing.Point(10, 190);
            this.RelativeDTGbx.Name = "RelativeDTGbx";
            this.RelativeDTGbx.Size = new System.Drawing.Size(330, 191);
            this.RelativeDTGbx.TabIndex = 15;
            this.RelativeDTGbx.TabStop = false;
            this.RelativeDTGbx.Text = "Relative Date Time";
            // 
            // RelativeDTCbx6
            // 
            this.RelativeDTCbx6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RelativeDTCbx6.FormattingEnabled = true;
            this.RelativeDTCbx6.Items.AddRange(new object[] {
            "None",
            "Second",
            "Minute",
            "Hour",
            "Day",
            "Month",
            "Year"});
            this.RelativeDTCbx6.Location = new System.Drawing.Point(149, 159);
            this.RelativeDTCbx6.Name = "RelativeDTCbx6";
            this.RelativeDTCbx6.Size = new System.Drawing.Size(173, 21);
            this.RelativeDTCbx6.TabIndex = 22;
            this.RelativeDTCbx6.SelectedIndexChanged += new System.EventHandler(this.RebuildString);
            this.RelativeDTCbx6.TextUpdate += new System.EventHandler(this.RebuildString);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(9, 162);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(65, 13);
            this.label26.TabIndex = 21;
            this.label26.Text = "Upper Unit :";
            // 
            // RelativeDTCbx5
            // 
            this.RelativeDTCbx5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RelativeDTCbx5.FormattingEnabled = true;
            this.RelativeDTCbx5.Items.AddRange(new object[] {
            "None",
            "Second",
            "Minute",
            "Hour",
            "Day",
            "Month",
            "Year"});
            this.RelativeDTCbx5.Location = new System.Drawing.Point(149, 72);
            this.RelativeDTCbx5.Name = "RelativeDTCbx5";
            this.RelativeDTCbx5.Size = new System.Drawing.Size(173, 21);
            this.RelativeDTCbx5.TabIndex = 20;
            this.RelativeDTCbx5.SelectedIndexChanged += new System.EventHandler(this.RebuildString);
            this.RelativeDTCbx5.TextUpdate += new System.EventHandler(this.RebuildString);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(9, 75);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(65, 13);
            this.label25.TabIndex = 19;
            this.label25.Text = "Lower Unit :";
            // 
            // RelativeDTCbx1
            // 
            this.RelativeDTCbx1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RelativeDTCbx1.FormattingEnabled = true;
            this.RelativeDTCbx1.Items.AddRange(new object[] {
            "Exclusive",
            "Ignore",
            "Inclusive"});
            this.RelativeDTCbx1.Location = new System.Drawing.Point(149, 128);
            this.RelativeDTCbx1.Name = "RelativeDTCbx1";
            this.RelativeDTCbx1.Size = new System.Drawing.Size(173, 21);
            this.RelativeDTCbx1.TabIndex = 18;
            this.RelativeDTCbx1.SelectedIndexChanged += new System.EventHandler(this.RebuildString);
            this.RelativeDTCbx1.TextUpdate += new System.EventHandler(this.RebuildString);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(9, 131);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(103, 13);
            this.label21.TabIndex = 17;
            this.label21.Text = "Upper Bound Type :";
            // 
            // RelativeDTCbx2
            // 
            this.RelativeDTCbx2.FormattingEnabled = true;
            this.RelativeDTCbx2.Location = new System.Drawing.Point(149, 100);
            this.RelativeDTCbx2.Name = "RelativeDTCbx2";
            this.RelativeDTCbx2.Size = new System.Drawing.Size(173, 21);
            this.RelativeDTCbx2.TabIndex = 16;
            this.RelativeDTCbx2.SelectedIndexChanged += new System.EventHandler(this.RebuildString);
            this.RelativeDTCbx2.TextUpdate += new System.EventHandler(this.RebuildString);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(9, 103);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(76, 13);
            this.label22.TabIndex = 15;
            this.label22.Text = "Upper Bound :";
            // 
            // RelativeDTCbx3
            // 
            this.RelativeDTCbx3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RelativeDTCbx3.FormattingEnabled = true;
            this.RelativeDTCbx3.Items.AddRange(new object[] {
            "Exclusive",
            "Ignore",
            "Inclusive"});
            this.RelativeDTCbx3.Location = new System.Drawing.Point(148, 44);
            this.RelativeDTCbx3.Name = "RelativeDTCbx3";
            this.RelativeDTCbx3.Size = new System.Drawing.Size(173, 21);
            this.RelativeDTCbx3.TabIndex = 14;
            this.RelativeDTCbx3.SelectedIndexChanged += new System.EventHandler(this.RebuildString);
            this.RelativeDTCbx3.TextUpdate += new System.EventHandler(this.RebuildString);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(8, 47);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(103, 13);
            this.label23.TabIndex = 13;
            this.label23.Text = "Lower Bound Type :";
            // 
            // RelativeDTCbx4
            // 
            this.RelativeDTCbx4.FormattingEnabled = true;
            this.RelativeDTCbx4.Location = new System.Drawing.Point(148, 16);
            this.RelativeDTCbx4.Name = "RelativeDTCbx4";
            this.RelativeDTCbx4.Size = new System.Drawing.Size(173, 21);
            this.RelativeDTCbx4.TabIndex = 12;
            this.RelativeDTCbx4.SelectedIndexChanged += new System.EventHandler(this.RebuildString);
            this.RelativeDTCbx4.TextUpdate += new System.EventHandler(this.RebuildString);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(8, 19);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(76, 13);
            this.label24.TabIndex = 11;
            this.label24.Text = "Lower Bound :";
            // 
            // StringLengthGbx
            // 
            this.StringLengthGbx.Controls.Add(this.StringLengthCbx1);
            this.StringLengthGbx.Controls.Add(this.label27);
            this.StringLengthGbx.Controls.Add(this.StringLengthCbx2);
            this.StringLengthGbx.Controls.Add(this.label28);
            this.StringLengthGbx.Controls.Add(this.StringLengthCbx3);
            this.StringLengthGbx.Controls.Add(this.label29);
            this.StringLengthGbx.Controls.Add(this.StringLengthCbx4);
            this.StringLengthGbx.Controls.Add(this.label30);
            this.StringLengthGbx.Location = new System.Drawing.Point(10, 190);
            this.StringLengthGbx.Name = "StringLengthGbx";
            this.StringLengthGbx.Size = new System.Drawing.Size(330, 125);
            this.StringLengthGbx.TabIndex = 16;
            this.StringLengthGbx.TabStop = false;
            this.StringLengthGbx.Text = "String Length";
            // 
            // StringLengthCbx1
            // 
            this.StringLengthCbx1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StringLengthCbx1.FormattingEnabled = true;
            this.StringLengthCbx1.Items.AddRange(new object[] {
            "Exclusive",
            "Ignore",
            "Inclusive"});
            this.StringLengthCbx1.Location = new System.Drawing.Point(147, 97);
            this.StringLengthCbx1.Name = "StringLengthCbx1";
            this.StringLengthCbx1.Size = new System.Drawing.Size(173, 21);
            this.StringLengthCbx1.TabIndex = 10;
            this.StringLengthCbx1.SelectedIndexChanged += new System.EventHandler(this.RebuildString);
            this.StringLengthCbx1.TextUpdate += new System.EventHandler(this.RebuildString);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(7, 100);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(103, 13);
            this.label27.TabIndex = 9;
            this.label27.Text = "Upper Bound Type :";
            // 
            // StringLengthCbx2
            // 
            this.StringLengthCbx2.FormattingEnabled = true;
            this.StringLengthCbx2.Location = new System.Drawing.Point(147, 69);
            this.StringLengthCbx2.Name = "StringLengthCbx2";
            this.StringLengthCbx2.Size = new System.Drawing.Size(173, 21);
            this.StringLengthCbx2.TabIndex = 8;
            this.StringLengthCbx2.SelectedIndexChanged += new System.EventHandler(this.RebuildString);
            this.StringLengthCbx2.TextUpdate += new System.EventHandler(this.RebuildString);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(7, 72);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(76, 13);
            this.label28.TabIndex = 7;
            this.label28.Text = "Upper Bound :";
            // 
            // StringLengthCbx3
            // 
            this.StringLengthCbx3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StringLengthCbx3.FormattingEnabled = true;
            this.StringLengthCbx3.Items.AddRange(new object[] {
            "Exclusive",
            "Ignore",
            "Inclusive"});
            this.StringLengthCbx3.Location = new System.Drawing.Point(146, 41);
            this.StringLengthCbx3.Name = "StringLengthCbx3";
            this.StringLengthCbx3.Size = new System.Drawing.Size(173, 21);
            this.StringLengthCbx3.TabIndex = 6;
            this.StringLengthCbx3.SelectedIndexChanged += new System.EventHandler(this.RebuildString);
            this.StringLengthCbx3.TextUpdate += new System.EventHandler(this.RebuildString);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(6, 44);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(103, 13);
            this.label29.TabIndex = 5;
            this.label29.Text = "Lower Bound Type :";
            // 
            // StringLengthCbx4
            // 
            this.StringLengthCbx4.FormattingEnabled = true;
            this.StringLengthCbx4.Location = new System.Drawing.Point(146, 13);
            this.StringLengthCbx4.Name = "StringLengthCbx4";
            this.StringLengthCbx4.Size = new System.Drawing.Size(173, 21);
            this.StringLengthCbx4.TabIndex = 4;
            this.StringLengthCbx4.SelectedIndexChanged += new System.EventHandler(this.RebuildString);
            this.StringLengthCbx4.TextUpdate += new System.EventHandler(this.RebuildString);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(6, 16);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(76, 13);
            this.label30.TabIndex = 3;
            this.label30.Text = "Lower Bound :";
            // 
            // TypeConversionGbx
            // 
            this.TypeConversionGbx.Controls.Add(this.TypeConversionCbx1);
            this.TypeConversionGbx.Controls.Add(this.label31);
            this.TypeConversionGbx.Location = new System.Drawing.Point(10, 190);
            this.TypeConversionGbx.Name = "TypeConversionGbx";
            this.TypeConversionGbx.Size = new System.Drawing.Size(330, 53);
            this.TypeConversionGbx.TabIndex = 17;
            this.TypeConversionGbx.TabStop = false;
            this.TypeConversionGbx.Text = "Type Conversion";
            // 
            // TypeConversionCbx1
            // 
            this.TypeConversionCbx1.FormattingEnabled = true;
            this.TypeConversionCbx1.Location = new System.Drawing.Point(149, 18);
            this.TypeConversionCbx1.Name = "TypeConversionCbx1";
            this.TypeConversionCbx1.Size = new System.Drawing.Size(173, 21);
            this.TypeConversionCbx1.TabIndex = 10;
            this.TypeConversionCbx1.SelectedIndexChanged += new System.EventHandler(this.RebuildString);
            this.TypeConversionCbx1.TextUpdate += new System.EventHandler(this.RebuildString);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(9, 21);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(73, 13);
            this.label31.TabIndex = 9;
            this.label31.Text = "Target Type :";
            // 
            // ValidationTxt
            // 
            this.ValidationTxt.BackColor = System.Drawing.Color.White;
            this.ValidationTxt.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ValidationTxt.Location = new System.Drawing.Point(10, 391);
            this.ValidationTxt.Name = "ValidationTxt";
            this.ValidationTxt.ReadOnly = true;
            this.ValidationTxt.Size = new System.Drawing.Size(575, 21);
            this.ValidationTxt.TabIndex = 18;
            this.ValidationTxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.pictureBox2);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(597, 76);
            this.panel1.TabIndex = 19;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Sculpture.Properties.Resources.Logo;
            this.pictureBox2.Location = new System.Drawing.Point(477, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(117, 37);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 2;
            this.pictureBox2.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(60, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(420, 18);
            this.label2.TabIndex = 1;
            this.label2.Text = "Enterprise Library Validation Application Block Wizard.";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Sculpture.Properties.Resources.Validation;
            this.pictureBox1.Location = new System.Drawing.Point(10, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(46, 60);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // ValidationForm
            // 
            this.AcceptButton = this.FinishBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(597, 454);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.RangeGbx);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ValidationTxt);
            this.Controls.Add(this.ValidTypeCbx);
            this.Controls.Add(this.TypeConversionGbx);
            this.Controls.Add(this.PropertyComparisonGbx);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.FinishBtn);
            this.Controls.Add(this.RelativeDTGbx);
            this.Controls.Add(this.DTRangeGbx);
            this.Controls.Add(this.ContainsCharactersGbx);
            this.Controls.Add(this.RegularExpressionGbx);
            this.Controls.Add(this.NotNullGbx);
            this.Controls.Add(this.DomainGbx);
            this.Controls.Add(this.StringLengthGbx);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ValidationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit Validation Rules";
            this.Load += new System.EventHandler(this.ValidationForm_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ContainsCharactersGbx.ResumeLayout(false);
            this.ContainsCharactersGbx.PerformLayout();
            this.DTRangeGbx.ResumeLayout(false);
            this.DTRangeGbx.PerformLayout();
            this.RangeGbx.ResumeLayout(false);
            this.RangeGbx.PerformLayout();
            this.DomainGbx.ResumeLayout(false);
            this.DomainGbx.PerformLayout();
            this.NotNullGbx.ResumeLayout(false);
            this.NotNullGbx.PerformLayout();
            this.PropertyComparisonGbx.ResumeLayout(false);
            this.PropertyComparisonGbx.PerformLayout();
            this.RegularExpressionGbx.ResumeLayout(false);
            this.RegularExpressionGbx.PerformLayout();
            this.RelativeDTGbx.ResumeLayout(false);
            this.RelativeDTGbx.PerformLayout();
            this.StringLengthGbx.ResumeLayout(false);
            this.StringLengthGbx.PerformLayout();
            this.TypeConversionGbx.ResumeLayout(false);
            this.TypeConversionGbx.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Stays null here. The null check in Dispose covers that case.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The constructor only builds the controls. Hiding the groups and disabling Finish happen
        /// in ValidationForm_Load, which runs before the form first appears.
        /// </summary>
        public ValidationForm() {
            InitializeComponent();
        }

        /// <summary>
        /// The preview text is the dialog's result; read it after ShowDialog returns OK.
        /// </summary>
        public string ValidationSyntax {
            // If no type was ever chosen, RebuildString never wrote the preview, so this returns
            // an empty string.
            get { return ValidationTxt.Text; }
        }

        /// <summary>
        /// All groups share one spot at (10, 190) and overlap. They start hidden, and Finish stays
        /// off until a type is chosen and complete.
        /// </summary>
        private void ValidationForm_Load(object sender, EventArgs e) {
            // Hiding the groups here means none is shown until a type is picked. The Top and Left
            // assignments repeat the designer location, which keeps the groups stacked even if the
            // designer layout moves one.
            HideAllGroups();
            ContainsCharactersGbx.Top = 190;
            DomainGbx.Top = 190;
            DTRangeGbx.Top = 190;
            NotNullGbx.Top = 190;
            PropertyComparisonGbx.Top = 190;
            RangeGbx.Top = 190;
            RegularExpressionGbx.Top = 190;
            RelativeDTGbx.Top = 190;
            StringLengthGbx.Top = 190;
            TypeConversionGbx.Top = 190;
            ContainsCharactersGbx.Left = 10;
            DomainGbx.Left = 10;
            DTRangeGbx.Left = 10;
            NotNullGbx.Left = 10;
            PropertyComparisonGbx.Left = 10;
            RangeGbx.Left = 10;
            RegularExpressionGbx.Left = 10;
            RelativeDTGbx.Left = 10;
            StringLengthGbx.Left = 10;
            TypeConversionGbx.Left = 10;
            // Finish stays disabled until RebuildString finds every field of the selected type
            // filled.
            FinishBtn.Enabled = false;
        }

        /// <summary>
        /// Shows only the group for the chosen type. Matching uses the exact item text of
        /// ValidTypeCbx, so renaming an item means changing it here and in RebuildString too.
        /// </summary>
        private void ValidTypeCbx_SelectedIndexChanged(object sender, EventArgs e) {
            // Hiding first means a type switch never leaves the previous group showing. A text
            // that matches none of the ten names leaves every group hidden.
            HideAllGroups();
            string selected = ValidTypeCbx.Text;
            if (selected == "Contains Characters")
                ContainsCharactersGbx.Visible = true;
            if (selected == "Date Time Range")
                DTRangeGbx.Visible = true;
            if (selected == "Domain")
                DomainGbx.Visible = true;
            if (selected == "Not Null")
                NotNullGbx.Visible = true;
            if (selected == "Property Comparison")
                PropertyComparisonGbx.Visible = true;
            if (selected == "Range")
                RangeGbx.Visible = true;
            if (selected == "Regular Expression")
                RegularExpressionGbx.Visible = true;
            if (selected == "Relative Date Time")
                RelativeDTGbx.Visible = true;
            if (selected == "String Length")
                StringLengthGbx.Visible = true;
            if (selected == "Type Conversion")
                TypeConversionGbx.Visible = true;

            // Rebuilt at once so the preview and Finish state match the new type.
            RebuildString(sender, e);
        }

        private void FinishBtn_Click(object sender, EventArgs e) {
            // Setting DialogResult closes the modal dialog with OK. Cancel closes through the
            // designer-set DialogResult on CancelBtn.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Shared handler for every input control. It rewrites the preview and enables Finish only
        /// when every field the selected type needs is non-empty. With no type selected, nothing
        /// changes.
        /// </summary>
        private void RebuildString(object sender, EventArgs e) {
            // Fields of hidden groups keep their values and are ignored here. Only the branch for
            // the selected type writes the preview, so switching back to a type shows its earlier
            // entries again.
            string selected = ValidTypeCbx.Text;
            // The characters are quoted, and the Any/All choice becomes an enum member name. For
            // example, abc with All and no options gives [ContainsCharactersValidator("abc",
            // ContainsCharacters.All)].
            if (selected == "Contains Characters") {
                ValidationTxt.Text = string.Format("[ContainsCharactersValidator(\"{0}\", ContainsCharacters.{1}{2})]", ContainsCharactersCbx1.Text, ContainsCharactersCbx2.Text, GetFixedParameter());
                if (string.IsNullOrEmpty(ContainsCharactersCbx1.Text) || string.IsNullOrEmpty(ContainsCharactersCbx2.Text))
                    FinishBtn.Enabled = false;
                else
                    FinishBtn.Enabled = true;
            }
            // The pickers use the Short format, which shows only the date, but Value keeps a time
            // of day. The "s" pattern writes that time too, as yyyy-MM-ddTHH:mm:ss.
            if (selected == "Date Time Range") {
                // Picker values are written in the sortable ISO 8601 form, culture-invariant, and
                // inserted quoted.
                ValidationTxt.Text = string.Format("[DateTimeRangeValidator(\"{0}\", RangeBoundaryType.{1}, \"{2}\", RangeBoundaryType.{3}{4})]", DTRangeDt1.Value.ToString("s", CultureInfo.InvariantCulture), DTRangeCbx2.Text, DTRangeDt3.Value.ToString("s", CultureInfo.InvariantCulture), DTRangeCbx4.Text, GetFixedParameter());
                if (string.IsNullOrEmpty(DTRangeDt1.Text) || string.IsNullOrEmpty(DTRangeCbx2.Text) || string.IsNullOrEmpty(DTRangeDt3.Text) || string.IsNullOrEmpty(DTRangeCbx4.Text))
                    FinishBtn.Enabled = false;
                else
                    FinishBtn.Enabled = true;
            }
            // Not Null has no required fields, so Finish is always enabled.
            if (selected == "Not Null") {
                // With no common options the result is [NotNullValidator()].
                ValidationTxt.Text = string.Format("[NotNullValidator({0})]", GetFixedParameter());
                FinishBtn.Enabled = true;
            }
            if (selected == "Domain") {
                // Every domain value is written as a quoted string through ToString, whatever it
                // holds.
                StringBuilder sb = new StringBuilder();
                foreach (object obj in DomainLsbx.Items)
                    sb.AppendFormat("\"{0}\" , ", obj.ToString());
                string result = string.Empty;
                // Each item ends with " , ", so the last three characters are dropped. Items a and
                // b give "\"a\" , \"b\"". An empty list leaves result empty, which keeps Finish
                // disabled.
                if (sb.Length > 0)
                    result = sb.Remove(sb.Length - 3, 3).ToString();
                // An empty list still writes a preview, [DomainValidator()] plus any options,
                // although Finish stays disabled.
                ValidationTxt.Text = string.Format("[DomainValidator({0}{1})]", result, GetFixedParameter());
                if (string.IsNullOrEmpty(result))
                    FinishBtn.Enabled = false;
                else
                    FinishBtn.Enabled = true;
            }
            if (selected == "Property Comparison") {
                // Cbx1 is the property to compare and Cbx2 the operator, the reverse of their
                // on-screen order.
                ValidationTxt.Text = string.Format("[PropertyComparisonValidator(\"{0}\", ComparisonOperator.{1}{2})]", PropertyComparisonCbx1.Text, PropertyComparisonCbx2.Text, GetFixedParameter());
                if (string.IsNullOrEmpty(PropertyComparisonCbx1.Text) || string.IsNullOrEmpty(PropertyComparisonCbx2.Text))
                    FinishBtn.Enabled = false;
                else
                    FinishBtn.Enabled = true;
            }
            if (selected == "Range") {
                // Bounds are inserted unquoted and must be valid C# literals. For example, 1,
                // Inclusive, 10, Inclusive gives "[RangeValidator(1, RangeBoundaryType.Inclusive,
                // 10, RangeBoundaryType.Inclusive)]".
                ValidationTxt.Text = string.Format("[RangeValidator({0}, RangeBoundaryType.{1}, {2}, RangeBoundaryType.{3}{4})]", RangeCbx1.Text, RangeCbx2.Text, RangeCbx3.Text, RangeCbx4.Text, GetFixedParameter());
                // The bounds are checked only for being non-empty. Nothing here checks that they
                // are numbers.
                if (string.IsNullOrEmpty(RangeCbx1.Text) || string.IsNullOrEmpty(RangeCbx2.Text) || string.IsNullOrEmpty(RangeCbx3.Text) || string.IsNullOrEmpty(RangeCbx4.Text))
                    FinishBtn.Enabled = false;
                else
                    FinishBtn.Enabled = true;
            }
            if (selected == "Regular Expression") {
                // The pattern goes into a verbatim string, so its backslashes need no doubling.
                ValidationTxt.Text = string.Format("[RegexValidator(@\"{0}\"{1})]", RegularExpressionCbx1.Text, GetFixedParameter());
                // Only an empty pattern blocks Finish. The pattern is not compiled or tested here.
                if (string.IsNullOrEmpty(RegularExpressionCbx1.Text))
                    FinishBtn.Enabled = false;
                else
                    FinishBtn.Enabled = true;
            }
            if (selected == "Relative Date Time") {
                // Argument order does not follow control numbering: lower bound is RelativeDTCbx4,
                // lower unit Cbx5, lower type Cbx3, upper bound Cbx2, upper unit Cbx6, upper type
                // Cbx1.
                ValidationTxt.Text = string.Format("[RelativeDateTimeValidator({0}, DateTimeUnit.{1}, RangeBoundaryType.{2}, {3}, DateTimeUnit.{4}, RangeBoundaryType.{5}{6})]", RelativeDTCbx4.Text, RelativeDTCbx5.Text, RelativeDTCbx3.Text, RelativeDTCbx2.Text, RelativeDTCbx6.Text, RelativeDTCbx1.Text, GetFixedParameter());
                // All six values must be non-empty. The unit lists include None, and picking it
                // counts as a choice.
                if (string.IsNullOrEmpty(RelativeDTCbx1.Text) || string.IsNullOrEmpty(RelativeDTCbx2.Text) || string.IsNullOrEmpty(RelativeDTCbx3.Text) || string.IsNullOrEmpty(RelativeDTCbx4.Text) || string.IsNullOrEmpty(RelativeDTCbx5.Text) || string.IsNullOrEmpty(RelativeDTCbx6.Text))
                    FinishBtn.Enabled = false;
                else
                    FinishBtn.Enabled = true;
            }
            if (selected == "String Length") {
                // Control numbers run in reverse of argument order: Cbx4 is the lower bound, Cbx3
                // its type, Cbx2 the upper bound, Cbx1 its type.
                ValidationTxt.Text = string.Format("[StringLengthValidator({0}, RangeBoundaryType.{1}, {2}, RangeBoundaryType.{3}{4})]", StringLengthCbx4.Text, StringLengthCbx3.Text, StringLengthCbx2.Text, StringLengthCbx1.Text, GetFixedParameter());
                // For example, 0 with Ignore and 50 with Inclusive, and no options, previews
                // [StringLengthValidator(0, RangeBoundaryType.Ignore, 50,
                // RangeBoundaryType.Inclusive)]. Finish needs all four fields.
                if (string.IsNullOrEmpty(StringLengthCbx1.Text) || string.IsNullOrEmpty(StringLengthCbx2.Text) || string.IsNullOrEmpty(StringLengthCbx3.Text) || string.IsNullOrEmpty(StringLengthCbx4.Text))
                    FinishBtn.Enabled = false;
                else
                    FinishBtn.Enabled = true;
            }
            if (selected == "Type Conversion") {
                // The target type text is placed inside typeof(), so it must be a type name.
                ValidationTxt.Text = string.Format("[TypeConversionValidator(typeof({0}){1})]", TypeConversionCbx1.Text, GetFixedParameter());
                // Only emptiness is checked. For example, int previews
                // [TypeConversionValidator(typeof(int))].
                if (string.IsNullOrEmpty(TypeConversionCbx1.Text))
                    FinishBtn.Enabled = false;
                else
                    FinishBtn.Enabled = true;
            }
        }

        private void addToDomainBtn_Click(object sender, EventArgs e) {
            // Text is added as typed, with no trimming or duplicate check.
            DomainLsbx.Items.Add(textBox1.Text);
            // The entry box is not cleared, so pressing Add again appends the same value again.
            // The preview refreshes at once.
            RebuildString(sender, e);
        }

        private void removeFromDomainBtn_Click(object sender, EventArgs e) {
            // SelectedIndex is -1 when nothing is selected; RemoveAt(-1) would throw.
            if (DomainLsbx.SelectedIndex > -1)
                DomainLsbx.Items.RemoveAt(DomainLsbx.SelectedIndex);
            // The refresh runs even when nothing was removed. Removing the last item empties the
            // list and disables Finish.
            RebuildString(sender, e);
        }

        /// <summary>
        /// Called before showing a group so at most one type group is visible.
        /// </summary>
        private void HideAllGroups() {
            // Only visibility changes here. The field values inside each group are kept.
            ContainsCharactersGbx.Visible = false;
            DomainGbx.Visible = false;
            DTRangeGbx.Visible = false;
            NotNullGbx.Visible = false;
            PropertyComparisonGbx.Visible = false;
            RangeGbx.Visible = false;
            RegularExpressionGbx.Visible = false;
            RelativeDTGbx.Visible = false;
            StringLengthGbx.Visible = false;
            TypeConversionGbx.Visible = false;
        }

        /// <summary>
        /// Builds the optional named arguments in the fixed order MessageTemplate, Negated, Tag,
        /// Ruleset, skipping empty boxes. Each starts with " , " so it can follow the positional
        /// arguments. For example, "Required" plus "false" gives ' , MessageTemplate = "Required" ,
        /// Negated = false'.
        /// </summary>
        private string GetFixedParameter() {
            string fixedParameter = string.Empty;
            // The test compares against string.Empty only, so text made of spaces still counts as
            // present and emits the argument.
            if (!MessageTemplateCbx.Text.Equals(string.Empty))
                fixedParameter += string.Format(" , MessageTemplate = \"{0}\"", MessageTemplateCbx.Text);
            // Negated is emitted unquoted, as a bool literal taken from the true/false list.
            if (!NegatedCbx.Text.Equals(string.Empty))
                fixedParameter += string.Format(" , Negated = {0}", NegatedCbx.Text);
            if (!TagCbx.Text.Equals(string.Empty))
                fixedParameter += string.Format(" , Tag = \"{0}\"", TagCbx.Text);
            if (!RulesetCbx.Text.Equals(string.Empty))
                fixedParameter += string.Format(" , Ruleset = \"{0}\"", RulesetCbx.Text);
            // When all four boxes are empty this returns an empty string, so the positional
            // arguments close the attribute with nothing after them.
            return fixedParameter;
        }
    }
}
