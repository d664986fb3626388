/*
 * Tests that run code generation end to end over a private copy of the sample solution. The
 * constructor copies every file of the sample solution into a new temporary folder, loads the
 * package into a Shell host whose output pane is a StringWriter, and opens the sample model. Each
 * test changes the model, its molds or the files on disk, then calls Generate. It then checks the
 * files in the copy and the pane text, which includes per-template errors and the closing summary
 * line. Dispose removes the copied solution.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.CSharp;
using Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base;
using Microsoft.VisualStudio.Modeling;
using Norderio.Sculpture;
using Norderio.Sculpture.CommonHelpers;
using Norderio.Sculpture.SerializableTypes;
using VisualStudioHost;
using Xunit;

namespace Sculpture.Tests.Generation
{
    /// <summary>
    /// Code generation from the sample model through its molds: the package's Generate command, run in the example host
    /// into a copy of the sample solution folder (under MONO_IOMAP=all, as .ci/run sets, for the molds' '\' paths).
    /// </summary>
    public class GenerationTests : IDisposable
    {
        /// <summary>
        /// The samples folder is the directory of the sample model located by ModelFileTests.
        /// </summary>
        private static readonly string Samples = Path.GetDirectoryName(Sculpture.Tests.DomainModel.ModelFileTests.SamplePath);

        private readonly string solution = Path.Combine(Path.GetTempPath(), "sculpture-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Every message the generator writes to its output pane ends up in this writer and is
        /// never cleared during a test.
        /// </summary>
        private readonly StringWriter pane = new StringWriter();
        private readonly Shell shell;
        private readonly SculptureModel model;

        public GenerationTests()
        {
            string sampleSolution = Path.Combine(Samples, "NorthwindSolution");
            foreach (string file in Directory.GetFiles(sampleSolution, "*", SearchOption.AllDirectories))
            {
                // The sample path is a prefix of each file path, so the rest, starting with a
                // separator, rebuilds the same relative path under the copy.
                string copy = solution + file.Substring(sampleSolution.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            shell = new Shell(solution, pane);
            shell.LoadPackage(Assembly.Load("Norderio.Sculpture.DslPackage"));
            // The model is opened from the samples folder, while the shell's solution is the copy,
            // so generated files land in the copy and the sample stays untouched.
            model = (SculptureModel)shell.OpenDocument(Path.Combine(Samples, "Northwind.sculpture")).DocData.RootElement;
        }

        public void Dispose()
        {
            Directory.Delete(solution, true);
        }

        private string Generate()
        {
            // Fails the test if the host does not run the command. The return value is the pane's
            // whole text so far.
            Assert.True(shell.RunCommand("GenerateEntitiesCommand"));
            return pane.ToString();
        }

        private string Read(string file)
        {
            return File.ReadAllText(Path.Combine(solution, file));
        }

        [Fact]
        public void Generating_the_sample_writes_each_template_for_its_elements_and_runs_the_post_generate_action()
        {
            string output = Generate();

            string[] expected =
            {
                "Northwind.DataAccess/Mapping.Sculpture.xml", "Northwind.DataAccess/Northwind.sql", "Northwind.DataContracts/DataContractBase.cs",
                "Northwind.Services/ICustomerService.cs", "Northwind.Services/IOrderService.cs", "Northwind.Services/IProductService.cs",
                "Northwind.UI/MainWindow.Designer.cs", "Northwind.UI/MasterPage.Master", "Northwind.UI/app.config",
            };
            string[] entityFiles = { "Forms/{0}Form.Designer.cs", "Forms/{0}Form.cs", "Forms/{0}List.Designer.cs", "Pages/{0}/{0}Form.aspx", "Pages/{0}/{0}List.aspx" };
            // Each entity gets the same five UI files, formatted with its name. For Order,
            // "Pages/{0}/{0}Form.aspx" becomes "Northwind.UI/Pages/Order/OrderForm.aspx".
            expected = expected.Concat(from entity in new[] { "Customer", "Order", "Product" } from file in entityFiles select "Northwind.UI/" + string.Format(file, entity)).ToArray();
            // Only files with no counterpart in the sample solution count as written. Sample files
            // that generation changed, such as project files, are checked separately below.
            string[] written = Directory.GetFiles(solution, "*", SearchOption.AllDirectories).Where(f => !File.Exists(Samples + "/NorthwindSolution" + f.Substring(solution.Length))).Select(f => f.Substring(solution.Length + 1)).ToArray();
            // Ordinal sorting makes the comparison independent of the order in which the file
            // system lists the files.
            Assert.Equal(expected.OrderBy(f => f, StringComparer.Ordinal), written.OrderBy(f => f, StringComparer.Ordinal));
            Assert.Contains("Generation Complete: 23 file(s) generated, 0 error(s)", output);
            Assert.Contains("<asp:Label ID=\"OrderDateLabel\" runat=\"server\" AssociatedControlID=\"OrderDateTextBox\" Text=\"Order Date\" />", Read("Northwind.UI/Pages/Order/OrderForm.aspx"));

            // The DAAB repository's Configuration reads the mapping back from an assembly that embeds it.
            CompilerParameters parameters = new CompilerParameters();
            // The generated mapping file is embedded as a resource in an assembly built from empty
            // source, so the assembly carries nothing but the mapping.
            parameters.EmbeddedResources.Add(Path.Combine(solution, "Northwind.DataAccess/Mapping.Sculpture.xml"));
            Assembly mapped = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, string.Empty).CompiledAssembly;
            // Configuration reads the mapping back from that assembly. The Customer entity's
            // CustomerID member must come back as a primary key of NVarChar(5) with .NET type
            // string.
            Norderio.Sculpture.DAAB.Repository.Member customerId = new Norderio.Sculpture.DAAB.Repository.Configuration().AddAssembly(mapped).Single(e => e.Name == "Customer").Members.Single(m => m.Name == "CustomerID");
            Assert.Equal(new object[] { DatabaseType.NVarChar, 5, true, typeof(string) }, new object[] { customerId.DbType, customerId.DbSize, customerId.IsPrimaryKey, customerId.Type });

            // DAABMold's post-generate action: the mapping file becomes an embedded resource, the connection string goes into the config.
            Assert.Contains("<EmbeddedResource Include=\"Mapping.Sculpture.xml\" />", Read("Northwind.DataAccess/Northwind.DataAccess.csproj"));
            Assert.Contains("<add name=\"Sculpture\" connectionString=\"Server=127.0.0.1;Database=Northwind;User ID=sa\"", Read("Northwind.UI/app.config"));
        }

        [Fact]
        public void The_generated_code_compiles_and_holds_a_member_added_to_the_model()
        {
            // The new member and both of its mold properties are set in one transaction, so
            // generation sees them together.
            using (Transaction transaction = model.Store.TransactionManager.BeginTransaction())
            {
                Member member = new Member(model.Store);
                member.Name = "ShippedDate";
                model.Entities.Single(e => e.Name == "Order").Members.Add(member);
                ModelElementHelper.SetModelElementPropertyValue(model.Molds, member, "MoldBase", "Type", "DateTime");
                ModelElementHelper.SetModelElementPropertyValue(model.Molds, member, "MoldBase", "DBType", "DateTime");
                transaction.Commit();
            }

            Generate();

            // The data contract base, the service contracts and the forms compile together.
            string[] references = { "System.dll", "System.Drawing.dll", "System.Windows.Forms.dll", "System.Runtime.Serialization.dll", "System.ServiceModel.dll" };
            // Compiles the copied sample sources together with the generated ones, so a generated
            // file that does not fit the rest fails here. Warnings are ignored.
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromFile(new CompilerParameters(references), Directory.GetFiles(solution, "*.cs", SearchOption.AllDirectories));
            Assert.Empty(results.Errors.Cast<CompilerError>().Where(e => !e.IsWarning).Select(e => e.ToString()));
            // The added member gets its own text box on the Order form.
            Assert.Contains("this.ShippedDateTextBox.TabIndex = 2;", Read("Northwind.UI/Forms/OrderForm.Designer.cs"));
            // The SQL script puts the new column after OrderDate as a nullable DateTime, ahead of
            // the primary key constraint, with lines joined by "\n".
            Assert.Contains("[OrderDate] DateTime NULL,\n    [ShippedDate] DateTime NULL,\n    CONSTRAINT [PK_Order] PRIMARY KEY ([OrderID])", Read("Northwind.DataAccess/Northwind.sql"));
            // In the service contract the DateTime member becomes nullable DateTime.
            Assert.Contains("public DateTime? ShippedDate", Read("Northwind.Services/IOrderService.cs"));
            // The lookup method takes the key named after OrderID, with its first letter lowered.
            Assert.Contains("Order GetById(int orderID);", Read("Northwind.Services/IOrderService.cs"));
        }

        [Fact]
        public void A_condition_that_says_no_or_OverWrite_false_keeps_the_existing_file()
        {
            // Pre-existing files stand in for user edits and must survive the run.
            Directory.CreateDirectory(Path.Combine(solution, "Northwind.UI/Pages/Order"));
            File.WriteAllText(Path.Combine(solution, "Northwind.UI/Pages/Order/OrderForm.aspx"), "mine");
            File.WriteAllText(Path.Combine(solution, "Northwind.Services/ICustomerService.cs"), "mine");
            // Template objects are not store elements, so OverWrite is changed without a
            // transaction.
            model.Molds.Single(m => m.Name == "WCFMold").Templates.Single(t => t.OutputPattern == "I{0}Service.cs").OverWrite = false;
            using (Transaction transaction = model.Store.TransactionManager.BeginTransaction())
            {
                // Turning off the script flag and removing the only data contract each make a
                // template's condition answer no.
                ModelElementHelper.SetModelElementPropertyValue(model.Molds, model, "SQLServerMold", "GenerateDBScript", "False");
                model.DataContracts.Single().Delete();
                transaction.Commit();
            }

            Generate();

            // The existing Order form is kept, while the Customer form, which was absent, is
            // generated.
            Assert.Equal("mine", Read("Northwind.UI/Pages/Order/OrderForm.aspx"));
            Assert.Contains("Customer Form", Read("Northwind.UI/Pages/Customer/CustomerForm.aspx"));
            // ICustomerService keeps its content because its template no longer overwrites, but
            // IOrderService did not exist and is written.
            Assert.Equal("mine", Read("Northwind.Services/ICustomerService.cs"));
            Assert.Contains("Order", Read("Northwind.Services/IOrderService.cs"));
            Assert.False(File.Exists(Path.Combine(solution, "Northwind.DataAccess/Northwind.sql")));
            // Without data contracts no DataContractBase is generated, and the entities' contracts do without it.
            Assert.False(File.Exists(Path.Combine(solution, "Northwind.DataContracts/DataContractBase.cs")));
            // The service contract may mention neither the base class nor its namespace once there
            // are no data contracts.
            Assert.DoesNotMatch("DataContractBase|using Northwind.DataContracts", Read("Northwind.Services/IOrderService.cs"));
        }

        [Fact]
        public void A_template_error_is_reported_to_the_pane_and_the_run_goes_on()
        {
            // Broken.tt uses an undefined name on its second line, so it fails to compile.
            // Throws.tt compiles but throws while running.
            File.WriteAllText(Path.Combine(solution, "Broken.tt"), "<#@ template language=\"C#\" #>\n<#= Nope #>\n");
            File.WriteAllText(Path.Combine(solution, "Throws.tt"), "<#@ template language=\"C#\" #>\n<# throw new InvalidOperationException(\"boom\"); #>\n");
            Mold mold = model.Molds.Single(m => m.Name == "ASPMold");
            // Both are inserted at index 0 so they run before ASPMold's own templates. Broken.tt
            // runs once per entity, and Throws.tt runs once for the model.
            mold.Templates.Insert(0, new Template { Path = Path.Combine(solution, "Broken.tt"), OutputPattern = "{0}.txt", OutputProject = "UIProject", AppliedTo = ElementType.Entity });
            mold.Templates.Insert(0, new Template { Path = Path.Combine(solution, "Throws.tt"), OutputPattern = "{0}.txt", OutputProject = "UIProject", AppliedTo = ElementType.SculptureModel });

            string output = Generate();

            // Compile errors carry the element in parentheses and the template line and column.
            Assert.Matches(@"Broken\.tt \(Order\)\(2,\d+\): error: .*Nope", output);
            // A runtime exception is reported at position (0,0) with the exception's message.
            Assert.Contains("Throws.tt (Northwind)(0,0): error: boom", output);
            // The error count adds up to three Broken.tt failures, one per entity, plus one from
            // Throws.tt. The 23 files are the same as in a clean run, so the failures stop nothing
            // else.
            Assert.Contains("Generation Complete: 23 file(s) generated, 4 error(s)", output);
            // A failing template writes no output file.
            Assert.Empty(Directory.GetFiles(Path.Combine(solution, "Northwind.UI"), "*.txt"));
        }

        [Fact]
        public void A_missing_mold_a_missing_output_project_and_a_failing_post_action_are_reported_and_the_run_completes()
        {
            string modelFile = Path.Combine(solution, "Northwind.sculpture");
            // The edited copy names a mold that does not exist and points the data access and UI
            // outputs at projects that are not in the solution. The project names are stored as
            // escaped XML inside the file, hence the &gt; and &lt;.
            File.WriteAllText(modelFile, File.ReadAllText(Path.Combine(Samples, "Northwind.sculpture")).Replace("MoldBase;", "MoldBase;NoSuchMold;").Replace("&gt;Northwind.DataAccess&lt;", "&gt;NoSuchProject&lt;").Replace("&gt;Northwind.UI&lt;", "&gt;NoSuchUI&lt;"));
            // The diagram is copied beside the edited model so the document opens with its
            // diagram.
            File.Copy(Path.Combine(Samples, "Northwind.sculpture.diagram"), modelFile + ".diagram");
            shell.OpenDocument(modelFile);

            string output = Generate();

            Assert.Contains("Warning: The mold 'NoSuchMold' named in MoldReferences is not found", output);
            // A missing output project is an error for the template that targets it, naming both
            // the project and the setting that holds it.
            Assert.Contains("Templates/Mapping.tt (Northwind)(0,0): error: The output project 'NoSuchProject' (DAProject) is not in the solution.", output);
            // The UI templates' output conditions look in the output project, so the missing project is found first.
            Assert.Contains("Templates/EntityForm.tt (Customer)(0,0): error: The output project 'NoSuchUI' (UIProject) is not in the solution.", output);
            Assert.Contains("DAABMold.PostGeneration: error: Object reference not set", output);
            // The run still ends with its summary line despite all of these failures.
            Assert.Contains("Generation Complete: 4 file(s) generated, 20 error(s)", output);
        }
    }
}
