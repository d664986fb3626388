// Stand-in for Visual Studio's DSL Tools runtime: shape fields, decorators, styles and compartments, as plain data.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Microsoft.VisualStudio.Modeling.Diagrams.GraphObject
{
	public enum VGRoutingStyle
	{
		VGRouteStraight,
		VGRouteRectilinear
	}
}

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	#region Geometry

	public struct PointD
	{
		public static readonly PointD Empty = new PointD(0, 0);

		public PointD(double x, double y)
		{
			this.X = x;
			this.Y = y;
		}

		public double X { get; private set; }

		public double Y { get; private set; }
	}

	public struct SizeD
	{
		public SizeD(double width, double height)
		{
			this.Width = width;
			this.Height = height;
		}

		public double Width { get; private set; }

		public double Height { get; private set; }
	}

	/// <summary>The outline of a shape, by name.</summary>
	public class ShapeGeometry
	{
		private string name;

		internal ShapeGeometry(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return this.name;
		}
	}

	public static class ShapeGeometries
	{
		private static ShapeGeometry rectangle = new ShapeGeometry("Rectangle");
		private static ShapeGeometry roundedRectangle = new ShapeGeometry("RoundedRectangle");

		public static ShapeGeometry Rectangle
		{
			get { return rectangle; }
		}

		public static ShapeGeometry RoundedRectangle
		{
			get { return roundedRectangle; }
		}
	}

	#endregion

	#region Styles

	/// <summary>Names a pen, brush or font of a style set.</summary>
	public sealed class StyleSetResourceId
	{
		private string prefix;
		private string name;

		public StyleSetResourceId(string prefix, string name)
		{
			this.prefix = prefix;
			this.name = name;
		}

		public override bool Equals(object obj)
		{
			StyleSetResourceId other = obj as StyleSetResourceId;
			return other != null && other.prefix == this.prefix && other.name == this.name;
		}

		public override int GetHashCode()
		{
			return (this.prefix + "/" + this.name).GetHashCode();
		}

		public override string ToString()
		{
			return this.prefix + this.name;
		}
	}

	public static class DiagramPens
	{
		public static readonly StyleSetResourceId ShapeOutline = new StyleSetResourceId(string.Empty, "ShapeOutline");
		public static readonly StyleSetResourceId ConnectionLine = new StyleSetResourceId(string.Empty, "ConnectionLine");
		public static readonly StyleSetResourceId ConnectionLineDecorator = new StyleSetResourceId(string.Empty, "ConnectionLineDecorator");
	}

	public static class DiagramBrushes
	{
		public static readonly StyleSetResourceId ShapeBackground = new StyleSetResourceId(string.Empty, "ShapeBackground");
		public static readonly StyleSetResourceId ConnectionLineDecorator = new StyleSetResourceId(string.Empty, "ConnectionLineDecorator");
	}

	public static class DiagramFonts
	{
		public static readonly StyleSetResourceId ShapeText = new StyleSetResourceId(string.Empty, "ShapeText");
	}

	public class PenSettings
	{
		public Color Color { get; set; }

		public float Width { get; set; }

		public DashStyle DashStyle { get; set; }
	}

	public class BrushSettings
	{
		public Color Color { get; set; }
	}

	public class FontSettings
	{
		public float Size { get; set; }

		public FontStyle Style { get; set; }
	}

	/// <summary>The pens, brushes and fonts a shape class draws with.</summary>
	public class StyleSet
	{
		private Dictionary<StyleSetResourceId, PenSettings> pens = new Dictionary<StyleSetResourceId, PenSettings>();
		private Dictionary<StyleSetResourceId, BrushSettings> brushes = new Dictionary<StyleSetResourceId, BrushSettings>();
		private Dictionary<StyleSetResourceId, FontSettings> fonts = new Dictionary<StyleSetResourceId, FontSettings>();

		public void OverridePen(StyleSetResourceId penId, PenSettings settings)
		{
			this.pens[penId] = settings;
		}

		public void OverrideBrush(StyleSetResourceId brushId, BrushSettings settings)
		{
			this.brushes[brushId] = settings;
		}

		/// <summary>Adds a font derived from the base font.</summary>
		public void AddFont(StyleSetResourceId fontId, StyleSetResourceId baseFontId, FontSettings settings)
		{
			// The base font is ignored here and the settings are stored as they stand, unlike the
			// library, which derives the new font from the base font.
			this.fonts[fontId] = settings;
		}
	}

	public static class ImageHelper
	{
		/// <summary>The image a resource holds, or null.</summary>
		public static Image GetImage(object resource)
		{
			return resource as Image;
		}
	}

	#endregion

	#region Shape fields

	/// <summary>Where a shape field sits in its shape.</summary>
	public class AnchoringBehavior
	{
		public enum Edge
		{
			Left,
			Top,
			Right,
			Bottom
		}

		private Dictionary<Edge, double> anchors = new Dictionary<Edge, double>();

		public double MinimumHeightInLines { get; set; }

		public double MinimumWidthInCharacters { get; set; }

		/// <summary>
		/// The edge argument is ignored here, and only the offset is stored under Left; in the
		/// library, the field's left side is anchored to the given edge at that offset.
		/// </summary>
		public void SetLeftAnchor(Edge edge, double offset)
		{
			this.anchors[Edge.Left] = offset;
		}

		/// <summary>
		/// The edge argument is ignored here too, and only the offset is stored under Top, unlike
		/// the library, which anchors the top side to the given edge.
		/// </summary>
		public void SetTopAnchor(Edge edge, double offset)
		{
			this.anchors[Edge.Top] = offset;
		}
	}

	/// <summary>A named part of a shape: a text, an image or a button.</summary>
	public abstract class ShapeField
	{
		private AnchoringBehavior anchoringBehavior = new AnchoringBehavior();
		private bool defaultSelectable = true;
		private bool defaultVisibility = true;

		protected ShapeField(string name)
		{
			this.Name = name;
		}

		public string Name { get; private set; }

		public AnchoringBehavior AnchoringBehavior
		{
			get { return this.anchoringBehavior; }
		}

		public bool DefaultFocusable { get; set; }

		public bool DefaultSelectable
		{
			get { return this.defaultSelectable; }
			set { this.defaultSelectable = value; }
		}

		public bool DefaultVisibility
		{
			get { return this.defaultVisibility; }
			set { this.defaultVisibility = value; }
		}
	}

	public class TextField : ShapeField
	{
		private StyleSetResourceId defaultFontId = DiagramFonts.ShapeText;

		public TextField(string name)
			: base(name)
		{
		}

		public string DefaultText { get; set; }

		public bool DefaultAutoSize { get; set; }

		public AccessibleStates DefaultAccessibleState { get; set; }

		public StyleSetResourceId DefaultFontId
		{
			get { return this.defaultFontId; }
			set { this.defaultFontId = value; }
		}
	}

	public class ImageField : ShapeField
	{
		public ImageField(string name)
			: base(name)
		{
		}

		public ImageField(string name, Image defaultImage)
			: base(name)
		{
			this.DefaultImage = defaultImage;
		}

		public Image DefaultImage { get; set; }
	}

	public class ToggleButtonField : ShapeField
	{
		public ToggleButtonField(string name)
			: base(name)
		{
		}
	}

	/// <summary>The button that expands or collapses a compartment shape.</summary>
	public class ChevronButtonField : ToggleButtonField
	{
		public ChevronButtonField(string name)
			: base(name)
		{
		}
	}

	#endregion

	#region Decorators

	public enum ShapeDecoratorPosition
	{
		Center,
		InnerTopLeft,
		InnerTopCenter,
		InnerTopRight,
		InnerBottomLeft,
		InnerBottomRight
	}

	/// <summary>A domain property whose value a decorator shows.</summary>
	public class AssociatedPropertyInfo
	{
		public AssociatedPropertyInfo(Guid propertyId)
		{
			this.PropertyId = propertyId;
		}

		public Guid PropertyId { get; private set; }
	}

	/// <summary>Places a shape field on a shape, optionally showing a domain property of the subject.</summary>
	public abstract class Decorator
	{
		protected Decorator(ShapeField field)
		{
			this.Field = field;
		}

		public ShapeField Field { get; private set; }

		/// <summary>Whether the field is shown by a host shape of its own.</summary>
		public bool RequiresHost { get; set; }

		public AssociatedPropertyInfo AssociatedProperty { get; private set; }

		public void AssociateValueWith(Store store, AssociatedPropertyInfo propertyInfo)
		{
			this.AssociatedProperty = propertyInfo;
		}

		/// <summary>The host shape of the decorator on the given shape: the shape itself, as no host shapes are made.</summary>
		public ShapeElement GetHostShape(ShapeElement parentShape)
		{
			return parentShape;
		}

		/// <summary>
		/// The body is empty in this stub, and so is RepositionHostShape below.
		/// </summary>
		public void ConfigureHostShape(ShapeElement parentShape)
		{
		}

		public void RepositionHostShape(ShapeElement hostShape)
		{
		}
	}

	public class ShapeDecorator : Decorator
	{
		public ShapeDecorator(ShapeField field, ShapeDecoratorPosition position, PointD offset)
			: base(field)
		{
			this.Position = position;
			this.Offset = offset;
		}

		public ShapeDecoratorPosition Position { get; private set; }

		public PointD Offset { get; private set; }
	}

	public class ExpandCollapseDecorator : ShapeDecorator
	{
		public ExpandCollapseDecorator(Store store, ToggleButtonField field, ShapeDecoratorPosition position, PointD offset)
			: base(field, position, offset)
		{
		}
	}

	/// <summary>The end mark of a connector.</summary>
	public class LinkDecorator
	{
		private static LinkDecorator emptyArrow = new LinkDecorator("EmptyArrow");
		private static LinkDecorator emptyDiamond = new LinkDecorator("EmptyDiamond");
		private string name;

		private LinkDecorator(string name)
		{
			this.name = name;
		}

		public static LinkDecorator DecoratorEmptyArrow
		{
			get { return emptyArrow; }
		}

		public static LinkDecorator DecoratorEmptyDiamond
		{
			get { return emptyDiamond; }
		}

		public override string ToString()
		{
			return this.name;
		}
	}

	#endregion

	#region Compartments

	/// <summary>Describes a compartment of a compartment shape.</summary>
	public abstract class CompartmentDescription
	{
		protected CompartmentDescription(string name, string title)
		{
			this.Name = name;
			this.Title = title;
		}

		public string Name { get; private set; }

		public string Title { get; private set; }
	}

	public class ElementListCompartmentDescription : CompartmentDescription
	{
		/// <summary>
		/// Only the name and title are kept; the colors, fonts and collapsed default are dropped,
		/// unlike the library, which uses them to draw the compartment.
		/// </summary>
		public ElementListCompartmentDescription(string name, string title, Color titleFillColor, bool allowCustomTitleFillColor,
			Color compartmentFillColor, bool allowCustomCompartmentFillColor, Font titleFont, Font itemFont, bool isDefaultCollapsed)
			: base(name, title)
		{
		}

		public Color ItemTextColor { get; set; }
	}

	public delegate IList ElementListGetter(ModelElement rootElement);

	/// <summary>Says which elements a compartment lists.</summary>
	public abstract class CompartmentMapping
	{
		protected CompartmentMapping(string compartmentId)
		{
			this.CompartmentId = compartmentId;
		}

		public string CompartmentId { get; private set; }

		/// <summary>Fills the shape's compartment with the elements the mapping names.</summary>
		public abstract void InitializeCompartmentShape(CompartmentShape shape);
	}

	public class ElementListCompartmentMapping : CompartmentMapping
	{
		private ElementListGetter elementListGetter;

		/// <summary>
		/// Only the list getter is kept here; the display property, domain class, text getter,
		/// filter and image getter are ignored, unlike the library, which uses them to show the
		/// items.
		/// </summary>
		public ElementListCompartmentMapping(string compartmentId, Guid displayPropertyId, Guid domainClassId, ElementListGetter elementListGetter,
			Delegate displayTextGetter, Delegate filter, Delegate imageGetter)
			: base(compartmentId)
		{
			this.elementListGetter = elementListGetter;
		}

		public override void InitializeCompartmentShape(CompartmentShape shape)
		{
			ModelElement subject = shape.ModelElement;
			shape.compartmentItems[this.CompartmentId] = subject == null ? new ArrayList() : new ArrayList(this.elementListGetter(subject));
		}
	}

	#endregion
}
