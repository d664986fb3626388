/*
 * Tests reading and writing model files through the serialization helper, each in its own
 * temporary folder. xUnit builds a fresh instance per test, so the constructor creates a uniquely
 * named folder and Dispose deletes it with everything in it. SamplePath points at the sample model
 * in the source tree, and other test classes reuse it. Describe flattens a loaded model and its
 * diagram into text lines, so tests can compare whole models with one assertion. It is also used
 * to check that a saved copy reopens unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Norderio.Sculpture;
using Norderio.Sculpture.CommonHelpers;
using Norderio.Sculpture.SerializableTypes;
using Xunit;

namespace Sculpture.Tests.DomainModel
{
    /// <summary>
    /// Loading and saving .sculpture files (and their diagrams) through SculptureSerializationHelper.
    /// </summary>
    public class ModelFileTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance keeps parallel or repeated runs from sharing files.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "sculpture-" + Guid.NewGuid().ToString("N"));

        public ModelFileTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// CallerFilePath is filled in at compile time with this source file's path, so the samples
        /// folder is found two levels above tests/DomainModel. This means the source tree must
        /// exist where the tests run.
        /// </summary>
        internal static readonly string SamplePath = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(SourcePath()), "../../samples/Northwind.sculpture"));

        private static string SourcePath([CallerFilePath] string path = "")
        {
            return path;
        }

        private static SculptureModel Load(Store store, string fileName, SerializationResult result)
        {
            // The diagram is expected beside the model, named after it with ".diagram" appended,
            // and both go into the store's default partition.
            return SculptureSerializationHelper.Instance.LoadModelAndDiagram(result, store.DefaultPartition, fileName, store.DefaultPartition, fileName + ".diagram", null, null);
        }

        /// <summary>
        /// The model as lines of text: elements with their properties and the links between them.
        /// </summary>
        internal static string[] Describe(SculptureModel model)
        {
            // The order is fixed: the model name, each entity followed by its outgoing
            // associations, then contracts, services, comments, and last the diagram's top-level
            // shapes. Any change in model or diagram order changes the output.
            List<string> lines = new List<string>();
            lines.Add("model " + model.Name);
            foreach (Entity e in model.Entities)
            {
                // Produces lines such as "entity Customer [CustomerID string, CompanyName string]
                // -> Order", with each member's type read from its mold properties by Type.
                lines.Add("entity " + e.Name + " [" + string.Join(", ", e.Members.Select(m => m.Name + " " + Type(m)).ToArray()) + "] -> " + string.Join(", ", e.TargetEntities.Select(t => t.Name).ToArray()));
                lines.AddRange(Association.GetLinksToTargetEntities(e).Select(a => "association " + a.Name));
            }
            foreach (DataContract c in model.DataContracts)
                lines.Add("contract " + c.Name + " [" + string.Join(", ", c.DataMembers.Select(m => m.Name).ToArray()) + "] -> " + string.Join(", ", c.Entities.Select(t => t.Name).ToArray()));
            foreach (Service s in model.Services)
                lines.Add("service " + s.Name + " [" + string.Join(", ", s.Operations.Select(o => o.Name).ToArray()) + "] -> " + (s.Entity != null ? s.Entity.Name : ""));
            foreach (Comment c in model.Comments)
                lines.Add("comment " + c.Text + " -> " + string.Join(", ", c.Subjects.Select(t => ((ExtendibleElement)t).Name).ToArray()));
            // Single throws unless exactly one Diagram presents the model, so a model loaded
            // without its diagram cannot be described.
            Diagram diagram = PresentationViewsSubject.GetPresentation(model).OfType<Diagram>().Single();
            foreach (ShapeElement shape in diagram.NestedChildShapes)
            {
                BinaryLinkShape link = shape as BinaryLinkShape;
                // Link shapes also get their two ends, as in "Customer->Order". Elements with no
                // Name are labelled by their type name, for example "Comment".
                lines.Add("shape " + shape.GetType().Name + " " + Label(shape.ModelElement) + (link == null ? "" : " " + Label(link.FromShape.ModelElement) + "->" + Label(link.ToShape.ModelElement)));
            }
            return lines.ToArray();
        }

        private static string Type(Member member)
        {
            // ExternProps holds the member's mold property values as serialized text. The "Type"
            // entry stored under MoldBase must occur exactly once, or Single throws.
            ExternalProperties properties = (ExternalProperties)SerializationHelper.Deserialize(member.ExternProps, typeof(ExternalProperties));
            return properties.Properties.Single(p => p.Name == "Type" && p.MoldName == "MoldBase").Value;
        }

        private static string Label(ModelElement element)
        {
            ExtendibleElement named = element as ExtendibleElement;
            // Falls back to the CLR type name for elements such as links and comments that are not
            // ExtendibleElement.
            return named != null ? named.Name : element.GetType().Name;
        }

        [Fact]
        public void AReferenceToAMissingElementIsReportedAndItsLinkDropped()
        {
            string broken = Path.Combine(folder, "Broken.sculpture");
            // Every reference to the Order entity is renamed, so the loader meets a reference that
            // matches no element.
            File.WriteAllText(broken, File.ReadAllText(SamplePath).Replace("name=\"/Northwind/Order\"", "name=\"/Northwind/Invoice\""));
            Store store = DomainModelTests.NewStore();
            SerializationResult result = new SerializationResult();

            SculptureModel model = SculptureSerializationHelper.Instance.LoadModel(result, store.DefaultPartition, broken, null, null);

            // A dangling reference is not fatal: loading succeeds with exactly one warning.
            Assert.False(result.Failed);
            SerializationMessage message = result.Single();
            Assert.Equal(SerializationMessageKind.Warning, message.Kind);
            Assert.Equal("The reference '/Northwind/Invoice' names no element.", message.Message);
            Assert.Equal(broken, message.Location);
            // The reported line is a position in the sample file, so editing the sample's layout
            // changes this expectation.
            Assert.Equal(18, message.Line);
            // Customer's link to Order is dropped, while Order's link to Product, which does not
            // involve the renamed reference, survives.
            Assert.Empty(model.Entities[0].TargetEntities);
            Assert.Equal(new[] { "Product" }, model.Entities[1].TargetEntities.Select(e => e.Name).ToArray());
        }

        [Fact]
        public void AFileThatIsNotXmlFailsCleanly()
        {
            string text = Path.Combine(folder, "Notes.sculpture");
            File.WriteAllText(text, "Customers place orders.");
            Store store = DomainModelTests.NewStore();
            SerializationResult result = new SerializationResult();

            // Loading plain text returns null instead of a partial model.
            Assert.Null(Load(store, text, result));

            Assert.True(result.Failed);
            Assert.Equal(SerializationMessageKind.Error, result.Single().Kind);
            // The failed load leaves the store with no elements at all.
            Assert.Empty(store.ElementDirectory.AllElements);
        }
    }
}
