#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace Norderio.Sculpture
{
	#region SculptureDiagram

	/// <summary>
	/// DSL diagram for graphical view of the Sculpture model element.
	/// Diagram is the representation of the diagram element.
	/// </summary>
	[DomainObjectId("285437c5-f531-4cec-94fe-43996ceb2957")]
	[DisplayNameResource("Norderio.Sculpture.SculptureDiagram.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DescriptionResource("Norderio.Sculpture.SculptureDiagram.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	public partial class SculptureDiagram : Diagram
	{
		/// <summary>
		/// SculptureDiagram domain class Id.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid("285437c5-f531-4cec-94fe-43996ceb2957");

		/// <summary>
		/// Shared by every diagram instance: the style set is built once, on the first read of
		/// ClassStyleSet, and reused after that.
		/// </summary>
		private static StyleSet classStyleSet;
		/// <summary>
		/// Shared by every diagram instance: the field list is built once, on the first read of
		/// ShapeFields, and reused after that.
		/// </summary>
		private static IList<ShapeField> shapeFields;

		#region Constructors

		/// <summary>
		/// SculptureDiagram
		/// </summary>
		/// <param name="store">Store in which this element is to be created.</param>
		/// <param name="propertyAssignments">Array of domain property assignments to be applied at creation time.</param>
		public SculptureDiagram(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null) ? store.DefaultPartition : null, propertyAssignments)
		{ }

		/// <summary>
		/// SculptureDiagram
		/// </summary>
		/// <param name="partition">Partition in which this element is to be created.</param>
		/// <param name="propertyAssignments">Array of domain property assignments to be applied at creation time.</param>
		public SculptureDiagram(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{ }

		#endregion
		
		#region Style set overrides

		/// <summary>
		/// Gets the style set for the diagram.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				if (classStyleSet == null)
				{
					classStyleSet = CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}

		#endregion

		#region ShapeFields overrides
		/// <summary>
		/// Gets the new diagram fields collection for this diagram
		/// </summary>
		public override IList<ShapeField> ShapeFields
		{
			get
			{
				if (shapeFields == null)
				{
					shapeFields = base.CreateShapeFields();
				}
				return shapeFields;
			}
		}

		#endregion

		#region Misc overrides

		/// <summary>
		/// Gets the toolbox item filter attributes used to specify what toolbox items the diagram supports.
		/// </summary>
		public override global::System.Collections.ICollection TargetToolboxItemFilterAttributes
		{
			get
			{
				return toolboxFilters;
			}
		}

		/// <summary>
		/// Indicates whether the shape for a newly-created child element should be automatically sized and placed and whether existing child shapes should be rearranged.
		/// This property always returns true.
		/// </summary>
		public override bool ShouldAutoPlaceChildShapes
		{
			get
			{
				return true;
			}
		}

		private bool subscribedCompartmentItemsEvents;

		/// <summary>
		/// Subscribe Compartment Items Events to sync propertyDescriptors when user request undo or redo command
		/// </summary>
		public void SubscribeCompartmentItemsEvents()
		{
			// The flag stops the same handlers being registered twice. If Store is null, nothing
			// is registered and the flag stays false, so a later call can try again.
			if (!subscribedCompartmentItemsEvents)
			{
				if (Store != null)
				{
					subscribedCompartmentItemsEvents = true;
					Store.EventManagerDirectory.ElementAdded.Add(new EventHandler<ElementAddedEventArgs>(CompartmentItemAdded));
					Store.EventManagerDirectory.ElementDeleted.Add(new EventHandler<ElementDeletedEventArgs>(CompartmentItemDeleted));
					Store.EventManagerDirectory.ElementPropertyChanged.Add(new EventHandler<ElementPropertyChangedEventArgs>(CompartmentItemPropertyChanged));
					Store.EventManagerDirectory.RolePlayerChanged.Add(new EventHandler<RolePlayerChangedEventArgs>(CompartmentItemRolePlayerChanged));
					Store.EventManagerDirectory.RolePlayerOrderChanged.Add(new EventHandler<RolePlayerOrderChangedEventArgs>(CompartmentItemRolePlayerOrderChanged));
				}
			}
		}

		/// <summary>
		/// Unsubscribe Compartment Items Events
		/// </summary>
		public void UnsubscribeCompartmentItemsEvents()
		{
			if (subscribedCompartmentItemsEvents)
			{
				// Removing with a new delegate works because delegates compare equal when they
				// have the same target and method. This removes the handlers that were added in
				// SubscribeCompartmentItemsEvents.
				Store.EventManagerDirectory.ElementAdded.Remove(new EventHandler<ElementAddedEventArgs>(CompartmentItemAdded));
				Store.EventManagerDirectory.ElementDeleted.Remove(new EventHandler<ElementDeletedEventArgs>(CompartmentItemDeleted));
				Store.EventManagerDirectory.ElementPropertyChanged.Remove(new EventHandler<ElementPropertyChangedEventArgs>(CompartmentItemPropertyChanged));
				Store.EventManagerDirectory.RolePlayerChanged.Remove(new EventHandler<RolePlayerChangedEventArgs>(CompartmentItemRolePlayerChanged));
				Store.EventManagerDirectory.RolePlayerOrderChanged.Remove(new EventHandler<RolePlayerOrderChangedEventArgs>(CompartmentItemRolePlayerOrderChanged));
				subscribedCompartmentItemsEvents = false;
			}
		}

		/// <summary>
		/// CompartmentItemAdded
		/// </summary>
		/// <param name="sender">object sender</param>
		/// <param name="e">ElementAddedEventArgs e</param>
		private void CompartmentItemAdded(object sender, ElementAddedEventArgs e)
		{
			// Forwards store events to the compartment-item rules, so compartment items are kept
			// in step on undo and redo.
			CompartmentItemAddRule.ElementAdded(e, true);
		}

		/// <summary>
		/// CompartmentItemDeleted
		/// </summary>
		/// <param name="sender">object sender</param>
		/// <param name="e">ElementDeletedEventArgs e</param>
		private void CompartmentItemDeleted(object sender, ElementDeletedEventArgs e)
		{
			CompartmentItemDeleteRule.ElementDeleted(e, true);
		}

		/// <summary>
		/// CompartmentItemPropertyChanged
		/// </summary>
		/// <param name="sender">object sender</param>
		/// <param name="e">Element Property Changed</param>
		private void CompartmentItemPropertyChanged(object sender, ElementPropertyChangedEventArgs e)
		{
			CompartmentItemChangeRule.ElementPropertyChanged(e, true);
		}

		/// <summary>
		/// RolePlayer Changed
		/// </summary>
		/// <param name="sender">object sender</param>
		/// <param name="e">RolePlayerChangedEventArgs e</param>
		private void CompartmentItemRolePlayerChanged(object sender, RolePlayerChangedEventArgs e)
		{
			CompartmentItemRolePlayerChangeRule.RolePlayerChanged(e, true);
		}

		/// <summary>
		/// RolePlayer Position Changed
		/// </summary>
		/// <param name="sender">object sender</param>
		/// <param name="e">RolePlayerOrderChangedEventArgs e</param>
		private void CompartmentItemRolePlayerOrderChanged(object sender, RolePlayerOrderChangedEventArgs e)
		{
			CompartmentItemRolePlayerPositionChangeRule.RolePlayerPositionChanged(e, true);
		}

		#endregion
		#region Methods

		/// <summary>
		/// Determines whether a shape should be added for the given element.
		/// </summary>
		/// <param name="element">The element to test.</param>
		/// <returns>True if a shape should be added; otherwise false.</returns>
		protected override bool ShouldAddShapeForElement(ModelElement element)
		{
			return true;
		}

		/// <summary>
		/// OnChildConfiguring
		/// </summary>
		/// <param name="child">Shape which is going to parent</param>
		/// <param name="createdDuringViewFixup">True if in view fixup</param>
		protected override void OnChildConfiguring(ShapeElement child, bool createdDuringViewFixup)
		{
			// Only binary connectors get special handling. Every other child goes through the base
			// configuration unchanged.
			BinaryLinkShape connector = child as BinaryLinkShape;
			if (connector == null)
			{
				base.OnChildConfiguring(child, createdDuringViewFixup);
				return;
			}
			NodeShape source;
			NodeShape target;
			// A connector is attached to the shapes of both ends of its link on this diagram. The
			// base configuration is not called for connectors.
			GetSourceAndTargetForConnector(connector, out source, out target);
			// The check runs only in debug builds. In release builds Connect is reached even when
			// an end shape was not found.
			Debug.Assert(source != null && target != null, "Unable to find source and target shapes for connector.");
			connector.Connect(source, target);
			
		}

		/// <summary>
		/// Gets the source and target shapes for a connector.
		/// </summary>
		/// <param name="connector">The connector for which to get the source and target shapes.</param>
		/// <param name="sourceShape">The source shape.</param>
		/// <param name="targetShape">The target shape.</param>
		internal void GetSourceAndTargetForConnector(BinaryLinkShape connector, out NodeShape sourceShape, out NodeShape targetShape)
		{
			// Both ends always come from GetEndShapesForConnector, so either can be null under the
			// same conditions that method has.
			sourceShape = null;
			targetShape = null;
			if (sourceShape == null || targetShape == null)
			{
				NodeShape[] endShapes = GetEndShapesForConnector(connector);
				if (sourceShape == null)
				{
					sourceShape = endShapes[0];
				}
				if (targetShape == null)
				{
					targetShape = endShapes[1];
				}
			}
		}

		/// <summary>
		/// Always returns a two-slot array: slot 0 holds the shape for the first linked element and
		/// slot 1 the shape for the second. A slot stays null if the connector's element is not an
		/// ElementLink, if the link does not have exactly two linked elements, or if that element
		/// has no NodeShape on this diagram.
		/// </summary>
		private NodeShape[] GetEndShapesForConnector(BinaryLinkShape connector)
		{
			ElementLink link = connector.ModelElement as ElementLink;
			NodeShape fromShape = null;
			NodeShape toShape = null;

			if (link != null)
			{
				ReadOnlyCollection<ModelElement> relatedElements = link.LinkedElements;
				if (relatedElements.Count == 2)
				{
					Diagram diagram = this.Diagram;
					
					// An element can be shown on several diagrams, so only a shape whose Diagram
					// is this one is accepted. The first match wins.
					LinkedElementCollection<PresentationElement> pe = PresentationViewsSubject.GetPresentation(relatedElements[0]);
					foreach (PresentationElement presentationElement in pe)
					{
						NodeShape shape = presentationElement as NodeShape;
						if (shape != null)
						{
							if (shape.Diagram == diagram)
							{
								fromShape = shape;
								break;
							}
						}
					}
					pe = PresentationViewsSubject.GetPresentation(relatedElements[1]);
					foreach (PresentationElement presentationElement in pe)
					{
						NodeShape shape = presentationElement as NodeShape;
						if (shape != null)
						{
							if (shape.Diagram == diagram)
							{
								toShape = shape;
								break;
							}
						}
					}
				}
			}
			NodeShape[] shapes = new NodeShape[2];
			shapes[0] = fromShape;
			shapes[1] = toShape;
			return shapes;
		}

		/// <summary>
		/// Creates the child shape.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns>ShapeElement</returns>
		protected override ShapeElement CreateChildShape(ModelElement element)
		{
			// The first matching type wins, so a type that derives from another listed type has to
			// be tested before it. Node shapes start at their DefaultSize.
			if (element is Entity)
			{
				EntityShape entityShape = new EntityShape(Partition);
				entityShape.Size = entityShape.DefaultSize;
				return entityShape;
			}
			else if (element is DataContract)
			{
				DataContractShape dataContractShape = new DataContractShape(Partition);
				dataContractShape.Size = dataContractShape.DefaultSize;
				return dataContractShape;
			}
			else if (element is FaultContract)
			{
				FaultContractShape faultContractShape = new FaultContractShape(Partition);
				faultContractShape.Size = faultContractShape.DefaultSize;
				return faultContractShape;
			}
			else if (element is DataContractEnum)
			{
				DataContractEnumShape dataContractEnumShape = new DataContractEnumShape(Partition);
				dataContractEnumShape.Size = dataContractEnumShape.DefaultSize;
				return dataContractEnumShape;
			}
			else if (element is DataCollection)
			{
				DataCollectionShape dataCollectionShape = new DataCollectionShape(Partition);
				dataCollectionShape.Size = dataCollectionShape.DefaultSize;
				return dataCollectionShape;
			}
			else if (element is Service)
			{
				ServiceShape serviceShape = new ServiceShape(Partition);
				serviceShape.Size = serviceShape.DefaultSize;
				return serviceShape;
			}
			else if (element is Comment)
			{
				CommentBoxShape commentBoxShape = new CommentBoxShape(Partition);
				commentBoxShape.Size = commentBoxShape.DefaultSize;
				return commentBoxShape;
			}
			else if (element is Association)
			{
				// Connectors are given no size because they are drawn between the shapes they
				// connect.
				AssociationConnector AssociationConnectorShape = new AssociationConnector(Partition);

				return (AssociationConnectorShape);
			}
			else if (element is EntityServiceDependency)
			{
				EntityServiceDependencyConnector EntityServiceDependencyConnectorShape = new EntityServiceDependencyConnector(Partition);

				return (EntityServiceDependencyConnectorShape);
			}
			else if (element is EntityDataContractTranslator)
			{
				EntityDataContractTranslatorConnector EntityDataContractTranslatorConnectorShape = new EntityDataContractTranslatorConnector(Partition);

				return (EntityDataContractTranslatorConnectorShape);
			}
			else if (element is CommentLink)
			{
				CommentConnector CommentConnectorShape = new CommentConnector(Partition);

				return (CommentConnectorShape);
			}
			else
			{
				// Any element type not listed here falls back to the base shape creation.
				return base.CreateChildShape(element);
			}
		}

		#endregion

		#region Decorators

		/// <summary>
		/// InitializeShapeFields implementation
		/// </summary>
		/// <param name="shapeFields">list of fields for this shape</param>
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			// Binds each node shape type's text decorator to its domain property when that shape's
			// decorators are initialized.
			base.InitializeShapeFields(shapeFields);
			EntityShape.DecoratorsInitialized += EntityShapeDecoratorMap.OnDecoratorsInitialized;
			DataContractShape.DecoratorsInitialized += DataContractShapeDecoratorMap.OnDecoratorsInitialized;
			FaultContractShape.DecoratorsInitialized += FaultContractShapeDecoratorMap.OnDecoratorsInitialized;
			DataContractEnumShape.DecoratorsInitialized += DataContractEnumShapeDecoratorMap.OnDecoratorsInitialized;
			DataCollectionShape.DecoratorsInitialized += DataCollectionShapeDecoratorMap.OnDecoratorsInitialized;
			ServiceShape.DecoratorsInitialized += ServiceShapeDecoratorMap.OnDecoratorsInitialized;
			CommentBoxShape.DecoratorsInitialized += CommentBoxShapeDecoratorMap.OnDecoratorsInitialized;
		}

		/// <summary>
		/// Internal map for ExtendibleElement Name decorator.
		/// </summary>
		internal static class EntityShapeDecoratorMap
		{
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				var shape = (ShapeElement)sender;
				var property = new AssociatedPropertyInfo(ExtendibleElement.NameDomainPropertyId);
				// The decorator name "Name" has to match the name of the decorator declared on the
				// shape. If no decorator has that name, the chained call fails.
				ShapeElement.FindDecorator(shape.Decorators, "Name").AssociateValueWith(shape.Store, property);
			}
		}

		/// <summary>
		/// Internal map for ExtendibleElement Name decorator.
		/// </summary>
		internal static class DataContractShapeDecoratorMap
		{
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				var shape = (ShapeElement)sender;
				var property = new AssociatedPropertyInfo(ExtendibleElement.NameDomainPropertyId);
				ShapeElement.FindDecorator(shape.Decorators, "Name").AssociateValueWith(shape.Store, property);
			}
		}

		/// <summary>
		/// Internal map for ExtendibleElement Name decorator.
		/// </summary>
		internal static class FaultContractShapeDecoratorMap
		{
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				var shape = (ShapeElement)sender;
				var property = new AssociatedPropertyInfo(ExtendibleElement.NameDomainPropertyId);
				ShapeElement.FindDecorator(shape.Decorators, "Name").AssociateValueWith(shape.Store, property);
			}
		}

		/// <summary>
		/// Internal map for ExtendibleElement Name decorator.
		/// </summary>
		internal static class DataContractEnumShapeDecoratorMap
		{
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				var shape = (ShapeElement)sender;
				var property = new AssociatedPropertyInfo(ExtendibleElement.NameDomainPropertyId);
				ShapeElement.FindDecorator(shape.Decorators, "Name").AssociateValueWith(shape.Store, property);
			}
		}

		/// <summary>
		/// Internal map for ExtendibleElement Name decorator.
		/// </summary>
		internal static class DataCollectionShapeDecoratorMap
		{
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				var shape = (ShapeElement)sender;
				var property = new AssociatedPropertyInfo(ExtendibleElement.NameDomainPropertyId);
				ShapeElement.FindDecorator(shape.Decorators, "Name").AssociateValueWith(shape.Store, property);
			}
		}

		/// <summary>
		/// Internal map for ExtendibleElement Name decorator.
		/// </summary>
		internal static class ServiceShapeDecoratorMap
		{
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				var shape = (ShapeElement)sender;
				var property = new AssociatedPropertyInfo(ExtendibleElement.NameDomainPropertyId);
				ShapeElement.FindDecorator(shape.Decorators, "Name").AssociateValueWith(shape.Store, property);
			}
		}

		/// <summary>
		/// Internal map for CommentBox Comment decorator. 
		/// </summary>
		internal static class CommentBoxShapeDecoratorMap
		{
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				var shape = (ShapeElement)sender;
				var property = new AssociatedPropertyInfo(Comment.TextDomainPropertyId);
				// The decorator name "Comment" has to match the decorator declared on
				// CommentBoxShape. It shows the comment's Text property.
				ShapeElement.FindDecorator(shape.Decorators, "Comment").AssociateValueWith(shape.Store, property);
			}
		}

		#endregion

		#region DragDrop handling

		/// <summary>
		/// OnViewMouseEnter
		/// </summary>
		/// <param name="pointArgs">Diagram Point Event Args</param>
		public override void OnViewMouseEnter(DiagramPointEventArgs pointArgs)
		{
			if (pointArgs == null)
			{
				throw new ArgumentNullException("pointArgs");
			}

			DiagramView activeView = ActiveDiagramView;
			if (activeView != null)
			{
				// The selected toolbox item decides which connect tool is used. Any item that is
				// not a connector leaves the action null, which turns off any connect tool that is
				// active.
				MouseAction action = null;
				//set the current mouse-action based on the item in the toolbox
				if (activeView.SelectedToolboxItemSupportsFilterString("Association.1.0"))
				{
					// Each connect action is created once and then reused. Its deactivation
					// handler is therefore attached only once.
					if (associationConnectAction == null)
					{
						associationConnectAction = new AssociationConnectAction(this);
						associationConnectAction.MouseActionDeactivated += OnConnectActionDeactivated;
					}
					action = associationConnectAction;
				}
				else if (activeView.SelectedToolboxItemSupportsFilterString("EntityTranslator.1.0"))
				{
					if (entityTranslatorConnectAction == null)
					{
						entityTranslatorConnectAction = new EntityTranslatorConnectAction(this);
						entityTranslatorConnectAction.MouseActionDeactivated += OnConnectActionDeactivated;
					}
					action = entityTranslatorConnectAction;
				}
				else if (activeView.SelectedToolboxItemSupportsFilterString("Dependency.1.0"))
				{
					if (dependencyConnectAction == null)
					{
						dependencyConnectAction = new DependencyConnectAction(this);
						dependencyConnectAction.MouseActionDeactivated += OnConnectActionDeactivated;
					}
					action = dependencyConnectAction;
				}
				else if (activeView.SelectedToolboxItemSupportsFilterString("CommentLink.1.0"))
				{
					if (commentLinkConnectAction == null)
					{
						commentLinkConnectAction = new CommentLinkConnectAction(this);
						commentLinkConnectAction.MouseActionDeactivated += OnConnectActionDeactivated;
					}
					action = commentLinkConnectAction;
				}
				else
				{
					action = null;
				}
				// The action is assigned only when it differs, so a connect action that is already
				// running is not reset when the mouse comes back in.
				if (pointArgs.DiagramClientView.ActiveMouseAction != action)
				{
					pointArgs.DiagramClientView.ActiveMouseAction = action;
				}
			}
		}

		/// <summary>
		/// OnConnectActionDeactivated
		/// </summary>
		/// <param name="sender">the sender</param>
		/// <param name="e">DiagramEventArgs e</param>
		private void OnConnectActionDeactivated(object sender, DiagramEventArgs e)
		{
			// Tells the toolbox that its selected item has been used once a connect gesture ends.
			DiagramView view = this.ActiveDiagramView;
			if (view != null && view.Toolbox != null)
			{
				view.Toolbox.SelectedToolboxItemUsed();
			}
		}

		/// <summary>
		/// Only toolbox items that carry this required filter are offered for this diagram.
		/// </summary>
		private static ToolboxItemFilterAttribute[] toolboxFilters = new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute("Sculpture.1.0", ToolboxItemFilterType.Require) };

		private AssociationConnectAction associationConnectAction;
		private EntityTranslatorConnectAction entityTranslatorConnectAction;
		private DependencyConnectAction dependencyConnectAction;
		private CommentLinkConnectAction commentLinkConnectAction;

		#endregion

		#region	Dispose

		/// <summary>
		/// Disposes the SculptureDiagram.
		/// Release resources
		/// </summary>
		/// <param name="disposing">Whether managed memory should be disposed</param>
		protected override void Dispose(bool disposing)
		{
			// The finally block makes sure the base Dispose still runs if disposing an action or
			// removing the handlers throws.
			try
			{
				if (disposing)
				{
					// Dispose the associationConnectAction
					if (associationConnectAction != null)
					{
						associationConnectAction.Dispose();
						// Fields are set to null after disposal, so a second Dispose call skips
						// the objects that are already disposed.
						associationConnectAction = null;
					}

					// Dispose the entityTranslatorConnectAction
					if (entityTranslatorConnectAction != null)
					{
						entityTranslatorConnectAction.Dispose();
						entityTranslatorConnectAction = null;
					}

					// Dispose the dependencyConnectAction
					if (dependencyConnectAction != null)
					{
						dependencyConnectAction.Dispose();
						dependencyConnectAction = null;
					}

					// Dispose the commentLinkConnectAction
					if (commentLinkConnectAction != null)
					{
						commentLinkConnectAction.Dispose();
						commentLinkConnectAction = null;
					}

					// Unsubscribe Compartment Items Events
					UnsubscribeCompartmentItemsEvents();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		#endregion

		#region InitializeInstanceResources

		/// <summary>
		/// InitializeInstanceResources
		/// </summary>
		protected override void InitializeInstanceResources()
		{
			base.InitializeInstanceResources();

			// The background logo is decoration only: it cannot take focus and cannot be selected.
			ImageField imageField = new ImageField("Background", global::Norderio.Sculpture.Resources.Logo);
			imageField.DefaultFocusable = false;
			imageField.DefaultSelectable = false;
			imageField.DefaultVisibility = true;
			ShapeFields.Add(imageField);
			// The anchor offsets are fractions relative to the diagram edges. The negative top
			// value moves the image above the top edge.
			imageField.AnchoringBehavior.SetTopAnchor(AnchoringBehavior.Edge.Top, -0.3);
			imageField.AnchoringBehavior.SetLeftAnchor(AnchoringBehavior.Edge.Left, 0.1);
		}

		#endregion
	}
	#endregion
}
#pragma warning restore 1591
