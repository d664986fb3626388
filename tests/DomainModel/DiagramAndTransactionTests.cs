using System.Linq;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Norderio.Sculpture;
using Xunit;

namespace Sculpture.Tests.DomainModel
{
    /// <summary>
    /// The diagram rules of the Sculpture domain model, on the store the designer runs on.
    /// </summary>
    public class DiagramAndTransactionTests
    {
        private static Entity AddEntity(SculptureModel model, string name)
        {
            Entity entity = new Entity(model.Store);
            entity.Name = name;
            model.Entities.Add(entity);
            return entity;
        }

        [Fact]
        public void WithTheDiagramRulesOnNewElementsGetShapesAndDeletedOnesLoseThem()
        {
            Store store = DomainModelTests.NewStore();
            SculptureDomainModel.EnableDiagramRules(store);
            SculptureModel model;
            SculptureDiagram diagram;
            using (Transaction t = store.TransactionManager.BeginTransaction("Diagram"))
            {
                model = new SculptureModel(store);
                model.Name = "Northwind";
                diagram = new SculptureDiagram(store);
                new PresentationViewsSubject(model, diagram);
                t.Commit();
            }

            Entity customer, order;
            using (Transaction t = store.TransactionManager.BeginTransaction("Add"))
            {
                customer = AddEntity(model, "Customer");
                order = AddEntity(model, "Order");
                new Association(customer, order);
                t.Commit();
            }

            EntityShape customerShape = (EntityShape)PresentationViewsSubject.GetPresentation(customer).Single();
            EntityShape orderShape = (EntityShape)PresentationViewsSubject.GetPresentation(order).Single();
            AssociationConnector connector = diagram.NestedChildShapes.OfType<AssociationConnector>().Single();
            Assert.Equal(new ShapeElement[] { customerShape, orderShape, connector }, diagram.NestedChildShapes.ToArray());
            Assert.Same(customerShape, connector.FromShape);
            Assert.Same(orderShape, connector.ToShape);

            using (Transaction t = store.TransactionManager.BeginTransaction("Delete"))
            {
                order.Delete();
                t.Commit();
            }

            Assert.True(orderShape.IsDeleted);
            Assert.True(connector.IsDeleted);
            Assert.Equal(new ShapeElement[] { customerShape }, diagram.NestedChildShapes.ToArray());
        }
    }
}
