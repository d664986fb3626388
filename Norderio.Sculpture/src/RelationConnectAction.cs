/*
 * Drives the diagram gesture that draws a relation between two shapes, through one lazily created
 * connection type. Before the mouse is pressed, the cursor turns to No over a shape that cannot
 * start a relation. Each shape is first unwrapped from pass-through children and mapped to its
 * model element. RelationBuilder then decides whether the shapes are accepted and builds the link.
 */
using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace Norderio.Sculpture
{
	public class RelationConnectAction : ConnectAction
	{
		/// <summary>
		/// Built on the first GetConnectionTypes call and reused afterwards; it holds one
		/// RelationConnectionType and is returned for every source/target pair.
		/// </summary>
		private ConnectionType[] connectionTypes;

		public RelationConnectAction(Diagram diagram): base(diagram, true)
		{

		}

		public override System.Windows.Forms.Cursor GetCursor(System.Windows.Forms.Cursor currentCursor, Microsoft.VisualStudio.Modeling.Diagrams.DiagramClientView diagramClientView, Microsoft.VisualStudio.Modeling.Diagrams.PointD mousePosition)
		{
			// This check runs only before a mouse-down has picked a source shape, and it is
			// skipped when the cursor is already No.
			if (base.MouseDownHitShape == null && currentCursor != System.Windows.Forms.Cursors.No)
			{
				DiagramHitTestInfo hitinfo = new DiagramHitTestInfo(diagramClientView);
				base.Diagram.DoHitTest(mousePosition, hitinfo);
				ShapeElement s = hitinfo.HitDiagramItem.Shape;
				// Passing a null target asks only whether the hovered shape may act as a source.
				ConnectionType c = GetConnectionTypes(s, null)[0];
				string connectionWarning = string.Empty;
				if (!c.CanCreateConnection(s, null, ref connectionWarning))
				{
					return System.Windows.Forms.Cursors.No;
				}
			}

			return base.GetCursor (currentCursor, diagramClientView, mousePosition);
		}

		protected override Microsoft.VisualStudio.Modeling.Diagrams.ConnectionType[] GetConnectionTypes(Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement sourceShapeElement, Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement targetShapeElement)
		{
			if (connectionTypes == null)
			{
				connectionTypes = new ConnectionType[] { new RelationConnectionType() };
			}
			return connectionTypes;
		}

		private class RelationConnectionTypeBase : ConnectionType
		{
			protected RelationConnectionTypeBase()
			{
			}

			/// <summary>
			/// Example: a hit on a compartment returns its parent shape, so the relation attaches
			/// to the owning shape; only one level is stripped.
			/// </summary>
			private static ShapeElement RemovePassThroughShapes(ShapeElement shape)
			{
				if (shape is Compartment)
				{
					return shape.ParentShape;
				}
				else if (shape is SwimlaneShape && ((SwimlaneShape)shape).ForwardDragDropToParent)
				{
					return shape.ParentShape;
				}

				return shape;
			}

			public override bool CanCreateConnection(Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement sourceShapeElement, Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement targetShapeElement, ref string connectionWarning)
			{
				if (sourceShapeElement == null) throw new ArgumentNullException("sourceShapeElement");

				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);

				// A shape without a backing model element is passed to RelationBuilder itself,
				// since ShapeElement is also a ModelElement.
				ModelElement s = sourceShapeElement.ModelElement;
				if (s == null) s = sourceShapeElement;

				if (targetShapeElement == null)
				{
					return RelationBuilder.CanAcceptSource(s);
				}
				else
				{
					targetShapeElement = RemovePassThroughShapes(targetShapeElement);

					ModelElement t = targetShapeElement.ModelElement;
					if (t == null) t = targetShapeElement;

					return RelationBuilder.CanAcceptSourceAndTarget(s, t);
				}
			}

			/// <summary>
			/// Always true, so acceptance rests on CanCreateConnection alone.
			/// </summary>
			public override bool IsValidSourceAndTarget(Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement sourceShapeElement, Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement targetShapeElement)
			{
				return true;
			}

			/// <summary>
			/// Applies the same unwrapping and element mapping as CanCreateConnection, so the link
			/// is built between the pair that was approved.
			/// </summary>
			public override void CreateConnection(Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement sourceShapeElement, Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement targetShapeElement, Microsoft.VisualStudio.Modeling.Diagrams.PaintFeedbackArgs paintFeedbackArgs)
			{
				if (sourceShapeElement == null) throw new ArgumentNullException("sourceShapeElement");
				if (targetShapeElement == null) throw new ArgumentNullException("targetShapeElement");

				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				targetShapeElement = RemovePassThroughShapes(targetShapeElement);

				ModelElement s = sourceShapeElement.ModelElement;
				if (s == null) s = sourceShapeElement;
				ModelElement t = targetShapeElement.ModelElement;
				if (t == null) t = targetShapeElement;

				RelationBuilder.Connect(s, t);
			}
		}

		private class RelationConnectionType : RelationConnectionTypeBase
		{
			public RelationConnectionType()
			{

			}
		}
	}
}
