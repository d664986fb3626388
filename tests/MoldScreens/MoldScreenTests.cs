/*
 * Each test starts from the sample model with its molds loaded into a fresh Store, whose only
 * service is a DTE for the sample solution. The controls under test are docked into a shown,
 * otherwise empty window. Selection controls get NotifySelectionChanged, and helpers then edit
 * their DataGridView the way a user would. The tests read the outcome back through the molds'
 * MoldHelper property values. For modal dialogs, Drive queues a Poll before calling open, because
 * open blocks in the dialog's message loop. From a pool thread, Poll marshals onto the UI thread
 * through the window's BeginInvoke, finds the newest visible form of the expected type and runs
 * the test's actions on it; a failure there closes the form and is rethrown once open returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using CSLAMold.Editors;
using EnvDTE;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using MoldBase;
using MoldBase.EditorControls;
using MoldBase.Helpers;
using Norderio.Sculpture;
using Norderio.Sculpture.CommonHelpers;
using Norderio.Sculpture.Controls;
using Norderio.Sculpture.Design;
using Norderio.Sculpture.MoldInterfaces;
using Norderio.Sculpture.SerializableTypes;
using UIMold.CommandSet;
using UIMold.Editors;
using VisualStudioHost;
using Xunit;
using static Sculpture.Tests.DomainModel.ModelFileTests;

namespace Sculpture.Tests.MoldScreens
{
    /// <summary>
    /// The molds' screens on the sample model with its molds loaded: the selection controls, the property
    /// editors of the property grid with the dialogs they open, and the forms the toolbar commands open.
    /// </summary>
    public class MoldScreenTests : IDisposable
    {
        /// <summary>
        /// Shown by the constructor so that it has a handle. Show docks controls into it, and Poll
        /// calls its BeginInvoke to get back onto the UI thread, so it must live until the test
        /// ends.
        /// </summary>
        private readonly Form window = new Form();
        private readonly SculptureModel model;

        /// <summary>
        /// The Store's DTE is a solution of the sample's projects.
        /// </summary>
        private class Services : IServiceProvider
        {
            /// <summary>
            /// The DTE opens the solution folder beside the sample model file, and its output goes
            /// to TextWriter.Null and is discarded.
            /// </summary>
            private DTE dte = Automation.Of<DTE>(new HostDte(Path.Combine(Path.GetDirectoryName(SamplePath), "NorthwindSolution"), TextWriter.Null));

            public object GetService(Type serviceType)
            {
                // Only the DTE is served. A request for any other service type gets null.
                return serviceType == typeof(DTE) ? dte : null;
            }
        }

        /// <summary>
        /// A grid whose key preview a test can hand a typed character.
        /// </summary>
        private class KeyGrid : SculpturePropertyGrid
        {
            public bool Swallows(char typed)
            {
                // The message is addressed to the grid's own Handle, with the character as its
                // wParam. ProcessKeyPreview returns true when the grid handles the key itself,
                // which is what Swallows reports.
                Message message = Message.Create(Handle, 0x0102, (IntPtr)typed, IntPtr.Zero);
                return ProcessKeyPreview(ref message);
            }
        }

        public MoldScreenTests()
        {
            Store store = new Store(new Services());
            // The domain models must be registered before LoadModel, or the serializer could not
            // create the model's element types.
            store.LoadDomainModels(typeof(CoreDesignSurfaceDomainModel), typeof(SculptureDomainModel));
            // Creating elements in a Store needs an open transaction, and the elements stay only
            // if it is committed.
            using (Transaction t = store.TransactionManager.BeginTransaction())
            {
                model = SculptureSerializationHelper.Instance.LoadModel(new SerializationResult(), store.DefaultPartition, SamplePath, null, null);
                t.Commit();
            }
            // Molds are loaded after the model exists, since they are given it together with the
            // same sample path.
            MoldLoader.LoadMolds(model, SamplePath, new SerializationResult());
            // Showing the window creates its handle, which BeginInvoke in Poll requires.
            window.Show();
        }

        public void Dispose()
        {
            window.Dispose();
        }

        /// <summary>
        /// Depth first: each child is yielded before its own descendants, and the starting control
        /// itself is never yielded. For a form holding a panel that holds a button,
        /// Find&lt;Control&gt;(form) yields the panel, then the button.
        /// </summary>
        internal static IEnumerable<T> Find<T>(Control control) where T : Control
        {
            foreach (Control child in control.Controls)
            {
                if (child is T)
                    yield return (T)child;
                foreach (T found in Find<T>(child))
                    yield return found;
            }
        }

        private static T Find<T>(Control control, string name) where T : Control
        {
            // Searches the whole subtree by name. Single throws when no control or more than one
            // control carries the name, and the cast throws when the type differs.
            return (T)control.Controls.Find(name, true).Single();
        }

        private ModelElement Element(string name)
        {
            // The model is matched by its own name. Any other name takes the first
            // ExtendibleElement with that name in the store's directory, and First throws when
            // there is none.
            return name == model.Name ? model : model.Store.ElementDirectory.AllElements.First(e => e is ExtendibleElement && ((ExtendibleElement)e).Name == name);
        }

        /// <summary>
        /// A custom method FindByCity of Customer with the parameter city, and the parameter id of the operation GetCustomer.
        /// </summary>
        private void AddParameters()
        {
            // The method, its parameter and the operation's parameter are created, linked and
            // named in one committed transaction, so Element can find them by name afterwards.
            using (Transaction t = model.Store.TransactionManager.BeginTransaction())
            {
                CustomMethod method = new CustomMethod(model.Store);
                ((Entity)Element("Customer")).CustomMethods.Add(method);
                method.Name = "FindByCity";
                Parameter city = new Parameter(model.Store);
                method.Parameters.Add(city);
                city.Name = "city";
                DataMember id = new DataMember(model.Store);
                ((Operation)Element("GetCustomer")).Parameters.Add(id);
                id.Name = "id";
                t.Commit();
            }
        }

        /// <summary>
        /// Opens a modal form through open and drives it, once it is shown, from the loop that shows it; a
        /// failure closes the form and is thrown here.
        /// </summary>
        private void Drive<T>(Action open, Action<T> drive) where T : Form
        {
            // Captured by the callback, which runs on the UI thread inside open's modal loop, and
            // read only after open has returned on that same thread.
            Exception failure = null;
            // Queued before open because open does not return until the form closes. With 100
            // tries there are up to 101 looks, each after a 50 ms sleep, so at least about five
            // seconds.
            Poll<T>(delegate(T form)
            {
                try
                {
                    drive(form);
                }
                catch (Exception e)
                {
                    failure = e;
                    // Closing the form ends its modal loop so that open returns and the failure
                    // can be rethrown; otherwise the test would wait on the open dialog.
                    form.Close();
                }
            }, 100);
            open();
            // Wrapped so that the message names the form type that was being driven, with the
            // original exception kept as the inner one.
            if (failure != null)
                throw new InvalidOperationException("Driving " + typeof(T).Name + " failed.", failure);
        }

        private void Poll<T>(Action<T> drive, int tries) where T : Form
        {
            // The sleep runs on a pool thread so that the UI thread keeps pumping the dialog.
            // Application.OpenForms and the form are then touched only through BeginInvoke, on the
            // thread that owns them.
            ThreadPool.QueueUserWorkItem(delegate
            {
                System.Threading.Thread.Sleep(50);
                try
                {
                    window.BeginInvoke((MethodInvoker)delegate
                    {
                        // The test window is excluded, which matters when T is plain Form as in
                        // the drop-down test. LastOrDefault takes the most recently opened
                        // matching form.
                        T form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible && f != window);
                        if (form != null)
                            drive(form);
                        else if (tries > 0)
                            Poll(drive, tries - 1);
                    });
                }
                catch (InvalidOperationException)
                {
                    // The test is over and its window gone.
                }
            });
        }

        private T Show<T>(T control) where T : Control
        {
            // Filling the shown window gives the control a real size, and adding it to the shown
            // window creates its handles.
            control.Dock = DockStyle.Fill;
            window.Controls.Add(control);
            return control;
        }

        private static string[] Column(DataGridView grid, string column)
        {
            // The new row is skipped. A cell with a null value makes ToString throw.
            return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[column].Value.ToString()).ToArray();
        }

        /// <summary>
        /// Types the text into the column's cell of the grid's new row and then clicks the first row, as a user does.
        /// </summary>
        private static void AddRow(DataGridView grid, string column, string text)
        {
            // BeginEdit(true) selects the cell's text, so assigning Text replaces it rather than
            // appending.
            grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells[column];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            // Marking the cell dirty is what makes EndEdit commit the typed text to the cell.
            grid.NotifyCurrentCellDirty(true);
            grid.EndEdit();
            // Moving the current cell to row 0 takes the grid off the new row, as a user's click
            // elsewhere does.
            grid.CurrentCell = grid.Rows[0].Cells[column];
        }

        /// <summary>
        /// Clicks the check box of the row's cell in the column, as a user does.
        /// </summary>
        private static void Click(DataGridView grid, int row, string column)
        {
            grid.CurrentCell = grid.Rows[row].Cells[column];
            // The check box cell is taken into edit mode without selecting anything.
            grid.BeginEdit(false);
            IDataGridViewEditingCell cell = (IDataGridViewEditingCell)grid.CurrentCell;
            // Writes the opposite of what the cell shows: a cell showing true gets false.
            cell.EditingCellFormattedValue = !(bool)grid.CurrentCell.FormattedValue;
            // Without this flag, EndEdit would not treat the cell as changed and would not push
            // the value.
            cell.EditingCellValueChanged = true;
            grid.EndEdit();
        }

        /// <summary>
        /// The selection control shown with the element selected: the names its grid lists, after the
        /// column of its first row is set to the value.
        /// </summary>
        private string[] Edit(Control control, ModelElement element, string column, string value)
        {
            ((ISelectionMonitor)Show(control)).NotifySelectionChanged(element);
            // Each of these controls is expected to hold exactly one grid; Single throws
            // otherwise.
            DataGridView grid = Find<DataGridView>(control).Single();
            // The names are read before the edit, so the result shows what the selection alone
            // filled in.
            string[] names = Column(grid, "NameCol");
            // The value is set on the cell directly, bypassing the editing control.
            grid.Rows[0].Cells[column].Value = value;
            return names;
        }

        private SculpturePropertyGrid Grid(ModelElement element)
        {
            // Always a KeyGrid, so the key preview test can cast the result back.
            SculpturePropertyGrid grid = Show(new KeyGrid());
            // Wrapping the element in DynamicPropertyCollection lets the grid list the molds'
            // properties as well.
            grid.SelectedObject = new DynamicPropertyCollection(element);
            return grid;
        }

        private static void Select(SculpturePropertyGrid grid, string label)
        {
            GridItem root = grid.SelectedGridItem;
            // Climbs from the selected item to the root item of the grid.
            while (root.Parent != null)
                root = root.Parent;
            // Searches only the root's grandchildren, the properties under each category. Single
            // throws if the label is missing or appears under two categories.
            root.GridItems.Cast<GridItem>().SelectMany(c => c.GridItems.Cast<GridItem>()).Single(i => i.Label == label).Select();
        }

        /// <summary>
        /// Opens the editor of the element's property from the grid's editor button, and drives what it shows.
        /// </summary>
        private void EditInGrid<T>(ModelElement element, string label, Action<T> drive) where T : Form
        {
            SculpturePropertyGrid grid = Grid(element);
            Select(grid, label);
            // Lets the grid create and lay out the editor button for the newly selected row before
            // it is searched for.
            Application.DoEvents();
            // The button is told apart by the type name of its parent, compared as a string, and
            // by being visible.
            Button editorButton = Find<Button>(grid).Single(b => b.Visible && b.Parent.GetType().Name == "PropertyGridTextBox");
            Drive(editorButton.PerformClick, drive);
        }

        private static void Press(Form form, string button)
        {
            Find<Button>(form, button).PerformClick();
        }

        private ToolBarCommand Command(string text)
        {
            // Single throws when no command, or more than one command across the command sets, has
            // the text.
            return model.ToolBarCommandSets.SelectMany(s => s.GetToolBarCommandSet()).Single(c => c.Text == text);
        }

        private static string Describe(Member member)
        {
            // Joins five values with single spaces. An empty comment leaves a trailing space, as
            // in "CompanyName string True False ".
            return string.Join(" ", new string[] { member.Name, MoldHelper.GetPropertyValue(member, "Type"), MoldHelper.GetPropertyValue(member, "IsPrimaryKey"), MoldHelper.GetPropertyValue(member, "IsNullable"), MoldHelper.GetPropertyValue(member, "Comment") });
        }

        [Fact]
        public void EntityControlEditsAddsRenamesAndDeletesTheMembersOfTheSelectedEntity()
        {
            Entity customer = (Entity)Element("Customer");
            EntityControl control = Show(new EntityControl());
            ((ISelectionMonitor)control).NotifySelectionChanged(customer.Members[1]);
            DataGridView grid = Find<DataGridView>(control).Single();
            Assert.Equal(new string[] { "CustomerID", "CompanyName" }, Column(grid, "NameCol"));

            // A primary key allows no nulls.
            Click(grid, 1, "IsPrimaryKeyCol");
            // Describe shows IsPrimaryKey now True and IsNullable turned to False.
            Assert.Equal("CompanyName string True False ", Describe(customer.Members[1]));

            // A member added in the new row stays, with the check boxes showing the stored values, when
            // another entity and this one are selected again and a comment is edited.
            AddRow(grid, "NameCol", "Phone");
            ((ISelectionMonitor)control).NotifySelectionChanged(Element("Order"));
            ((ISelectionMonitor)control).NotifySelectionChanged(customer);
            Assert.Equal(new object[] { true, true, false }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["IsPrimaryKeyCol"].FormattedValue));
            grid.Rows[2].Cells["CommentCol"].Value = "Work phone";
            // The added member took type string and IsNullable True; the comment typed into the
            // cell is stored on it.
            Assert.Equal("Phone string False True Work phone", Describe(customer.Members[2]));

            // A member renamed in its name cell keeps the mold properties the grid does not show.
            grid.CurrentCell = grid.Rows[1].Cells["NameCol"];
            grid.BeginEdit(true);
            grid.EditingControl.Text = "Company";
            grid.NotifyCurrentCellDirty(true);
            grid.EndEdit();
            // DBSize is not a grid column, so a rename that rebuilt the member would have lost its
            // value of "40".
            Assert.Equal("40", MoldHelper.GetPropertyValue(customer.Members[1], "DBSize"));
            grid.Rows[2].Selected = true;
            // Row 2 is Phone; deleting it leaves the two members checked below, the renamed one
            // still a primary key.
            Find<ToolStrip>(control).Single().Items["deleteToolStripButton"].PerformClick();
            Assert.Equal(new string[] { "CustomerID string True False ", "Company string True False " }, customer.Members.Select(Describe));
        }

        [Fact]
        public void TheOtherSelectionControlsFillFromTheirElementAndWriteAGridEditBack()
        {
            // Without these elements the custom method and operation controls would have no rows.
            AddParameters();
            DataContract contract = (DataContract)Element("CustomerContract");
            DataContractControl contractControl = new DataContractControl();
            Assert.Equal(new string[] { "CustomerID", "CompanyName" }, Edit(contractControl, contract, "TypeCol", "int"));
            // Setting TypeCol on row 0 wrote the Type of the contract's first data member.
            Assert.Equal("int", MoldHelper.GetPropertyValue(contract.DataMembers[0], "Type"));
            AddRow(Find<DataGridView>(contractControl).Single(), "NameCol", "Phone");
            Assert.Equal("Phone", contract.DataMembers[2].Name);

            Assert.Equal(new string[] { "city" }, Edit(new CustomMethodControl(), Element("FindByCity"), "TypeCol", "Order"));
            Assert.Equal("Order", MoldHelper.GetPropertyValue(Element("city"), "Type"));

            Assert.Equal(new string[] { "id" }, Edit(new OperationControl(), Element("GetCustomer"), "TypeCol", "CustomerContract"));
            Assert.Equal("CustomerContract", MoldHelper.GetPropertyValue(Element("id"), "Type"));

            // Selecting an entity gives it its default methods.
            Entity order = (Entity)Element("Order");
            DefaultMethodsControl defaults = new DefaultMethodsControl();
            // The grid lists exactly DefaultMethodsHelper.MethodTypes. The name typed into row 0
            // lands on the default method whose Type is GetAll.
            Assert.Equal(DefaultMethodsHelper.MethodTypes, Edit(defaults, order, "NameCol", "GetAllOrders"));
            DefaultMethod getAll = order.DefaultMethods.Single(m => MoldHelper.GetPropertyValue(m, "Type") == "GetAll");
            Assert.Equal("GetAllOrders", getAll.Name);

            // The Generate check box shows the stored value; a click stores the other one.
            DataGridView methods = Find<DataGridView>(defaults).Single();
            // The stored Generate value was true, so the click stores "False".
            Assert.Equal(true, methods.Rows[0].Cells["GenerateCol"].FormattedValue);
            Click(methods, 0, "GenerateCol");
            Assert.Equal("False", MoldHelper.GetPropertyValue(getAll, "Generate"));
        }

        [Fact]
        public void ModalPropertyEditorsWriteWhatTheirDialogReturnsIntoTheElement()
        {
            EditInGrid(model, "Authorization Roles", delegate(AuthorizationRolesEditorForm form)
            {
                Find<TextBox>(form).Single().Lines = new string[] { "Admin", "Clerk" };
                form.AcceptButton.PerformClick();
            });
            // The stored value is serialized XML with braces in place of angle brackets, as also
            // shown where MenuInfo is read back.
            Assert.Equal("{Roles}{AuthorizationRoles}{string}Admin{/string}{string}Clerk{/string}{/AuthorizationRoles}{/Roles}", CSLAMold.Helpers.MoldHelper.GetPropertyValue(model, "AuthorizationRoles"));

            // The member's rules have a row for each role of the model.
            Member member = ((Entity)Element("Customer")).Members[0];
            EditInGrid(member, "Member Rules", delegate(MemberRulesEditorForm form)
            {
                DataGridView rules = Find<DataGridView>(form).Single();
                // The rows come from the roles entered in the first dialog, so this step relies on
                // that edit having been stored.
                Assert.Equal(new string[] { "Admin", "Clerk" }, rules.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
                rules.Rows[1].Cells[1].Value = true;
                form.AcceptButton.PerformClick();
            });
            // Checking column 1 of the Clerk row stored AllowRead true for that role.
            Assert.Contains("{Role}Clerk{/Role}{AllowRead}true{/AllowRead}", CSLAMold.Helpers.MoldHelper.GetPropertyValue(member, "MemberRules"));

            EditInGrid(member, "Grid Display Style", delegate(DisplayStyleEditorForm form)
            {
                Find<RadioButton>(form, "CheckBoxRadio").Checked = true;
                Find<TextBox>(form, "CheckedValueTxt").Text = "Yes";
                Find<TextBox>(form, "UnCheckedValueTxt").Text = "No";
                Press(form, "OkBtn");
            });
            // The style is stored as kind, checked text and unchecked text, separated by '|'.
            Assert.Equal("CheckBox|Yes|No", UIMold.Helpers.MoldHelper.GetPropertyValue(member, "GridDisplayStyle"));
        }

        [Theory]
        [InlineData("Customer", "Parent Entity", "Customer,Order,Product", "Order")]
        [InlineData("city", "Type", "bool,byte,byte[],char,Customer,DateTime,decimal,double,float,Guid,int,long,Order,Product,short,string,void", "Product")]
        [InlineData("Northwind", "Service Type", "ASMX,WCF,None", "WCF")]
        [InlineData("Northwind", "Host Project", "Northwind.DataAccess,Northwind.DataContracts,Northwind.Services,Northwind.UI", "Northwind.UI")]
        [InlineData("Northwind", "Fault Contracts Project", "Northwind.DataAccess,Northwind.DataContracts,Northwind.Services,Northwind.UI", "Northwind.Services")]
        public void DropDownPropertyEditorsListTheirValuesAndSetThePickedOne(string elementName, string label, string values, string picked)
        {
            // Needed by the row whose element is the parameter city.
            AddParameters();
            ModelElement element = Element(elementName);
            string[] listed = null;
            // The drop-down is driven as plain Form, so Poll takes the newest visible form other
            // than the window.
            EditInGrid(element, label, delegate(Form dropDown)
            {
                ListBox list = Find<ListBox>(dropDown).Single();
                listed = list.Items.Cast<string>().ToArray();
                list.SelectedItem = picked;
                // The editor service is one of the controls inside the window. Closing the
                // drop-down returns control to the editor, which then reads the selected item.
                Find<Control>(window).OfType<IWindowsFormsEditorService>().Single().CloseDropDown();
            });

            // Both lists are sorted ordinally before comparing, so the order the editor lists them
            // in does not matter.
            Assert.Equal(values.Split(',').OrderBy(v => v, StringComparer.Ordinal), listed.OrderBy(v => v, StringComparer.Ordinal));
            // The value is read back through the same property descriptors, matched by display
            // name, that the grid shows.
            Assert.Equal(picked, System.ComponentModel.TypeDescriptor.GetProperties(new DynamicPropertyCollection(element)).Cast<System.ComponentModel.PropertyDescriptor>().Single(p => p.DisplayName == label).GetValue(element));
        }

        [Fact]
        public void ThePropertyGridRefusesTypedTextWhereAPropertyAcceptsNoOtherValues()
        {
            KeyGrid grid = (KeyGrid)Grid(Element("Customer"));
            // A property limited to listed values swallows a typed character, while a free-text
            // one such as List Name lets it through.
            Select(grid, "Parent Entity");
            Assert.True(grid.Swallows('x'));
            Select(grid, "List Name");
            Assert.False(grid.Swallows('x'));
        }

        [Fact]
        public void GeneratingDataContractsFromEntitiesAddsAContractWithMembersATranslatorAndACollection()
        {
            ToolBarCommand command = Command("Generate Data Contracts from Entities");
            // The first run makes the contract alone; the second, on the same members, maps them in its translator.
            foreach (bool second in new bool[] { false, true })
                Drive(() => command.Click(command, new ModelElementEventArgs(Element("Customer"))), delegate(EntitiesLocatorForm form)
                {
                    // Product is a child of the tree's first root node; Single throws if it is
                    // missing or repeated.
                    TreeNode product = Find<TreeView>(form).Single().Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Product");
                    foreach (TreeNode member in product.Nodes)
                        member.Checked = true;
                    Find<CheckBox>(form, "_translatorChkbx").Checked = second;
                    Find<CheckBox>(form, "_dataCollectionChkbx").Checked = second;
                    Press(form, "Generatebtn");
                });

            // Single also proves the second run did not add a second contract named Product.
            DataContract contract = model.DataContracts.Single(c => c.Name == "Product");
            Assert.Equal(new string[] { "ProductID int", "ProductName string" }, contract.DataMembers.Select(m => m.Name + " " + MoldHelper.GetPropertyValue(m, "Type")));
            EntityDataContractTranslator translator = EntityDataContractTranslator.GetLinksToEntities(contract).Single();
            Assert.Equal("ProductTranslator", translator.Name);
            Assert.Equal("Product", translator.Entity.Name);
            // Each pair maps an entity member to a contract member with '=', and pairs are
            // separated by ';'.
            Assert.Equal("Product.ProductID=Product.ProductID;Product.ProductName=Product.ProductName", MoldHelper.GetPropertyValue(translator, "MappingMembers"));
            // The collection comes from the second run, where its check box was set.
            Assert.Equal("Product", MoldHelper.GetPropertyValue(model.DataCollections.Single(c => c.Name == "ProductList"), "ItemType"));
        }

        [Fact]
        public void TheMenuManagerMakesAMenuFromTheManagedEntitiesAndWritesItIntoTheModel()
        {
            // With Order unmanaged, the menu built from managed entities holds only Customer and
            // Product.
            UIMold.Helpers.MoldHelper.SetPropertyValue(Element("Order"), "IsManagedEntity", "False");
            ToolBarCommand command = Command("Menu Manager");
            Drive(() => command.Click(command, new ModelElementEventArgs(model)), delegate(MenuManagerForm form)
            {
                Find<ToolStrip>(form).Single().Items["MenuFromEntitiesBtn"].PerformClick();
                Press(form, "OkBtn");
            });

            // Braces are turned back into angle brackets before the XML is deserialized.
            MenuItemInfo menu = (MenuItemInfo)SerializationHelper.Deserialize(UIMold.Helpers.MoldHelper.GetPropertyValue(model, "MenuInfo").Replace('{', '<').Replace('}', '>'), typeof(MenuItemInfo));
            Assert.Equal(new string[] { "Customer: Customer List (Customer List Form), Add Customer (Customer Add Form)", "Product: Product List (Product List Form), Add Product (Product Add Form)" },
                menu.Childs.Select(i => i.Name + ": " + string.Join(", ", i.Childs.Select(c => c.Name + " (" + c.EntityName + " " + c.Form + ")").ToArray())));

            // Opened again, the form shows the saved menu.
            Drive(() => command.Click(command, new ModelElementEventArgs(model)), delegate(MenuManagerForm form)
            {
                // The saved menu must be read back when the form opens; Cancel leaves it
                // unchanged.
                Assert.Equal(new string[] { "Customer", "Product" }, Find<TreeView>(form).Single().Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                Press(form, "CancelBtn");
            });
        }

        [Theory]
        [InlineData("Range", "RangeCbx1=1;RangeCbx2=Inclusive;RangeCbx3=10;RangeCbx4=Exclusive", "[RangeValidator(1, RangeBoundaryType.Inclusive, 10, RangeBoundaryType.Exclusive)]")]
        [InlineData("Regular Expression", @"RegularExpressionCbx1=^\d+$;MessageTemplateCbx=Digits only", @"[RegexValidator(@""^\d+$"" , MessageTemplate = ""Digits only"")]")]
        public void TheValidationFormGivesTheAttributeOfTheChosenValidator(string kind, string fields, string attribute)
        {
            using (ValidationForm validation = new ValidationForm())
            {
                DialogResult result = DialogResult.None;
                // ShowDialog blocks until FinishBtn closes the form, and its result is assigned
                // after that.
                Drive(() => result = validation.ShowDialog(), delegate(ValidationForm form)
                {
                    foreach (string field in fields.Split(';'))
                        Find<ComboBox>(form, field.Split('=')[0]).Text = field.Split('=')[1];
                    // The validator kind is picked after the fields are filled, and FinishBtn must
                    // be enabled by then.
                    Find<ComboBox>(form, "ValidTypeCbx").SelectedItem = kind;
                    Assert.True(Find<Button>(form, "FinishBtn").Enabled);
                    Press(form, "FinishBtn");
                });

                Assert.Equal(DialogResult.OK, result);
                // ValidationSyntax is read after the dialog has closed but before the using block
                // disposes the form.
                Assert.Equal(attribute, validation.ValidationSyntax);
            }
        }
    }
}
