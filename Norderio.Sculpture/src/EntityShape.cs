/*
 * Defines the diagram shape for Entity elements in a Visual Studio modeling designer: a rounded
 * box with horizontal gradient shading, a name, an italic type line, a type icon, an
 * expand/collapse chevron, and two list compartments showing an entity's members and custom
 * methods. The style set, shape fields, decorators, compartment descriptions and compartment
 * mappings are each built on first request and kept in static fields, so every EntityShape
 * instance shares them. Fields are created first, and decorators then find those fields by name.
 * Compartment descriptions and mappings are paired through the strings "MembersCompartment" and
 * "CustomMethodsCompartment", and the mapping delegates read the items straight from the Entity.
 */
namespace Norderio.Sculpture
{
    using System;

    using System.Collections.Generic;

    using System.ComponentModel;

    using System.Drawing;

    using System.Drawing.Drawing2D;

    using System.Runtime.CompilerServices;

    using System.Windows.Forms;

    using Microsoft.VisualStudio.Modeling;

    using Microsoft.VisualStudio.Modeling.Design;

    using Microsoft.VisualStudio.Modeling.Diagrams;

    using Microsoft.VisualStudio.Modeling.Diagrams.GraphObject;

    #region EntityShape class
 
    /// <summary>
    /// The GUID in DomainObjectId must stay equal to the DomainClassId field at the end of the
    /// class, since both identify the same domain class.
    /// </summary>
    [DomainObjectId("bc2cec15-1bee-476f-afec-85dd81d7d037")]
    [CLSCompliant(true)]
    [DescriptionResource("Norderio.Sculpture.EntityShape.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
    [DisplayNameResource("Norderio.Sculpture.EntityShape.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
    public class EntityShape : CompartmentShape
    {
        /// <summary>
        /// Shared by all EntityShape instances; it stays null until ClassStyleSet is first read,
        /// and that read builds it through CreateClassStyleSet.
        /// </summary>
        private static StyleSet classStyleSet;
        /// <summary>
        /// Shared field list, built on the first read of ShapeFields and reused by every instance
        /// afterwards.
        /// </summary>
        private static IList<ShapeField> shapeFields;
        /// <summary>
        /// Shared decorator list; it stays null until some instance reads Decorators, which is also
        /// what FindEntityShapeDecorator relies on.
        /// </summary>
        private static IList<Decorator> decorators;
        /// <summary>
        /// Backing delegate for the static DecoratorsInitialized event; it is invoked at most once
        /// per creation of the decorator list.
        /// </summary>
        private static EventHandler decoratorsInitialized;
        /// <summary>
        /// Cached result of GetCompartmentDescriptions, holding the base descriptions followed by
        /// the two list compartments defined here.
        /// </summary>
        private static CompartmentDescription[] compartmentDescriptions;
        /// <summary>
        /// Maps a domain class type to its compartment mappings; the only key this class adds is
        /// typeof(Entity).
        /// </summary>
        private static Dictionary<Type, CompartmentMapping[]> compartmentMappings;

        /// <summary>
        /// Resolves the store to its default partition; a null store passes a null partition on to
        /// the base constructor.
        /// </summary>
        [CLSCompliant(true)]
        public EntityShape(Store store, params PropertyAssignment[] propertyAssignments)
            : this((store != null ? store.DefaultPartition : null), propertyAssignments)
        {
        }
        [CLSCompliant(true)]
        public EntityShape(Partition partition, params PropertyAssignment[] propertyAssignments)
            : base(partition, propertyAssignments)
        {
        }

        /// <summary>
        /// Gets the ClassStyleSet object associated with this element class.
        /// </summary>
        protected override StyleSet ClassStyleSet
        {
            get
            {
                // Built on first access only; every later read returns the same shared instance,
                // so overrides made in InitializeResources apply to all entity shapes.
                if (classStyleSet == null)
                {
                    classStyleSet = this.CreateClassStyleSet();
                }
                return classStyleSet;
            }
        }

        /// <summary>
        /// Gets the list of fields contained in this NodeShape.
        /// </summary>
        public override IList<ShapeField> ShapeFields
        {
            get
            {
                if (shapeFields == null)
                {
                    // CreateShapeFields fills the list through InitializeShapeFields below, so the
                    // four fields defined there appear here.
                    shapeFields = this.CreateShapeFields();
                }
                return shapeFields;
            }
        }


        /// <summary>
        /// Occurs when the Decorators collection has been initialized.
        /// </summary>
        /// <seealso cref="Decorators"/>
        public static event EventHandler DecoratorsInitialized
        {
            // On a static accessor, Synchronized locks on the type, so concurrent subscriptions do
            // not lose handlers while the delegate is combined.
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                decoratorsInitialized += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                decoratorsInitialized -= value;
            }
        }
        /// <summary>
        /// Gets the list of decorators contained in this NodeShape.
        /// </summary>
        public override IList<Decorator> Decorators
        {
            get
            {
                if (decorators == null)
                {
                    decorators = this.CreateDecorators();
                    // The event fires only at the moment the list is created, with the triggering
                    // instance as sender; handlers added afterwards never see it.
                    if (decoratorsInitialized != null)
                    {
                        decoratorsInitialized(this, EventArgs.Empty);
                    }
                }
                return decorators;
            }
        }
        /// <summary>
        /// Returns null until some instance has read Decorators; after that it searches the shared
        /// list by name.
        /// </summary>
        public static Decorator FindEntityShapeDecorator (string decoratorName)
        {
            if (decorators == null)
                return null;
            return Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
        }

        /// <summary>
        /// Called after an element has been initialized.
        /// </summary>
        public override void OnInitialize()
        {
            base.OnInitialize();
            // Reading Decorators here can trigger creation of the shared list and so raise
            // DecoratorsInitialized; only decorators that need a host shape get configured.
            foreach (Decorator decorator in this.Decorators)
            {
                if (decorator.RequiresHost)
                {
                    decorator.ConfigureHostShape(this);
                }
            }
        }

        /// <summary>
        /// Gets the default size of the shape.
        /// </summary>
        public override SizeD DefaultSize
        {
            // A new entity shape starts 2.0 units wide and 0.40 units tall before auto-sizing
            // fields or compartments change it.
            get { return new SizeD(2.0, 0.40); }
        }

        /// <summary>
        /// Called by the framework to initialize the shape's StyleSet (which contains pen
        /// and brush resources).
        /// </summary>
        /// <param name="classStyleSet">The StyleSet to initialize.</param>
        protected override void InitializeResources(StyleSet classStyleSet)
        {
            base.InitializeResources(classStyleSet);
            PenSettings p = new PenSettings();
            // Opaque gray outline pen 0.0125 units wide replaces the default ShapeOutline pen for
            // this class's style set.
            p.Color = Color.FromArgb(((System.Byte)(255)), ((System.Byte)(143)), ((System.Byte)(143)), ((System.Byte)(143)));
            p.Width = ((System.Single)(0.0125F));
            classStyleSet.OverridePen(Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ShapeOutline, p);
            BrushSettings b = new BrushSettings();
            // Opaque light gray background brush; with HasBackgroundGradient true this becomes the
            // basis for the gradient fill.
            b.Color = Color.FromArgb(((System.Byte)(255)), ((System.Byte)(236)), ((System.Byte)(236)), ((System.Byte)(236)));
            classStyleSet.OverrideBrush(Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ShapeBackground, b);
            // The size 0.09722222 equals 7/72 of a unit, which matches the 7 in the font id
            // registered below.
            FontSettings f = new FontSettings();
            f.Style = System.Drawing.FontStyle.Italic;
            f.Size = ((System.Single)(0.09722222F));
            // Adds a new italic font derived from ShapeText under the id "ShapeTextItalic7"; the
            // Type field refers to this exact id, so renaming one breaks the other.
            classStyleSet.AddFont(new StyleSetResourceId(string.Empty, @"ShapeTextItalic7"), Microsoft.VisualStudio.Modeling.Diagrams.DiagramFonts.ShapeText, f);
        }

        /// <summary>
        /// Gets whether a background gradient is available for this NodeShape.
        /// </summary>
        public override bool HasBackgroundGradient
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the gradient mode of the shape, which is used when it has a background gradient.
        /// </summary>
        public override LinearGradientMode BackgroundGradientMode
        {
            // Horizontal mode shades the background from left to right.
            get { return LinearGradientMode.Horizontal; }
        }

        /// <summary>
        /// Gets the shape geometry for this shape.
        /// </summary>
        public override ShapeGeometry ShapeGeometry
        {
            get { return ShapeGeometries.RoundedRectangle; }
        }

        /// <summary>
        /// Called by the framework to create the fields contained in this shape.
        /// </summary>
        /// <param name="shapeFields">An empty collection to populate with ShapeFields.</param>
        protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
        {
            base.InitializeShapeFields(shapeFields);
            {
                // The Name field auto-sizes but never shrinks below one line high and one
                // character wide.
                TextField f = new TextField(@"Name");
                f.DefaultText = global::Norderio.Sculpture.SculptureDomainModel.SingletonResourceManager.GetString("EntityShapeNameDefaultText");
                f.DefaultFocusable = true;
                f.DefaultAutoSize = true;
                f.AnchoringBehavior.MinimumHeightInLines = 1;
                f.AnchoringBehavior.MinimumWidthInCharacters = 1;
                f.DefaultAccessibleState = AccessibleStates.Invisible;
                shapeFields.Add(f);
            }
            {
                // The chevron takes neither selection nor focus; its decorator below casts it to
                // ToggleButtonField.
                ChevronButtonField f = new ChevronButtonField(@"ExpandCollapse");
                f.DefaultSelectable = false;
                f.DefaultFocusable = false;
                shapeFields.Add(f);
            }
            {
                TextField f = new TextField(@"Type");
                f.DefaultText = global::Norderio.Sculpture.SculptureDomainModel.SingletonResourceManager.GetString("EntityShapeTypeDefaultText");
                f.DefaultFocusable = true;
                f.DefaultAutoSize = true;
                f.AnchoringBehavior.MinimumHeightInLines = 1;
                f.AnchoringBehavior.MinimumWidthInCharacters = 1;
                f.DefaultAccessibleState = AccessibleStates.Invisible;
                // Uses the italic font registered in InitializeResources so the type line looks
                // different from the name.
                f.DefaultFontId = new StyleSetResourceId(string.Empty, @"ShapeTextItalic7");
                shapeFields.Add(f);
            }
            {
                ImageField f = new ImageField(@"TypeIcon");
                // The icon image is loaded from the domain model's resources via ImageHelper.
                f.DefaultImage = ImageHelper.GetImage(global::Norderio.Sculpture.SculptureDomainModel.SingletonResourceManager.GetObject("EntityShapeTypeIconDefaultImage"));
                shapeFields.Add(f);
            }
        }

        /// <summary>
        /// Called by the framework to create decorators contained in this shape.
        /// </summary>
        /// <param name="shapeFields">Collection of ShapeFields that has already been created for this
        /// shape.</param>
        /// <param name="decorators">An empty collection to populate with Decorators.</param>
        protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
        {
            // Base decorators come first; the four below are appended after them.
            base.InitializeDecorators(shapeFields, decorators);
            {
                // Each lookup uses a field name from InitializeShapeFields; if a name is wrong, a
                // null field is passed to the decorator.
                ShapeField f = Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, @"Name");
                // Name sits at the inner top left, shifted 0.2 units right so it clears the
                // TypeIcon drawn at the same corner with no offset.
                Decorator d = new Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(f, Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft, new PointD(0.2, 0));
                decorators.Add(d);
            }
            {
                ShapeField f = Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, @"ExpandCollapse");
                // The cast depends on the field having been created as a ChevronButtonField; the
                // decorator needs the store to toggle expansion.
                Decorator d = new Microsoft.VisualStudio.Modeling.Diagrams.ExpandCollapseDecorator(this.Store, (ToggleButtonField)f, Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopRight, PointD.Empty);
                decorators.Add(d);
            }
            {
                ShapeField f = Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, @"Type");
                // Type uses the same 0.2 indent as Name but sits 0.15 units lower, putting it on a
                // second line under the name.
                Decorator d = new Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(f, Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft, new PointD(0.2, 0.15));
                decorators.Add(d);
            }
            {
                ShapeField f = Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, @"TypeIcon");
                Decorator d = new Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(f, Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft, PointD.Empty);
                decorators.Add(d);
            }
        }

        /// <summary>
        /// Called after a shape has been initialized, or after changing the shape of an existing element.
        /// </summary>
        /// <param name="fixupState">The initialization state of the shape.</param>
        /// <param name="iteration">The current iteration of the bounds fixup.</param>
        /// <param name="createdDuringViewFixup">true if the shape was created during resolution of the
        /// boundaries of all shapes.</param>
        public override void OnBoundsFixup(BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
        {
            base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);
            // Host shapes are repositioned only on the first fixup pass, not on later iterations.
            if (iteration == 0)
            {
                foreach (Decorator decorator in this.Decorators)
                {
                    if (decorator.RequiresHost)
                    {
                        decorator.RepositionHostShape(decorator.GetHostShape(this));
                    }
                }
            }
        }
        public override bool IsSingleCompartmentHeaderVisible
        {
            get
            {
                // Keeps a compartment's header visible even when the shape has only one
                // compartment.
                return true;
            }
        }
        /// <summary>
        /// Gets the compartment descriptions for this shape.
        /// </summary>
        public override CompartmentDescription[] GetCompartmentDescriptions()
        {
            // Built once and cached, so later changes to the resource titles do not reach shapes
            // already described.
            if (compartmentDescriptions == null)
            {
                CompartmentDescription[] baseDescriptions = base.GetCompartmentDescriptions();
                int baseLength = 0;
                if (baseDescriptions != null)
                {
                    baseLength = baseDescriptions.Length;
                }
                // Size is the base count plus two; for example, if the base returns one
                // description, the array has length 3, with members at index 1 and custom methods
                // at index 2.
                compartmentDescriptions = new Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentDescription[2 + baseLength];
                if (baseDescriptions != null)
                {
                    baseDescriptions.CopyTo(compartmentDescriptions, 0);
                }
                {
                    string title = global::Norderio.Sculpture.SculptureDomainModel.SingletonResourceManager.GetString("EntityShapeMembersCompartmentTitle");
                    Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentDescription compartment = new Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentDescription
                        (
                            "MembersCompartment",
                            title, // Title for display,
                            Color.FromKnownColor(KnownColor.White),
                            false,
                            Color.FromKnownColor(KnownColor.White),
                            false,
                            null,
                            null,
                            false
                        );
                    // Item text in the compartment is drawn in dark goldenrod against the white
                    // colors given above.
                    compartment.ItemTextColor = Color.FromKnownColor(KnownColor.DarkGoldenrod);
                    compartmentDescriptions[baseLength + 0] = compartment;
                }
                {
                    string title = global::Norderio.Sculpture.SculptureDomainModel.SingletonResourceManager.GetString("EntityShapeCustomMethodsCompartmentTitle");
                    Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentDescription compartment = new Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentDescription
                        (
                            "CustomMethodsCompartment",
                            title, // Title for display,
                            Color.FromKnownColor(KnownColor.White),
                            false,
                            Color.FromKnownColor(KnownColor.White),
                            false,
                            null,
                            null,
                            false
                        );
                    compartment.ItemTextColor = Color.FromKnownColor(KnownColor.DarkGoldenrod);
                    compartmentDescriptions[baseLength + 1] = compartment;
                }
            }
            return compartmentDescriptions;
        }
        /// <summary>
        /// Called by the framework to get a CompartmentMapping for this shape.
        /// </summary>
        /// <param name="melType">Metaclass type for which the mapping should be given.</param>
        protected override CompartmentMapping[] GetCompartmentMappings(Type melType)
        {
            // The null check comes before the cache is touched, so a null type throws even when
            // the mappings already exist.
            if (melType == null)
            {
                throw new ArgumentNullException("melType");
            }
            if (EntityShape.compartmentMappings == null)
            {
                EntityShape.compartmentMappings = new Dictionary<Type, CompartmentMapping[]>();
                // Base mappings are always requested for Entity, whatever melType was passed in,
                // because the cache holds only the Entity entry.
                CompartmentMapping[] baseMappings = base.GetCompartmentMappings(typeof(global::Norderio.Sculpture.Entity));
                int baseLength = 0;
                if (baseMappings != null)
                {
                    baseLength = baseMappings.Length;
                }
                CompartmentMapping[] mappings = new CompartmentMapping[2 + baseLength];
                if (baseMappings != null)
                {
                    baseMappings.CopyTo(mappings, 0);
                }
                // Lists Member elements by their Name property, with
                // GetElementsFromEntityForMembersCompartment supplying the items.
                mappings[baseLength + 0] = new Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentMapping
                    (
                        "MembersCompartment",
                        ExtendibleElement.NameDomainPropertyId, // Property to use for NameField
                        Member.DomainClassId, // DomainClass of the items the compartment should hold
                        GetElementsFromEntityForMembersCompartment, // The retrieval method you need to supply
                        null,
                        null,
                        null
                    );
                // Lists CustomMethod elements by name, with items read from the entity's
                // CustomMethods.
                mappings[baseLength + 1] = new Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentMapping
                    (
                        "CustomMethodsCompartment",
                        ExtendibleElement.NameDomainPropertyId, // Property to use for NameField
                        CustomMethod.DomainClassId, // DomainClass of the items the compartment should hold
                        GetElementsFromEntityForCustomMethodsCompartment, // The retrieval method you need to supply
                        null,
                        null,
                        null
                    );
                EntityShape.compartmentMappings.Add(typeof(global::Norderio.Sculpture.Entity), mappings);
            }
            CompartmentMapping[] melTypeMappings;
            // An exact key match returns the cached array itself, so callers share the same
            // instance.
            if (EntityShape.compartmentMappings.TryGetValue(melType, out melTypeMappings))
            {
                return melTypeMappings;
            }
            else
            {
                // Picks the most derived key that melType can be assigned to; for example, a
                // subclass of Entity receives Entity's mappings.
                Type nearestBaseType = null;
                foreach (Type baseType in EntityShape.compartmentMappings.Keys)
                {
                    if (baseType.IsAssignableFrom(melType) && (nearestBaseType == null || nearestBaseType.IsAssignableFrom(baseType)))
                    {
                        nearestBaseType = baseType;
                    }
                }
                if (nearestBaseType != null)
                {
                    return EntityShape.compartmentMappings[nearestBaseType];
                }
                else
                {
                    // A type unrelated to every key gets an empty array, not null, so the shape
                    // then shows no mapped items.
                    return new CompartmentMapping[0];
                }
            }
        }
        #region Compartment Mapping Properties
        internal static System.Collections.IList GetElementsFromEntityForMembersCompartment(ModelElement element)
        {
            // The cast throws InvalidCastException for any element that is not an Entity.
            Entity classedElement = (Entity)element;
            // Returns the entity's Members collection itself rather than a copy, so the
            // compartment reflects that list directly.
            global::System.Collections.IList compartmentElements = classedElement.Members;
            return compartmentElements;
        }
        internal static System.Collections.IList GetElementsFromEntityForCustomMethodsCompartment(ModelElement element)
        {
            Entity classedElement = (Entity)element;
            global::System.Collections.IList compartmentElements = classedElement.CustomMethods;
            return compartmentElements;
        }
        #endregion
        /// <summary>
        /// Must match the DomainObjectId attribute GUID on this class.
        /// </summary>
        public static readonly Guid DomainClassId = new Guid(0xbc2cec15, 0x1bee, 0x476f, 0xaf, 0xec, 0x85, 0xdd, 0x81, 0xd7, 0xd0, 0x37);
 
    }

    #endregion

}
