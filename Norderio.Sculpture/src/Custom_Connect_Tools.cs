using System;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;
using Norderio.Sculpture; // Domain model namespace

namespace Norderio.Sculpture // Domain model namespace
{
	internal class AssociationConnectAction : ConnectAction
	{
		private ConnectionType[] connectionTypes;
		/// <summary>
		/// AssociationConnectAction Constructor
		/// </summary>
		/// <param name="diagram">The diagram on which the connection is occuring.</param>
		public AssociationConnectAction(Diagram diagram)
			: base(diagram, true)
		 { }

		/// <summary>
		/// Allows the connect action to specify a custom cursor to use during the current action.
		/// </summary>
		/// <param name="currentCursor">The cursor that is currently being displayed.</param>
		/// <param name="diagramClientView">The diagram client view under the mouse cursor.</param>
		/// <param name="mousePosition">The current mouse position in diagram coordinates.</param>
		/// <returns>The cursor to be displayed during the connect action.</returns>
		public override Cursor GetCursor(Cursor currentCursor, DiagramClientView diagramClientView, PointD mousePosition)
		{
			// Only the hover before the mouse is pressed is checked here, and only the source rule
			// is tested because no target exists yet. Once a shape has been pressed, or the cursor
			// is already "not allowed", the base class decides the cursor.
			if ((MouseDownHitShape == null) && (currentCursor != Cursors.No))
			{
				DiagramHitTestInfo hitInfo = new DiagramHitTestInfo(diagramClientView);
				Diagram.DoHitTest(mousePosition, hitInfo);
				ShapeElement connectShape = hitInfo.HitDiagramItem.Shape;
				// There is exactly one connection type, so index 0 is always the association type.
				// The null target makes CanCreateConnection test the hovered shape as a source
				// only.
				ConnectionType connectionType = GetConnectionTypes(connectShape, null)[0];
				// The warning is required by the ref parameter but is never shown. Only the
				// boolean result decides the cursor.
				string warning = string.Empty;
				if (!connectionType.CanCreateConnection(connectShape, null, ref warning))
				{
					return Cursors.No;
				}
			}
			return base.GetCursor(currentCursor, diagramClientView, mousePosition);
		}

		/// <summary>
		/// Returns the list of ConnectionTypes available for the current connect action.
		/// </summary>
		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			// The array is built on first use and then reused for the life of this action. Every
			// call returns the same single-element array whatever shapes are passed.
			if (connectionTypes == null)
			{
				connectionTypes = new ConnectionType[]
						{new AssociationConnectionType(
							)};
			}
			return connectionTypes;
		}
		/// <summary>
		/// AssociationConnectionTypeBase Class
		/// </summary>
		private class AssociationConnectionTypeBase : ConnectionType
		{
			/// <summary>
			/// AssociationConnectionTypeBase Constructor
			/// </summary>
			protected AssociationConnectionTypeBase()
				: base()
			{
			}

			#region Private Methods

			/// <summary>
			/// Swimlanes, compartments, labels, and all other shapes that do not make sense
			/// as a start or end point for a connection pass the drag/drop on to their parent.
			/// </summary>
			/// <param name="shape">Shape to remove pass through shapes from.</param>
			/// <returns>The shape of the first ancestor that does not pass through, or the original shape if it did not pass through.</returns>
			private static ShapeElement RemovePassThroughShapes(ShapeElement shape)
			{
				// A compartment always hands the drag to its parent shape, so a drop on a
				// compartment row counts as a drop on the owning shape. Only one level is removed.
				if (shape is Compartment)
				{
					return shape.ParentShape;
				}
				else
				{
					SwimlaneShape swimlaneShape = shape as SwimlaneShape;
					// A swimlane is replaced by its parent only when its ForwardDragDropToParent
					// flag is set. Otherwise the swimlane itself is the endpoint.
					if (swimlaneShape != null && swimlaneShape.ForwardDragDropToParent)
					{
						return shape.ParentShape;
					}
				}
				return shape;
			}
			#endregion

			#region Public Methods

			/// <summary>
			/// Determines whether a valid connection can be created from the specified source shape
			/// to the specified target shape for the current type of connection.
			/// </summary>
			/// <param name="sourceShapeElement">Shape where the connection will start.</param>
			/// <param name="targetShapeElement">Shape where the connection will end.</param>
			/// <param name="connectionWarning">This returns a warning if a connection which normally would not be valid is found to be valid.</param>
			/// <returns>Boolean whether the connection is valid</returns>
			public override bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
			{
				if (sourceShapeElement == null) throw new ArgumentNullException("sourceShapeElement");

				//First, check for null, since if no targetShapeElement is specified,
				//only the source is checked. Otherwise, we should actually return a connection rule
				//validation check based on both the source and target.
				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				// A shape with no backing model element is itself a ModelElement, so the shape
				// stands in as the endpoint. The builder then decides whether such an element is
				// acceptable.
				ModelElement source = sourceShapeElement.ModelElement;
				if(source == null)
				{
					source = sourceShapeElement;
				}
				// A null target means only the source is being checked, as during hover in
				// GetCursor. The pair is checked only once a target is known.
				if (targetShapeElement == null)
				{
					return AssociationBuilder.CanAcceptSource(source);
				}

				// The target goes through the same pass-through and fallback steps as the source,
				// so CanCreateConnection and CreateConnection resolve the same endpoints for the
				// builder.
				targetShapeElement = RemovePassThroughShapes(targetShapeElement);
				ModelElement target = targetShapeElement.ModelElement;
				if(target == null)
				{
					target = targetShapeElement;
				}
				return AssociationBuilder.CanAcceptSourceAndTarget(source, target);
			}

			/// <summary>
			/// Determines whether a connection of the current type is valid between the specified source and target shapes
			/// while the diagram is being validated.
			/// </summary>
			/// <param name="sourceShapeElement">Shape where the connection will start.</param>
			/// <param name="targetShapeElement">Shape where the connection will end.</param>
			/// <returns>Whether the source and target shapes are a valid endpoints for this connection type.</returns>
			public override bool IsValidSourceAndTarget(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
			{
				// This always accepts every pair. Only CanCreateConnection and AssociationBuilder
				// limit which links can be made.
				return true;
			}

			/// <summary>
			/// Instantiates the create model elements created by this connection.
			/// </summary>
			/// <param name="sourceShapeElement">Shape where the connection will start.</param>
			/// <param name="targetShapeElement">Shape where the connection will end.</param>
			/// <param name="paintFeedbackArgs">Connector being manipulated to draw feedback.</param>
			public override void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
			{
				// Unlike CanCreateConnection, both endpoints are required here, because a link
				// needs a target.
				if (sourceShapeElement == null) throw new ArgumentNullException("sourceShapeElement");
				if (targetShapeElement == null) throw new ArgumentNullException("targetShapeElement");

				// The endpoints must be resolved exactly as in CanCreateConnection, or Connect
				// could receive elements the check never approved.
				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				targetShapeElement = RemovePassThroughShapes(targetShapeElement);
				ModelElement source = sourceShapeElement.ModelElement;
				if(source == null)
				{
					source = sourceShapeElement;
				}
				ModelElement target = targetShapeElement.ModelElement;
				if(target == null)
				{
					target = targetShapeElement;
				}
				// AssociationBuilder creates the link. Any transaction or undo behaviour comes
				// from the caller and from the builder.
				AssociationBuilder.Connect(source, target);
			}
			#endregion
		}
		/// <summary>
		/// AssociationConnectionType class
		/// </summary>
		private class AssociationConnectionType : AssociationConnectionTypeBase
		{
			/// <summary>
			/// AssociationConnectionType Constructor
			/// </summary>
			public AssociationConnectionType()
				: base()
			{
			}
		}
	}
	internal class EntityTranslatorConnectAction : ConnectAction
	{
		private ConnectionType[] connectionTypes;
		/// <summary>
		/// EntityTranslatorConnectAction Constructor
		/// </summary>
		/// <param name="diagram">The diagram on which the connection is occuring.</param>
		public EntityTranslatorConnectAction(Diagram diagram)
			: base(diagram, true)
		 { }

		/// <summary>
		/// Allows the connect action to specify a custom cursor to use during the current action.
		/// </summary>
		/// <param name="currentCursor">The cursor that is currently being displayed.</param>
		/// <param name="diagramClientView">The diagram client view under the mouse cursor.</param>
		/// <param name="mousePosition">The current mouse position in diagram coordinates.</param>
		/// <returns>The cursor to be displayed during the connect action.</returns>
		public override Cursor GetCursor(Cursor currentCursor, DiagramClientView diagramClientView, PointD mousePosition)
		{
			// Only the hover before the mouse is pressed is checked here, and only the source rule
			// is tested because no target exists yet. Once a shape has been pressed, or the cursor
			// is already "not allowed", the base class decides the cursor.
			if ((MouseDownHitShape == null) && (currentCursor != Cursors.No))
			{
				DiagramHitTestInfo hitInfo = new DiagramHitTestInfo(diagramClientView);
				Diagram.DoHitTest(mousePosition, hitInfo);
				ShapeElement connectShape = hitInfo.HitDiagramItem.Shape;
				// There is exactly one connection type, so index 0 is always the translator type.
				// The null target makes CanCreateConnection test only the source.
				ConnectionType connectionType = GetConnectionTypes(connectShape, null)[0];
				string warning = string.Empty;
				if (!connectionType.CanCreateConnection(connectShape, null, ref warning))
				{
					return Cursors.No;
				}
			}
			return base.GetCursor(currentCursor, diagramClientView, mousePosition);
		}

		/// <summary>
		/// Returns the list of ConnectionTypes available for the current connect action.
		/// </summary>
		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			// The array is built on first use and then reused for the life of this action. It
			// always returns the same single-element array.
			if (connectionTypes == null)
			{
				connectionTypes = new ConnectionType[]
						{new EntityTranslatorConnectionType(
							)};
			}
			return connectionTypes;
		}
		/// <summary>
		/// EntityTranslatorConnectionTypeBase Class
		/// </summary>
		private class EntityTranslatorConnectionTypeBase : ConnectionType
		{
			/// <summary>
			/// EntityTranslatorConnectionTypeBase Constructor
			/// </summary>
			protected EntityTranslatorConnectionTypeBase()
				: base()
			{
			}

			#region Private Methods

			/// <summary>
			/// Swimlanes, compartments, labels, and all other shapes that do not make sense
			/// as a start or end point for a connection pass the drag/drop on to their parent.
			/// </summary>
			/// <param name="shape">Shape to remove pass through shapes from.</param>
			/// <returns>The shape of the first ancestor that does not pass through, or the original shape if it did not pass through.</returns>
			private static ShapeElement RemovePassThroughShapes(ShapeElement shape)
			{
				// A compartment always hands the drag to its parent shape. Only one level is
				// removed.
				if (shape is Compartment)
				{
					return shape.ParentShape;
				}
				else
				{
					SwimlaneShape swimlaneShape = shape as SwimlaneShape;
					// A swimlane passes the drag to its parent only when ForwardDragDropToParent
					// is set.
					if (swimlaneShape != null && swimlaneShape.ForwardDragDropToParent)
					{
						return shape.ParentShape;
					}
				}
				return shape;
			}
			#endregion

			#region Public Methods

			/// <summary>
			/// Determines whether a valid connection can be created from the specified source shape
			/// to the specified target shape for the current type of connection.
			/// </summary>
			/// <param name="sourceShapeElement">Shape where the connection will start.</param>
			/// <param name="targetShapeElement">Shape where the connection will end.</param>
			/// <param name="connectionWarning">This returns a warning if a connection which normally would not be valid is found to be valid.</param>
			/// <returns>Boolean whether the connection is valid</returns>
			public override bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
			{
				if (sourceShapeElement == null) throw new ArgumentNullException("sourceShapeElement");

				//First, check for null, since if no targetShapeElement is specified,
				//only the source is checked. Otherwise, we should actually return a connection rule
				//validation check based on both the source and target.
				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				// A shape with no backing model element is itself a ModelElement, so the shape
				// stands in as the endpoint.
				ModelElement source = sourceShapeElement.ModelElement;
				if(source == null)
				{
					source = sourceShapeElement;
				}
				// A null target means only the source is checked, as during hover in GetCursor.
				if (targetShapeElement == null)
				{
					return EntityDataContractTranslatorBuilder.CanAcceptSource(source);
				}

				targetShapeElement = RemovePassThroughShapes(targetShapeElement);
				ModelElement target = targetShapeElement.ModelElement;
				if(target == null)
				{
					target = targetShapeElement;
				}
				return EntityDataContractTranslatorBuilder.CanAcceptSourceAndTarget(source, target);
			}

			/// <summary>
			/// Determines whether a connection of the current type is valid between the specified source and target shapes
			/// while the diagram is being validated.
			/// </summary>
			/// <param name="sourceShapeElement">Shape where the connection will start.</param>
			/// <param name="targetShapeElement">Shape where the connection will end.</param>
			/// <returns>Whether the source and target shapes are a valid endpoints for this connection type.</returns>
			public override bool IsValidSourceAndTarget(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
			{
				// This always accepts every pair. Only CanCreateConnection and
				// EntityDataContractTranslatorBuilder limit which links can be made.
				return true;
			}

			/// <summary>
			/// Instantiates the create model elements created by this connection.
			/// </summary>
			/// <param name="sourceShapeElement">Shape where the connection will start.</param>
			/// <param name="targetShapeElement">Shape where the connection will end.</param>
			/// <param name="paintFeedbackArgs">Connector being manipulated to draw feedback.</param>
			public override void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
			{
				if (sourceShapeElement == null) throw new ArgumentNullException("sourceShapeElement");
				if (targetShapeElement == null) throw new ArgumentNullException("targetShapeElement");

				// The endpoints must be resolved exactly as in CanCreateConnection, so Connect
				// receives the elements the check approved.
				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				targetShapeElement = RemovePassThroughShapes(targetShapeElement);
				ModelElement source = sourceShapeElement.ModelElement;
				if(source == null)
				{
					source = sourceShapeElement;
				}
				ModelElement target = targetShapeElement.ModelElement;
				if(target == null)
				{
					target = targetShapeElement;
				}
				EntityDataContractTranslatorBuilder.Connect(source, target);
			}
			#endregion
		}
		/// <summary>
		/// EntityTranslatorConnectionType class
		/// </summary>
		private class EntityTranslatorConnectionType : EntityTranslatorConnectionTypeBase
		{
			/// <summary>
			/// EntityTranslatorConnectionType Constructor
			/// </summary>
			public EntityTranslatorConnectionType()
				: base()
			{
			}
		}
	}
	internal class DependencyConnectAction : ConnectAction
	{
		private ConnectionType[] connectionTypes;
		/// <summary>
		/// DependencyConnectAction Constructor
		/// </summary>
		/// <param name="diagram">The diagram on which the connection is occuring.</param>
		public DependencyConnectAction(Diagram diagram)
			: base(diagram, true)
		 { }

		/// <summary>
		/// Allows the connect action to specify a custom cursor to use during the current action.
		/// </summary>
		/// <param name="currentCursor">The cursor that is currently being displayed.</param>
		/// <param name="diagramClientView">The diagram client view under the mouse cursor.</param>
		/// <param name="mousePosition">The current mouse position in diagram coordinates.</param>
		/// <returns>The cursor to be displayed during the connect action.</returns>
		public override Cursor GetCursor(Cursor currentCursor, DiagramClientView diagramClientView, PointD mousePosition)
		{
			// Only the hover before the mouse is pressed is checked here, and only the source rule
			// is tested. Once a shape has been pressed, or the cursor is already "not allowed",
			// the base class decides the cursor.
			if ((MouseDownHitShape == null) && (currentCursor != Cursors.No))
			{
				DiagramHitTestInfo hitInfo = new DiagramHitTestInfo(diagramClientView);
				Diagram.DoHitTest(mousePosition, hitInfo);
				ShapeElement connectShape = hitInfo.HitDiagramItem.Shape;
				// There is exactly one connection type, so index 0 is always the dependency type.
				// The null target makes CanCreateConnection test only the source.
				ConnectionType connectionType = GetConnectionTypes(connectShape, null)[0];
				string warning = string.Empty;
				if (!connectionType.CanCreateConnection(connectShape, null, ref warning))
				{
					return Cursors.No;
				}
			}
			return base.GetCursor(currentCursor, diagramClientView, mousePosition);
		}

		/// <summary>
		/// Returns the list of ConnectionTypes available for the current connect action.
		/// </summary>
		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			// The array is built on first use and then reused for the life of this action.
			if (connectionTypes == null)
			{
				connectionTypes = new ConnectionType[]
						{new DependencyConnectionType(
							)};
			}
			return connectionTypes;
		}
		/// <summary>
		/// DependencyConnectionTypeBase Class
		/// </summary>
		private class DependencyConnectionTypeBase : ConnectionType
		{
			/// <summary>
			/// DependencyConnectionTypeBase Constructor
			/// </summary>
			protected DependencyConnectionTypeBase()
				: base()
			{
			}

			#region Private Methods

			/// <summary>
			/// Swimlanes, compartments, labels, and all other shapes that do not make sense
			/// as a start or end point for a connection pass the drag/drop on to their parent.
			/// </summary>
			/// <param name="shape">Shape to remove pass through shapes from.</param>
			/// <returns>The shape of the first ancestor that does not pass through, or the original shape if it did not pass through.</returns>
			private static ShapeElement RemovePassThroughShapes(ShapeElement shape)
			{
				// A compartment always hands the drag to its parent shape. Only one level is
				// removed.
				if (shape is Compartment)
				{
					return shape.ParentShape;
				}
				else
				{
					SwimlaneShape swimlaneShape = shape as SwimlaneShape;
					// A swimlane passes the drag to its parent only when ForwardDragDropToParent
					// is set.
					if (swimlaneShape != null && swimlaneShape.ForwardDragDropToParent)
					{
						return shape.ParentShape;
					}
				}
				return shape;
			}
			#endregion

			#region Public Methods

			/// <summary>
			/// Determines whether a valid connection can be created from the specified source shape
			/// to the specified target shape for the current type of connection.
			/// </summary>
			/// <param name="sourceShapeElement">Shape where the connection will start.</param>
			/// <param name="targetShapeElement">Shape where the connection will end.</param>
			/// <param name="connectionWarning">This returns a warning if a connection which normally would not be valid is found to be valid.</param>
			/// <returns>Boolean whether the connection is valid</returns>
			public override bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
			{
				if (sourceShapeElement == null) throw new ArgumentNullException("sourceShapeElement");

				//First, check for null, since if no targetShapeElement is specified,
				//only the source is checked. Otherwise, we should actually return a connection rule
				//validation check based on both the source and target.
				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				// A shape with no backing model element is itself a ModelElement, so the shape
				// stands in as the endpoint.
				ModelElement source = sourceShapeElement.ModelElement;
				if(source == null)
				{
					source = sourceShapeElement;
				}
				// A null target means only the source is checked, as during hover in GetCursor.
				if (targetShapeElement == null)
				{
					return EntityServiceDependencyBuilder.CanAcceptSource(source);
				}

				targetShapeElement = RemovePassThroughShapes(targetShapeElement);
				ModelElement target = targetShapeElement.ModelElement;
				if(target == null)
				{
					target = targetShapeElement;
				}
				return EntityServiceDependencyBuilder.CanAcceptSourceAndTarget(source, target);
			}

			/// <summary>
			/// Determines whether a connection of the current type is valid between the specified source and target shapes
			/// while the diagram is being validated.
			/// </summary>
			/// <param name="sourceShapeElement">Shape where the connection will start.</param>
			/// <param name="targetShapeElement">Shape where the connection will end.</param>
			/// <returns>Whether the source and target shapes are a valid endpoints for this connection type.</returns>
			public override bool IsValidSourceAndTarget(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
			{
				// This always accepts every pair. Only CanCreateConnection and
				// EntityServiceDependencyBuilder limit which links can be made.
				return true;
			}

			/// <summary>
			/// Instantiates the create model elements created by this connection.
			/// </summary>
			/// <param name="sourceShapeElement">Shape where the connection will start.</param>
			/// <param name="targetShapeElement">Shape where the connection will end.</param>
			/// <param name="paintFeedbackArgs">Connector being manipulated to draw feedback.</param>
			public override void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
			{
				if (sourceShapeElement == null) throw new ArgumentNullException("sourceShapeElement");
				if (targetShapeElement == null) throw new ArgumentNullException("targetShapeElement");

				// The endpoints must be resolved exactly as in CanCreateConnection, so Connect
				// receives the elements the check approved.
				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				targetShapeElement = RemovePassThroughShapes(targetShapeElement);
				ModelElement source = sourceShapeElement.ModelElement;
				if(source == null)
				{
					source = sourceShapeElement;
				}
				ModelElement target = targetShapeElement.ModelElement;
				if(target == null)
				{
					target = targetShapeElement;
				}
				EntityServiceDependencyBuilder.Connect(source, target);
			}
			#endregion
		}
		/// <summary>
		/// DependencyConnectionType class
		/// </summary>
		private class DependencyConnectionType : DependencyConnectionTypeBase
		{
			/// <summary>
			/// DependencyConnectionType Constructor
			/// </summary>
			public DependencyConnectionType()
				: base()
			{
			}
		}
	}
	internal class CommentLinkConnectAction : ConnectAction
	{
		private ConnectionType[] connectionTypes;
		/// <summary>
		/// CommentLinkConnectAction Constructor
		/// </summary>
		/// <param name="diagram">The diagram on which the connection is occuring.</param>
		public CommentLinkConnectAction(Diagram diagram)
			: base(diagram, true)
		 { }

		/// <summary>
		/// Allows the connect action to specify a custom cursor to use during the current action.
		/// </summary>
		/// <param name="currentCursor">The cursor that is currently being displayed.</param>
		/// <param name="diagramClientView">The diagram client view under the mouse cursor.</param>
		/// <param name="mousePosition">The current mouse position in diagram coordinates.</param>
		/// <returns>The cursor to be displayed during the connect action.</returns>
		public override Cursor GetCursor(Cursor currentCursor, DiagramClientView diagramClientView, PointD mousePosition)
		{
			// Only the hover before the mouse is pressed is checked here, and only the source rule
			// is tested. Once a shape has been pressed, or the cursor is already "not allowed",
			// the base class decides the cursor.
			if ((MouseDownHitShape == null) && (currentCursor != Cursors.No))
			{
				DiagramHitTestInfo hitInfo = new DiagramHitTestInfo(diagramClientView);
				Diagram.DoHitTest(mousePosition, hitInfo);
				ShapeElement connectShape = hitInfo.HitDiagramItem.Shape;
				// There is exactly one connection type, so index 0 is always the comment link
				// type. The null target makes CanCreateConnection test only the source.
				ConnectionType connectionType = GetConnectionTypes(connectShape, null)[0];
				string warning = string.Empty;
				if (!connectionType.CanCreateConnection(connectShape, null, ref warning))
				{
					return Cursors.No;
				}
			}
			return base.GetCursor(currentCursor, diagramClientView, mousePosition);
		}

		/// <summary>
		/// Returns the list of ConnectionTypes available for the current connect action.
		/// </summary>
		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			// The array is built on first use and then reused for the life of this action.
			if (connectionTypes == null)
			{
				connectionTypes = new ConnectionType[]
						{new CommentLinkConnectionType(
							)};
			}
			return connectionTypes;
		}
		/// <summary>
		/// CommentLinkConnectionTypeBase Class
		/// </summary>
		private class CommentLinkConnectionTypeBase : ConnectionType
		{
			/// <summary>
			/// CommentLinkConnectionTypeBase Constructor
			/// </summary>
			protected CommentLinkConnectionTypeBase()
				: base()
			{
			}

			#region Private Methods

			/// <summary>
			/// Swimlanes, compartments, labels, and all other shapes that do not make sense
			/// as a start or end point for a connection pass the drag/drop on to their parent.
			/// </summary>
			/// <param name="shape">Shape to remove pass through shapes from.</param>
			/// <returns>The shape of the first ancestor that does not pass through, or the original shape if it did not pass through.</returns>
			private static ShapeElement RemovePassThroughShapes(ShapeElement shape)
			{
				// A compartment always hands the drag to its parent shape. Only one level is
				// removed.
				if (shape is Compartment)
				{
					return shape.ParentShape;
				}
				else
				{
					SwimlaneShape swimlaneShape = shape as SwimlaneShape;
					// A swimlane passes the drag to its parent only when ForwardDragDropToParent
					// is set.
					if (swimlaneShape != null && swimlaneShape.ForwardDragDropToParent)
					{
						return shape.ParentShape;
					}
				}
				return shape;
			}
			#endregion

			#region Public Methods

			/// <summary>
			/// Determines whether a valid connection can be created from the specified source shape
			/// to the specified target shape for the current type of connection.
			/// </summary>
			/// <param name="sourceShapeElement">Shape where the connection will start.</param>
			/// <param name="targetShapeElement">Shape where the connection will end.</param>
			/// <param name="connectionWarning">This returns a warning if a connection which normally would not be valid is found to be valid.</param>
			/// <returns>Boolean whether the connection is valid</returns>
			public override bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
			{
				if (sourceShapeElement == null) throw new ArgumentNullException("sourceShapeElement");

				//First, check for null, since if no targetShapeElement is specified,
				//only the source is checked. Otherwise, we should actually return a connection rule
				//validation check based on both the source and target.
				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				// A shape with no backing model element is itself a ModelElement, so the shape
				// stands in as the endpoint.
				ModelElement source = sourceShapeElement.ModelElement;
				if(source == null)
				{
					source = sourceShapeElement;
				}
				// A null target means only the source is checked, as during hover in GetCursor.
				if (targetShapeElement == null)
				{
					return CommentLinkBuilder.CanAcceptSource(source);
				}

				targetShapeElement = RemovePassThroughShapes(targetShapeElement);
				ModelElement target = targetShapeElement.ModelElement;
				if(target == null)
				{
					target = targetShapeElement;
				}
				return CommentLinkBuilder.CanAcceptSourceAndTarget(source, target);
			}

			/// <summary>
			/// Determines whether a connection of the current type is valid between the specified source and target shapes
			/// while the diagram is being validated.
			/// </summary>
			/// <param name="sourceShapeElement">Shape where the connection will start.</param>
			/// <param name="targetShapeElement">Shape where the connection will end.</param>
			/// <returns>Whether the source and target shapes are a valid endpoints for this connection type.</returns>
			public override bool IsValidSourceAndTarget(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
			{
				// This always accepts every pair. Only CanCreateConnection and CommentLinkBuilder
				// limit which links can be made.
				return true;
			}

			/// <summary>
			/// Instantiates the create model elements created by this connection.
			/// </summary>
			/// <param name="sourceShapeElement">Shape where the connection will start.</param>
			/// <param name="targetShapeElement">Shape where the connection will end.</param>
			/// <param name="paintFeedbackArgs">Connector being manipulated to draw feedback.</param>
			public override void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
			{
				if (sourceShapeElement == null) throw new ArgumentNullException("sourceShapeElement");
				if (targetShapeElement == null) throw new ArgumentNullException("targetShapeElement");

				// The endpoints must be resolved exactly as in CanCreateConnection, so Connect
				// receives the elements the check approved.
				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				targetShapeElement = RemovePassThroughShapes(targetShapeElement);
				ModelElement source = sourceShapeElement.ModelElement;
				if(source == null)
				{
					source = sourceShapeElement;
				}
				ModelElement target = targetShapeElement.ModelElement;
				if(target == null)
				{
					target = targetShapeElement;
				}
				CommentLinkBuilder.Connect(source, target);
			}
			#endregion
		}
		/// <summary>
		/// CommentLinkConnectionType class
		/// </summary>
		private class CommentLinkConnectionType : CommentLinkConnectionTypeBase
		{
			/// <summary>
			/// CommentLinkConnectionType Constructor
			/// </summary>
			public CommentLinkConnectionType()
				: base()
			{
			}
		}
	}
}
