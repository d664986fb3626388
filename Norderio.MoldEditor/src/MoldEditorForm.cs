using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

using Norderio.Sculpture.SerializableTypes;

namespace Norderio.MoldEditor
{
    /// <summary>
    /// Main window of the mold editor. It opens a .mold file, shows its properties and templates
    /// on the two panels and saves the mold back to the same file.
    /// </summary>
    public class MoldEditorForm : Form
    {
        #region Fields

        private Mold _mold;
        private string _moldFilePath;
        private PropertyUserControl _propertyUserControl;
        private TemplateUserControl _templateUserControl;

        private MenuStrip MainMenu;
        private ToolStripMenuItem FileMenu;
        private ToolStripMenuItem OpenMenu;
        private ToolStripMenuItem SaveMenu;
        private TabControl MoldTabs;
        private TabPage PropertiesPage;
        private TabPage TemplatesPage;
        private OpenFileDialog openMoldFileDialog;

        #endregion Fields

        public MoldEditorForm()
        {
            InitializeComponent();
        }

        #region Methods

        /// <summary>
        /// Reads the mold file and puts new panels on it. The template panel reads its Mold in
        /// its Load handler, so it gets the mold first; the property panel needs the grid columns
        /// that its Load handler adds, so it gets the mold after Load.
        /// </summary>
        public void OpenMold(string moldFilePath)
        {
            using (FileStream stream = File.OpenRead(moldFilePath))
            {
                _mold = (Mold)new XmlSerializer(typeof(Mold)).Deserialize(stream);
            }
            _moldFilePath = Path.GetFullPath(moldFilePath);

            PropertiesPage.Controls.Clear();
            TemplatesPage.Controls.Clear();
            _propertyUserControl = new PropertyUserControl();
            _propertyUserControl.MoldFilePath = _moldFilePath;
            _propertyUserControl.Load += delegate { _propertyUserControl.Mold = _mold; };
            _propertyUserControl.Changed += new EventHandler(Panel_Changed);
            _propertyUserControl.Dock = DockStyle.Fill;
            PropertiesPage.Controls.Add(_propertyUserControl);

            _templateUserControl = new TemplateUserControl();
            _templateUserControl.MoldFilePath = _moldFilePath;
            _templateUserControl.Mold = _mold;
            _templateUserControl.Changed += new EventHandler(Panel_Changed);
            _templateUserControl.Dock = DockStyle.Fill;
            TemplatesPage.Controls.Add(_templateUserControl);

            SetChanged(false);
        }

        /// <summary>
        /// Writes the mold back to the file it was read from.
        /// </summary>
        public void SaveMold()
        {
            using (FileStream stream = File.Create(_moldFilePath))
            {
                new XmlSerializer(typeof(Mold)).Serialize(stream, _mold);
            }
            SetChanged(false);
        }

        private void SetChanged(bool isChanged)
        {
            SaveMenu.Enabled = isChanged;
            Text = "Mold Editor - " + Path.GetFileName(_moldFilePath) + (isChanged ? " *" : string.Empty);
        }

        #endregion Methods

        #region Event Handlers

        private void Panel_Changed(object sender, EventArgs e)
        {
            SetChanged(true);
        }

        private void OpenMenu_Click(object sender, EventArgs e)
        {
            openMoldFileDialog.Filter = "Mold Files (*.mold)|*.mold";
            if (openMoldFileDialog.ShowDialog() == DialogResult.OK)
            {
                OpenMold(openMoldFileDialog.FileName);
            }
        }

        private void SaveMenu_Click(object sender, EventArgs e)
        {
            SaveMold();
        }

        #endregion Event Handlers

        private void InitializeComponent()
        {
            MainMenu = new MenuStrip();
            FileMenu = new ToolStripMenuItem("&File");
            OpenMenu = new ToolStripMenuItem("&Open...", null, new EventHandler(OpenMenu_Click), Keys.Control | Keys.O);
            SaveMenu = new ToolStripMenuItem("&Save", null, new EventHandler(SaveMenu_Click), Keys.Control | Keys.S);
            MoldTabs = new TabControl();
            PropertiesPage = new TabPage("Properties");
            TemplatesPage = new TabPage("Templates");
            openMoldFileDialog = new OpenFileDialog();

            SuspendLayout();
            SaveMenu.Enabled = false;
            FileMenu.DropDownItems.Add(OpenMenu);
            FileMenu.DropDownItems.Add(SaveMenu);
            MainMenu.Items.Add(FileMenu);
            MoldTabs.Dock = DockStyle.Fill;
            MoldTabs.TabPages.Add(PropertiesPage);
            MoldTabs.TabPages.Add(TemplatesPage);

            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(880, 560);
            Controls.Add(MoldTabs);
            Controls.Add(MainMenu);
            MainMenuStrip = MainMenu;
            Text = "Mold Editor";
            ResumeLayout(false);
        }
    }
}
