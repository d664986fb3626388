// Stand-in for Visual Studio's DSL Tools runtime: diagram views and mouse actions, without a window to draw in.
using System;
using System.Drawing.Design;
using System.Windows.Forms;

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
	}

	/// <summary>A view of a diagram, with the toolbox the host gives it.</summary>
	public class DiagramView
	{
		public DiagramView(IToolboxService toolbox)
		{
			this.Toolbox = toolbox;
		}

		public IToolboxService Toolbox { get; private set; }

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
