/*
 * Tests that load the built molds into an in-memory model and exercise what they add. NewModel
 * builds a store whose service provider offers only a DTE, adds a model whose MoldReferences name
 * the molds, and has MoldLoader load them. GoodModel fills that model with settings, entities, a
 * data contract and a service that pass validation. Set and Get read and write mold properties
 * through ModelElementHelper, using the Molds of the first SculptureModel in the store. Errors
 * runs menu validation over the whole partition and returns only the error texts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using EnvDTE;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;
using Norderio.Sculpture;
using Norderio.Sculpture.CommonHelpers;
using Norderio.Sculpture.MoldInterfaces;
using Norderio.Sculpture.SerializableTypes;
using VisualStudioHost;
using Xunit;

namespace Sculpture.Tests.Molds
{
    /// <summary>
    /// The molds of the build, loaded into a model through its MoldReferences, doing their jobs on it.
    /// </summary>
    public class MoldTests
    {
        /// <summary>
        /// The store's service provider answers only for DTE, so molds asking for anything else get
        /// null.
        /// </summary>
        private class Services : IServiceProvider
        {
            /// <summary>
            /// The DTE is backed by a host that discards all output.
            /// </summary>
            private DTE dte = Automation.Of<DTE>(new HostDte(null, TextWriter.Null));

            public object GetService(Type serviceType)
            {
                return serviceType == typeof(DTE) ? dte : null;
            }
        }

        /// <summary>
        /// A model naming every mold but MoldBase, which comes in as their base mold.
        /// </summary>
        private static SculptureModel NewModel()
        {
            Store store = new Store(new Services());
            // The core design surface model is loaded beside the domain model, which needs its
            // diagram types.
            store.LoadDomainModels(typeof(CoreDesignSurfaceDomainModel), typeof(SculptureDomainModel));
            SculptureModel model;
            using (Transaction t = store.TransactionManager.BeginTransaction())
            {
                model = new SculptureModel(store);
                model.Name = "Shop";
                model.MoldReferences = "CSLAMold;DAABMold;LINQMold;ASPMold;WinFormMold;SQLServerMold;UIMold;WCFMold;WebServiceMold";
                t.Commit();
            }
            // The model path given to the loader is a file name in the test's base directory. The
            // SerializationResult it fills is never checked.
            MoldLoader.LoadMolds(model, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Shop.sculpture"), new SerializationResult());
            return model;
        }

        /// <summary>
        /// A model every validator accepts: three entities (Order's parent is Customer), a data contract
        /// with three members, a service with an operation, and the model settings the molds require.
        /// </summary>
        private static SculptureModel GoodModel()
        {
            SculptureModel model = NewModel();
            Store store = model.Store;
            using (Transaction t = store.TransactionManager.BeginTransaction())
            {
                // Each of the seven areas gets a namespace and a project, for example "Shop.DA"
                // for both DANamespace and DAProject.
                foreach (string area in new string[] { "BE", "DA", "DC", "SC", "SI", "UI", "FC" })
                {
                    Set(model, area + "Namespace", "Shop." + area);
                    Set(model, area + "Project", "Shop." + area);
                }
                Set(model, "ConnectionString", "Server=localhost");
                Set(model, "HostProject", "Shop.Host");
                Set(model, "XMLNamespace", "urn:shop");
                foreach (string name in new string[] { "Customer", "Order", "Product" })
                {
                    // The entity is added to the model before it is named, so monitors that react
                    // to the name see an element already in the model.
                    Entity entity = new Entity(store);
                    model.Entities.Add(entity);
                    entity.Name = name;
                    Member member = new Member(store);
                    entity.Members.Add(member);
                    member.Name = name + "ID";
                }
                // Set opens a nested transaction inside t, so its change is committed only when t
                // commits.
                Set(Find(store, "Order"), "ParentEntity", "Customer");
                DataContract contract = new DataContract(store);
                model.DataContracts.Add(contract);
                contract.Name = "CustomerContract";
                foreach (string name in new string[] { "Id", "Name", "Email" })
                {
                    DataMember member = new DataMember(store);
                    contract.DataMembers.Add(member);
                    member.Name = name;
                }
                Service service = new Service(store);
                model.Services.Add(service);
                service.Name = "CustomerService";
                foreach (string setting in new string[] { "ConcurrencyMode", "InstanceContextMode", "ProtectionLevel", "SessionMode", "EndPointName", "EndPointBindingType" })
                    Set(service, setting, "Single");
                Operation operation = new Operation(store);
                service.Operations.Add(operation);
                operation.Name = "GetCustomer";
                Set(operation, "ProtectionLevel", "None");
                t.Commit();
            }
            return model;
        }

        private static ModelElement Find(Store store, string name)
        {
            // Returns the first element of any kind with that name, so test names must be unique
            // across element kinds. First throws when no element matches.
            return store.ElementDirectory.AllElements.First(e => e is ExtendibleElement && ((ExtendibleElement)e).Name == name);
        }

        private static string Get(ModelElement element, string property)
        {
            // Indexing [0] throws if the store holds no SculptureModel.
            return ModelElementHelper.GetModelElementPropertyValue(element.Store.ElementDirectory.FindElements<SculptureModel>()[0].Molds, element, "MoldBase", property);
        }

        /// <summary>
        /// Sets a property of whichever mold declares it for the element's type.
        /// </summary>
        private static void Set(ModelElement element, string property, string value)
        {
            using (Transaction t = element.Store.TransactionManager.BeginTransaction())
            {
                ModelElementHelper.SetModelElementPropertyValue(element.Store.ElementDirectory.FindElements<SculptureModel>()[0].Molds, element, "MoldBase", property, value);
                t.Commit();
            }
        }

        private static List<string> Errors(SculptureModel model)
        {
            ValidationController controller = new ValidationController();
            // Only rules of the Menu category run, over every element in the default partition.
            controller.Validate(model.Store.DefaultPartition, ValidationCategories.Menu);
            return controller.ErrorMessages.Select(m => m.Description).ToList();
        }

        [Fact]
        public void LoadingTheModelLoadsItsMoldsAndRegistersTheirPlugIns()
        {
            SculptureModel model = NewModel();

            // The nine referenced molds plus MoldBase make ten, listed in sorted order.
            Assert.Equal(new string[] { "ASPMold", "CSLAMold", "DAABMold", "LINQMold", "MoldBase", "SQLServerMold", "UIMold", "WCFMold", "WebServiceMold", "WinFormMold" }, model.Molds.Select(m => m.Name).OrderBy(n => n));
            foreach (Mold mold in model.Molds)
            {
                // Each mold is loaded from an assembly named after it, in its own folder under
                // MoldsFolder, and each of its properties points back to it.
                Assert.Equal(mold.Name, mold.Assembly.GetName().Name);
                Assert.Equal(Path.Combine(MoldLoader.MoldsFolder, mold.Name), mold.Path);
                Assert.All(mold.Properties, p => Assert.Same(mold, p.Mold));
            }
            // Molds may register several validators for one element type. Four are registered for
            // entities.
            Assert.Equal(4, ((System.Collections.IList)model.Validators[ElementType.Entity]).Count);
            // Three monitors from the molds watch member property changes.
            Assert.Equal(new string[] { "MemberDBTypeMonitor", "MemberNameMonitor", "MemberNetTypeMonitor" }, ((System.Collections.IEnumerable)model.PropertyChangeInterfaces[ElementType.Member]).Cast<object>().Select(m => m.GetType().Name).OrderBy(n => n));
            Assert.Equal("PostGeneration", model.PostGenerateActions.Single().GetType().Name);
            Assert.Equal(new string[] { "EntitiesLocatorCommand", "MenuManagerCommand", "OrderCommand" }, model.ToolBarCommandSets.Select(c => c.GetType().Name).OrderBy(n => n));
            // Five selection monitor types are registered.
            Assert.Equal(5, model.SelectionMonitorTypes.Count);
        }

        [Fact]
        public void ValidatorsAreSilentOnAGoodModel()
        {
            Assert.Empty(Errors(GoodModel()));
        }

        [Theory]
        [InlineData("Order", "ParentEntity", "Invoice", "Invalid Parent Entity for 'Order' Entity")]
        [InlineData("CustomerService", "ServiceContract", "CustomerService", "Service Contract can not be the same name as Service.")]
        [InlineData("Email", "Order", "1", "Two Members with the same Order.")]
        [InlineData("CustomerContract", "XMLNamespace", "shop", "The 'XML Namespace' property is incorrect.")]
        public void ValidatorsOfEachMoldReportABadModel(string elementName, string property, string value, string error)
        {
            SculptureModel model = GoodModel();
            // Set commits the bad value in its own transaction before validation runs.
            Set(Find(model.Store, elementName), property, value);

            Assert.Contains(error, Errors(model));
        }

        [Fact]
        public void MonitorsFillPropertiesWhenElementsAreNamed()
        {
            SculptureModel model = GoodModel();
            Store store = model.Store;

            Assert.Equal("urn:shop", Get(Find(store, "CustomerContract"), "XMLNamespace"));
            // Members get Order values in the order they were added to the contract.
            Assert.Equal(new string[] { "1", "2", "3" }, new string[] { "Id", "Name", "Email" }.Select(n => Get(Find(store, n), "Order")));
            // The display name splits the member name "CustomerID" into "Customer ID".
            Assert.Equal("Customer ID", Get(Find(store, "CustomerID"), "DisplayName"));
            // The entity's DisplayMember and ListName are filled from its only member and from its
            // name with "List" appended.
            Assert.Equal("CustomerID", Get(Find(store, "Customer"), "DisplayMember"));
            Assert.Equal("CustomerList", Get(Find(store, "Customer"), "ListName"));
            Assert.Equal("GetCustomer", Get(Find(store, "GetCustomer"), "Action"));

            // A renamed data contract is renamed where types and translator mappings name it; a
            // renamed operation's Action follows while it mirrors the name.
            DataMember email = (DataMember)Find(store, "Email");
            // Email's type now names the contract, so renaming the contract must reach this value.
            Set(email, "Type", "CustomerContract");
            EntityDataContractTranslator translator;
            using (Transaction t = store.TransactionManager.BeginTransaction())
            {
                // The translator link is created in its own transaction before its MappingMembers
                // are set, so Set can find it in the store.
                translator = new EntityDataContractTranslator((DataContract)Find(store, "CustomerContract"), (Entity)Find(store, "Customer"));
                t.Commit();
            }
            // Mappings take the form "Entity.Member=Contract.Member".
            Set(translator, "MappingMembers", "Customer.CustomerID=CustomerContract.Id");
            using (Transaction t = store.TransactionManager.BeginTransaction())
            {
                ((DataContract)Find(store, "CustomerContract")).Name = "Client";
                ((Operation)Find(store, "GetCustomer")).Name = "FindCustomer";
                t.Commit();
            }
            // Action followed the rename because it still equalled the operation's old name.
            Assert.Equal("FindCustomer", Get(Find(store, "FindCustomer"), "Action"));
            Assert.Equal("Client", Get(email, "Type"));
            Assert.Equal("Customer.CustomerID=Client.Id", Get(translator, "MappingMembers"));
        }

        [Fact]
        public void AMoldPropertySetForTheFirstTimeReachesTheMonitors()
        {
            // Naming the member stored its DisplayName and UIOrder; its Type is set for the first time.
            Member member = (Member)Find(GoodModel().Store, "CustomerID");
            // Changing Type to "long" makes the monitors fill the database type "BigInt" and the
            // size "8".
            Set(member, "Type", "long");

            Assert.Equal("BigInt", Get(member, "DBType"));
            Assert.Equal("8", Get(member, "DBSize"));
        }

        [Fact]
        public void AMoldPropertyFallsBackToItsDefaultAndIsSavedIntoExternProps()
        {
            SculptureModel model = GoodModel();
            Entity customer = (Entity)Find(model.Store, "Customer");
            // DynamicPropertyCollection exposes mold properties as PropertyDescriptors, one of
            // them being IsManagedEntity.
            PropertyDescriptor isManaged = TypeDescriptor.GetProperties(new DynamicPropertyCollection(customer))["IsManagedEntity"];

            // Before anything is stored, the property reads its default "True", both through the
            // descriptor and through the mold's helper.
            Assert.Equal("True", isManaged.GetValue(customer));
            Assert.Equal("True", ASPMold.Helpers.MoldHelper.GetPropertyValue(customer, "IsManagedEntity"));
            // A bool written through the descriptor reads back as the string "False" and is stored
            // in ExternProps under MoldBase.
            isManaged.SetValue(customer, false);

            Assert.Equal("False", ASPMold.Helpers.MoldHelper.GetPropertyValue(customer, "IsManagedEntity"));
            ExternalProperties saved = (ExternalProperties)SerializationHelper.Deserialize(customer.ExternProps, typeof(ExternalProperties));
            Assert.Contains(saved.Properties, p => p.Name == "IsManagedEntity" && p.MoldName == "MoldBase" && p.Value == "False");
        }

        [Theory]
        [InlineData("ASPMold", "EntityFormCondition", "Customer", true)]
        [InlineData("ASPMold", "EntityListCondition", "Order", false)]
        [InlineData("ASPMold", "MasterPageCondition", "Shop", true)]
        [InlineData("WinFormMold", "EntityFormCondition", "Order", false)]
        [InlineData("WinFormMold", "EntityListCondition", "Customer", true)]
        [InlineData("WinFormMold", "MainWindowCondition", "Shop", true)]
        [InlineData("WinFormMold", "ManagedEntity", "Order", false)]
        [InlineData("WCFMold", "ManagedEntity", "Customer", true)]
        [InlineData("WCFMold", "DataContractBaseCondition", "Shop", true)]
        [InlineData("SQLServerMold", "GenerateDBScript", "Shop", false)]
        public void EachOutputConditionAnswersForAnElement(string moldName, string condition, string elementName, bool expected)
        {
            SculptureModel model = GoodModel();
            // Every row shares this setup: UI overwriting is on and Order is not a managed entity,
            // which is why conditions asked about Order answer false.
            Set(model, "OverwriteUI", "True");
            Set(Find(model.Store, "Order"), "IsManagedEntity", "False");

            // The condition is looked up by name in the given mold and asked whether it may
            // generate for the named element.
            Assert.Equal(expected, model.GetOutputCondition(model.Molds.Find(m => m.Name == moldName), condition).CanGenerate(Find(model.Store, elementName)));
        }
    }
}
