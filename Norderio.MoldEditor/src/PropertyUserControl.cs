/*
 * Edits the custom properties of a Mold: a grid lists each property's name, type and element type,
 * and the fields beside it show the selected one. The Mold setter or a grid selection sets
 * _selectedProperty and calls FillControls; each field handler then writes its control's value
 * into that property and raises Changed, unless _suspendChangedControls is set. A property being
 * created lives only in the controls until Save runs AddNewProperty, which validates it, adds it
 * to the Mold, rebuilds the grid and selects its row. The Load handler must run before Mold is
 * set, as it adds the grid columns and combo items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Norderio.Sculpture.SerializableTypes;

namespace Norderio.MoldEditor
{
    /// <summary>
    /// Editor for the custom properties of a Mold. Each property is identified by its Name together
    /// with its AppliedTo value, so two properties may share a name if they apply to different
    /// element types.
    /// </summary>
    public class PropertyUserControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The Mold whose Properties list every handler reads and changes, so a Mold must be set
        /// before the user can act on the control.
        /// </summary>
        private Mold _mold;
        /// <summary>
        /// The property the fields show and write into. It is null in new-property mode after
        /// NewBtn_Click or after the last property is deleted. The field handlers write only when
        /// Mold.Properties contains it, which keeps edits away from a property that is still being
        /// entered or has been removed.
        /// </summary>
        private DynamicProperty _selectedProperty;
        /// <summary>
        /// Full path of the mold file. Both assembly buttons use only its directory, as the base
        /// for relative assembly paths.
        /// </summary>
        private string _moldFilePath = string.Empty;
        /// <summary>
        /// Absolute path of the assembly last picked in AssemblyPathBtn_Click or resolved in
        /// LocalUITypeBtn_Click. RemoteUITypeBtn_Click opens the type picker only when it is
        /// non-empty.
        /// </summary>
        private string _fullAssemblyPath = string.Empty;

        /// <summary>
        /// While true, the field handlers neither write control values into _selectedProperty nor
        /// raise Changed. Callers set it before filling the controls in code, and FillControls and
        /// ClearControls reset it at their end.
        /// </summary>
        private bool _suspendChangedControls;
        /// <summary>
        /// Set while the grid is rebound, which raises SelectionChanged, so that the selection
        /// handler does not run against a half-built grid.
        /// </summary>
        private bool _suspendGridSelectionChanged;

        /// <summary>
        /// Columns "Name", "Type" and "Applied To" are added in this order in the Load handler.
        /// Code below reads cells both by those names and by index 0 and 2.
        /// </summary>
        DataTable _propertyDataTable = new DataTable();

        private IContainer components;
        private Label label1;
        private ComboBox TypeCbx;
        private Label label2;
        private ComboBox AppliedToCbx;
        private Label label3;
        private TextBox CategoryTxt;
        private TextBox DisplayNameTxt;
        private Label label4;
        private TextBox DefualtValueTxt;
        private TextBox DiscriptionTxt;
        private CheckBox ReadOnlyCB;
        private CheckBox BrowsableCB;
        private Label label6;
        private Button DeleteBtn;
        private Button NewBtn;
        private Label label7;
        private TextBox PropertyNameTxt;
        private Label label11;
        private GroupBox CustomEditorGBox;
        private RadioButton remoteUIEditorRB;
        private RadioButton LocalUIEditorRB;
        private RadioButton CustomEditorRB;
        private RadioButton StandardEditorRB;
        private CheckBox AcceptOtherValuesCB;
        private GroupBox LocalGBox;
        private GroupBox RemoteGBox;
        private Button AssemblyPathBtn;
        private Button RemoteUITypeBtn;
        private TextBox AssemblyPathTxt;
        private Label label10;
        private Label label9;
        private GroupBox StaticGBox;
        private Button LocalUITypeBtn;
        private TextBox LocalUIEditorTxt;
        private Label label8;
        private TextBox NewStaticItemTxt;
        private Button RemoveStaticListBtn;
        private Button AddStaticListBtn;
        private RadioButton StaticListRB;
        public ListBox StaticListLB;
        private OpenFileDialog openAssemblyFileDialog;
        public TextBox RemoteUIEditorTxt;
        private DataGridView PropertiesGridView;
        private Button AddPropertyBtn;
        private CheckBox DefaultValueCB;

        /// <summary>
        /// Raised after edits that reach the Mold: a field change on a saved property, a rename, a
        /// delete or a save. Each raise calls the delegate directly, so a handler must be attached
        /// before the user edits anything.
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// Only builds the child controls. The grid columns and the combo box items are added later
        /// by the Load handler.
        /// </summary>
        public PropertyUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting the Mold loads it. With properties, the grid is rebuilt, sorted by element type,
        /// and its first row is shown in the fields; with none, the fields are reset to the
        /// new-property defaults.
        /// </summary>
        public Mold Mold
        {
            get { return _mold; }
            set
            {
                // The value must not be null, because its Properties list is read at once through
                // the getter.
                _mold = value;
                // FillPropertiesGridView needs the columns added in the Load handler. The lookups
                // of "Name" and "Applied To" below depend on them too.
                if (Mold.Properties.Count > 0)
                {
                    // FillControls clears this flag when it finishes.
                    _suspendChangedControls = true;
                    // The rebind runs with the selection handler suspended, so no row is loaded
                    // until row 0 is picked below.
                    FillPropertiesGridView();
                    // After sorting, row 0 is the first property by element type, so the property
                    // is looked up from that row's values rather than taken from
                    // Mold.Properties[0].
                    PropertiesGridView.Sort(PropertiesGridView.Columns["Applied To"], ListSortDirection.Ascending);
                    _selectedProperty = Mold.Properties.Find(delegate(DynamicProperty P)
                    {
                        return (P.Name == PropertiesGridView.Rows[0].Cells["Name"].Value.ToString()
                            && P.AppliedTo.ToString() == PropertiesGridView.Rows[0].Cells["Applied To"].Value.ToString());
                    });
                    // Highlighting row 0 keeps the grid in step with the fields that FillControls
                    // fills next.
                    PropertiesGridView.Rows[0].Selected = true;
                    FillControls();
                }
                else
                {
                    // An empty Mold starts in new-property mode, with the new-property defaults and
                    // Save enabled.
                    _suspendChangedControls = true;
                    ClearControls();
                    AddPropertyBtn.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Must hold the mold file's full path before either assembly button is used.
        /// </summary>
        public string MoldFilePath
        {
            get { return _moldFilePath; }
            set { _moldFilePath = value; }
        }

        /// <summary>
        /// AppliedToCbx gets the ElementType names, the same strings AppliedTo.ToString() gives for
        /// a defined value. That lets FillControls select by that string, and lets AddNewProperty
        /// and the AppliedTo handler parse it back. TypeCbx gets the Value of each PropertyTypes
        /// pair, which is the string stored as a property's Type.
        /// </summary>
        private void PropertyUserControl_Load(object sender, EventArgs e)
        {
            foreach (string pt in Enum.GetNames(typeof(ElementType)))
            {
                AppliedToCbx.Items.Add(pt);
            }

            foreach (KeyValuePair<string, string> p in PropertyTypes.Values)
            {
                TypeCbx.Items.Add(p.Value);
            }

            _propertyDataTable.Columns.Add("Name");
            _propertyDataTable.Columns.Add("Type");
            _propertyDataTable.Columns.Add("Applied To");
        }

        /// <summary>
        /// Loads the property of the newly selected row into the fields. It first offers to save a
        /// new property that still exists only in the controls.
        /// </summary>
        private void PropertiesGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (_suspendGridSelectionChanged)
                return;
            // With no current row, as when the grid is empty, there is nothing to load.
            if (PropertiesGridView.CurrentRow == null) return;
            // Text in the name box that matches no saved Name and AppliedTo pair means a new
            // property is still being entered. Answering No loads the clicked row over it, and the
            // entered values are lost.
            if (PropertyNameTxt.Text != string.Empty)
            {
                DynamicProperty p = Mold.Properties.Find(delegate(DynamicProperty P)
                {
                    return (P.Name == PropertyNameTxt.Text
                        && P.AppliedTo.ToString() == AppliedToCbx.Text);
                });
                if (p == null)
                {
                    if (MessageBox.Show("The New Property " + PropertyNameTxt.Text + " hasn't been saved yet do you want to save it now ? ",
                        "Unsaved New Property", MessageBoxButtons.YesNo, MessageBoxIcon.Hand)
                        == DialogResult.Yes)
                    {
                        // AddNewProperty rebinds the grid and selects the saved property, so the
                        // row that was clicked is not loaded.
                        AddNewProperty();
                        return;
                    }
                }
            }
            // A saved property is about to be shown, so Save is turned off. PropertyNameTxt_Leave
            // reads a disabled Save as editing a saved property.
            DeleteBtn.Enabled = true;
            AddPropertyBtn.Enabled = false;
            // ClearSelection in NewBtn_Click raises this handler with no selected row. The buttons
            // are set above, nothing is loaded, and NewBtn_Click then sets them back for a new
            // property.
            if (PropertiesGridView.SelectedRows.Count > 0)
            {
                _selectedProperty = Mold.Properties.Find(delegate(DynamicProperty P)
                {
                    // Cells 0 and 2 hold the Name and Applied To values, the key pair used
                    // throughout the control.
                    return (P.Name == PropertiesGridView.SelectedRows[0].Cells[0].Value.ToString()
                        && P.AppliedTo.ToString() == PropertiesGridView.SelectedRows[0].Cells[2].Value.ToString());
                });
                // Keeps the fill from writing the loaded values back into the property and from
                // raising Changed.
                _suspendChangedControls = true;
                FillControls();
            }
        }

        /// <summary>
        /// Removes the selected property after confirmation. It reads _selectedProperty.Name at
        /// once, so a property must be selected when the button is pressed.
        /// </summary>
        private void DeleteBtn_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to Remove " + _selectedProperty.Name + " Property",
                "Remove Property Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                // ClearControls resets the flag to false at its end, so the flag only covers the
                // reset itself.
                _suspendChangedControls = true;
                ClearControls();
                // The property is still in the Mold during the reset above. The flag keeps the
                // text, combo and check box handlers from writing the default values into it.
                Mold.Properties.Remove(_selectedProperty);
                // Removing the row can move the current row; the selection handler then loads
                // whichever property is now current. The row goes from the grid's sorted view:
                // Mono's grid, asked to remove a bound row, drops its last row and leaves the view
                // as it was. Mono also raises SelectionChanged for a row passed on the way and
                // none for the row it ends on, so the handler waits and is called here.
                _suspendGridSelectionChanged = true;
                _propertyDataTable.DefaultView.Delete(PropertiesGridView.SelectedRows[0].Index);
                _suspendGridSelectionChanged = false;
                // The current row may be the next one in sorted order, or there may be none. When
                // there is one, it is selected and loaded through the handler.
                if (PropertiesGridView.CurrentRow != null)
                {
                    PropertiesGridView.CurrentRow.Selected = true;
                    PropertiesGridView_SelectionChanged(PropertiesGridView, EventArgs.Empty);
                }
                // With no rows left, nothing can be selected, so the control returns to
                // new-property mode.
                if (PropertiesGridView.Rows.Count == 0)
                {
                    _selectedProperty = null;
                    AddPropertyBtn.Enabled = true;
                    DeleteBtn.Enabled = false;
                }
                Changed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Switches the fields to entering a new property, which lives only in the controls until
        /// Save.
        /// </summary>
        private void NewBtn_Click(object sender, EventArgs e)
        {
            if (PropertiesGridView.Rows.Count > 0)
                PropertiesGridView.ClearSelection();
            // With no selected property, the Contains checks in the field handlers fail, and the
            // reset to the standard editor leaves the old property's static list alone. Edits
            // then stay in the controls until AddNewProperty builds the property from them.
            _selectedProperty = null;
            // With the flag set, the field handlers skip writing the reset values.
            _suspendChangedControls = true;
            ClearControls();
            AddPropertyBtn.Enabled = true;
            DeleteBtn.Enabled = false;
            // Focus goes to the name box. Leaving it later fills an empty display name with the
            // entered name.
            PropertyNameTxt.Focus();
        }

        /// <summary>
        /// Adds the typed text to the shown static list and then clears the input box.
        /// </summary>
        private void AddStaticListBtn_Click(object sender, EventArgs e)
        {
            // Empty input is refused. Both buttons of the message just return and leave the list
            // as it was.
            if (NewStaticItemTxt.Text == string.Empty)
            {
                MessageBox.Show("Please enter the New Static Item First ... ",
                    "New Static Item Needed ", MessageBoxButtons.RetryCancel, MessageBoxIcon.Asterisk);
                return;
            }
            // Duplicate items are not rejected.
            StaticListLB.Items.Add(NewStaticItemTxt.Text);
            // The item is written to the model only for a property already in the Mold. For a new
            // property, AddNewProperty copies the list box items in when it saves.
            if (Mold.Properties.Contains(_selectedProperty))
            {
                _selectedProperty.PropertyEditor.StaticList.Add(NewStaticItemTxt.Text);
                Changed(this, EventArgs.Empty);
            }
            NewStaticItemTxt.Text = string.Empty;
        }

        /// <summary>
        /// Removes the highlighted item from both the list box and the saved property's StaticList.
        /// Both steps run only when an item is highlighted and the selected property is in the
        /// Mold.
        /// </summary>
        private void RemoveStaticListBtn_Click(object sender, EventArgs e)
        {
            try
            {
                if (StaticListLB.SelectedIndex >= 0 && Mold.Properties.Contains(_selectedProperty))
                {
                    // The model is updated first, while SelectedIndex still points at the item.
                    // StaticList.Remove deletes the first matching string.
                    _selectedProperty.PropertyEditor.StaticList.Remove(StaticListLB.Items[StaticListLB.SelectedIndex].ToString());
                    StaticListLB.Items.Remove(StaticListLB.Items[StaticListLB.SelectedIndex]);
                    Changed(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the removal is shown in a message box instead of leaving the
                // handler.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Lets the user pick the remote editor's assembly and shows its path relative to the mold
        /// file's directory.
        /// </summary>
        private void AssemblyPathBtn_Click(object sender, EventArgs e)
        {
            openAssemblyFileDialog.Filter = "Assembly Files (*.dll)|*.dll";
            // Only assemblies in the mold file's directory or below are accepted, and they are
            // stored relative to it. For example, with the mold in C:\M, choosing C:\M\lib\x.dll
            // stores "lib\x.dll".
            string BasePath = Path.GetDirectoryName(_moldFilePath);
            openAssemblyFileDialog.InitialDirectory = BasePath;
            if (openAssemblyFileDialog.ShowDialog() == DialogResult.OK)
            {
                _fullAssemblyPath = openAssemblyFileDialog.FileName.ToString();
                // The separator is appended to the base so that a sibling folder sharing the
                // prefix is refused. With base C:\M, C:\M2\x.dll does not start with C:\M\ and is
                // rejected.
                if(_fullAssemblyPath.StartsWith(BasePath + Path.DirectorySeparatorChar))
                {
                    // When the flag is clear, setting this text raises
                    // RemoteUIEditorTxt_TextChanged. For a saved property, that stores the
                    // relative path as RemoteAssembly and makes its editor Remote.
                    AssemblyPathTxt.Text = _fullAssemblyPath.Replace(BasePath + Path.DirectorySeparatorChar, "");
                }
                else
                {
                    // The text box keeps its previous path after this message.
                    MessageBox.Show("The Assembly File has to be in " + BasePath + " Directory or in it's Sub Directories", 
                        "Assembly File Path..", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Opens UITypeEditorForm over _fullAssemblyPath and copies the chosen type name into
        /// RemoteUIEditorTxt. With no path it does nothing.
        /// </summary>
        private void RemoteUITypeBtn_Click(object sender, EventArgs e)
        {
            // _fullAssemblyPath holds whichever path was set last, either by the assembly browse
            // button or by LocalUITypeBtn_Click.
            if (_fullAssemblyPath != string.Empty)
            {
                UITypeEditorForm uiTypeEditor = new UITypeEditorForm();
                uiTypeEditor.IsProperty = true;
                uiTypeEditor.UIAssemblyPath = _fullAssemblyPath;
                // A cancelled dialog leaves the text box unchanged.
                if (uiTypeEditor.ShowDialog() == DialogResult.OK)
                {
                    // Setting the text raises RemoteUIEditorTxt_TextChanged, which stores the name
                    // and the assembly box's path for a saved property.
                    RemoteUIEditorTxt.Text = uiTypeEditor.UIType;
                }
            }
        }

        /// <summary>
        /// Opens the same type picker, but over the Mold's own assembly, and puts the chosen type
        /// name in LocalUIEditorTxt.
        /// </summary>
        private void LocalUITypeBtn_Click(object sender, EventArgs e)
        {
            string assemblyFile = Mold.AssemblyPath;
            string moldFileBase = Path.GetDirectoryName(_moldFilePath);
            // A backslash is appended by hand, so the base ends in the Windows separator on any
            // platform.
            moldFileBase = moldFileBase + @"\";
            // Resolves Mold.AssemblyPath against the mold file's directory. For example,
            // C:\M\a.mold with "bin\x.dll" gives C:\M\bin\x.dll. If AssemblyPath is rooted,
            // Path.Combine returns it unchanged.
            _fullAssemblyPath = Path.Combine(moldFileBase, assemblyFile);
            if (_fullAssemblyPath != string.Empty)
            {
                UITypeEditorForm uiTypeEditor = new UITypeEditorForm();
                uiTypeEditor.IsProperty = true;
                uiTypeEditor.UIAssemblyPath = _fullAssemblyPath;
                if (uiTypeEditor.ShowDialog() == DialogResult.OK)
                {
                    // Setting the text raises LocalUIEditorTxt_TextChanged. For a saved property,
                    // that stores the name and switches its editor to Local.
                    LocalUIEditorTxt.Text = uiTypeEditor.UIType;
                }
            }
        }

        /// <summary>
        /// The Save button: adds the entered property unless one with the same name and element
        /// type already exists.
        /// </summary>
        private void AddPropertyBtn_Click(object sender, EventArgs e)
        {
            // The duplicate check uses the same Name and AppliedTo key as the rest of the control.
            // The property found is not selected, so edits made after the refusal stay out of it.
            DynamicProperty existingProperty = Mold.Properties.Find(delegate(DynamicProperty P)
            {
                return (P.Name == PropertyNameTxt.Text
                    && P.AppliedTo.ToString() == AppliedToCbx.Text);
            });
            // With no element type chosen, AppliedToCbx.Text is empty and matches no stored
            // AppliedTo. AddNewProperty then runs and reports the missing field itself.
            if (existingProperty == null)
                AddNewProperty();
            else
            {
                MessageBox.Show("A Property With Name " + PropertyNameTxt.Text + " Already Exists ",
                    "Property Already Exists", MessageBoxButtons.RetryCancel, MessageBoxIcon.Hand);
                PropertyNameTxt.Focus();
            }
        }

        /// <summary>
        /// Commits a rename of a saved property when focus leaves the name box. The uniqueness
        /// check therefore runs once on the finished name instead of on each keystroke.
        /// </summary>
        private void PropertyNameTxt_Leave(object sender, EventArgs e)
        {
            if (!_suspendChangedControls)
            {
                // Save is disabled only while a saved property is selected, so the rename rules
                // apply to existing properties only.
                if (!AddPropertyBtn.Enabled)
                {
                    if (PropertyNameTxt.Text == string.Empty)
                    {
                        MessageBox.Show("The Property Name Can't Left Empty ");
                        PropertyNameTxt.Focus();
                        return;
                    }
                    bool PropertyExists = false;
                    foreach (DynamicProperty prop in Mold.Properties)
                    {
                        // Matches another property that already has the new name and the same
                        // element type. The selected property's own current name is excluded.
                        if (prop.Name == PropertyNameTxt.Text && prop.AppliedTo.ToString() == AppliedToCbx.Text && prop.Name != _selectedProperty.Name)
                        {
                            PropertyExists = true;
                        }
                    }
                    if (!PropertyExists)
                    {
                        if (_selectedProperty.Name != PropertyNameTxt.Text)
                        {
                            _selectedProperty.Name = PropertyNameTxt.Text;
                            // Only the visible cell is updated, without rebinding, so the current
                            // selection is kept.
                            PropertiesGridView.CurrentRow.Cells[0].Value = PropertyNameTxt.Text;
                            this.Changed(this, EventArgs.Empty);
                        }
                    }
                    else
                    {
                        MessageBox.Show("A Property With Name " + PropertyNameTxt.Text + " Already Exists, Please Choose Another Name",
                            "Property Already Exists", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        // The old name is restored, so the model and the grid never hold a
                        // duplicate key.
                        PropertyNameTxt.Text = _selectedProperty.Name;
                        PropertyNameTxt.Focus();
                        return;
                    }
                }
                // An empty display name defaults to the property name, for both new and saved
                // properties.
                if (string.IsNullOrEmpty(DisplayNameTxt.Text))
                {
                    DisplayNameTxt.Text = PropertyNameTxt.Text;
                    // For a saved property, the assignment above has already stored the name and
                    // raised Changed through DisplayNameTxt_TextChanged, so Changed is raised
                    // twice. For a new property, this is the only signal.
                    this.Changed(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Writes the chosen type into the saved property. For a new property, the choice waits in
        /// the combo box until AddNewProperty reads it.
        /// </summary>
        private void TypeCbx_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_suspendChangedControls)
            {
                if (!Mold.Properties.Contains(_selectedProperty))
                    return;
                _selectedProperty.Type = TypeCbx.SelectedItem.ToString();
                this.Changed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Changes the element type of the saved property and keeps the grid row's Applied To cell
        /// in step.
        /// </summary>
        private void ApplieToCbx_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_suspendChangedControls)
            {
                if (!Mold.Properties.Contains(_selectedProperty))
                    return;
                // The parse ignores case.
                ElementType appliedTo = (ElementType)Enum.Parse(typeof(ElementType), AppliedToCbx.SelectedItem.ToString(), true);
                // As with a rename, the Name and AppliedTo key must stay unique: an element type that
                // already has a property of this name is refused and the old one restored.
                if (Mold.Properties.Exists(delegate(DynamicProperty P)
                {
                    return (P != _selectedProperty && P.Name == _selectedProperty.Name && P.AppliedTo == appliedTo);
                }))
                {
                    MessageBox.Show("A Property With Name " + _selectedProperty.Name + " Already Exists For " + AppliedToCbx.Text + ", Please Choose Another Element Type",
                        "Property Already Exists", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // The flag covers the restore, so the handler's re-entry on that change
                    // neither writes nor asks again.
                    _suspendChangedControls = true;
                    AppliedToCbx.SelectedItem = _selectedProperty.AppliedTo.ToString();
                    _suspendChangedControls = false;
                    return;
                }
                _selectedProperty.AppliedTo = appliedTo;
                // The row's cell follows, as the name's does, so the row still finds its property.
                PropertiesGridView.SelectedRows[0].Cells[2].Value = AppliedToCbx.Text;
                this.Changed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The text box handlers here follow one pattern: they skip while filling, skip unless the
        /// property is in the Mold, then copy the text in and raise Changed. Each fires per
        /// keystroke, so Changed is raised for every character typed.
        /// </summary>
        private void CategoryTxt_TextChanged(object sender, EventArgs e)
        {
            if (!_suspendChangedControls)
            {
                if (!Mold.Properties.Contains(_selectedProperty))
                    return;
                _selectedProperty.Category = CategoryTxt.Text;
                this.Changed(this, EventArgs.Empty);
            }
        }

        private void DisplayNameTxt_TextChanged(object sender, EventArgs e)
        {
            if (!_suspendChangedControls)
            {
                if (!Mold.Properties.Contains(_selectedProperty))
                    return;
                _selectedProperty.DisplayName = DisplayNameTxt.Text;
                this.Changed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// An empty box stores an empty string here; only unchecking DefaultValueCB stores null.
        /// </summary>
        private void DefualtValueTxt_TextChanged(object sender, EventArgs e)
        {
            if (!_suspendChangedControls)
            {
                if (!Mold.Properties.Contains(_selectedProperty))
                    return;
                _selectedProperty.DefaultValue = DefualtValueTxt.Text;
                this.Changed(this, EventArgs.Empty);
            }
        }

        private void DiscriptionTxt_TextChanged(object sender, EventArgs e)
        {
            if (!_suspendChangedControls)
            {
                if (!Mold.Properties.Contains(_selectedProperty))
                    return;
                _selectedProperty.Description = DiscriptionTxt.Text;
                this.Changed(this, EventArgs.Empty);
            }
        }

        private void ReadOnlyCB_CheckedChanged(object sender, EventArgs e)
        {
            if (!_suspendChangedControls)
            {
                if (!Mold.Properties.Contains(_selectedProperty))
                    return;
                // Convert.ToBoolean on CheckState treats Unchecked (0) as false, and Checked (1)
                // and Indeterminate (2) as true.
                _selectedProperty.IsReadOnly = Convert.ToBoolean(ReadOnlyCB.CheckState);
                this.Changed(this, EventArgs.Empty);
            }
        }

        private void BrowsableCB_CheckedChanged(object sender, EventArgs e)
        {
            if (!_suspendChangedControls)
            {
                if (!Mold.Properties.Contains(_selectedProperty))
                    return;
                _selectedProperty.IsBrowsable = Convert.ToBoolean(BrowsableCB.CheckState);
                this.Changed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Switches between the standard editor and the custom editor group, and runs on both
        /// checking and unchecking.
        /// </summary>
        private void StandardEditorRB_CheckedChanged(object sender, EventArgs e)
        {
            // This handler runs even while _suspendChangedControls is set. Choosing the standard
            // editor also empties the selected property's static list and its UI editor fields.
            if (StandardEditorRB.Checked)
            {
                if (StaticListLB.Items.Count > 0)
                {
                    StaticListLB.Items.Clear();
                }
                // For a saved property, this also nulls its UITypeEditor and RemoteAssembly.
                // EditorType is not touched.
                ClearUIEditorTypes();
                CustomEditorGBox.Enabled = false;
                // Setting Checked to false in code leaves none of the three custom options
                // selected.
                StaticListRB.Checked = false;
                LocalUIEditorRB.Checked = false;
                remoteUIEditorRB.Checked = false;
                // This tests only for null, so it also clears the list of a selected property that
                // is not in the Mold.
                if (_selectedProperty != null)
                    _selectedProperty.PropertyEditor.StaticList.Clear();
                if (!_suspendChangedControls)
                {
                    this.Changed(this, EventArgs.Empty);
                }
            }
            else
            {
                // StandardEditorRB and CustomEditorRB sit directly on this control, outside
                // CustomEditorGBox, so they act as one pair. Checking one unchecks the other, and
                // this branch runs.
                CustomEditorGBox.Enabled = true;
            }
        }

        /// <summary>
        /// Enables or disables the custom editor group as the button is checked or unchecked.
        /// </summary>
        private void CustomEditorRB_CheckedChanged(object sender, EventArgs e)
        {
            if (CustomEditorRB.Checked)
            {
                CustomEditorGBox.Enabled = true;
                // The static list is the default custom option. A caller that wants Local or
                // Remote must check that button after this one.
                StaticListRB.Checked = true;
            }
            else
            {
                CustomEditorGBox.Enabled = false;
            }
        }

        /// <summary>
        /// Shows only the static list group. It does not test StaticListRB.Checked, so it also runs
        /// when the option is unchecked. The three option buttons share CustomEditorGBox and
        /// uncheck one another.
        /// </summary>
        private void StaticListRB_CheckedChanged(object sender, EventArgs e)
        {
            LocalGBox.Enabled = false;
            StaticGBox.Enabled = true;
            RemoteGBox.Enabled = false;
            if (!_suspendChangedControls)
            {
                this.Changed(this, EventArgs.Empty);
            }
        }

        private void LocalUIEditorRB_CheckedChanged(object sender, EventArgs e)
        {
            // Selecting the local editor discards any remote editor, assembly path and static
            // items shown.
            LocalGBox.Enabled = true;
            StaticGBox.Enabled = false;
            RemoteGBox.Enabled = false;
            if (LocalUIEditorRB.Checked)
            {
                // When the text changes, each of these two clears raises
                // RemoteUIEditorTxt_TextChanged. For a saved property with the flag clear, that
                // copies both boxes into its editor fields.
                RemoteUIEditorTxt.Text = string.Empty;
                AssemblyPathTxt.Text = string.Empty;
                if (StaticListLB.Items.Count > 0)
                {
                    StaticListLB.Items.Clear();
                }
            }
            if (!_suspendChangedControls)
            {
                this.Changed(this, EventArgs.Empty);
            }
        }

        private void remoteUIEditorRB_CheckedChanged(object sender, EventArgs e)
        {
            LocalGBox.Enabled = false;
            StaticGBox.Enabled = false;
            RemoteGBox.Enabled = true;
            if (remoteUIEditorRB.Checked)
            {
                // When the box had text, clearing it raises LocalUIEditorTxt_TextChanged. For a
                // saved property with the flag clear, that stores the empty name as a Local
                // editor.
                LocalUIEditorTxt.Text = string.Empty;
                if (StaticListLB.Items.Count > 0)
                {
                    StaticListLB.Items.Clear();
                }
            }
            if (!_suspendChangedControls)
            {
                this.Changed(this, EventArgs.Empty);
            }
        }

        private void LocalUIEditorTxt_TextChanged(object sender, EventArgs e)
        {
            if (!_suspendChangedControls)
            {
                if (!Mold.Properties.Contains(_selectedProperty))
                    return;
                // Any edit to the local editor name makes the editor Local and drops the static
                // list and remote assembly.
                _selectedProperty.PropertyEditor.StaticList.Clear();
                _selectedProperty.PropertyEditor.EditorType = EditorType.Local;
                _selectedProperty.PropertyEditor.UITypeEditor = LocalUIEditorTxt.Text;
                _selectedProperty.PropertyEditor.RemoteAssembly = null;
                this.Changed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// AssemblyPathTxt is wired to this handler too. An edit to either box rewrites both
        /// UITypeEditor and RemoteAssembly and makes the editor Remote.
        /// </summary>
        private void RemoteUIEditorTxt_TextChanged(object sender, EventArgs e)
        {
            if (!_suspendChangedControls)
            {
                if (!Mold.Properties.Contains(_selectedProperty))
                    return;
                _selectedProperty.PropertyEditor.StaticList.Clear();
                _selectedProperty.PropertyEditor.EditorType = EditorType.Remote;
                _selectedProperty.PropertyEditor.UITypeEditor = RemoteUIEditorTxt.Text;
                _selectedProperty.PropertyEditor.RemoteAssembly = AssemblyPathTxt.Text;
                this.Changed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Stores the tick state as AcceptOtherValues on the editor of a saved property.
        /// </summary>
        private void AcceptOtherValuesCB_CheckedChanged(object sender, EventArgs e)
        {
            if (!_suspendChangedControls)
            {
                if (!Mold.Properties.Contains(_selectedProperty))
                    return;
                _selectedProperty.PropertyEditor.AcceptOtherValues = Convert.ToBoolean(AcceptOtherValuesCB.CheckState);
                this.Changed(this, EventArgs.Empty);
            }
        }

        private void DefaultValueCB_CheckedChanged(object sender, EventArgs e)
        {
            if (DefaultValueCB.Checked)
            {
                // Checking only enables the box. A saved property's DefaultValue stays null until
                // text is typed.
                DefualtValueTxt.Enabled = true;
                if (!_suspendChangedControls)
                {
                    this.Changed(this, EventArgs.Empty);
                }
            }
            else
            {
                // A null DefaultValue means "no default", which is distinct from an empty string.
                // FillControls maps null back to an unchecked box.
                DefualtValueTxt.Enabled = false;
                // Clearing the text raises DefualtValueTxt_TextChanged, which stores an empty
                // string. The null assignment below must come after this line so that null is what
                // remains.
                DefualtValueTxt.Text = string.Empty;
                if (!_suspendChangedControls)
                {
                    if (!Mold.Properties.Contains(_selectedProperty))
                        return;
                    _selectedProperty.DefaultValue = null;
                    this.Changed(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Rebuilds the table from Mold.Properties in list order and rebinds the grid. Column order
        /// 0, 1, 2 matches the cell indexes used elsewhere.
        /// </summary>
        public void FillPropertiesGridView()
        {
            // Blocks the selection handler while rows are cleared and re-added, since the grid
            // raises SelectionChanged as its rows change.
            _suspendGridSelectionChanged = true;
            if (_propertyDataTable.Rows.Count > 0)
                _propertyDataTable.Rows.Clear();
            // The table is emptied first, so each call mirrors the current list. AddNewProperty
            // relies on this after appending.
            foreach (DynamicProperty p in Mold.Properties)
            {
                DataRow dr = _propertyDataTable.NewRow();
                dr[0] = p.Name;
                dr[1] = p.Type;
                dr[2] = p.AppliedTo.ToString();
                _propertyDataTable.Rows.Add(dr);
            }

            PropertiesGridView.DataSource = _propertyDataTable.DefaultView;
            _suspendGridSelectionChanged = false;
       }

        /// <summary>
        /// Requires a non-null _selectedProperty. It always ends by clearing
        /// _suspendChangedControls, so callers set the flag first to keep the fill from writing
        /// back.
        /// </summary>
        private void FillControls()
        {
            PropertyNameTxt.Text = _selectedProperty.Name;
            // Each assignment can raise that control's handler. The field handlers return at once
            // while the flag is set, but the editor radio button handlers still change which
            // groups are enabled.
            TypeCbx.SelectedItem = _selectedProperty.Type;
            AppliedToCbx.SelectedItem = _selectedProperty.AppliedTo.ToString();
            CategoryTxt.Text = _selectedProperty.Category;
            DisplayNameTxt.Text = _selectedProperty.DisplayName;
            // The box is checked before the text is set, because unchecking would empty the text.
            if (_selectedProperty.DefaultValue == null)
            {
                DefaultValueCB.Checked = false;
            }
            else
            {
                DefaultValueCB.Checked = true;
                DefualtValueTxt.Text = _selectedProperty.DefaultValue;
            }
            DiscriptionTxt.Text = _selectedProperty.Description;
            ReadOnlyCB.Checked = _selectedProperty.IsReadOnly;
            BrowsableCB.Checked = _selectedProperty.IsBrowsable;
            if (_selectedProperty.PropertyEditor != null)
            {
                AcceptOtherValuesCB.Checked = _selectedProperty.PropertyEditor.AcceptOtherValues;
                // A non-empty static list takes precedence. With no list and no editor or assembly
                // set, the standard editor is shown. A Local or Remote editor type with a UI
                // editor name then overrides what was shown.
                if (_selectedProperty.PropertyEditor.StaticList.Count > 0)
                {
                    // For a property in the Mold, ClearUIEditorTypes also nulls UITypeEditor and
                    // RemoteAssembly. That makes the Local and Remote tests below fail, so a
                    // property with a static list and EditorType Local is shown with the static
                    // list only.
                    ClearUIEditorTypes();
                    CustomEditorRB.Checked = true;
                    StaticListRB.Checked = true;
                    if (StaticListLB.Items.Count > 0)
                    {
                        StaticListLB.Items.Clear();
                    }
                    foreach (string item in _selectedProperty.PropertyEditor.StaticList)
                    {
                        StaticListLB.Items.Add(item);
                    }
                }
                else if (_selectedProperty.PropertyEditor.UITypeEditor == null || _selectedProperty.PropertyEditor.UITypeEditor == string.Empty)
                {
                    if (_selectedProperty.PropertyEditor.RemoteAssembly == null || _selectedProperty.PropertyEditor.RemoteAssembly == string.Empty)
                    {
                        if (StaticListLB.Items.Count > 0)
                        {
                            StaticListLB.Items.Clear();
                        }
                        ClearUIEditorTypes();
                        StandardEditorRB.Checked = true;
                    }
                }
                // EditorType is matched by its enum name. An empty but non-null UITypeEditor
                // passes. A Local property with no list, no assembly and an empty editor name
                // therefore first shows the standard editor, then switches to the Local option
                // with an empty box.
                if (_selectedProperty.PropertyEditor.EditorType.ToString() == "Local" && _selectedProperty.PropertyEditor.UITypeEditor != null)
                {
                    if (StaticListLB.Items.Count > 0)
                    {
                        StaticListLB.Items.Clear();
                    }
                    // These clears run while the flag is still set, so
                    // RemoteUIEditorTxt_TextChanged does not write the empty values back.
                    RemoteUIEditorTxt.Text = string.Empty;
                    AssemblyPathTxt.Text = string.Empty;
                    // CustomEditorRB is checked before LocalUIEditorRB. Its handler selects the
                    // static list option, and checking the local option afterwards replaces that
                    // choice.
                    CustomEditorRB.Checked = true;
                    LocalUIEditorRB.Checked = true;
                    LocalUIEditorTxt.Text = _selectedProperty.PropertyEditor.UITypeEditor;
                }
                if (_selectedProperty.PropertyEditor.EditorType.ToString() == "Remote" && _selectedProperty.PropertyEditor.UITypeEditor != null)
                {
                    if (StaticListLB.Items.Count > 0)
                    {
                        StaticListLB.Items.Clear();
                    }
                    LocalUIEditorTxt.Text = string.Empty;
                    // The same ordering as the Local branch applies.
                    CustomEditorRB.Checked = true;
                    remoteUIEditorRB.Checked = true;
                    RemoteUIEditorTxt.Text = _selectedProperty.PropertyEditor.UITypeEditor;
                    // RemoteAssembly is shown as stored. AssemblyPathBtn_Click stores it relative
                    // to the mold file's directory.
                    AssemblyPathTxt.Text = _selectedProperty.PropertyEditor.RemoteAssembly;
                }
            }
            _suspendChangedControls = false;
        }

        /// <summary>
        /// These are the defaults for a new property: type System.String, no element type,
        /// browsable, other values accepted and the standard editor.
        /// </summary>
        private void ClearControls()
        {
            PropertyNameTxt.Enabled = true;
            PropertyNameTxt.Text = string.Empty;
            TypeCbx.SelectedItem = "System.String";
            // Index -1 leaves no element type and an empty Text, which AddNewProperty refuses.
            AppliedToCbx.SelectedIndex = -1;
            CategoryTxt.Text = string.Empty;
            DisplayNameTxt.Text = string.Empty;
            DefaultValueCB.Checked = false;
            // CheckedChanged fires only when the state changes. If the box was already unchecked,
            // its handler did not clear the text, so it is cleared here.
            DefualtValueTxt.Text = string.Empty;
            DiscriptionTxt.Text = string.Empty;
            ReadOnlyCB.Checked = false;
            BrowsableCB.Checked = true;
            AcceptOtherValuesCB.Checked = true;
            // Likewise, when StandardEditorRB is already checked, its handler does not run. The
            // three editor boxes are then emptied by the lines below.
            StandardEditorRB.Checked = true;
            LocalUIEditorTxt.Text = string.Empty;
            RemoteUIEditorTxt.Text = string.Empty;
            AssemblyPathTxt.Text = string.Empty;
            _suspendChangedControls = false;
        }

        private void ClearUIEditorTypes()
        {
            // When no saved property is selected, nothing is cleared, including the text boxes.
            if (!Mold.Properties.Contains(_selectedProperty))
                return;
            // Only the UI editor fields are reset; EditorType keeps its value.
            _selectedProperty.PropertyEditor.UITypeEditor = null;
            _selectedProperty.PropertyEditor.RemoteAssembly = null;
            LocalUIEditorTxt.Text = string.Empty;
            RemoteUIEditorTxt.Text = string.Empty;
            AssemblyPathTxt.Text = string.Empty;
        }

        /// <summary>
        /// Validates the entries in the order the user is expected to fill them and stops at the
        /// first gap, focusing that control. The display name may stay empty.
        /// </summary>
        private void AddNewProperty()
        {
            if (PropertyNameTxt.Text == string.Empty)
            {
                MessageBox.Show("The Property Name Can't Left Empty", "Fields Are Missing",
                    MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                PropertyNameTxt.Focus();
                return;
            }
            // -1 is the state ClearControls leaves, meaning no element type was picked.
            if (AppliedToCbx.SelectedIndex == -1)
            {
                MessageBox.Show("You have to select the applied to before saving", "Fields Are Missing",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                AppliedToCbx.Focus();
                return;
            }
            if (CategoryTxt.Text == string.Empty)
            {
                MessageBox.Show("The Category Field Can't Left Empty", "Fields Are Missing",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                CategoryTxt.Focus();
                return;
            }
            // Each custom option needs its own input. The remote option needs both the assembly
            // path and the type name.
            if (CustomEditorRB.Checked)
            {
                if (StaticListRB.Checked && StaticListLB.Items.Count == 0)
                {
                    MessageBox.Show("Please Fill The Static List First Before Saving", "Fields Are Missing",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    NewStaticItemTxt.Focus();
                    return;
                }
                if (LocalUIEditorRB.Checked && LocalUIEditorTxt.Text == string.Empty)
                {
                    MessageBox.Show("Please Enter the Local UI Editor Before Saving", "Fields Are Missing",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    LocalUIEditorTxt.Focus();
                    return;
                }
                if (remoteUIEditorRB.Checked)
                {
                    if (AssemblyPathTxt.Text == string.Empty || RemoteUIEditorTxt.Text == string.Empty)
                    {
                        MessageBox.Show("Please Enter the Rempte UI Editor Before Saving", "Fields Are Missing",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        RemoteUIEditorTxt.Focus();
                        return;
                    }
                }
            }

            // The property is built wholly from the controls, because nothing was written to the
            // model while it was being entered.
            _selectedProperty = new DynamicProperty();
            _selectedProperty.Name = PropertyNameTxt.Text;
            // This is the reverse of the enum-name strings the Load handler put into AppliedToCbx,
            // and the parse ignores case.
            _selectedProperty.AppliedTo = (ElementType)Enum.Parse(typeof(ElementType), AppliedToCbx.SelectedItem.ToString(), true);
            _selectedProperty.Type = TypeCbx.SelectedItem.ToString();
            _selectedProperty.DisplayName = DisplayNameTxt.Text;
            _selectedProperty.Description = DiscriptionTxt.Text;
            if (!DefaultValueCB.Checked)
            {
                _selectedProperty.DefaultValue = null;
            }
            else
            {
                _selectedProperty.DefaultValue = DefualtValueTxt.Text;
            }
            _selectedProperty.Category = CategoryTxt.Text;
            _selectedProperty.IsBrowsable = Convert.ToBoolean(BrowsableCB.CheckState);
            _selectedProperty.IsReadOnly = Convert.ToBoolean(ReadOnlyCB.CheckState);
            _selectedProperty.PropertyEditor.AcceptOtherValues = Convert.ToBoolean(AcceptOtherValuesCB.CheckState);
            // The static list and local and remote branches are separate checks. Only the custom
            // option that is checked contributes.
            if (CustomEditorRB.Checked)
            {
                if (StaticListRB.Checked)
                {
                    // The list box items are copied here, because AddStaticListBtn_Click wrote
                    // them to no property while the property was new.
                    foreach (string item in StaticListLB.Items)
                    {
                        _selectedProperty.PropertyEditor.StaticList.Add(item);
                    }
                }
                if (LocalUIEditorRB.Checked)
                {
                    _selectedProperty.PropertyEditor.EditorType = EditorType.Local;
                    _selectedProperty.PropertyEditor.UITypeEditor = LocalUIEditorTxt.Text;
                }
                if (remoteUIEditorRB.Checked)
                {
                    _selectedProperty.PropertyEditor.EditorType = EditorType.Remote;
                    _selectedProperty.PropertyEditor.UITypeEditor = RemoteUIEditorTxt.Text;
                    _selectedProperty.PropertyEditor.RemoteAssembly = AssemblyPathTxt.Text;
                }
            }
            Mold.Properties.Add(_selectedProperty);
            // Rebinding the grid runs with the selection handler suspended.
            FillPropertiesGridView();
            // The row is found by both key values, because its position in the grid need not match
            // its position in the list.
            foreach (DataGridViewRow gvr in PropertiesGridView.Rows)
            {
                if (gvr.Cells[0].Value.ToString() == _selectedProperty.Name
                    && gvr.Cells[2].Value.ToString() == _selectedProperty.AppliedTo.ToString())
                {
                    // Selecting the row raises SelectionChanged. The property is already in the
                    // Mold, so the handler loads it without the unsaved-property prompt.
                    gvr.Selected = true;
                    break;
                }
            }
            FillControls();
            // The new property is now a saved one, so the buttons switch to editing mode, matching
            // what the selection handler sets.
            AddPropertyBtn.Enabled = false;
            DeleteBtn.Enabled = true;
            Changed(this, EventArgs.Empty);
        }

        /// <summary>
        /// Disposes the designer container when present, then the control and its children through
        /// the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout and event wiring for the panel. AssemblyPathTxt shares RemoteUIEditorTxt's
        /// TextChanged handler. CustomEditorGBox and DefualtValueTxt start disabled, and
        /// StandardEditorRB starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new Label();
            TypeCbx = new ComboBox();
            label2 = new Label();
            AppliedToCbx = new ComboBox();
            label3 = new Label();
            CategoryTxt = new TextBox();
            DisplayNameTxt = new TextBox();
            label4 = new Label();
            DefualtValueTxt = new TextBox();
            DiscriptionTxt = new TextBox();
            ReadOnlyCB = new CheckBox();
            BrowsableCB = new CheckBox();
            label6 = new Label();
            DeleteBtn = new Button();
            NewBtn = new Button();
            label7 = new Label();
            PropertyNameTxt = new TextBox();
            label11 = new Label();
            CustomEditorGBox = new GroupBox();
            remoteUIEditorRB = new RadioButton();
            LocalUIEditorRB = new RadioButton();
            StaticListRB = new RadioButton();
            StaticGBox = new GroupBox();
            NewStaticItemTxt = new TextBox();
            RemoveStaticListBtn = new Button();
            AddStaticListBtn = new Button();
            StaticListLB = new ListBox();
            LocalGBox = new GroupBox();
            LocalUITypeBtn = new Button();
            LocalUIEditorTxt = new TextBox();
            label8 = new Label();
            RemoteGBox = new GroupBox();
            AssemblyPathBtn = new Button();
            RemoteUITypeBtn = new Button();
            AssemblyPathTxt = new TextBox();
            RemoteUIEditorTxt = new TextBox();
            label10 = new Label();
            label9 = new Label();
            CustomEditorRB = new RadioButton();
            StandardEditorRB = new RadioButton();
            AcceptOtherValuesCB = new CheckBox();
            openAssemblyFileDialog = new OpenFileDialog();
            PropertiesGridView = new DataGridView();
            AddPropertyBtn = new Button();
            DefaultValueCB = new CheckBox();
            CustomEditorGBox.SuspendLayout();
            StaticGBox.SuspendLayout();
            LocalGBox.SuspendLayout();
            RemoteGBox.SuspendLayout();
            ((ISupportInitialize)PropertiesGridView).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(325, 46);
            label1.Name = "label1";
            label1.Size = new Size(80, 13);
            label1.TabIndex = 1;
            label1.Text = "Property Type:";
            // 
            // TypeCbx
            // 
            TypeCbx.DropDownStyle = ComboBoxStyle.DropDownList;
            TypeCbx.FormattingEnabled = true;
            TypeCbx.Location = new Point(418, 43);
            TypeCbx.Name = "TypeCbx";
            TypeCbx.Size = new Size(141, 21);
            TypeCbx.TabIndex = 2;
            TypeCbx.SelectedIndexChanged += new EventHandler(TypeCbx_SelectedIndexChanged);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(587, 46);
            label2.Name = "label2";
            label2.Size = new Size(61, 13);
            label2.TabIndex = 3;
            label2.Text = "Applied To:";
            // 
            // AppliedToCbx
            // 
            AppliedToCbx.DropDownStyle = ComboBoxStyle.DropDownList;
            AppliedToCbx.FormattingEnabled = true;
            AppliedToCbx.Location = new Point(667, 43);
            AppliedToCbx.Name = "AppliedToCbx";
            AppliedToCbx.Size = new Size(141, 21);
            AppliedToCbx.TabIndex = 3;
            AppliedToCbx.SelectedIndexChanged += new EventHandler(ApplieToCbx_SelectedIndexChanged);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(325, 72);
            label3.Name = "label3";
            label3.Size = new Size(56, 13);
            label3.TabIndex = 5;
            label3.Text = "Category:";
            // 
            // CategoryTxt
            // 
            CategoryTxt.Location = new Point(418, 70);
            CategoryTxt.Name = "CategoryTxt";
            CategoryTxt.Size = new Size(141, 20);
            CategoryTxt.TabIndex = 4;
            CategoryTxt.TextChanged += new EventHandler(CategoryTxt_TextChanged);
            // 
            // DisplayNameTxt
            // 
            DisplayNameTxt.Location = new Point(668, 69);
            DisplayNameTxt.Name = "DisplayNameTxt";
            DisplayNameTxt.Size = new Size(140, 20);
            DisplayNameTxt.TabIndex = 5;
            DisplayNameTxt.TextChanged += new EventHandler(DisplayNameTxt_TextChanged);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(587, 72);
            label4.Name = "label4";
            label4.Size = new Size(75, 13);
            label4.TabIndex = 8;
            label4.Text = "Display Name:";
            // 
            // DefualtValueTxt
            // 
            DefualtValueTxt.Enabled = false;
            DefualtValueTxt.Location = new Point(418, 99);
            DefualtValueTxt.Name = "DefualtValueTxt";
            DefualtValueTxt.Size = new Size(141, 20);
            DefualtValueTxt.TabIndex = 7;
            DefualtValueTxt.TextChanged += new EventHandler(DefualtValueTxt_TextChanged);
            // 
            // DiscriptionTxt
            // 
            DiscriptionTxt.Location = new Point(418, 125);
            DiscriptionTxt.Multiline = true;
            DiscriptionTxt.Name = "DiscriptionTxt";
            DiscriptionTxt.Size = new Size(390, 41);
            DiscriptionTxt.TabIndex = 8;
            DiscriptionTxt.TextChanged += new EventHandler(DiscriptionTxt_TextChanged);
            // 
            // ReadOnlyCB
            // 
            ReadOnlyCB.AutoSize = true;
            ReadOnlyCB.Location = new Point(325, 172);
            ReadOnlyCB.Name = "ReadOnlyCB";
            ReadOnlyCB.Size = new Size(88, 17);
            ReadOnlyCB.TabIndex = 9;
            ReadOnlyCB.Text = "Is Read Only";
            ReadOnlyCB.UseVisualStyleBackColor = true;
            ReadOnlyCB.CheckedChanged += new EventHandler(ReadOnlyCB_CheckedChanged);
            // 
            // BrowsableCB
            // 
            BrowsableCB.AutoSize = true;
            BrowsableCB.Location = new Point(490, 172);
            BrowsableCB.Name = "BrowsableCB";
            BrowsableCB.Size = new Size(87, 17);
            BrowsableCB.TabIndex = 10;
            BrowsableCB.Text = "Is Browsable";
            BrowsableCB.UseVisualStyleBackColor = true;
            BrowsableCB.CheckedChanged += new EventHandler(BrowsableCB_CheckedChanged);
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(325, 129);
            label6.Name = "label6";
            label6.Size = new Size(64, 13);
            label6.TabIndex = 14;
            label6.Text = "Description:";
            // 
            // DeleteBtn
            // 
            DeleteBtn.Location = new Point(10, 459);
            DeleteBtn.Name = "DeleteBtn";
            DeleteBtn.Size = new Size(305, 23);
            DeleteBtn.TabIndex = 28;
            DeleteBtn.Text = "Remove";
            DeleteBtn.UseVisualStyleBackColor = true;
            DeleteBtn.Click += new EventHandler(DeleteBtn_Click);
            // 
            // NewBtn
            // 
            NewBtn.Location = new Point(322, 459);
            NewBtn.Name = "NewBtn";
            NewBtn.Size = new Size(107, 23);
            NewBtn.TabIndex = 29;
            NewBtn.Text = "New Property";
            NewBtn.UseVisualStyleBackColor = true;
            NewBtn.Click += new EventHandler(NewBtn_Click);
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(325, 19);
            label7.Name = "label7";
            label7.Size = new Size(83, 13);
            label7.TabIndex = 17;
            label7.Text = "Property Name:";
            // 
            // PropertyNameTxt
            // 
            PropertyNameTxt.Location = new Point(418, 17);
            PropertyNameTxt.Name = "PropertyNameTxt";
            PropertyNameTxt.Size = new Size(390, 20);
            PropertyNameTxt.TabIndex = 1;
            PropertyNameTxt.Leave += new EventHandler(PropertyNameTxt_Leave);
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new Point(11, 5);
            label11.Name = "label11";
            label11.Size = new Size(94, 13);
            label11.TabIndex = 37;
            label11.Text = "List Of Properties:";
            // 
            // CustomEditorGBox
            // 
            CustomEditorGBox.Controls.Add(remoteUIEditorRB);
            CustomEditorGBox.Controls.Add(LocalUIEditorRB);
            CustomEditorGBox.Controls.Add(StaticListRB);
            CustomEditorGBox.Controls.Add(StaticGBox);
            CustomEditorGBox.Controls.Add(LocalGBox);
            CustomEditorGBox.Controls.Add(RemoteGBox);
            CustomEditorGBox.Enabled = false;
            CustomEditorGBox.Location = new Point(322, 210);
            CustomEditorGBox.Name = "CustomEditorGBox";
            CustomEditorGBox.Size = new Size(536, 242);
            CustomEditorGBox.TabIndex = 40;
            CustomEditorGBox.TabStop = false;
            // 
            // remoteUIEditorRB
            // 
            remoteUIEditorRB.AutoSize = true;
            remoteUIEditorRB.Location = new Point(11, 168);
            remoteUIEditorRB.Name = "remoteUIEditorRB";
            remoteUIEditorRB.Size = new Size(134, 17);
            remoteUIEditorRB.TabIndex = 22;
            remoteUIEditorRB.TabStop = true;
            remoteUIEditorRB.Text = "Remote UI Type Editor";
            remoteUIEditorRB.UseVisualStyleBackColor = true;
            remoteUIEditorRB.CheckedChanged += new EventHandler(remoteUIEditorRB_CheckedChanged);
            // 
            // LocalUIEditorRB
            // 
            LocalUIEditorRB.AutoSize = true;
            LocalUIEditorRB.Location = new Point(11, 116);
            LocalUIEditorRB.Name = "LocalUIEditorRB";
            LocalUIEditorRB.Size = new Size(121, 17);
            LocalUIEditorRB.TabIndex = 19;
            LocalUIEditorRB.TabStop = true;
            LocalUIEditorRB.Text = "Local UI Type Editor";
            LocalUIEditorRB.UseVisualStyleBackColor = true;
            LocalUIEditorRB.CheckedChanged += new EventHandler(LocalUIEditorRB_CheckedChanged);
            // 
            // StaticListRB
            // 
            StaticListRB.AutoSize = true;
            StaticListRB.Location = new Point(11, 8);
            StaticListRB.Name = "StaticListRB";
            StaticListRB.Size = new Size(68, 17);
            StaticListRB.TabIndex = 14;
            StaticListRB.TabStop = true;
            StaticListRB.Text = "StaticList";
            StaticListRB.UseVisualStyleBackColor = true;
            StaticListRB.CheckedChanged += new EventHandler(StaticListRB_CheckedChanged);
            // 
            // StaticGBox
            // 
            StaticGBox.Controls.Add(NewStaticItemTxt);
            StaticGBox.Controls.Add(RemoveStaticListBtn);
            StaticGBox.Controls.Add(AddStaticListBtn);
            StaticGBox.Controls.Add(StaticListLB);
            StaticGBox.Location = new Point(30, 19);
            StaticGBox.Name = "StaticGBox";
            StaticGBox.Size = new Size(499, 97);
            StaticGBox.TabIndex = 41;
            StaticGBox.TabStop = false;
            // 
            // NewStaticItemTxt
            // 
            NewStaticItemTxt.Location = new Point(21, 10);
            NewStaticItemTxt.Name = "NewStaticItemTxt";
            NewStaticItemTxt.Size = new Size(223, 20);
            NewStaticItemTxt.TabIndex = 15;
            // 
            // RemoveStaticListBtn
            // 
            RemoveStaticListBtn.Location = new Point(319, 10);
            RemoveStaticListBtn.Name = "RemoveStaticListBtn";
            RemoveStaticListBtn.Size = new Size(64, 23);
            RemoveStaticListBtn.TabIndex = 18;
            RemoveStaticListBtn.Text = "Remove";
            RemoveStaticListBtn.UseVisualStyleBackColor = true;
            RemoveStaticListBtn.Click += new EventHandler(RemoveStaticListBtn_Click);
            // 
            // AddStaticListBtn
            // 
            AddStaticListBtn.Location = new Point(250, 10);
            AddStaticListBtn.Name = "AddStaticListBtn";
            AddStaticListBtn.Size = new Size(64, 23);
            AddStaticListBtn.TabIndex = 16;
            AddStaticListBtn.Text = "Add";
            AddStaticListBtn.UseVisualStyleBackColor = true;
            AddStaticListBtn.Click += new EventHandler(AddStaticListBtn_Click);
            // 
            // StaticListLB
            // 
            StaticListLB.FormattingEnabled = true;
            StaticListLB.Location = new Point(21, 36);
            StaticListLB.Name = "StaticListLB";
            StaticListLB.Size = new Size(362, 56);
            StaticListLB.TabIndex = 17;
            // 
            // LocalGBox
            // 
            LocalGBox.Controls.Add(LocalUITypeBtn);
            LocalGBox.Controls.Add(LocalUIEditorTxt);
            LocalGBox.Controls.Add(label8);
            LocalGBox.Location = new Point(30, 127);
            LocalGBox.Name = "LocalGBox";
            LocalGBox.Size = new Size(499, 36);
            LocalGBox.TabIndex = 40;
            LocalGBox.TabStop = false;
            // 
            // LocalUITypeBtn
            // 
            LocalUITypeBtn.Location = new Point(457, 10);
            LocalUITypeBtn.Name = "LocalUITypeBtn";
            LocalUITypeBtn.Size = new Size(32, 23);
            LocalUITypeBtn.TabIndex = 21;
            LocalUITypeBtn.Text = "...";
            LocalUITypeBtn.TextAlign = ContentAlignment.TopCenter;
            LocalUITypeBtn.UseVisualStyleBackColor = true;
            LocalUITypeBtn.Click += new EventHandler(LocalUITypeBtn_Click);
            // 
            // LocalUIEditorTxt
            // 
            LocalUIEditorTxt.Location = new Point(107, 11);
            LocalUIEditorTxt.Name = "LocalUIEditorTxt";
            LocalUIEditorTxt.Size = new Size(350, 20);
            LocalUIEditorTxt.TabIndex = 20;
            LocalUIEditorTxt.TextChanged += new EventHandler(LocalUIEditorTxt_TextChanged);
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(21, 14);
            label8.Name = "label8";
            label8.Size = new Size(80, 13);
            label8.TabIndex = 40;
            label8.Text = "UI Type Editor:";
            // 
            // RemoteGBox
            // 
            RemoteGBox.Controls.Add(AssemblyPathBtn);
            RemoteGBox.Controls.Add(RemoteUITypeBtn);
            RemoteGBox.Controls.Add(AssemblyPathTxt);
            RemoteGBox.Controls.Add(RemoteUIEditorTxt);
            RemoteGBox.Controls.Add(label10);
            RemoteGBox.Controls.Add(label9);
            RemoteGBox.Location = new Point(30, 179);
            RemoteGBox.Name = "RemoteGBox";
            RemoteGBox.Size = new Size(499, 60);
            RemoteGBox.TabIndex = 41;
            RemoteGBox.TabStop = false;
            // 
            // AssemblyPathBtn
            // 
            AssemblyPathBtn.Location = new Point(457, 10);
            AssemblyPathBtn.Name = "AssemblyPathBtn";
            AssemblyPathBtn.Size = new Size(32, 23);
            AssemblyPathBtn.TabIndex = 24;
            AssemblyPathBtn.Text = "...";
            AssemblyPathBtn.UseVisualStyleBackColor = true;
            AssemblyPathBtn.Click += new EventHandler(AssemblyPathBtn_Click);
            // 
            // RemoteUITypeBtn
            // 
            RemoteUITypeBtn.Location = new Point(457, 36);
            RemoteUITypeBtn.Name = "RemoteUITypeBtn";
            RemoteUITypeBtn.Size = new Size(32, 23);
            RemoteUITypeBtn.TabIndex = 26;
            RemoteUITypeBtn.Text = "...";
            RemoteUITypeBtn.UseVisualStyleBackColor = true;
            RemoteUITypeBtn.Click += new EventHandler(RemoteUITypeBtn_Click);
            // 
            // AssemblyPathTxt
            // 
            AssemblyPathTxt.Location = new Point(107, 11);
            AssemblyPathTxt.Name = "AssemblyPathTxt";
            AssemblyPathTxt.Size = new Size(350, 20);
            AssemblyPathTxt.TabIndex = 23;
            AssemblyPathTxt.TextChanged += new EventHandler(RemoteUIEditorTxt_TextChanged);
            // 
            // RemoteUIEditorTxt
            // 
            RemoteUIEditorTxt.Location = new Point(107, 37);
            RemoteUIEditorTxt.Name = "RemoteUIEditorTxt";
            RemoteUIEditorTxt.Size = new Size(350, 20);
            RemoteUIEditorTxt.TabIndex = 25;
            RemoteUIEditorTxt.TextChanged += new EventHandler(RemoteUIEditorTxt_TextChanged);
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new Point(21, 14);
            label10.Name = "label10";
            label10.Size = new Size(81, 13);
            label10.TabIndex = 42;
            label10.Text = "Assembly Path:";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new Point(21, 39);
            label9.Name = "label9";
            label9.Size = new Size(80, 13);
            label9.TabIndex = 45;
            label9.Text = "UI Type Editor:";
            // 
            // CustomEditorRB
            // 
            CustomEditorRB.AutoSize = true;
            CustomEditorRB.Location = new Point(325, 195);
            CustomEditorRB.Name = "CustomEditorRB";
            CustomEditorRB.Size = new Size(92, 17);
            CustomEditorRB.TabIndex = 13;
            CustomEditorRB.Text = "Custom Editor";
            CustomEditorRB.UseVisualStyleBackColor = true;
            CustomEditorRB.CheckedChanged += new EventHandler(CustomEditorRB_CheckedChanged);
            // 
            // StandardEditorRB
            // 
            StandardEditorRB.AutoSize = true;
            StandardEditorRB.Checked = true;
            StandardEditorRB.Location = new Point(490, 195);
            StandardEditorRB.Name = "StandardEditorRB";
            StandardEditorRB.Size = new Size(100, 17);
            StandardEditorRB.TabIndex = 12;
            StandardEditorRB.TabStop = true;
            StandardEditorRB.Text = "Standard Editor";
            StandardEditorRB.UseVisualStyleBackColor = true;
            StandardEditorRB.CheckedChanged += new EventHandler(StandardEditorRB_CheckedChanged);
            // 
            // AcceptOtherValuesCB
            // 
            AcceptOtherValuesCB.AutoSize = true;
            AcceptOtherValuesCB.Location = new Point(643, 172);
            AcceptOtherValuesCB.Name = "AcceptOtherValuesCB";
            AcceptOtherValuesCB.Size = new Size(124, 17);
            AcceptOtherValuesCB.TabIndex = 11;
            AcceptOtherValuesCB.Text = "Accept Other Values";
            AcceptOtherValuesCB.UseVisualStyleBackColor = true;
            AcceptOtherValuesCB.CheckedChanged += new EventHandler(AcceptOtherValuesCB_CheckedChanged);
            // 
            // PropertiesGridView
            // 
            PropertiesGridView.AllowUserToAddRows = false;
            PropertiesGridView.AllowUserToDeleteRows = false;
            PropertiesGridView.AllowUserToResizeRows = false;
            PropertiesGridView.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            PropertiesGridView.BackgroundColor = Color.White;
            PropertiesGridView.BorderStyle = BorderStyle.Fixed3D;
            PropertiesGridView.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
            PropertiesGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            PropertiesGridView.EditMode = DataGridViewEditMode.EditProgrammatically;
            PropertiesGridView.GridColor = SystemColors.Control;
            PropertiesGridView.Location = new Point(11, 18);
            PropertiesGridView.MultiSelect = false;
            PropertiesGridView.Name = "PropertiesGridView";
            PropertiesGridView.RowHeadersVisible = false;
            PropertiesGridView.ScrollBars = ScrollBars.Vertical;
            PropertiesGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            PropertiesGridView.Size = new Size(303, 434);
            PropertiesGridView.StandardTab = true;
            PropertiesGridView.TabIndex = 41;
            PropertiesGridView.TabStop = false;
            PropertiesGridView.SelectionChanged += new EventHandler(PropertiesGridView_SelectionChanged);
            // 
            // AddPropertyBtn
            // 
            AddPropertyBtn.Enabled = false;
            AddPropertyBtn.Location = new Point(435, 459);
            AddPropertyBtn.Name = "AddPropertyBtn";
            AddPropertyBtn.Size = new Size(110, 23);
            AddPropertyBtn.TabIndex = 27;
            AddPropertyBtn.Text = "Save";
            AddPropertyBtn.UseVisualStyleBackColor = true;
            AddPropertyBtn.Click += new EventHandler(AddPropertyBtn_Click);
            // 
            // DefaultValueCB
            // 
            DefaultValueCB.AutoSize = true;
            DefaultValueCB.Location = new Point(325, 102);
            DefaultValueCB.Name = "DefaultValueCB";
            DefaultValueCB.Size = new Size(90, 17);
            DefaultValueCB.TabIndex = 6;
            DefaultValueCB.Text = "Default Value";
            DefaultValueCB.UseVisualStyleBackColor = true;
            DefaultValueCB.CheckedChanged += new EventHandler(DefaultValueCB_CheckedChanged);
            // 
            // PropertyUserControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            BackColor = Color.WhiteSmoke;
            Controls.Add(DefaultValueCB);
            Controls.Add(AddPropertyBtn);
            Controls.Add(PropertiesGridView);
            Controls.Add(AcceptOtherValuesCB);
            Controls.Add(CustomEditorGBox);
            Controls.Add(CustomEditorRB);
            Controls.Add(StandardEditorRB);
            Controls.Add(label11);
            Controls.Add(PropertyNameTxt);
            Controls.Add(label7);
            Controls.Add(NewBtn);
            Controls.Add(DeleteBtn);
            Controls.Add(label6);
            Controls.Add(BrowsableCB);
            Controls.Add(ReadOnlyCB);
            Controls.Add(DiscriptionTxt);
            Controls.Add(DefualtValueTxt);
            Controls.Add(label4);
            Controls.Add(DisplayNameTxt);
            Controls.Add(CategoryTxt);
            Controls.Add(label3);
            Controls.Add(AppliedToCbx);
            Controls.Add(label2);
            Controls.Add(TypeCbx);
            Controls.Add(label1);
            Name = "PropertyUserControl";
            Size = new Size(866, 485);
            Load += new EventHandler(PropertyUserControl_Load);
            CustomEditorGBox.ResumeLayout(false);
            CustomEditorGBox.PerformLayout();
            StaticGBox.ResumeLayout(false);
            StaticGBox.PerformLayout();
            LocalGBox.ResumeLayout(false);
            LocalGBox.PerformLayout();
            RemoteGBox.ResumeLayout(false);
            RemoteGBox.PerformLayout();
            ((ISupportInitialize)PropertiesGridView).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
