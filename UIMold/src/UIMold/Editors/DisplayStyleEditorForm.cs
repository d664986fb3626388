/*
 * Edits a member's display style stored as a pipe-separated string, whose first field names the
 * style (Label, TextBox, Dropdown, ListBox, RadioButton, CheckBox, Image, Link or Button) and
 * whose later fields hold that style's options. Setting Value parses the string into the controls
 * through FillForm, and pressing Ok rebuilds it from the controls through SetMemberStyleValue, so
 * Value changes only on Ok. Choosing a style radio shows just the option group for that style, and
 * all groups share one position, so at most one shows at a time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UIMold.Editors
{
    public partial class DisplayStyleEditorForm : Form
    {
        /// <summary>
        /// Get or Set Data of the Control.
        /// </summary>
        public string Value
        {
            get { return _value; }
            set
            {
                // Store the value before FillForm, which reads _value and not the parameter. A
                // null value throws in FillForm, since the split runs before the try.
                _value = value;
                FillForm();
            }
        }
        string _value;

        #region Events

        /// <summary>
        /// Handles every style radio. CheckedChanged fires both for the radio losing the check and
        /// for the one gaining it, and each call hides all groups and then shows the one for the
        /// checked style. Dropdown, list box and radio button list share the list options, and link
        /// and button share the button options. Image has no options, so it leaves every group
        /// hidden.
        /// </summary>
        private void StylesRadio_CheckedChanged(object sender, EventArgs e)
        {
            HideAllGroups();

            if (LabelRadio.Checked) LabelGrp.Visible = true;
            if (TextBoxRadio.Checked) TextBoxGrp.Visible = true;
            if (DropdownRadio.Checked) ListGrp.Visible = true;
            if (ListBoxRadio.Checked) ListGrp.Visible = true;
            if (RadioButtonRadio.Checked) ListGrp.Visible = true;
            if (CheckBoxRadio.Checked) CheckBoxGrp.Visible = true;
            if (LinkRadio.Checked) ButtonGrp.Visible = true;
            if (ButtonRadio.Checked) ButtonGrp.Visible = true;
        }

        private void TextBoxRadio_CheckedChanged(object sender, EventArgs e)
        {
            // Wired to all three text box kinds; the line count applies only to multi-line.
            LinesTxt.Enabled = MultiLineRadio.Checked;
        }

        private void ListRadio_CheckedChanged(object sender, EventArgs e)
        {
            // Wired to both list radios; the item box is editable only for a static list.
            ListTxt.Enabled = ValuesListRadio.Checked;
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            // Serialize first, because setting DialogResult closes the modal form and the caller
            // reads Value after the dialog returns.
            SetMemberStyleValue();
            DialogResult = DialogResult.OK;
        }

        #endregion Events

        #region Internal Methods

        void HideAllGroups()
        {
            LabelGrp.Visible = false;
            TextBoxGrp.Visible = false;
            ListGrp.Visible = false;
            CheckBoxGrp.Visible = false;
            ButtonGrp.Visible = false;
        }

        /// <summary>
        /// Gives every option group the same bounds, right of the style list and just as tall. The
        /// groups therefore lie on top of each other, and the Visible flags alone decide which one
        /// is seen.
        /// </summary>
        void ResizeGroup(GroupBox grp)
        {
            //I established predefined dimensions for group boxes just to simplify the coding.
            grp.Left = 135;
            grp.Top = 12;
            grp.Width = 353;
            grp.Height = 376;
        }

        void FillForm()
        {
            // Example: "TextBox|20|MultiLine|3" checks Text Box and puts 20 in the width box.
            // Since the third field is neither Single nor Password, it takes the multi-line branch
            // and puts 3 in the lines box.
            string[] words = _value.Split('|');
            // A string with too few fields throws an index exception that the empty catch
            // swallows, so fields already set keep their new values and the rest keep their old
            // ones. An unknown first field matches no case and changes nothing.
            try
            {
                switch (words[0])
                {
                    case "Label":
                        LabelRadio.Checked = true;
                        NullTxt.Text = words[1];
                        break;
                    case "TextBox":
                        TextBoxRadio.Checked = true;
                        WidthTxt.Text = words[1];
                        if (words[2] == "Single")
                        {
                            SingleLineRadio.Checked = true;
                        }
                        else if (words[2] == "Password")
                            PasswordRadio.Checked = true;
                        else
                        {
                            MultiLineRadio.Checked = true;
                            LinesTxt.Text = words[3];
                        }
                        break;
                    case "Dropdown":
                        DropdownRadio.Checked = true;
                        if (words[1] == "Default")
                            ListRadio.Checked = true;
                        else
                        {
                            ValuesListRadio.Checked = true;
                            // Static list items are stored comma separated and shown one per line;
                            // SetMemberStyleValue joins the lines back with commas, so "a,b"
                            // round-trips.
                            ListTxt.Text = words[2].Replace(",", Environment.NewLine);
                        }
                        break;
                    case "ListBox":
                        ListBoxRadio.Checked = true;
                        if (words[1] == "Default")
                            ListRadio.Checked = true;
                        else
                        {
                            ValuesListRadio.Checked = true;
                            ListTxt.Text = words[2].Replace(",", Environment.NewLine);
                        }
                        break;
                    case "RadioButton":
                        RadioButtonRadio.Checked = true;
                        if (words[1] == "Default")
                            ListRadio.Checked = true;
                        else
                        {
                            ValuesListRadio.Checked = true;
                            ListTxt.Text = words[2].Replace(",", Environment.NewLine);
                        }
                        break;
                    case "CheckBox":
                        CheckBoxRadio.Checked = true;
                        CheckedValueTxt.Text = words[1];
                        UnCheckedValueTxt.Text = words[2];
                        break;
                    case "Image":
                        ImageRadio.Checked = true;
                        break;
                    case "Link":
                        LinkRadio.Checked = true;
                        if (words[1] == "Custom")
                            CustomRadio.Checked = true;
                        else
                            EditFormRadio.Checked = true;
                        break;
                    case "Button":
                        ButtonRadio.Checked = true;
                        if (words[1] == "Custom")
                            CustomRadio.Checked = true;
                        else
                            EditFormRadio.Checked = true;
                        break;
                }
            }
            catch { }
        }

        void SetMemberStyleValue()
        {
            // Builds the same format FillForm reads, so an unedited value passes through the
            // dialog unchanged. Only one style radio can be checked, since they share one group
            // box.
            if (LabelRadio.Checked)
            {
                _value = "Label";
                _value += "|" + NullTxt.Text;
            }
            else if (TextBoxRadio.Checked)
            {
                _value = "TextBox";
                _value += "|" + WidthTxt.Text;
                if (SingleLineRadio.Checked)
                    _value += "|Single";
                else if (PasswordRadio.Checked)
                    _value += "|Password";
                else
                    _value += "|MultiLine|" + LinesTxt.Text;
            }
            else if (DropdownRadio.Checked)
            {
                _value = "Dropdown";
                if (ListRadio.Checked)
                    _value += "|Default";
                else if (ValuesListRadio.Checked)
                    _value += "|Custom|" + ListTxt.Text.Replace(Environment.NewLine, ",");
            }
            else if (ListBoxRadio.Checked)
            {
                _value = "ListBox";
                if (ListRadio.Checked)
                    _value += "|Default";
                else if (ValuesListRadio.Checked)
                    _value += "|Custom|" + ListTxt.Text.Replace(Environment.NewLine, ",");
            }
            else if (RadioButtonRadio.Checked)
            {
                _value = "RadioButton";
                if (ListRadio.Checked)
                    _value += "|Default";
                else if (ValuesListRadio.Checked)
                    _value += "|Custom|" + ListTxt.Text.Replace(Environment.NewLine, ",");
            }
            else if (CheckBoxRadio.Checked)
            {
                // With the default texts this gives "CheckBox|True|False"; empty boxes still
                // produce their fields.
                _value = "CheckBox|" + CheckedValueTxt.Text + "|" + UnCheckedValueTxt.Text;
            }
            else if (ImageRadio.Checked)
            {
                _value = "Image";
            }
            else if (LinkRadio.Checked)
            {
                _value = "Link";
                if (CustomRadio.Checked)
                    _value += "|Custom";
                else
                    _value += "|EditForm";
            }
            else if (ButtonRadio.Checked)
            {
                _value = "Button";
                if (CustomRadio.Checked)
                    _value += "|Custom";
                else
                    _value += "|EditForm";
            }
        }

        #endregion Internal Methods
    }
}
