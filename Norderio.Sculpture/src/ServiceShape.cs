using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Design;

namespace Norderio.Sculpture
{
	#region ServiceShape class
	/// <summary>
	/// ServiceShape is a CompartmentShape, which is a RectangleShape with a row of compartments below
	/// a header area.
	/// 
	/// CompartmentShape is a container shape for elements in compartments.
	/// </summary>
	[DisplayNameResource("Norderio.Sculpture.ServiceShape.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DescriptionResource("Norderio.Sculpture.ServiceShape.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	[DomainObjectId("f80f4986-8255-483d-9525-042c988959b4")]
	public class ServiceShape : CompartmentShape
	{
		#region Constructor, domain properties
		/// <summary>
		/// The DomainClass this shape is displaying.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid(0xf80f4986, 0x8255, 0x483d, 0x95, 0x25, 0x04, 0x2c, 0x98, 0x89, 0x59, 0xb4);

		/// <summary>
		/// Initializes a new instance of the ServiceShape class.
		/// </summary>
		/// <param name="store">The Store in which the element will be created.</param>
		/// <param name="propertyAssignments">An array of PropertyAssignment objects indicating the
		/// domain properties and values that should be assigned during initialization.</param>
		public ServiceShape(Store store, params PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartition : null, propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of the ServiceShape class.
		/// </summary>
		/// <param name="partition">The Partition in which the element will be created.</param>
		/// <param name="propertyAssignments">An array of PropertyAssignment objects indicating the
		/// domain properties and values that should be assigned during initialization.</param>
		public ServiceShape(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Style set overrides
		/// <summary>
		/// One style set is shared by every ServiceShape. It is built on the first read of
		/// ClassStyleSet, and InitializeResources supplies the overrides, so later changes there
		/// affect all instances at once.
		/// </summary>
		private static StyleSet classStyleSet;

		/// <summary>
		/// Gets a copy of the style set to use for all instances of this shape.
		/// </summary>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				if (classStyleSet == null)
					classStyleSet = CreateClassStyleSet();
				return classStyleSet;
			}
		}
		#endregion

		#region ShapeFields overrides
		/// <summary>
		/// The field list is static and built once, so every ServiceShape shares the same field
		/// definitions. Per-shape values are held by the shape, not by these fields.
		/// </summary>
		private static IList<ShapeField> shapeFields;

		/// <summary>
		/// Gets the collection of shape fields exposed by this custom shape.
		/// </summary>
		public override IList<ShapeField> ShapeFields
		{
			get
			{
				if (shapeFields == null)
					shapeFields = CreateShapeFields();
				return shapeFields;
			}
		}
		#endregion

		#region Decorators overrides
		/// <summary>
		/// The decorator list is static and shared by all instances. It is filled on the first read
		/// of Decorators and never rebuilt.
		/// </summary>
		private static IList<Decorator> decorators;

		/// <summary>
		/// Occurs when the Decorators collection is created during initialization of this shape class.
		/// Decorators should be created and added in <see cref="ShapeElement.CreateDecorators"/> calls.
		/// </summary>
		public static event EventHandler DecoratorsInitialized;

		/// <summary>
		/// Gets the collection of decorators for this custom shape.
		/// </summary>
		public override IList<Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					// CreateDecorators runs InitializeDecorators, which looks up the fields by
					// name. This may therefore cause the shared field list to be built first.
					decorators = CreateDecorators();
					// DecoratorsInitialized is raised only once per process, when the list is
					// first created. A handler attached after that never runs, and the sender is
					// whichever instance happened to touch Decorators first.
					if (DecoratorsInitialized != null)
					{
						DecoratorsInitialized(this, EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		/// <summary>
		/// Finds the Decorator with the specified name in the decorators collection
		/// for this shape class.
		/// </summary>
		/// <param name="decoratorName">The name of the decorator.</param>
		/// <returns>The decorator, or null if one is not found.</returns>
		public static Decorator FindServiceShapeDecorator(string decoratorName)
		{
			// Returns null until some ServiceShape has read Decorators, even for a valid decorator
			// name.
			return decorators == null ? null : ShapeElement.FindDecorator(decorators, decoratorName);
		}
		#endregion

		#region OnInitialize(), DefaultSize overrides
		/// <summary>
		/// Overrides ShapeElement.OnInitialize() to configure and initialize decorators
		/// after they've been created by this shape's Decorators property.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
			// Reading Decorators here guarantees the shared list exists, and the initialized event
			// has fired, before the first shape finishes initializing.
			foreach (Decorator decorator in Decorators)
			{
				// You can enable notifications for when a host shape is created
				// for specific decorators, by setting that decorator's RequiresHost property to true
				if (decorator.RequiresHost)
				{
					decorator.ConfigureHostShape(this);
				}
			}
		}

		/// <summary>
		/// Gets the default size of this shape.
		/// </summary>
		public override SizeD DefaultSize
		{
			get
			{
				// Width 1.5 by height 0.4 in diagram world units. This only sets the starting
				// size; the compartment list and auto-sized text can grow the shape.
				return new SizeD(1.5, 0.4);
			}
		}
		#endregion
		#region Style set resources
		// When you create a custom class, you can set the style for instances of the class.
		// You can use the pre-defined style settings, or you can override them.
		// Each shape also has a style set that you can customize by using these two methods.

		/// <summary>
		/// Overrides the default styleset resource setup.
		/// </summary>
		/// <param name="classStyleSet">The StyleSet to use for this custom shape.</param>
		protected override void InitializeResources(StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			PenSettings penSettings = new PenSettings();
			penSettings.Color = Color.FromKnownColor(KnownColor.Indigo);
			// Width is in world units, not pixels, so the outline scales with the diagram zoom.
			penSettings.Width = 0.0125f;
			classStyleSet.OverridePen(DiagramPens.ShapeOutline, penSettings);
			BrushSettings brushSettings = new BrushSettings();
			brushSettings.Color = Color.FromKnownColor(KnownColor.Thistle);
			classStyleSet.OverrideBrush(DiagramBrushes.ShapeBackground, brushSettings);
			FontSettings newFontSettings = new FontSettings();
			newFontSettings.Style = FontStyle.Italic;
			// 0.097222224 equals 7 / 72, which matches the 7 in the resource id below.
			newFontSettings.Size = 0.097222224f;
			// The "ShapeTextItalic7" id must match the DefaultFontId given to the Type field. If
			// either is renamed alone, Type no longer gets this italic font.
			classStyleSet.AddFont(new StyleSetResourceId(string.Empty, "ShapeTextItalic7"), DiagramFonts.ShapeText, newFontSettings);
		}
		/// <summary>
		/// Gets a Boolean value indicating whether the shape fills its background with a gradient.
		/// </summary>		
        public override bool HasBackgroundGradient 
		{
			get { return true; }
		}
		/// <summary>
		/// Gets the gradient mode.
		/// </summary>
		/// <seealso cref="Brush"/>
	    public override System.Drawing.Drawing2D.LinearGradientMode BackgroundGradientMode
		{
			get { return System.Drawing.Drawing2D.LinearGradientMode.Horizontal; }
		}
		/// <summary>
		/// Gets the shape geometry.
		/// </summary>
		public override ShapeGeometry ShapeGeometry
		{
			get
			{
				return ShapeGeometries.RoundedRectangle;
			}
		}
		#endregion
		#region ShapeFields methods
		/// <summary>
		/// Initializes the ShapeFields collection, which defines the collection of shape fields in this
		/// custom shape, and their layout within this shape.
		/// </summary>
		/// <param name="shapeFields">The existing ShapeFields.</param>
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			// The field names "Name", "Type", "TypeIcon" and "ExpandCollapse" are looked up by
			// string in InitializeDecorators. Renaming one here without renaming it there breaks
			// that lookup.
			TextField name = new TextField("Name");
			name.DefaultText = SculptureDomainModel.SingletonResourceManager.GetString("ServiceShapeNameDefaultText");
			name.DefaultFocusable = true;
			name.DefaultAutoSize = true;
			name.AnchoringBehavior.MinimumHeightInLines = 1d;
			name.AnchoringBehavior.MinimumWidthInCharacters = 1d;
			// Marked invisible to accessibility clients; the text is still drawn.
			name.DefaultAccessibleState = AccessibleStates.Invisible;
			shapeFields.Add(name);
			TextField type = new TextField("Type");
			type.DefaultText = SculptureDomainModel.SingletonResourceManager.GetString("ServiceShapeTypeDefaultText");
			type.DefaultFocusable = true;
			type.DefaultAutoSize = true;
			type.AnchoringBehavior.MinimumHeightInLines = 1d;
			type.AnchoringBehavior.MinimumWidthInCharacters = 1d;
			type.DefaultAccessibleState = AccessibleStates.Invisible;
			type.DefaultFontId = new StyleSetResourceId(string.Empty, "ShapeTextItalic7");
			shapeFields.Add(type);
			ImageField typeIcon = new ImageField("TypeIcon");
			typeIcon.DefaultImage = ImageHelper.GetImage(SculptureDomainModel.SingletonResourceManager.GetObject("ServiceShapeTypeIconDefaultImage"));
			shapeFields.Add(typeIcon);
			// This field must stay a toggle-button field, because InitializeDecorators casts it to
			// ToggleButtonField.
			ChevronButtonField expandCollapse = new ChevronButtonField("ExpandCollapse");
			expandCollapse.DefaultSelectable = false;
			expandCollapse.DefaultFocusable = false;
			shapeFields.Add(expandCollapse);

		}

		#endregion
		#region Decorators methods
		/// <summary>
		/// Initializes the Decorators collection, which defines the collection of decorators for
		/// this custom shape.
		/// </summary>
		/// <param name="shapeFields">The Shape Fields for this shape.</param>
		/// <param name="decorators">The existing Decorators collection.</param>
		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			ShapeField name = ShapeElement.FindShapeField(shapeFields, "Name");
			// The 0.2 horizontal offset leaves room for the type icon, which sits at the top-left
			// corner with no offset.
			Decorator displayName = new ShapeDecorator(name, ShapeDecoratorPosition.InnerTopLeft, new PointD(0.2, 0d));
			decorators.Add(displayName);
			ShapeField type = ShapeElement.FindShapeField(shapeFields, "Type");
			// Same left offset as the name, 0.15 lower, so the type text sits on a second line
			// under the name.
			Decorator displayType = new ShapeDecorator(type, ShapeDecoratorPosition.InnerTopLeft, new PointD(0.2, 0.15));
			decorators.Add(displayType);
			ShapeField typeIcon = ShapeElement.FindShapeField(shapeFields, "TypeIcon");
			Decorator displayTypeIcon = new ShapeDecorator(typeIcon, ShapeDecoratorPosition.InnerTopLeft, PointD.Empty);
			decorators.Add(displayTypeIcon);
			ShapeField expandCollapse = ShapeElement.FindShapeField(shapeFields, "ExpandCollapse");
			// The expand/collapse decorator needs the Store and the toggle field, which is why the
			// field is cast to ToggleButtonField.
			Decorator displayExpandCollapse = new ExpandCollapseDecorator(this.Store, (ToggleButtonField)expandCollapse, ShapeDecoratorPosition.InnerTopRight, PointD.Empty);
			decorators.Add(displayExpandCollapse);
		}
		/// <summary>
		/// Performs processing needed after the shape size or position changes.
		/// </summary>
		/// <param name="fixupState">Mask that indicates why OnBoundsFixup was called.</param>
		/// <param name="iteration">Zero-based iteration count. OnBoundsFixup may be called
		/// more than once to set up bounds changes.</param>
		/// <param name="createdDuringViewFixup">true if the shape was created during view fixup.</param>
		public override void OnBoundsFixup(BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
			base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);
			if (iteration == 0) // Reposition host shapes on first iteration only
			{
				foreach (Decorator decorator in Decorators)
				{
					if (decorator.RequiresHost)
					{
						decorator.RepositionHostShape(decorator.GetHostShape(this));
					}
				}
			}
		}
        #endregion	
		#region CompartmentShape overrides
		/// <summary>
		/// Gets a Boolean value indicating whether the shape displays a single, embedded compartment.
		/// CompartmentShapes can display a single compartment directly in the shape, or multiple
		/// embedded compartments. You should use a single compartment if you expect to show fewer
		/// than three compartments; otherwise, use multiple compartments.
		/// </summary>
		public override bool IsSingleCompartmentHeaderVisible
		{
			get
			{
				return true;
			}
		}
		#endregion
        #region Compartment descriptions
        /// <summary>
        /// Cached for all instances. Base descriptions come first and the operations compartment is
        /// always appended last.
        /// </summary>
        private static CompartmentDescription[] compartmentDescriptions;

        /// <summary>
        /// Gets the set of compartments currently displayed in the shape.
        /// </summary>
        /// <returns></returns>
        public override CompartmentDescription[] GetCompartmentDescriptions()
        {
            if (compartmentDescriptions == null)
            {
                CompartmentDescription[] baseDescriptions = base.GetCompartmentDescriptions();
                int baseDescriptionsCount = 0;
                if (baseDescriptions != null)
                {
                    baseDescriptionsCount = baseDescriptions.Length;
                }
                // For example, with no base descriptions the array has length 1 and operations
                // goes at index 0; with 2 base descriptions it has length 3 and operations goes at
                // index 2. The array's element type is ElementListCompartmentDescription, so any
                // base descriptions copied in must be of that type.
                compartmentDescriptions = new ElementListCompartmentDescription[1 + baseDescriptionsCount];
                if (baseDescriptions != null)
                {
                    baseDescriptions.CopyTo(compartmentDescriptions, 0);
                }
                string titleText = SculptureDomainModel.SingletonResourceManager.GetString("ServiceShapeOperationsCompartmentTitle");
                // "OperationsCompartment" must equal the compartment name used in
                // GetCompartmentMappings; that match is what binds the operations to this
                // compartment.
                ElementListCompartmentDescription elementListCompartmentDescription = new ElementListCompartmentDescription(
                  "OperationsCompartment",
                  titleText,
                  Color.FromKnownColor(KnownColor.White),
                  false,
                  Color.FromKnownColor(KnownColor.White),
                  false,
                  null,
                  null,
                  false);
                compartmentDescriptions[baseDescriptionsCount] = elementListCompartmentDescription;
            }
            return compartmentDescriptions;
        }
        #endregion
		#region CompartmentMappings
		private static Dictionary<Type, CompartmentMapping[]> compartmentMappings;

		/// <summary>
		/// Called by the framework to get descriptions of the compartments for an element class.
		/// The ServiceShape class specifies compartments for a ServiceModel element.
		/// </summary>
		/// <param name="melType">The class of the element.</param>
		/// <returns>A set of compartment mappings.</returns>
        protected override CompartmentMapping[] GetCompartmentMappings(Type melType)
        {
            // The argument is checked before the cache, so null is rejected even after the
            // mappings have been built.
            if (melType == null)
            {
                throw new ArgumentNullException("melType");
            }
            if (compartmentMappings == null)
            {
                compartmentMappings = new Dictionary<Type, CompartmentMapping[]>();
                // The cache is built for Service only, whatever melType triggered the first call,
                // so Service is its only key.
                CompartmentMapping[] baseMappings = base.GetCompartmentMappings(typeof(Service));
                int baseMappingsLength = 0;
                if (baseMappings != null)
                {
                    baseMappingsLength = baseMappings.Length;
                }
                CompartmentMapping[] newMappings = new CompartmentMapping[1 + baseMappingsLength];
                if (baseMappings != null)
                {
                    baseMappings.CopyTo(newMappings, 0);
                }
                // Each operation is listed by its Name property. The list comes from
                // GetElementsFromServiceForOperationsCompartment.
                newMappings[baseMappingsLength] = new ElementListCompartmentMapping(
                  "OperationsCompartment",
                  ExtendibleElement.NameDomainPropertyId,
                  Operation.DomainClassId,
                  new ElementListGetter(GetElementsFromServiceForOperationsCompartment),
                  null,
                  null,
                  null);

                compartmentMappings.Add(typeof(Service), newMappings);
            }
            CompartmentMapping[] result;
            // An exact type match is returned directly. Any other type falls through to the
            // ancestor search.
            if (compartmentMappings.TryGetValue(melType, out result))
            {
                return result;
            }
            else
            {
                // Find the most derived type and return the compartment mapping for that type instead.
                Type mostDerivedType = null;
                foreach (Type type in compartmentMappings.Keys)
                {
                    // Keeps the closest registered ancestor of melType: a key wins if it is
                    // assignable from melType and derives from the best match found so far. With
                    // Service as the only key, every subclass of Service gets Service's mappings.
                    if (type.IsAssignableFrom(melType) && (mostDerivedType == null || mostDerivedType.IsAssignableFrom(type)))
                    {
                        mostDerivedType = type;
                    }
                }
                if (mostDerivedType != null)
                {
                    return compartmentMappings[mostDerivedType];
                }
                // A type with no registered ancestor gets an empty array, not null, so callers can
                // iterate the result without a check.
                return new CompartmentMapping[0];
            }
        }

		internal static IList GetElementsFromServiceForOperationsCompartment(ModelElement element)
		{
			// This getter is registered only for the Service mapping. Any other element would make
			// this cast throw InvalidCastException.
			Service service = (Service)element;
			LinkedElementCollection<Operation> operations = service.Operations;
			// Returns the live linked collection, so the compartment follows additions and
			// removals on the Operations relationship.
			return operations;
		}
	
		#endregion
    }

	#endregion
}
