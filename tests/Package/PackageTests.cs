/*
 * Tests that start the package in the example Shell host, as the IDE would, and drive it through
 * documents, commands, the toolbox and tool windows. Each test gets a new shell with no solution
 * folder, writing its output pane to a StringWriter, and the loaded package. Most tests open the
 * sample model, act through the shell's Add, Connect, Select, Delete and RunCommand helpers, and
 * then check the store, the diagram shapes, or the controls in the two tool window frames.
 * SamplePath and Describe come from ModelFileTests, and Find<T> comes from the statically imported
 * MoldScreenTests.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Modeling.Validation;
using Norderio.Sculpture;
using Norderio.Sculpture.CommonHelpers;
using Norderio.Sculpture.Controls;
using Norderio.Sculpture.SerializableTypes;
using Sculpture.Tests.DomainModel;
using VisualStudioHost;
using Xunit;
using static Sculpture.Tests.DomainModel.ModelFileTests;
using static Sculpture.Tests.MoldScreens.MoldScreenTests;

namespace Sculpture.Tests.Package
{
    /// <summary>
    /// The Sculpture package (Norderio.Sculpture.DslPackage) started, sited and driven as Visual Studio does it, through the example host.
    /// </summary>
    public class PackageTests
    {
        private readonly StringWriter output = new StringWriter();
        private readonly Shell shell;
        private readonly Microsoft.VisualStudio.Shell.Package package;

        public PackageTests()
        {
            // No solution folder is given, and everything the package writes to the output pane
            // goes to the writer.
            shell = new Shell(null, output);
            package = shell.LoadPackage(Assembly.Load("Norderio.Sculpture.DslPackage"));
        }

        private static ModelingDocView OpenInNewShell(string fileName)
        {
            // A second shell with its own package opens the file apart from the test's shell and
            // its open documents.
            Shell other = new Shell(null, TextWriter.Null);
            other.LoadPackage(Assembly.Load("Norderio.Sculpture.DslPackage"));
            return other.OpenDocument(fileName);
        }

        private static IEnumerable<string> Texts(TreeNodeCollection nodes)
        {
            // Flattens the tree depth first, each node's text before the texts of its children.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n.Text }.Concat(Texts(n.Nodes)));
        }

        [Fact]
        public void Siting_registers_the_editor_factory_the_commands_and_the_tool_windows()
        {
            Assert.True(shell.EditorFactories.ContainsKey(new Guid("73a03217-c00c-4076-bee3-99ffaa4531f3")));
            IMenuCommandService menu = (IMenuCommandService)((IServiceProvider)package).GetService(typeof(IMenuCommandService));
            Assert.NotNull(menu.FindCommand(CommonModelingCommands.ValidateModel));
            Assert.NotNull(menu.FindCommand(new CommandID(new Guid("9511903d-7076-4e00-990e-a2ec862d96ca"), 0x0001)));
            Assert.NotNull(menu.FindCommand(new CommandID(new Guid("9511903d-7076-4e00-990e-a2ec862d96ca"), 0x0200)));
            // The package creates two tool windows, the explorer first, and the explorer stays
            // hidden until it is asked for.
            Assert.Equal(new[] { "Sculpture Explorer", "Sculpture DSL Editor" }, shell.Frames.Select(f => f.Pane.Caption).ToArray());
            Assert.False(shell.Frames[0].IsShown);
            // The package registers eleven toolbox items.
            Assert.Equal(11, shell.ToolboxItems.Count);
        }

        [Fact]
        public void View_Sculpture_Explorer_shows_the_explorer()
        {
            Assert.True(shell.RunCommand("ViewSculptureExplorerCommand"));
            Assert.True(shell.Frames[0].IsShown);
        }

        [Fact]
        public void Opening_the_sample_gives_a_store_with_the_model_and_its_molds()
        {
            ModelingDocView view = shell.OpenDocument(SamplePath);

            SculptureModel model = (SculptureModel)view.DocData.RootElement;
            // The document's root element is the only model in its store.
            Assert.Same(model, view.DocData.Store.ElementDirectory.FindElements<SculptureModel>().Single());
            Assert.Equal(new[]
            {
                "model Northwind",
                "entity Customer [CustomerID string, CompanyName string] -> Order",
                "association CustomerOrders",
                "entity Order [OrderID int, OrderDate DateTime] -> Product",
                "association OrderProducts",
                "entity Product [ProductID int, ProductName string] -> ",
                "contract CustomerContract [CustomerID, CompanyName] -> Customer",
                "service CustomerService [GetCustomer] -> Customer",
                "comment Customers place orders. -> Customer",
                "shape EntityShape Customer",
                "shape EntityShape Order",
                "shape EntityShape Product",
                "shape DataContractShape CustomerContract",
                "shape ServiceShape CustomerService",
                "shape CommentBoxShape Comment",
                "shape AssociationConnector Association Customer->Order",
                "shape AssociationConnector Association Order->Product",
                "shape EntityDataContractTranslatorConnector EntityDataContractTranslator CustomerContract->Customer",
                "shape EntityServiceDependencyConnector EntityServiceDependency CustomerService->Customer",
                "shape CommentConnector CommentLink Comment->Customer"
            }, ModelFileTests.Describe(model));
            Assert.Contains(model.Molds, m => m.Name == "MoldBase");
            // Opening a model shows both tool windows, including the explorer.
            Assert.True(shell.Frames.All(f => f.IsShown));
        }

        [Fact]
        public void The_document_saves_its_model_and_diagram_and_opens_again()
        {
            string folder = Path.Combine(Path.GetTempPath(), "sculpture-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string copy = Path.Combine(folder, "Copy.sculpture");
                ModelingDocData original = shell.OpenDocument(SamplePath).DocData;
                // Saving writes the diagram beside the model, and the model text must equal the
                // sample's text exactly.
                original.SaveDocData(copy);
                Assert.True(File.Exists(copy + ".diagram"));
                Assert.Equal(File.ReadAllText(SamplePath), File.ReadAllText(copy));

                SculptureModel model = (SculptureModel)OpenInNewShell(copy).DocData.RootElement;
                // The reopened copy must describe the same elements, links and shapes as the
                // document it was saved from.
                Assert.Equal(ModelFileTests.Describe((SculptureModel)original.RootElement), ModelFileTests.Describe(model));

                File.WriteAllText(copy, "not a model");
                // Opening a file that is not a model throws in the host, whereas the serialization
                // helper in ModelFileTests returns null.
                Assert.Throws<InvalidOperationException>(() => OpenInNewShell(copy));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void The_validate_command_lists_a_mold_validators_message()
        {
            ModelingDocView view = shell.OpenDocument(SamplePath);
            view.DocData.ValidationController.Validate(new ModelElement[0], ValidationCategories.Menu);
            SculptureModel model = (SculptureModel)view.DocData.RootElement;
            using (Transaction transaction = model.Store.TransactionManager.BeginTransaction())
            {
                // An empty business entities namespace is what the validator reports.
                Norderio.Sculpture.CommonHelpers.ModelElementHelper.SetModelElementPropertyValue(model.Molds, model, "MoldBase", "BENamespace", string.Empty);
                transaction.Commit();
            }

            Assert.True(shell.RunCommand("ValidateModel"));

            Assert.Contains(view.DocData.ValidationController.ErrorMessages, m => m.Description.Contains("Business Entities NameSpace"));
        }

        [Fact]
        public void An_entity_dropped_from_the_toolbox_joins_the_model_with_a_unique_name_a_shape_and_an_explorer_node()
        {
            ModelingDocView view = shell.OpenDocument(SamplePath);
            // The explorer's tree has a single root named after the model, and member names appear
            // among its descendants.
            TreeView tree = (TreeView)shell.Frames[0].Pane.Window;
            Assert.Equal("Northwind", tree.Nodes.Cast<TreeNode>().Single().Text);
            Assert.Contains("CustomerID", Texts(tree.Nodes));

            // Adding from the toolbox gives the first free default name, Entity1, together with a
            // diagram shape and an explorer node.
            Entity entity = (Entity)shell.Add("Entity").Single();

            Assert.Equal("Entity1", entity.Name);
            Assert.Contains(entity, ((SculptureModel)view.DocData.RootElement).Entities);
            Assert.IsType<EntityShape>(PresentationViewsSubject.GetPresentation(entity).Single());
            Assert.Contains("Entity1", Texts(tree.Nodes));
        }

        [Fact]
        public void The_association_tool_links_two_entities_and_refuses_an_entity_and_a_service_a_comment_is_linked_by_its_id_and_Delete_removes_an_entity_with_its_links_and_shapes()
        {
            shell.OpenDocument(SamplePath);
            Comment comment = (Comment)shell.Add("Comment").Single();
            // A comment has no name, so the connection uses its Id in braced GUID form.
            CommentLink commentLink = (CommentLink)shell.Connect("Comment Link", comment.Id.ToString("B"), "Customer").Single();
            Assert.Equal("Customer", ((Entity)commentLink.CommentConnectableElement).Name);

            Association link = (Association)shell.Connect("Association", "Product", "Customer").Single();
            // The association's source and target follow the order in which Connect was given the
            // two ends.
            Assert.Equal(new[] { "Product", "Customer" }, new[] { link.SourceEntity.Name, link.TargetEntity.Name });
            // After a connection the toolbox selection is cleared.
            Assert.Null(shell.GetSelectedToolboxItem());
            // Holds the connector first and then Product's shape, so both can be checked after the
            // delete.
            PresentationElement[] shapes = PresentationViewsSubject.GetPresentation(link).Concat(PresentationViewsSubject.GetPresentation(link.SourceEntity)).ToArray();
            Assert.IsType<AssociationConnector>(shapes[0]);

            // Connect returns null when the tool refuses the pair of elements.
            Assert.Null(shell.Connect("Association", "Customer", "CustomerService"));

            // Deleting Product removes the association that points from it, both shapes, and the
            // editor window's "Members of [Product]" toolbar item.
            shell.Delete("Product");
            Assert.True(link.IsDeleted);
            Assert.Equal(new[] { true, true }, shapes.Select(e => e.IsDeleted));
            Control window = (Control)shell.Frames[1].Pane.Window;
            Assert.DoesNotContain(Find<ToolStrip>(window).SelectMany(t => t.Items.Cast<ToolStripItem>()), i => i.Text == "Members of [Product]");
        }

        [Fact]
        public void The_editor_tool_window_follows_the_selected_entity()
        {
            shell.OpenDocument(SamplePath);

            // Select returns true once the named element is selected in the host.
            Assert.True(shell.Select("Customer"));

            Control window = (Control)shell.Frames[1].Pane.Window;
            Assert.Equal("Entity", Find<TabControl>(window).Single().SelectedTab.Text);
            Assert.Contains(Find<Label>(window), l => l.Text == "Entity: Customer");
            // The property grid shows the selection wrapped in a DynamicPropertyCollection.
            DynamicPropertyCollection shown = (DynamicPropertyCollection)Find<SculpturePropertyGrid>(window).Single().SelectedObject;
            Assert.Equal("Customer", ((Entity)shown.SelectedElement).Name);
        }

        [Fact]
        public void A_molds_toolbar_command_runs_on_the_selected_element_and_reports_to_the_output_pane()
        {
            SculptureModel model = (SculptureModel)shell.OpenDocument(SamplePath).DocData.RootElement;
            IList<DataMember> members = model.DataContracts[0].DataMembers;
            using (Transaction t = model.Store.TransactionManager.BeginTransaction())
            {
                // The value 7 puts the first member out of sequence, which gives the command
                // something to renumber.
                ModelElementHelper.SetModelElementPropertyValue(model.Molds, members[0], "MoldBase", "Order", "7");
                t.Commit();
            }
            Assert.True(shell.Select("CustomerContract"));

            Control window = (Control)shell.Frames[1].Pane.Window;
            // The toolbar button that the mold contributes is found by its text and clicked like a
            // user would.
            Find<ToolStrip>(window).SelectMany(t => t.Items.Cast<ToolStripItem>()).Single(b => b.Text == "Order Data Members").PerformClick();

            Assert.Contains("Ordered '2' Members on the 'CustomerContract' Data Contract.", output.ToString());
            // After the command the contract's two members hold Order values 1 and 2 in list
            // order.
            Assert.Equal(new[] { "1", "2" }, members.Select(m => ModelElementHelper.GetModelElementPropertyValue(model.Molds, m, "MoldBase", "Order")).ToArray());
        }
    }
}
