using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
namespace Norderio.Sculpture
{
	#region SimpleEntityShape class
	/// <summary>
	/// Diagram shape class for domain class 'SimpleEntity'.
	/// </summary>
	[DescriptionResource("Norderio.Sculpture.SimpleEntityShape.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DomainObjectId("cb44cab7-586c-489b-acf5-1ead5922d112")]
	[DisplayNameResource("Norderio.Sculpture.SimpleEntityShape.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	public class SimpleEntityShape : EntityShape
	{
		#region Constructor
		/// <summary>
		/// SimpleEntityShape domain class constructor, this constructor is called when
		/// a new SimpleEntityShape instance is created that is not connected
		/// to an existing SimpleEntity.
		/// </summary>
		/// <param name="store">Context Store</param>
		/// <param name="propertyAssignments">Property assignments</param>
		public SimpleEntityShape(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// SimpleEntityShape domain class constructor, this constructor is called when:
		/// 1) a new SimpleEntityShape instance is created that is not connected
		/// to an existing SimpleEntity.
		/// 2) a SimpleEntity is created, the corresponding presentation root element will call this 
		/// constructor to instantiate a SimpleEntityShape shape instance.
		/// </summary>
		/// <param name="partition">New element partition</param>
		/// <param name="propertyAssignments">Property assignments</param>
		public SimpleEntityShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// SimpleEntityShape domain class id.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid(0xcb44cab7, 0x586c, 0x489b, 0xac, 0xf5, 0x1e, 0xad, 0x59, 0x22, 0xd1, 0x12);
		#endregion

		#region Class initializers
		/// <summary>
		/// Static, so the style set is built once and shared by every SimpleEntityShape in the
		/// process.
		/// </summary>
		private static StyleSet classStyleSet;

		/// <summary>
		/// StyleSet associated with this shape domain class, this is a reused StyleSet with 
		/// settings that have been overriden by this shape domain class.
		/// </summary>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				// Lazy creation with no lock; the first caller builds the style set, which runs
				// InitializeResources once for the class.
				if (classStyleSet == null)
				{
					classStyleSet = CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}
		#endregion

		#region Shape fields
		private static IList<ShapeField> shapeFields;
		/// <summary>
		/// Gets all shape fields owned by this shape class.  
		/// </summary> 
		public override IList<ShapeField> ShapeFields
		{
			get
			{
				if (shapeFields == null)
				{
					// Built once on first access and shared by all instances; fields added later
					// by InitializeShapeFields overrides on subclasses affect only the first
					// build.
					shapeFields = base.CreateShapeFields();
				}
				return shapeFields;
			}
		}
		#endregion

		#region Decorators
		/// <summary>
		/// DecoratorsInitialized event. This event will get raised when the 
		/// decorators inside this class are initialized for the first time.
		/// 
		/// This gives an opportunity to alter the decorators when they
		/// have been initialized. For example, by changing the default
		/// styles on the decorators.
		/// </summary>
		public static event EventHandler DecoratorsInitialized;

		/// <summary> 
		/// Called whenever decorators are first needed for this type.
		/// The decorators collection is then reused for this
		/// and all subclasses.
		/// </summary> 
		private static IList<Decorator> decorators;

		public override IList<Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					// Built once for the type; a DecoratorsInitialized handler attached after this
					// point never runs, because the event is raised only on the first build.
					decorators = CreateDecorators();
					if (DecoratorsInitialized != null)
					{
						DecoratorsInitialized(this, EventArgs.Empty);
					}	 
				}
				return decorators;
			}
		}

		/// <summary>
		/// Find a shape field decorator in the class decorators collection with the specified name
		/// </summary>
		/// <param name="decoratorName">
		/// The decorator name, which may be a ShapeField name. Names are required and matching is not case sensitive.
		/// </param>
		/// <returns>
		/// A decorator with the given name, or null if one is not found
		/// </returns>
		public static Decorator FindSimpleEntityShapeDecorator(string decoratorName)
		{ 
			// Returns null until some instance has read Decorators, even when a decorator with
			// that name would exist.
			if (decorators == null)
				return null;
			return FindDecorator(decorators, decoratorName);
		}
		#endregion

		#region Initialization

		/// <summary>
		/// Gets the default size of this shape.
		/// </summary>
		public override SizeD DefaultSize
		{
			// Width and height are in diagram units (inches): 2.0 by 0.4.
			get { return new SizeD(2.0, 0.4); }
		}
		/// <summary>
		/// Doing class level initialization of styleset resources, this method is called once
		/// per shape class (not once per shape instance).
		/// </summary>
		/// <param name="classStyleSet">Class styleset being initialized</param>
		protected override void InitializeResources(StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			// Override Pen resource
			PenSettings shapeOutlinePenStyle = new PenSettings();
			shapeOutlinePenStyle.Color = Color.FromArgb(255, 143, 143, 143);
			shapeOutlinePenStyle.Width = 0.0125F;
			classStyleSet.OverridePen(DiagramPens.ShapeOutline, shapeOutlinePenStyle);
			// Override Brush resource
			BrushSettings shapeBackgroundBrushStyle = new BrushSettings();
			shapeBackgroundBrushStyle.Color = Color.FromKnownColor(KnownColor.Snow);
			classStyleSet.OverrideBrush(DiagramBrushes.ShapeBackground, shapeBackgroundBrushStyle);
			// Set Font resource
			FontSettings fs = new FontSettings();
			fs.Style = FontStyle.Regular;
			// A font size of 0.097222224 inches equals 7 points (7 / 72), which fits the
			// "ShapeTextRegular7" resource name.
			fs.Size = 0.097222224F;
			// InitializeShapeFields refers to this id through DefaultFontId, so both places must
			// use the same name.
			classStyleSet.AddFont(new StyleSetResourceId("", "ShapeTextRegular7"), DiagramFonts.ShapeText, fs);
		}

		/// <summary>
		/// Get a boolean that controls whether the background has a gradient.
		///
		/// Override this to return true and provide a GradientStartColor
		/// and GradientEndColor to define the range of the gradient.
		/// </summary>
		public override bool HasBackgroundGradient
		{
			get { return true; }
		}

		/// <summary>
		/// Determines the orientation of the background gradient, if there is one.
		/// Override this to provide a specific orientation.
		/// </summary>
		public override LinearGradientMode BackgroundGradientMode
		{
			get { return LinearGradientMode.Horizontal; }
		}

		/// <summary>
		/// Gets the shape of this shape.
		/// </summary>
		public override ShapeGeometry ShapeGeometry
		{
			get { return ShapeGeometries.RoundedRectangle; }
		}

		/// <summary>
		/// Initializes shape fields provided as attributes.
		/// </summary>
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			TextField textField1 = new TextField("Type");
			textField1.DefaultText = @SculptureDomainModel.SingletonResourceManager.GetString("SimpleEntityShapeTypeDefaultText");
			textField1.DefaultFocusable = true;
			textField1.DefaultAutoSize = true;
			textField1.AnchoringBehavior.MinimumHeightInLines = 1.0;
			textField1.AnchoringBehavior.MinimumWidthInCharacters = 1.0;
			textField1.DefaultAccessibleState = AccessibleStates.Invisible;
			// Must name the font resource added in InitializeResources, or the field cannot find
			// its font.
			textField1.DefaultFontId = new StyleSetResourceId("", "ShapeTextRegular7");
			shapeFields.Add(textField1);
			ImageField imageField1 = new ImageField("TypeIcon");
			imageField1.DefaultImage = global::Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(global::Norderio.Sculpture.SculptureDomainModel.SingletonResourceManager.GetObject("SimpleEntityShapeTypeIconDefaultImage"));
			shapeFields.Add(imageField1);
		}
		/// <summary>
		/// Initializes decorators provided as attributes.
		/// </summary>
		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			// Looks fields up by the names given in InitializeShapeFields; renaming "Type" or
			// "TypeIcon" there would break this lookup.
			ShapeField textField1 = FindShapeField(shapeFields, "Type");
			// The offset of 0.2 by 0.15 from the center moves the text right and down, presumably
			// to leave room for the icon that the second decorator places at the exact center.
			Decorator decorator1 = new ShapeDecorator(textField1, ShapeDecoratorPosition.Center, new PointD(((double)(0.2D)), ((double)(0.15D))));
			decorators.Add(decorator1);
			ShapeField imageField1 = FindShapeField(shapeFields, "TypeIcon");
			Decorator decorator2 = new ShapeDecorator(imageField1, ShapeDecoratorPosition.Center, PointD.Empty);
			decorators.Add(decorator2);
		}
		#endregion

		#region Compartments stuff
		/// <summary>
		/// Gets a boolean that indicates whether single compartment header should be visible.
		/// Single compartment header represents the shape itself in a single compartment shape.
		/// Most likely you would want to show the single compartment header so the header would represents 
		/// the whole shape. Override this if single compartment header should be disabled.
		/// </summary>
		public override bool IsSingleCompartmentHeaderVisible
		{
			get { return true; }
		}
		private static CompartmentDescription[] compartmentDescriptions;
		/// <summary>
		/// Gets the list of CompartmentDescriptions for this shape. This represents the list of compartment for 
		/// this shape.
		/// </summary>
		public override CompartmentDescription[] GetCompartmentDescriptions()
		{
			// Cached statically on first call; base descriptions are copied first and the members
			// compartment goes last, at index startIndex.
			if (compartmentDescriptions == null)
			{
				CompartmentDescription[] baseCompartments = base.GetCompartmentDescriptions();
				// Override some properties of Compartment descriptions inherited from base class
				int startIndex = 0;
				if (baseCompartments != null)
				{
					startIndex = baseCompartments.Length;
				}
				// Append addtional compartments
				compartmentDescriptions = new ElementListCompartmentDescription[1 + startIndex];
				if (baseCompartments != null)
				{
					baseCompartments.CopyTo(compartmentDescriptions, 0);
				}
				string rmTitle1 = @SculptureDomainModel.SingletonResourceManager.GetString("SimpleEntityShapeMembersCompartmentTitle");
				// The name "MembersCompartment" must match the mapping created in
				// GetCompartmentMappings, which has to line up with these descriptions in length,
				// order and name.
				compartmentDescriptions[startIndex] = new ElementListCompartmentDescription("MembersCompartment", rmTitle1, Color.FromKnownColor(KnownColor.White), false, Color.FromKnownColor(KnownColor.White), false, null, null, false);
			}
			return compartmentDescriptions;
		}

		private static Dictionary<Type, CompartmentMapping[]> compartmentMappings;
		/// <summary>
		/// Gets the list of CompartmentMappings for this shape, these compartment mappings will connect compartments
		/// to underlying elements in the shape class's associated model class this list of compartment mappings should
		/// match the list of the compartment descriptions returned from GetCompartmentDesciptions() exactly in terms
		/// of length, order, and name.
		/// </summary>
		/// <param name="melType">Type of the model class to get mapping for.</param>
		protected override CompartmentMapping[] GetCompartmentMappings(Type melType)
		{
			if (melType == null)
			{
				throw new ArgumentNullException("melType");
			}
			if (compartmentMappings == null)
			{
				compartmentMappings = new Dictionary<Type, CompartmentMapping[]>();
				// Base mappings are fetched for SimpleEntity, not for melType, so the cache always
				// holds a single key.
				CompartmentMapping[] baseMelCompartmentMappings = base.GetCompartmentMappings(typeof(SimpleEntity));
				// Override some mappings inherited from base class
				int startIndex = 0;
				if (baseMelCompartmentMappings != null)
				{
					startIndex = baseMelCompartmentMappings.Length;
				}
				// Append addtional compartments
				CompartmentMapping[] melCompartments = new CompartmentMapping[1 + startIndex];
				if (baseMelCompartmentMappings != null)
				{
					baseMelCompartmentMappings.CopyTo(melCompartments, 0);
				}
				// Member rows show the Name property of each SimpleMember and come from
				// GetElementsFromSimpleEntityForMembersCompartment.
				melCompartments[startIndex] = new ElementListCompartmentMapping("MembersCompartment", NamedElement.NameDomainPropertyId, SimpleMember.DomainClassId, new ElementListGetter(GetElementsFromSimpleEntityForMembersCompartment), null, null, null);
				compartmentMappings.Add(typeof(SimpleEntity), melCompartments);
			}
			//search for a direct match first
			CompartmentMapping[] compartmentMappingList;
			if (compartmentMappings.TryGetValue(melType, out compartmentMappingList))
			{
				return compartmentMappingList;
			}
			else
			{
				//okay, see which type request is the best match of the ones we can supply
				Type bestMatch = null;

				// When there is no exact key, the most derived cached type that melType can be
				// assigned to is chosen; a later key replaces bestMatch only when it derives from
				// the current one.
				foreach (Type type in compartmentMappings.Keys)
				{
					if (type.IsAssignableFrom(melType) && 
						((bestMatch == null) || 
						 (bestMatch.IsAssignableFrom(type))))
						bestMatch = type;
				}
				if (bestMatch != null)
					return compartmentMappings[bestMatch];
			}
			// An unrelated type gets an empty array, never null.
			return new CompartmentMapping[0];
		}

		internal static System.Collections.IList GetElementsFromSimpleEntityForMembersCompartment(ModelElement element)
		{
			// Cast from ModelElement to SimpleEntity
			SimpleEntity source = (SimpleEntity)element;
			// Returns the live linked collection, so the compartment reflects members added or
			// removed later. The cast above throws for any element that is not a SimpleEntity.
			LinkedElementCollection<SimpleMember> collection = source.Members;
			return collection;
		}
		#endregion
	}
	#endregion
}
