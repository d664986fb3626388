/*
 * Builds a small Sculpture model in a fresh store, then checks four things through the generated
 * API: cascading deletes, the links a copy closure follows, the property changes that reach
 * registered monitors, and the errors that menu validation reports. Every test calls NewStore and
 * then BuildModel, so it works on its own store. That store holds Customer (Id, Name) linked to
 * Order (Id), and a service with GetOrders and PlaceOrder. Store changes run in committed
 * transactions before asserting, and the two nested helpers are registered on the model to observe
 * notifications and log errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;
using Norderio.Sculpture;
using Norderio.Sculpture.MoldInterfaces;
using Norderio.Sculpture.SerializableTypes;
using Xunit;

namespace Sculpture.Tests.DomainModel
{
    /// <summary>
    /// The Sculpture domain model (Norderio.Sculpture) through its generated API, in a store loaded with SculptureDomainModel.
    /// </summary>
    public class DomainModelTests
    {
        /// <summary>
        /// Records each change as "Name.Property: old -&gt; new" so a test can compare the sequence
        /// as strings; the cast to Entity throws for any other element.
        /// </summary>
        private class RecordingMonitor : IPropertyMonitor
        {
            public List<string> Calls = new List<string>();

            public ElementType NotifyOn
            {
                get { return ElementType.Entity; }
            }

            public void PropertyChanged(ModelElement element, string propertyName, string oldValue, string newValue)
            {
                // Name is read after the change, so renaming Order gives "SalesOrder.Name: Order
                // -> SalesOrder".
                Calls.Add(string.Format("{0}.{1}: {2} -> {3}", ((Entity)element).Name, propertyName, oldValue, newValue));
            }
        }

        /// <summary>
        /// Logs one NoReturnType error for every operation it receives, whatever it holds, and
        /// passes the operation along so the message can be found by element.
        /// </summary>
        private class OperationValidator : IModelElementValidator
        {
            public ElementType ValidateOn
            {
                get { return ElementType.Operation; }
            }

            public void Validate(ModelElement element, ValidationContext context)
            {
                context.LogError("No return type: " + ((Operation)element).Name, "NoReturnType", element);
            }
        }

        /// <summary>
        /// Each call returns an independent store with both domain models loaded, so tests share no
        /// elements.
        /// </summary>
        internal static Store NewStore()
        {
            Store store = new Store((IServiceProvider)null);
            store.LoadDomainModels(typeof(CoreDesignSurfaceDomainModel), typeof(SculptureDomainModel));
            return store;
        }

        /// <summary>
        /// Northwind-like model: Customer (Id, Name) -> Order (Id), a service with two operations.
        /// </summary>
        private static SculptureModel BuildModel(Store store)
        {
            // Everything is created in one transaction and committed before the model is returned.
            using (Transaction t = store.TransactionManager.BeginTransaction("Build"))
            {
                SculptureModel model = new SculptureModel(store);
                model.Name = "Northwind";
                Entity customer = AddEntity(model, "Customer", "Id", "Name");
                Entity order = AddEntity(model, "Order", "Id");
                // The delete test expects this association to be removed along with Customer.
                new Association(customer, order).Name = "CustomerOrders";
                Service service = new Service(store);
                service.Name = "OrderService";
                model.Services.Add(service);
                foreach (string name in new string[] { "GetOrders", "PlaceOrder" })
                {
                    Operation operation = new Operation(store);
                    operation.Name = name;
                    service.Operations.Add(operation);
                }
                t.Commit();
                return model;
            }
        }

        /// <summary>
        /// Runs inside the caller's transaction; members are added in order, so Customer's
        /// Members[1] is Name, which the validation test blanks.
        /// </summary>
        private static Entity AddEntity(SculptureModel model, string name, params string[] members)
        {
            Entity entity = new Entity(model.Store);
            entity.Name = name;
            model.Entities.Add(entity);
            foreach (string memberName in members)
            {
                Member member = new Member(model.Store);
                member.Name = memberName;
                entity.Members.Add(member);
            }
            return entity;
        }

        [Fact]
        public void DeletingAnEntityDeletesItsMembersAndAssociations()
        {
            Store store = NewStore();
            SculptureModel model = BuildModel(store);
            Entity customer = model.Entities[0];
            Entity order = model.Entities[1];
            // Taken before the delete so the members can still be checked afterwards.
            Member[] members = customer.Members.ToArray();

            using (Transaction t = store.TransactionManager.BeginTransaction("Delete"))
            {
                customer.Delete();
                t.Commit();
            }

            Assert.True(customer.IsDeleted);
            Assert.All(members, m => Assert.True(m.IsDeleted));
            Assert.Empty(order.SourceEntities);
            Assert.Empty(store.ElementDirectory.FindElements<Association>());
            // Order stays as the only entity with its single member, so the cascade stays within
            // the deleted entity's own members and links.
            Assert.Equal(new[] { order }, model.Entities.ToArray());
            Assert.Single(order.Members);
        }

        [Fact]
        public void CopyingAnEntityTakesItsMembersAndCustomMethods()
        {
            Store store = NewStore();
            SculptureModel model = BuildModel(store);
            Entity customer = model.Entities[0];
            using (Transaction t = store.TransactionManager.BeginTransaction("Method"))
            {
                customer.CustomMethods.Add(new CustomMethod(store));
                t.Commit();
            }
            IElementVisitorFilter copy = new SculptureCopyClosure();
            DomainRoleInfo entityRole = store.DomainDataDirectory.FindDomainRole(EntityHasMembers.EntityDomainRoleId);
            DomainRoleInfo methodsEntityRole = store.DomainDataDirectory.FindDomainRole(EntityHasCustomMethods.EntityDomainRoleId);
            // Two members plus one custom method give three links.
            ElementLink[] links = EntityHasMembers.GetLinksToMembers(customer).Cast<ElementLink>().Concat(EntityHasCustomMethods.GetLinksToCustomMethods(customer)).ToArray();

            Assert.Equal(3, links.Length);
            foreach (ElementLink link in links)
            {
                // For each link the filter must visit both the link and its element at index 1,
                // the member or method, so both go into a copy; the walker argument is passed as
                // null.
                DomainRoleInfo sourceRole = link is EntityHasMembers ? entityRole : methodsEntityRole;
                Assert.Equal(VisitorFilterResult.Yes, copy.ShouldVisitRelationship(null, customer, sourceRole, sourceRole.DomainRelationship, link));
                Assert.Equal(VisitorFilterResult.Yes, copy.ShouldVisitRolePlayer(null, customer, link, sourceRole.OppositeDomainRole, link.LinkedElements[1]));
            }
        }

        [Fact]
        public void RenamingAnElementOrChangingItsMoldPropertiesReachesTheRegisteredMonitors()
        {
            Store store = NewStore();
            SculptureModel model = BuildModel(store);
            RecordingMonitor monitor = new RecordingMonitor();
            // Only entity monitors are registered, so renaming the service produces no call.
            model.PropertyChangeInterfaces[ElementType.Entity] = new List<IPropertyMonitor> { monitor };
            Entity order = model.Entities[1];

            using (Transaction t = store.TransactionManager.BeginTransaction("Edit"))
            {
                order.Name = "SalesOrder";
                // Old value is empty the first time, giving "SalesOrder.ListName:  ->
                // SalesOrderList", then SalesOrderList on the second set.
                order.ExternProps = ExternProps("ListName", "SalesOrderList");
                order.ExternProps = ExternProps("ListName", "Orders");
                model.Services[0].Name = "SalesService";
                t.Commit();
            }

            Assert.Equal(new[]
            {
                "SalesOrder.Name: Order -> SalesOrder",
                "SalesOrder.ListName:  -> SalesOrderList",
                "SalesOrder.ListName: SalesOrderList -> Orders"
            }, monitor.Calls.ToArray());
        }

        /// <summary>
        /// Serializes a set with one property in category CSLAMold into the string form ExternProps
        /// holds.
        /// </summary>
        private static string ExternProps(string name, string value)
        {
            ExternalProperties properties = new ExternalProperties();
            properties.Properties.Add(new ExternalProperty(name, "CSLAMold", value));
            return Norderio.Sculpture.CommonHelpers.SerializationHelper.Serialize(properties);
        }

        [Fact]
        public void MenuValidationRunsTheRegisteredValidatorsAndTheNameCheck()
        {
            Store store = NewStore();
            SculptureModel model = BuildModel(store);
            model.Validators[ElementType.Operation] = new List<IModelElementValidator> { new OperationValidator() };
            using (Transaction t = store.TransactionManager.BeginTransaction("Unname"))
            {
                // The blank name triggers the built-in check, whose text quotes the empty name.
                model.Entities[0].Members[1].Name = "";
                t.Commit();
            }

            // False because errors were logged; descriptions are sorted so the comparison does not
            // depend on element order in the store.
            ValidationController controller = new ValidationController();
            Assert.False(controller.Validate(store.DefaultPartition, ValidationCategories.Menu));

            Assert.Equal(new[]
            {
                "No return type: GetOrders",
                "No return type: PlaceOrder",
                "The Norderio.Sculpture.Member '' Name property is not set."
            }, controller.ErrorMessages.Select(m => m.Description).OrderBy(s => s).ToArray());
            // The element passed to LogError is kept, so the first operation can be found in
            // Elements.
            Assert.Contains(controller.ErrorMessages, m => m.Code == "NoReturnType" && m.Elements.Contains(model.Services[0].Operations[0]));
        }
    }
}
