/*
 * A WinForms user control that edits the Templates list of a Mold: a grid lists each template's
 * path and applied-to element type, and the fields beside it show and edit the selected one. The
 * grid is bound to a private DataTable rebuilt from Mold.Templates in list order, and a grid row
 * index is used directly as a position in that list, so both must keep the same order. Field
 * handlers write straight into the template at _currenctRowIndex and raise Changed, unless
 * _suspendChangedControls is set while code fills or clears the fields. A new template is typed
 * into blank fields after New Template and joins the mold only when Save passes the checks in
 * AddNewTemplate. Mold must be set before the control loads, because Load reads Mold.Templates.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Data;
using Norderio.Sculpture.SerializableTypes;

namespace Norderio.MoldEditor
{
    public partial class TemplateUserControl : UserControl
    {
        /// <summary>
        /// Path of the mold file; its directory is the root that template paths are made relative
        /// to and that the mold's assembly path is resolved against.
        /// </summary>
        private string _moldFilePath = String.Empty;
        private Mold _mold = null;
        /// <summary>
        /// Template currently shown in the fields; null means the fields hold an unsaved new
        /// template or nothing, and the field handlers then skip writing.
        /// </summary>
        private Template _selectedTemplate = null;
        /// <summary>
        /// AssemblyPathBtn_Click also sets this to the chosen .tt file, so it holds whichever path
        /// was picked last.
        /// </summary>
        private string _fullAssemblyPath = String.Empty; //Full Path To The Mold's Assembly.

        /// <summary>
        /// Backing table for the grid with the two text columns added in Load; row i mirrors
        /// Mold.Templates[i].
        /// </summary>
        private DataTable _templateDataTable = new DataTable();

        /// <summary>
        /// Set before code fills or clears the fields so their change handlers neither write to the
        /// mold nor raise Changed; FillControls and ClearControls set it back to false when they
        /// finish.
        /// </summary>
        private bool _suspendChangedControls;
        /// <summary>
        /// Set while the table is rebuilt or a row is removed, so the selection handler ignores the
        /// selection events raised along the way.
        /// </summary>
        private bool _suspendGridSelectionChanged = false;
        /// <summary>
        /// Index of the selected grid row, used as the index into Mold.Templates by the field
        /// handlers and by removal.
        /// </summary>
        private int _currenctRowIndex;

        public TemplateUserControl()
        {
            InitializeComponent();
        }


        public string MoldFilePath
        {
            get 
            { 
                return _moldFilePath; 
            }
            set { _moldFilePath = value; }
        }

        /// <summary>
        /// Must be assigned before the control loads; the handlers read and write Mold.Templates
        /// directly.
        /// </summary>
        public Mold Mold
        {
            get 
            { 
                return _mold; 
            }
            set { _mold = value; }
        }

        /// <summary>
        /// Runs when the control first loads; the columns must exist before FillTemplatesGridView
        /// adds rows to the table.
        /// </summary>
        private void TemplateUserControl_Load(object sender, EventArgs e)
        {
            //Add the list of elements to the ApplieToCbx
            foreach (string elementName in Enum.GetNames(typeof(ElementType)))
            {
                // The combo holds the enum names as strings, so the handlers can turn SelectedItem
                // back into an ElementType with Enum.Parse.
                ApplieToCbx.Items.Add(elementName);
            }

            //fill the data table with empty columns.
            _templateDataTable.Columns.Add("Path");
            // These column names become the grid headers once the table is bound.
            _templateDataTable.Columns.Add("Applied To");


            // The flag keeps loading the selected template into the fields from raising Changed.
            if (Mold.Templates.Count > 0)
            {
                _suspendChangedControls = true;

                FillTemplatesGridView();
                // Binding already selects the first row, so with one template the selection
                // handler does not run; the selected template is loaded here.
                _suspendChangedControls = true;
                this.FillControls(_selectedTemplate);
            }
            else
            {
                // With no templates the blank fields act as a new template, ready for Save.
                this.AddTemplateBtn.Enabled = true;
                this.DeleteBtn.Enabled = false;
            }
        }

        #region Events..

        /// <summary>
        /// Raised when the templates of the mold are changed.
        /// </summary>
        public event EventHandler Changed;

        #endregion

        /// <summary>
        /// Loads the selected row's template into the fields, first offering to save a new template
        /// that has a path typed in but was never saved.
        /// </summary>
        private void templateGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (_suspendGridSelectionChanged)
            {
                return;
            }

            //If there are no Rows then exit our of here or execute  will throw an exception.
            if (templateGridView.CurrentRow == null)
            {
                return;
            }

            //If the user didn't save the current changes then ask tell them to save.
            if (this.PathTxt.Text != String.Empty && _selectedTemplate == null)
            {
                // On Yes the handler stops after AddNewTemplate, which rebuilds the grid and
                // selects the new last row; on No the typed fields are replaced by the selected
                // template below.
                if (MessageBox.Show("The New Template hasn't been saved yet do you want to save it now ? ", "Unsaved New Property",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Hand) == DialogResult.Yes)
                {
                    Template template = new Template();
                    AddNewTemplate(template);

                    return;
                }

            }

            //There is no change so proceed and load the selected property.
            AddTemplateBtn.Enabled = false;
            DeleteBtn.Enabled = true;
            // With no selected row, _selectedTemplate and _currenctRowIndex keep their earlier
            // values and that template is reloaded.
            if (templateGridView.SelectedRows.Count > 0)
            {
                _currenctRowIndex = templateGridView.SelectedRows[0].Index;
                _selectedTemplate = Mold.Templates[_currenctRowIndex];
            }
            // Suspended so that FillControls setting the fields does not write them back;
            // FillControls clears the flag at its end.
            _suspendChangedControls = true;
            this.FillControls(_selectedTemplate);

        }

        private void AddTemplateBtn_Click(object sender, EventArgs e)
        {
            Template template = new Template();
            // Nulling the selection keeps the field handlers from writing into an existing
            // template while the new one is assembled.
            _selectedTemplate = null;

            AddNewTemplate(template);
        }

        /// <summary>
        /// Deselects the current row and blanks the fields so a new template can be typed; the mold
        /// stays unchanged until Save.
        /// </summary>
        private void NewBtn_Click(object sender, EventArgs e)
        {
            if (templateGridView.Rows.Count > 0)
            {
                templateGridView.CurrentRow.Selected = false;
            }
            // Keeps ClearControls from writing blanks into the template that was selected;
            // ClearControls resets the flag itself.
            _suspendChangedControls = true;

            this.ClearControls();
            _selectedTemplate = null;
            this.AddTemplateBtn.Enabled = true;
            this.DeleteBtn.Enabled = false;

            this.PathTxt.Focus();
        }

        /// <summary>
        /// Removes the template at _currenctRowIndex from the mold and its row from the table at
        /// the same index, then loads whichever row the grid now has current.
        /// </summary>
        private void DeleteBtn_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to Remove The Selected Template", "Confirm Template Removal ", 
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                // Set before ClearControls so blanking the fields does not write into the template
                // being removed.
                _suspendChangedControls = true;

                ClearControls();
                Mold.Templates.RemoveAt(_currenctRowIndex);

                // Removing from both lists at the same index keeps grid rows aligned with
                // Mold.Templates. The row goes from the grid's table: Mono's grid, asked to remove
                // a bound row, drops its last row and leaves the table as it was. Mono also raises
                // SelectionChanged for a row passed on the way and none for the row it ends on,
                // so the handler waits and then loads the current row.
                _suspendGridSelectionChanged = true;
                _templateDataTable.Rows.RemoveAt(_currenctRowIndex);
                _suspendGridSelectionChanged = false;
                if (templateGridView.CurrentRow != null)
                {
                    templateGridView.CurrentRow.Selected = true;
                    templateGridView_SelectionChanged(templateGridView, EventArgs.Empty);
                }

                // After the last template is removed, the blank fields become a new template with
                // Save enabled.
                if (templateGridView.Rows.Count == 0)
                {
                    _selectedTemplate = null;
                    this.AddTemplateBtn.Enabled = true;
                    this.DeleteBtn.Enabled = false;
                }

                this.Changed(this, new EventArgs());
            }
        }

        /// <summary>
        /// Lets the user pick a .tt file and shows its path relative to the mold file's directory.
        /// Example: mold directory D and chosen file D\sub\a.tt give "sub\a.tt"; a file outside D
        /// is refused with a message and PathTxt keeps its text.
        /// </summary>
        private void AssemblyPathBtn_Click(object sender, EventArgs e)
        {
            openPathFileDialog.Filter = ".TT Files (*.tt)|*.tt;*.TT";
            string InitialDirectory = Path.GetDirectoryName(_moldFilePath);
            openPathFileDialog.InitialDirectory = InitialDirectory;


            DialogResult result = openPathFileDialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                _fullAssemblyPath = openPathFileDialog.FileName.ToString();

                //check if the user selected a file in the same directory as the mold xml file 
                //or one of it's sub directories or if the user selected a file that can be made relative
                //to the mold xml file
                if (_fullAssemblyPath.StartsWith(InitialDirectory + Path.DirectorySeparatorChar))
                {
                  // Setting the text does not update the selected template; PathTxt_Leave does
                  // that when focus leaves the box.
                  this.PathTxt.Text = _fullAssemblyPath.Replace(InitialDirectory + Path.DirectorySeparatorChar, "");
                }
                else
                {
                    MessageBox.Show("The Template Path has to be in " + InitialDirectory + " Directory or in it's Sub Directories"
                        , "Template Path..", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Checking enables the condition box and raises Changed without altering the template;
        /// unchecking disables and empties it and sets the selected template's condition to null.
        /// </summary>
        private void OutputConditionCB_CheckedChanged(object sender, EventArgs e)
        {
            if (OutputConditionCB.Checked == true)
            {
                OutputConditionTxt.Enabled = true;

                if (!_suspendChangedControls)
                {
                    Changed(this, new EventArgs());
                }
            }
            else
            {
                OutputConditionTxt.Enabled = false;
                // Emptying the text runs OutputConditionTxt_TextChanged, which stores an empty
                // string in the template before the null below replaces it.
                OutputConditionTxt.Text = String.Empty;

                if (!_suspendChangedControls)
                {
                    if (_selectedTemplate == null)
                    {
                        return;
                    }

                    // The template is found with IndexOf rather than _currenctRowIndex; either way
                    // the final stored value is null.
                    Mold.Templates[Mold.Templates.IndexOf(_selectedTemplate)].OutputCondtion = null;
                    Changed(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Resolves the mold's assembly path against the mold file's directory and opens
        /// UITypeEditorForm on it; a type chosen there becomes the condition text, which the
        /// TextChanged handler then stores.
        /// </summary>
        private void LocalUITypeBtn_Click(object sender, EventArgs e)
        {
            string assemblyPath = Mold.AssemblyPath;
            string ModlInfoDir = Path.GetDirectoryName(_moldFilePath);
            ModlInfoDir = ModlInfoDir + "\\";

            //Full path to the mold's assembly.
            _fullAssemblyPath = Path.Combine(ModlInfoDir, assemblyPath);


            if (_fullAssemblyPath != String.Empty)
            {
                UITypeEditorForm uiTypeEditorForm = new UITypeEditorForm();
                uiTypeEditorForm.IsProperty = false;
                uiTypeEditorForm.UIAssemblyPath = (_fullAssemblyPath);

                DialogResult result = uiTypeEditorForm.ShowDialog();

                if (result == DialogResult.OK)
                {
                    OutputConditionTxt.Text = uiTypeEditorForm.UIType;
                }
            }
        }

        /// <summary>
        /// The path is stored only when focus leaves the box and only for an existing template,
        /// that is while Save is disabled; an empty path is refused and focus returns to the box.
        /// </summary>
        private void PathTxt_Leave(object sender, EventArgs e)
        {
            if (!_suspendChangedControls)
            {
                if (_selectedTemplate == null)
                {
                    return;
                }
                if (!AddTemplateBtn.Enabled)
                {
                    if (PathTxt.Text == String.Empty)
                    {
                        MessageBox.Show("Template Path Cann't Left Empty ");
                        PathTxt.Focus();
                    }
                    else
                    {
                        Mold.Templates[_currenctRowIndex].Path = PathTxt.Text;
                        // Updating grid column 0 at the same index keeps the list display in step
                        // with the mold.
                        templateGridView.Rows[_currenctRowIndex].Cells[0].Value = PathTxt.Text;

                        Changed(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Checking the flag first matters because ClearControls sets SelectedIndex to -1, which
        /// leaves SelectedItem null.
        /// </summary>
        private void ApplieToCbx_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_suspendChangedControls)
            {
                if (_selectedTemplate == null)
                {
                    return;
                }

                Mold.Templates[_currenctRowIndex].AppliedTo = (ElementType)Enum.Parse(typeof(ElementType), ApplieToCbx.SelectedItem.ToString(), true);
                // The grid's Applied To column is updated at the same row so the list display
                // matches the mold.
                templateGridView.Rows[_currenctRowIndex].Cells[1].Value = ApplieToCbx.SelectedItem.ToString();

                Changed(this, new EventArgs());
            }
        }

        /// <summary>
        /// Every keystroke writes the whole text into the template at the current row and raises
        /// Changed.
        /// </summary>
        private void OutputConditionTxt_TextChanged(object sender, EventArgs e)
        {
            if (!_suspendChangedControls)
            {
                if (_selectedTemplate == null)
                {
                    return;
                }

                Mold.Templates[_currenctRowIndex].OutputCondtion = OutputConditionTxt.Text;

                Changed(this, new EventArgs());
            }
        }

        /// <summary>
        /// Like the condition box, each keystroke stores the full text and raises Changed.
        /// </summary>
        private void OutputProjectTxt_TextChanged(object sender, EventArgs e)
        {
            if (!_suspendChangedControls)
            {
                if (_selectedTemplate == null)
                {
                    return;
                }

                Mold.Templates[_currenctRowIndex].OutputProject = OutputProjectTxt.Text;

                Changed(this, new EventArgs());
            }
        }

        /// <summary>
        /// Each keystroke stores the full output pattern text and raises Changed.
        /// </summary>
        private void OutputPatternTxt_TextChanged(object sender, EventArgs e)
        {
            if (!_suspendChangedControls)
            {
                if (_selectedTemplate == null)
                {
                    return;
                }

                Mold.Templates[_currenctRowIndex].OutputPattern = OutputPatternTxt.Text;

                Changed(this, new EventArgs());
            }
        }

        private void OverwriteCB_CheckedChanged(object sender, EventArgs e)
        {
            if (!_suspendChangedControls)
            {
                if (_selectedTemplate == null)
                {
                    return;
                }

                // Convert.ToBoolean on CheckState yields false for Unchecked (0) and true for
                // Checked (1) or Indeterminate (2).
                Mold.Templates[_currenctRowIndex].OverWrite = Convert.ToBoolean(OverwriteCB.CheckState);

                Changed(this, new EventArgs());
            }

        }

        /// <summary>
        /// The checkbox is created hidden; FillControls and ClearControls set it while the flag is
        /// raised, so this handler writes only when the box is shown and clicked.
        /// </summary>
        private void OutputToSingleFileCB_CheckedChanged(object sender, EventArgs e)
        {
            if (!_suspendChangedControls)
            {
                if (_selectedTemplate == null)
                {
                    return;
                }

                Mold.Templates[_currenctRowIndex].OutputToSingleFile = Convert.ToBoolean(OutputToSingleFileCB.CheckState);

                Changed(this, new EventArgs());
            }

        }

        /// <summary>
        /// Rebuilds the table from Mold.Templates in list order, binds it and selects the last row,
        /// making the last template _selectedTemplate. Example: with four templates, rows 0 to 3
        /// are made and row 3, which is Mold.Templates[3], gets selected.
        /// </summary>
        public void FillTemplatesGridView()
        {
            // Suppressed so clearing and rebinding do not load templates through the handler
            // mid-rebuild.
            _suspendGridSelectionChanged = true;
            //clear the data table
            if (_templateDataTable.Rows.Count > 0)
            {
                _templateDataTable.Rows.Clear();
            }

            DataRow dataRow;
            //fill the data table with the appropreate data
            foreach (Template template in Mold.Templates)
            {
                dataRow = _templateDataTable.NewRow();
                dataRow[0] = template.Path;
                dataRow[1] = template.AppliedTo.ToString();

                _templateDataTable.Rows.Add(dataRow);
            }

            //bind the data with the grid view
            templateGridView.DataSource = _templateDataTable.DefaultView;
            // The grid columns exist only after DataSource is set; indexes 0 and 1 follow the
            // table's column order.
            templateGridView.Columns[0].Width = 150;
            templateGridView.Columns[1].Width = 150;
            // Sorting stays off, also for the columns a first binding makes, so that a row index
            // always matches the template's position in Mold.Templates.
            foreach (DataGridViewColumn dataGridViewClm in this.templateGridView.Columns)
            {
                dataGridViewClm.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // Re-enabled before the last row is selected so that selection can run the handler and
            // load the template into the fields.
            _suspendGridSelectionChanged = false;

            //set the current item to the last item in the template grid
            this._selectedTemplate = Mold.Templates[templateGridView.Rows.Count - 1];
            //select the last item in the templates in the grid view
            templateGridView.Rows[templateGridView.Rows.Count - 1].Selected = true;
        }


        /// <summary>
        /// Copies a template into the fields; callers raise _suspendChangedControls first, and the
        /// flag is cleared only at the end so every control set here stays silent. A null or empty
        /// condition leaves the condition checkbox unchecked.
        /// </summary>
        private void FillControls(Template template)
        {
            PathTxt.Text = template.Path;

            OutputPatternTxt.Text = template.OutputPattern;
            OutputProjectTxt.Text = template.OutputProject;

            ApplieToCbx.SelectedItem = template.AppliedTo.ToString();

            if ((template.OutputCondtion == null) || template.OutputCondtion == String.Empty)
            {
                OutputConditionCB.Checked = false;
            }
            else
            {
                OutputConditionCB.Checked = true;
                OutputConditionTxt.Text = template.OutputCondtion;
            }
            this.OutputConditionTxt.Text = template.OutputCondtion;

            this.OverwriteCB.Checked = template.OverWrite;
            this.OutputToSingleFileCB.Checked = template.OutputToSingleFile;

            _suspendChangedControls = false;
        }

        /// <summary>
        /// Resets every field to blank; like FillControls it clears the suspend flag at its end, so
        /// callers set it beforehand.
        /// </summary>
        private void ClearControls()
        {
            PathTxt.Text = String.Empty;

            OutputPatternTxt.Text = String.Empty;
            OutputProjectTxt.Text = String.Empty;

            // An index of -1 leaves nothing selected, which AddNewTemplate reports as a missing
            // applied-to value.
            ApplieToCbx.SelectedIndex = -1;

            OutputConditionCB.Checked = false;
            OutputConditionTxt.Text = String.Empty;

            OverwriteCB.Checked = false;
            OutputToSingleFileCB.Checked = false;

            _suspendChangedControls = false;
        }

        /// <summary>
        /// Checks the fields in order (path, output pattern, output project, applied to, then the
        /// condition when its box is checked) and stops at the first empty one with a message and
        /// focus on it. Otherwise it copies the fields into the given template, appends it to
        /// Mold.Templates, rebuilds the grid and raises Changed.
        /// </summary>
        private void AddNewTemplate(Template template)
        {
            if (PathTxt.Text == String.Empty)
            {
                MessageBox.Show("The Template Path Can't Left Empty","Fields Are Missing", MessageBoxButtons.OK, MessageBoxIcon.Information);
                PathTxt.Focus();
                return;
            }

            if (OutputPatternTxt.Text == String.Empty)
            {
                MessageBox.Show("Please Enter the Output Pattern Before Saving", "Fields Are Missing",MessageBoxButtons.OK, MessageBoxIcon.Information);
                OutputPatternTxt.Focus();
                return;
            }

            if (OutputProjectTxt.Text == String.Empty)
            {
                MessageBox.Show("Please Enter the Output Project Pattern Before Saving", "Fields Are Missing", MessageBoxButtons.OK, MessageBoxIcon.Information);
                OutputProjectTxt.Focus();
                return;
            }

            if (ApplieToCbx.SelectedIndex == -1)
            {
                MessageBox.Show("You have to select the applied to before saving", "Fields Are Missing", MessageBoxButtons.OK, MessageBoxIcon.Information);
                ApplieToCbx.Focus();
                return;
            }

            if (OutputConditionCB.Checked &&  OutputConditionTxt.Text == String.Empty)
            {
                MessageBox.Show("Please Enter the Output Condition Before Saving", "Fields Are Missing",MessageBoxButtons.OK, MessageBoxIcon.Information);
                OutputConditionTxt.Focus();
                return;
            }


            if (OutputConditionCB.Checked && OutputConditionTxt.Text == String.Empty)
            {
                MessageBox.Show("Please Enter the Output Condition Before Saving", "Fields Are Missing", MessageBoxButtons.OK, MessageBoxIcon.Information);
                OutputConditionTxt.Focus();
                return;
            }

            template.Path = PathTxt.Text;

            template.OutputPattern = OutputPatternTxt.Text;
            template.OutputProject = OutputProjectTxt.Text;
            
            template.AppliedTo = (ElementType)Enum.Parse(typeof(ElementType), ApplieToCbx.SelectedItem.ToString(), true);

            // The condition text is stored as it is, empty when the checkbox is unchecked.
            template.OutputCondtion = OutputConditionTxt.Text;

            template.OverWrite = OverwriteCB.Checked;
            template.OutputToSingleFile = OutputToSingleFileCB.Checked;

            Mold.Templates.Add(template);
            // The rebuild selects the new last row and makes it _selectedTemplate, so later field
            // edits go to the saved template.
            this.FillTemplatesGridView();
            AddTemplateBtn.Enabled = false;
            this.DeleteBtn.Enabled = true;
            Changed(this, new EventArgs());
        }

    }

    /// <summary>
    /// Holds Win32 mouse message identifiers and a user32 SendMessage import; the private
    /// constructor keeps the class from being instantiated.
    /// </summary>
    internal class NativeMethods
    {
        /// <summary>
        /// Standard Win32 message identifiers for left button down and double click, and for right
        /// and middle button down.
        /// </summary>
        public const int WM_LBUTTONDOWN = 0x0201;
        public const int WM_LBUTTONDBLCLK = 0x0203;

        public const int WM_RBUTTONDOWN = 0x0204;

        public const int WM_MBUTTONDOWN = 0x0207;
        /// <summary>
        /// The lParam is marshaled as an out COM IUnknown, for messages that return an object
        /// through lParam.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hwnd,
           int Msg,
           IntPtr wParam,
           [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object lParam);

        private NativeMethods()
        {
        }
    }
}
