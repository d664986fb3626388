/*
 * Drives the mold editor form the way a user would. Each test starts from a temporary mold file
 * with one Entity property and one template, opens it in a shown MoldEditorForm, and presses
 * buttons and fills fields of the two panels by control name. A timer closes any message box the
 * panels raise and stores its title in _messages, so refusals can be asserted without blocking.
 * Application.DoEvents after clicks and tab changes lets queued messages run before asserting.
 * xUnit builds a new instance per test, so each test gets its own file and form, which Dispose
 * cleans up.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using Norderio.MoldEditor;
using Norderio.Sculpture.SerializableTypes;
using Xunit;

namespace Sculpture.Tests.MoldEditor
{
    /// <summary>
    /// Drives the mold editor's window and panels through their controls, as a user would.
    /// </summary>
    public class MoldEditorFormTests : IDisposable
    {
        /// <summary>
        /// A new Guid per instance keeps each test's file apart.
        /// </summary>
        private readonly string _moldFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mold");
        private readonly MoldEditorForm _form = new MoldEditorForm();
        private readonly List<string> _messages = new List<string>();
        /// <summary>
        /// A Windows Forms timer ticks while messages are pumped, which a modal message box does,
        /// so it can close the box while the click is blocked.
        /// </summary>
        private readonly Timer _messageCloser = new Timer();

        public MoldEditorFormTests()
        {
            Mold mold = new Mold();
            mold.Name = "TestMold";
            DynamicProperty property = new DynamicProperty();
            property.Name = "IsManagedEntity";
            property.AppliedTo = ElementType.Entity;
            property.Category = "Mold";
            property.Type = "System.Boolean";
            // The save test checks that this True/False list survives the round trip.
            property.PropertyEditor.StaticList.AddRange(new string[] { "True", "False" });
            mold.Properties.Add(property);
            Template template = new Template();
            template.Path = "Entity.tt";
            mold.Templates.Add(template);
            using (FileStream stream = File.Create(_moldFile))
            {
                new XmlSerializer(typeof(Mold)).Serialize(stream, mold);
            }

            // Closes the message boxes the panels show, keeping their titles; windows open before the test stay.
            List<Form> before = Application.OpenForms.Cast<Form>().ToList();
            _messageCloser.Interval = 100;
            _messageCloser.Tick += delegate
            {
                // ToList copies the matches first, because closing a form changes OpenForms during
                // enumeration.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != _form && !before.Contains(f)).ToList())
                {
                    _messages.Add(form.Text);
                    form.Close();
                }
            };
            _messageCloser.Start();

            // Visits the template tab and returns, so both panels have been shown once before a
            // test starts.
            _form.OpenMold(_moldFile);
            _form.Show();
            ShowTab(1);
            ShowTab(0);
        }

        public void Dispose()
        {
            // The timer goes first so no tick runs against the disposed form.
            _messageCloser.Dispose();
            _form.Dispose();
            File.Delete(_moldFile);
        }

        [Fact]
        public void AddsPropertyAndTemplateAndSavesThem()
        {
            Click("PropertyUserControl", "NewBtn");
            Set("PropertyUserControl", "PropertyNameTxt", "TableName");
            Set("PropertyUserControl", "AppliedToCbx", "Entity");
            Set("PropertyUserControl", "CategoryTxt", "Data");
            Click("PropertyUserControl", "AddPropertyBtn");
            ShowTab(1);
            // The template panel shows the opened mold's template when its tab comes up.
            Assert.Equal("Entity.tt", Find("TemplateUserControl", "PathTxt").Text);
            Click("TemplateUserControl", "NewBtn");
            Set("TemplateUserControl", "PathTxt", "List.tt");
            Set("TemplateUserControl", "OutputPatternTxt", "{0}List.cs");
            Set("TemplateUserControl", "OutputProjectTxt", "UI");
            Set("TemplateUserControl", "ApplieToCbx", "Service");
            Click("TemplateUserControl", "AddTemplateBtn");
            // A trailing " *" in the title marks unsaved changes; saving removes it.
            Assert.EndsWith(" *", _form.Text);

            _form.SaveMold();

            Mold saved;
            using (FileStream stream = File.OpenRead(_moldFile))
            {
                saved = (Mold)new XmlSerializer(typeof(Mold)).Deserialize(stream);
            }
            // No box appeared, and the file keeps the order of additions and the original
            // StaticList.
            Assert.Empty(_messages);
            Assert.False(_form.Text.EndsWith(" *"));
            Assert.Equal(new string[] { "IsManagedEntity", "TableName" }, saved.Properties.Select(p => p.Name).ToArray());
            Assert.Equal(new string[] { "True", "False" }, saved.Properties[0].PropertyEditor.StaticList.ToArray());
            Assert.Equal("Data", saved.Properties[1].Category);
            Assert.Equal(new string[] { "Entity.tt", "List.tt" }, saved.Templates.Select(t => t.Path).ToArray());
            Assert.Equal(ElementType.Service, saved.Templates[1].AppliedTo);
            Assert.Equal("UI", saved.Templates[1].OutputProject);
        }

        [Fact]
        public void RefusesPropertyNameThatExists()
        {
            Click("PropertyUserControl", "NewBtn");
            Set("PropertyUserControl", "PropertyNameTxt", "IsManagedEntity");
            Set("PropertyUserControl", "AppliedToCbx", "Entity");
            Set("PropertyUserControl", "CategoryTxt", "Data");
            Click("PropertyUserControl", "AddPropertyBtn");

            // The same name for the same element type is refused with this box, and the mold and
            // title stay unchanged.
            Assert.Equal(new string[] { "Property Already Exists" }, _messages.ToArray());
            Assert.Single(((PropertyUserControl)Find("PropertyUserControl")).Mold.Properties);
            Assert.False(_form.Text.EndsWith(" *"));

            // Edits after the refusal stay with the new property and leave the saved one alone.
            Set("PropertyUserControl", "CategoryTxt", "Other");
            Assert.Equal("Mold", ((PropertyUserControl)Find("PropertyUserControl")).Mold.Properties.Single().Category);
        }

        [Fact]
        public void ChangesTheElementTypeOfASavedPropertyAndRefusesOneThatHasItsName()
        {
            PropertyUserControl panel = (PropertyUserControl)Find("PropertyUserControl");
            DataGridView grid = (DataGridView)Find("PropertyUserControl", "PropertiesGridView");
            Click("PropertyUserControl", "NewBtn");
            Set("PropertyUserControl", "PropertyNameTxt", "IsManagedEntity");
            Set("PropertyUserControl", "AppliedToCbx", "Service");
            Set("PropertyUserControl", "CategoryTxt", "Data");
            // Accepted, because the existing property applies to Entity.
            Click("PropertyUserControl", "AddPropertyBtn");
            // Moving the new property to Entity clashes with the existing one and is refused,
            // leaving Service.
            Set("PropertyUserControl", "AppliedToCbx", "Entity");

            Assert.Equal(new string[] { "Property Already Exists" }, _messages.ToArray());
            Assert.Equal(new ElementType[] { ElementType.Entity, ElementType.Service }, panel.Mold.Properties.Select(p => p.AppliedTo).ToArray());

            Set("PropertyUserControl", "AppliedToCbx", "DataContract");
            // Of the two rows, the unselected one is the original; moving to it and back makes the
            // panel reload the edited property from the mold.
            DataGridViewRow other = grid.Rows.Cast<DataGridViewRow>().Single(r => !r.Selected);
            grid.CurrentCell = other.Cells[0];
            Application.DoEvents();
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => r != other).Cells[0];
            Application.DoEvents();
            Assert.Equal("Data", Find("PropertyUserControl", "CategoryTxt").Text);
            Assert.Equal(ElementType.DataContract, panel.Mold.Properties[1].AppliedTo);
        }

        [Fact]
        public void SavesNewPropertyOfMoldWithoutProperties()
        {
            // With no properties, the fields can be filled without pressing New, and Type defaults
            // to System.String.
            OpenEmptyMold();
            Set("PropertyUserControl", "PropertyNameTxt", "TableName");
            Set("PropertyUserControl", "AppliedToCbx", "Entity");
            Set("PropertyUserControl", "CategoryTxt", "Data");
            Click("PropertyUserControl", "AddPropertyBtn");

            Assert.Empty(_messages);
            Assert.Equal("System.String", ((PropertyUserControl)Find("PropertyUserControl")).Mold.Properties.Single().Type);
        }

        [Fact]
        public void EditsTheSelectedTemplateAfterAHeaderClick()
        {
            OpenEmptyMold();
            ShowTab(1);
            foreach (string path in new string[] { "List.tt", "Entity.tt" })
            {
                Click("TemplateUserControl", "NewBtn");
                Set("TemplateUserControl", "PathTxt", path);
                Set("TemplateUserControl", "OutputPatternTxt", "{0}.cs");
                Set("TemplateUserControl", "OutputProjectTxt", "UI");
                Set("TemplateUserControl", "ApplieToCbx", "Entity");
                Click("TemplateUserControl", "AddTemplateBtn");
            }
            DataGridView grid = (DataGridView)Find("TemplateUserControl", "templateGridView");
            // The handler is protected, so reflection clicks column 0's header (row -1); List.tt
            // and Entity.tt were added in that order so a reorder is visible.
            typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid,
                new object[] { new DataGridViewCellMouseEventArgs(0, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)) });
            // The edit must reach the template shown in row 0 after the click, not the one at that
            // index before.
            grid.Rows[0].Selected = true;
            Application.DoEvents();
            Set("TemplateUserControl", "OutputProjectTxt", "Data");

            Template edited = ((TemplateUserControl)Find("TemplateUserControl")).Mold.Templates.Single(t => t.OutputProject == "Data");
            Assert.Equal(grid.Rows[0].Cells[0].Value, edited.Path);
        }

        /// <summary>
        /// Opens a mold with no properties and no templates in place of the constructor's.
        /// </summary>
        private void OpenEmptyMold()
        {
            using (FileStream stream = File.Create(_moldFile))
            {
                new XmlSerializer(typeof(Mold)).Serialize(stream, new Mold());
            }
            // Repeats the constructor's opening steps so both panels show the empty mold.
            _form.OpenMold(_moldFile);
            ShowTab(1);
            ShowTab(0);
        }

        /// <summary>
        /// Single requires exactly one TabControl among the form's direct children.
        /// </summary>
        private void ShowTab(int index)
        {
            _form.Controls.OfType<TabControl>().Single().SelectedIndex = index;
            Application.DoEvents();
        }

        /// <summary>
        /// Searches all descendants by name; Single fails the test if a name is missing or
        /// repeated.
        /// </summary>
        private Control Find(string panel, string name = null)
        {
            Control control = _form.Controls.Find(panel, true).Single();
            return name == null ? control : control.Controls.Find(name, true).Single();
        }

        private void Click(string panel, string button)
        {
            ((Button)Find(panel, button)).PerformClick();
            // Lets messages queued by the click handler run before the test continues.
            Application.DoEvents();
        }

        private void Set(string panel, string name, string text)
        {
            Control control = Find(panel, name);
            // ComboBoxes are set through SelectedItem, so the text must match an item; other
            // controls get Text as typing would.
            if (control is ComboBox)
                ((ComboBox)control).SelectedItem = text;
            else
                control.Text = text;
        }
    }
}
