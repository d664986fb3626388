namespace UIMold.Editors
{
    public partial class DisplayStyleEditorForm
    {
        #region Constructor

        public DisplayStyleEditorForm(bool isGridStyle) 
        {
            InitializeComponent();

            // All five option groups get the same bounds, so they stack in one place; the style
            // handler shows only one at a time.
            ResizeGroup(LabelGrp);
            ResizeGroup(TextBoxGrp);
            ResizeGroup(ListGrp);
            ResizeGroup(CheckBoxGrp);
            ResizeGroup(ButtonGrp);

            // Setting these fires the change handlers, which show LabelGrp and disable LinesTxt
            // and ListTxt.
            LabelRadio.Checked = true;
            SingleLineRadio.Checked = true;
            ListRadio.Checked = true;
            CustomRadio.Checked = true;

            if (isGridStyle)
            {
                //TextBox is disabled because we are not sure that the column width is an integer value in the GridMaker.
                TextBoxRadio.Enabled = false;
                DropdownRadio.Enabled = false;
                ListBoxRadio.Enabled = false;
                RadioButtonRadio.Enabled = false;
            }
            else
            {
                //It is hard to show Edit button enabled in the Grid.
                EditFormRadio.Enabled = false;
            }
        }

        #endregion Constructor
    }
}
