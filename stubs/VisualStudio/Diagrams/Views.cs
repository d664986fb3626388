// Stand-in for Visual Studio's DSL Tools runtime: diagram views and mouse actions, without a window to draw in.
// The gestures a user makes on a diagram (the mouse entering it, a toolbox item dropped on it, a drag from one
// shape to another) are methods of the client view; nothing is drawn or hit-tested.
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling.Design;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	public class DiagramEventArgs : EventArgs
	{
	}

	public class DiagramPointEventArgs : DiagramEventArgs
	{
		public DiagramPointEventArgs(DiagramClientView diagramClientView)
		{
			this.DiagramClientView = diagramClientView;
		}

		public DiagramClientView DiagramClientView { get; private set; }
	}

	/// <summary>The part of a view that shows the diagram and holds the active mouse action.</summary>
	public class DiagramClientView
	{
		private MouseAction activeMouseAction;

		public DiagramClientView(DiagramView diagramView)
		{
			this.DiagramView = diagramView;
		}

		public DiagramView DiagramView { get; private set; }

		/// <summary>Setting another action deactivates the one before.</summary>
		public MouseAction ActiveMouseAction
		{
			get { return this.activeMouseAction; }
			set
			{
				if (this.activeMouseAction == value)
					return;
				MouseAction old = this.activeMouseAction;
				this.activeMouseAction = value;
				if (old != null)
					old.OnDeactivated();
			}
		}

		/// <summary>The mouse enters the view: the diagram picks its mouse action.</summary>
		public void OnMouseEnter()
		{
			this.DiagramView.Diagram.OnViewMouseEnter(new DiagramPointEventArgs(this));
		}

		/// <summary>
		/// Drops the selected toolbox item on the diagram: its prototype is merged into the diagram's subject in one
		/// transaction, and the toolbox is told the item was used. Returns the elements made, or null when the subject
		/// refuses the merge.
		/// </summary>
		public IList<ModelElement> DropSelectedToolboxItem()
		{
			OnMouseEnter();
			ModelingToolboxItem item = this.DiagramView.Toolbox.GetSelectedToolboxItem() as ModelingToolboxItem;
			ModelElement subject = this.DiagramView.Diagram.ModelElement;
			if (item == null || item.Prototype == null || !subject.CanMerge(item.Prototype))
				return null;
			IList<ModelElement> elements;
			using (Transaction transaction = subject.Store.TransactionManager.BeginTransaction("Drop " + item.DisplayName))
			{
				elements = subject.Merge(item.Prototype);
				transaction.Commit();
			}
			this.DiagramView.Toolbox.SelectedToolboxItemUsed();
			return elements;
		}

		/// <summary>
		/// Drags the mouse from one shape to another: the mouse enters, the active connect action joins the shapes,
		/// and the action ends. Returns the links made, or null when no connect action is active or it refuses.
		/// </summary>
		public IList<ElementLink> Drag(ShapeElement sourceShape, ShapeElement targetShape)
		{
			OnMouseEnter();
			ConnectAction action = this.ActiveMouseAction as ConnectAction;
			if (action == null)
				return null;
			IList<ElementLink> links = action.Connect(sourceShape, targetShape);
			this.ActiveMouseAction = null;
			return links;
		}
	}

	/// <summary>A view of a diagram, with the toolbox the host gives it; it is the diagram's active view.</summary>
	public class DiagramView
	{
		private Diagram diagram;

		public DiagramView(IToolboxService toolbox)
		{
			this.Toolbox = toolbox;
			this.DiagramClientView = new DiagramClientView(this);
		}

		public IToolboxService Toolbox { get; private set; }

		public DiagramClientView DiagramClientView { get; private set; }

		/// <summary>The diagram shown; setting it makes this view the diagram's active view.</summary>
		public Diagram Diagram
		{
			get { return this.diagram; }
			set
			{
				this.diagram = value;
				value.ActiveDiagramView = this;
			}
		}

		/// <summary>Whether the toolbox item selected now has a filter with the given string.</summary>
		public bool SelectedToolboxItemSupportsFilterString(string filterString)
		{
			ToolboxItem item = this.Toolbox == null ? null : this.Toolbox.GetSelectedToolboxItem();
			if (item == null)
				return false;
			foreach (object filter in item.Filter)
			{
				System.ComponentModel.ToolboxItemFilterAttribute attribute = filter as System.ComponentModel.ToolboxItemFilterAttribute;
				if (attribute != null && attribute.FilterString == filterString)
					return true;
			}
			return false;
		}
	}

	public class DiagramItem
	{
		public DiagramItem(ShapeElement shape)
		{
			this.Shape = shape;
		}

		public ShapeElement Shape { get; private set; }
	}

	public class DiagramHitTestInfo
	{
		private DiagramClientView view;

		public DiagramHitTestInfo(DiagramClientView view)
		{
			this.view = view;
		}

		public DiagramItem HitDiagramItem { get; set; }
	}

	public class PaintFeedbackArgs
	{
	}

	/// <summary>What the mouse does on a diagram while the action is active.</summary>
	public abstract class MouseAction : IDisposable
	{
		protected MouseAction(Diagram diagram)
		{
			this.Diagram = diagram;
		}

		public Diagram Diagram { get; private set; }

		public event EventHandler<DiagramEventArgs> MouseActionDeactivated;

		internal void OnDeactivated()
		{
			if (this.MouseActionDeactivated != null)
				this.MouseActionDeactivated(this, new DiagramEventArgs());
		}

		public virtual Cursor GetCursor(Cursor currentCursor, DiagramClientView diagramClientView, PointD mousePosition)
		{
			return currentCursor;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}
	}

	/// <summary>Connects two shapes with one of its connection types.</summary>
	public class ConnectAction : MouseAction
	{
		public ConnectAction(Diagram diagram, bool allowMultipleConnections)
			: base(diagram)
		{
		}

		/// <summary>The shape the connection starts at; none while no mouse button is down.</summary>
		public ShapeElement MouseDownHitShape { get; private set; }

		protected virtual ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			return new ConnectionType[0];
		}

		/// <summary>
		/// The mouse goes down on the source shape and up on the target: the first connection type that can connect
		/// them creates the connection in one transaction. Returns the links it made, or null when every type refuses.
		/// </summary>
		internal IList<ElementLink> Connect(ShapeElement sourceShape, ShapeElement targetShape)
		{
			this.MouseDownHitShape = sourceShape;
			try
			{
				foreach (ConnectionType connectionType in GetConnectionTypes(sourceShape, targetShape))
				{
					string warning = string.Empty;
					if (!connectionType.CanCreateConnection(sourceShape, targetShape, ref warning))
						continue;
					using (Transaction transaction = this.Diagram.Store.TransactionManager.BeginTransaction("Create connection"))
					{
						connectionType.CreateConnection(sourceShape, targetShape, new PaintFeedbackArgs());
						IList<ElementLink> links = transaction.AddedLinks();
						transaction.Commit();
						return links;
					}
				}
				return null;
			}
			finally
			{
				this.MouseDownHitShape = null;
			}
		}
	}

	/// <summary>A kind of connection a connect action can make between two shapes.</summary>
	public abstract class ConnectionType
	{
		protected ConnectionType()
		{
		}

		public virtual bool IsValidSourceAndTarget(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			return true;
		}

		public virtual bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
		{
			return targetShapeElement == null || IsValidSourceAndTarget(sourceShapeElement, targetShapeElement);
		}

		public virtual void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
		{
		}
	}
}
