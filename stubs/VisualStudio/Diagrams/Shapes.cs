// Stand-in for Visual Studio's DSL Tools runtime: shapes and diagrams, kept as data in the store; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using Microsoft.VisualStudio.Modeling.Diagrams.GraphObject;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	public enum BoundsFixupState
	{
		ViewFixup,
		Invalid
	}

	/// <summary>An element that presents another one (its subject).</summary>
	[DomainObjectId("555a7f45-49b0-495e-91ab-a7647a4c0e6e")]
	public abstract class PresentationElement : ModelElement
	{
		public static readonly new Guid DomainClassId = new Guid("555a7f45-49b0-495e-91ab-a7647a4c0e6e");

		protected PresentationElement(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>The subject, through PresentationViewsSubject.</summary>
		public ModelElement ModelElement
		{
			get { return DomainRoleInfo.GetLinkedElement(this, PresentationViewsSubject.PresentationDomainRoleId); }
		}
	}

	/// <summary>
	/// A shape: its size, parent and nested shapes, and the style set, shape fields and decorators its
	/// class describes. The drawing side (painting, hit testing, routing) is not rebuilt.
	/// </summary>
	[DomainObjectId("d679b4b8-219c-4c7b-aa72-e4b3e905815b")]
	public abstract class ShapeElement : PresentationElement
	{
		public static readonly new Guid DomainClassId = new Guid("d679b4b8-219c-4c7b-aa72-e4b3e905815b");

		private StyleSet classStyleSet;
		private IList<ShapeField> shapeFields;
		private IList<Decorator> decorators;
		internal bool initialized;

		protected ShapeElement(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		public SizeD Size { get; set; }

		public virtual SizeD DefaultSize
		{
			get { return new SizeD(1, 1); }
		}

		public ShapeElement ParentShape
		{
			get { return DomainRoleInfo.GetLinkedElement(this, ParentShapeContainsNestedChildShapes.NestedChildShapeDomainRoleId) as ShapeElement; }
		}

		public LinkedElementCollection<ShapeElement> NestedChildShapes
		{
			get { return new LinkedElementCollection<ShapeElement>(this, ParentShapeContainsNestedChildShapes.ParentShapeDomainRoleId); }
		}

		/// <summary>The diagram the shape is nested in (a diagram's is itself).</summary>
		public Diagram Diagram
		{
			get
			{
				ShapeElement shape = this;
				while (shape != null && !(shape is Diagram))
					shape = shape.ParentShape;
				return (Diagram)shape;
			}
		}

		#region Style set, fields and decorators

		protected virtual StyleSet ClassStyleSet
		{
			get
			{
				if (this.classStyleSet == null)
					this.classStyleSet = CreateClassStyleSet();
				return this.classStyleSet;
			}
		}

		public StyleSet StyleSet
		{
			get { return this.ClassStyleSet; }
		}

		protected StyleSet CreateClassStyleSet()
		{
			StyleSet styleSet = new StyleSet();
			InitializeResources(styleSet);
			return styleSet;
		}

		protected virtual void InitializeResources(StyleSet classStyleSet)
		{
		}

		/// <summary>Called once per shape, when it is initialized.</summary>
		protected virtual void InitializeInstanceResources()
		{
		}

		public virtual IList<ShapeField> ShapeFields
		{
			get
			{
				if (this.shapeFields == null)
					this.shapeFields = CreateShapeFields();
				return this.shapeFields;
			}
		}

		protected IList<ShapeField> CreateShapeFields()
		{
			List<ShapeField> fields = new List<ShapeField>();
			InitializeShapeFields(fields);
			return fields;
		}

		protected virtual void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
		}

		public virtual IList<Decorator> Decorators
		{
			get
			{
				if (this.decorators == null)
					this.decorators = CreateDecorators();
				return this.decorators;
			}
		}

		protected IList<Decorator> CreateDecorators()
		{
			List<Decorator> result = new List<Decorator>();
			InitializeDecorators(this.ShapeFields, result);
			return result;
		}

		protected virtual void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
		}

		public static Decorator FindDecorator(IList<Decorator> decorators, string decoratorName)
		{
			foreach (Decorator decorator in decorators)
			{
				if (decorator.Field != null && decorator.Field.Name == decoratorName)
					return decorator;
			}
			return null;
		}

		public static ShapeField FindShapeField(IList<ShapeField> shapeFields, string shapeFieldName)
		{
			foreach (ShapeField field in shapeFields)
			{
				if (field.Name == shapeFieldName)
					return field;
			}
			return null;
		}

		public virtual bool HasBackgroundGradient
		{
			get { return false; }
		}

		public virtual LinearGradientMode BackgroundGradientMode
		{
			get { return LinearGradientMode.Horizontal; }
		}

		public virtual ShapeGeometry ShapeGeometry
		{
			get { return ShapeGeometries.Rectangle; }
		}

		#endregion

		#region Lifecycle

		/// <summary>Initializes the shape's instance resources; called once, when its creation commits.</summary>
		public virtual void OnInitialize()
		{
			InitializeInstanceResources();
		}

		public virtual void OnBoundsFixup(BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
		}

		/// <summary>Nothing is drawn, so there is nothing to repaint.</summary>
		public void Invalidate()
		{
		}

		public virtual void OnViewMouseEnter(DiagramPointEventArgs pointArgs)
		{
		}

		#endregion

		#region Child shapes

		/// <summary>Whether a shape should be added for a new element under this shape.</summary>
		protected virtual bool ShouldAddShapeForElement(ModelElement element)
		{
			return false;
		}

		protected virtual ShapeElement CreateChildShape(ModelElement element)
		{
			return null;
		}

		/// <summary>Called when a new child shape has been associated and nested, before it is initialized.</summary>
		protected virtual void OnChildConfiguring(ShapeElement child, bool createdDuringViewFixup)
		{
		}

		public virtual bool ShouldAutoPlaceChildShapes
		{
			get { return false; }
		}

		/// <summary>Creates, associates and nests the shape for the element, when this shape wants one.</summary>
		internal ShapeElement AddChildShapeFor(ModelElement element)
		{
			if (!ShouldAddShapeForElement(element))
				return null;
			ShapeElement child = CreateChildShape(element);
			if (child == null)
				return null;
			new PresentationViewsSubject(element, child);
			this.NestedChildShapes.Add(child);
			OnChildConfiguring(child, true);
			child.OnBoundsFixup(BoundsFixupState.ViewFixup, 0, true);
			return child;
		}

		#endregion
	}

	[DomainObjectId("560dcf6c-997e-4e09-9a7e-380a7d92495c")]
	public abstract class NodeShape : ShapeElement
	{
		public static readonly new Guid DomainClassId = new Guid("560dcf6c-997e-4e09-9a7e-380a7d92495c");

		protected NodeShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	}

	/// <summary>A node shape with lists of the elements its compartment mappings name.</summary>
	[DomainObjectId("b5eb862a-ad9f-4d95-86f8-bec24d8ee208")]
	public abstract class CompartmentShape : NodeShape
	{
		public static readonly new Guid DomainClassId = new Guid("b5eb862a-ad9f-4d95-86f8-bec24d8ee208");

		internal Dictionary<string, IList> compartmentItems = new Dictionary<string, IList>();

		protected CompartmentShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		public virtual CompartmentDescription[] GetCompartmentDescriptions()
		{
			return new CompartmentDescription[0];
		}

		/// <summary>The mappings for the class of the shape's subject.</summary>
		public CompartmentMapping[] GetCompartmentMappings()
		{
			ModelElement subject = this.ModelElement;
			return subject == null ? new CompartmentMapping[0] : GetCompartmentMappings(subject.GetType());
		}

		protected virtual CompartmentMapping[] GetCompartmentMappings(Type melType)
		{
			return new CompartmentMapping[0];
		}

		public virtual bool IsSingleCompartmentHeaderVisible
		{
			get { return false; }
		}

		public override void OnInitialize()
		{
			base.OnInitialize();
			foreach (CompartmentMapping mapping in GetCompartmentMappings())
				mapping.InitializeCompartmentShape(this);
		}
	}

	/// <summary>A shape inside a compartment shape.</summary>
	public abstract class Compartment : NodeShape
	{
		protected Compartment(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	}

	/// <summary>A lane of a diagram.</summary>
	public abstract class SwimlaneShape : NodeShape
	{
		protected SwimlaneShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		public virtual bool ForwardDragDropToParent
		{
			get { return false; }
		}
	}

	[DomainObjectId("3a3fc109-ec28-4dff-87d6-b2e5c5d2fadd")]
	public abstract class LinkShape : ShapeElement
	{
		public static readonly new Guid DomainClassId = new Guid("3a3fc109-ec28-4dff-87d6-b2e5c5d2fadd");

		protected LinkShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		protected virtual VGRoutingStyle DefaultRoutingStyle
		{
			get { return VGRoutingStyle.VGRouteStraight; }
		}
	}

	/// <summary>A connector between two node shapes.</summary>
	[DomainObjectId("142621e3-ab48-49cb-8868-b8d32869690f")]
	public abstract class BinaryLinkShapeBase : LinkShape
	{
		public static readonly new Guid DomainClassId = new Guid("142621e3-ab48-49cb-8868-b8d32869690f");

		protected BinaryLinkShapeBase(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		public NodeShape FromShape { get; set; }

		public NodeShape ToShape { get; set; }
	}

	[DomainObjectId("25d16718-e36f-4430-aad4-bb8921ea8761")]
	public abstract class BinaryLinkShape : BinaryLinkShapeBase
	{
		public static readonly new Guid DomainClassId = new Guid("25d16718-e36f-4430-aad4-bb8921ea8761");

		protected BinaryLinkShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		public void Connect(NodeShape fromShape, NodeShape toShape)
		{
			this.FromShape = fromShape;
			this.ToShape = toShape;
		}

		public LinkDecorator FromDecorator { get; private set; }

		public LinkDecorator ToDecorator { get; private set; }

		public void SetDecorators(LinkDecorator fromDecorator, LinkDecorator toDecorator, bool fixedFrom)
		{
			this.FromDecorator = fromDecorator;
			this.ToDecorator = toDecorator;
		}
	}

	/// <summary>
	/// A diagram: the top shape, presenting the model root. FixUpDiagram adds the shapes of new elements
	/// to the diagrams that present their parent.
	/// </summary>
	[DomainObjectId("e25770c2-94ee-4e88-b8f9-7aeb36f4656d")]
	public abstract class Diagram : NodeShape, IDisposable
	{
		public static readonly new Guid DomainClassId = new Guid("e25770c2-94ee-4e88-b8f9-7aeb36f4656d");

		protected Diagram(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>The view showing the diagram; null until a host shows it.</summary>
		public DiagramView ActiveDiagramView { get; set; }

		public virtual ICollection TargetToolboxItemFilterAttributes
		{
			get { return new object[0]; }
		}

		/// <summary>Finds the shape at a point; shapes have no positions here, so nothing is hit.</summary>
		public bool DoHitTest(PointD point, DiagramHitTestInfo hitTestInfo)
		{
			hitTestInfo.HitDiagramItem = new DiagramItem(null);
			return false;
		}

		/// <summary>Adds a shape for the new child element to every shape presenting its parent that has none for it yet.</summary>
		public static void FixUpDiagram(ModelElement existingParent, ModelElement newChild)
		{
			if (existingParent == null) throw new ArgumentNullException("existingParent");
			if (newChild == null) throw new ArgumentNullException("newChild");
			foreach (PresentationElement presentation in PresentationViewsSubject.GetPresentation(existingParent))
			{
				ShapeElement parentShape = presentation as ShapeElement;
				if (parentShape == null || parentShape.IsDeleted)
					continue;
				bool present = false;
				foreach (PresentationElement existing in PresentationViewsSubject.GetPresentation(newChild))
				{
					ShapeElement shape = existing as ShapeElement;
					if (shape != null && shape.Diagram == parentShape.Diagram)
						present = true;
				}
				if (!present)
					parentShape.AddChildShapeFor(newChild);
			}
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
}
