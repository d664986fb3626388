#pragma warning disable 1591

namespace Norderio.Sculpture
{
	#region FaultContractShape
	/// <summary>
	/// The 'FaultContractShape' shape.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("24c5563c-6652-4120-8f98-ed00a39a5ae6")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Norderio.Sculpture.FaultContractShape.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("Norderio.Sculpture.FaultContractShape.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliantAttribute(true)]
	public class FaultContractShape : Microsoft.VisualStudio.Modeling.Diagrams.CompartmentShape
	{
		#region Constructor, domain class Id, domain relationship Id
		
		#region Constructor
		/// <summary>
		/// FaultContractShape domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x24c5563c, 0x6652, 0x4120, 0x8f, 0x98, 0xed, 0x00, 0xa3, 0x9a, 0x5a, 0xe6);

		/// <summary>
		/// Initializes a new instance of <see cref="FaultContractShape"/>.
		/// </summary>
		/// <param name="store">Store in which this element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id-value pairs to be applied on the newly created element.</param>
		public FaultContractShape(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}
		
		/// <summary>
		/// Initializes a new instance of <see cref="FaultContractShape"/>.
		/// </summary>
		/// <param name="partition">Partition where this element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id-value pairs to be applied on the newly created element.</param>
		public FaultContractShape(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#endregion
	
		#region Style set
		/// <summary>
		/// Shared by every FaultContractShape; it is created on the first read of ClassStyleSet and
		/// reused afterwards, so InitializeResources affects all instances at once.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;

		/// <summary>
		/// Style set for this shape or connector. Determines pens and brushes.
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
	
		#region Shape Fields
		
		/// <summary>
		/// Shared by all instances and built once; changes made in InitializeShapeFields take
		/// effect only on the first build.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		
		/// <summary>
		/// Returns a list of shape fields of the <see cref="FaultContractShape"/>.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				if (shapeFields == null)
				{
					shapeFields = CreateShapeFields();
				}
				return shapeFields;
			}
		}
		#endregion
	
		#region Decorators
		/// <summary>
		/// Event raised when decorators are initialized. Can be used to access decorators.
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized;
		
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;

		/// <summary>
		/// Factory method for decorators.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					// The static list is built once per AppDomain, not per shape, so
					// DecoratorsInitialized fires only on this first build, with the first shape
					// to read the list as sender. Handlers added later never see it.
					decorators = CreateDecorators();
					if (DecoratorsInitialized != null)
					{
						DecoratorsInitialized(this, global::System.EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		/// <summary>
		/// Helper method to access decorator registered to this class by name.
		/// </summary>
		/// <param name="decoratorName">Name of the decorator in this class.</param>
		/// <returns>Decorator object with the specified name. null if the decorator is not found.</returns>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindFaultContractShapeDecorator(string decoratorName)
		{
			// This stays null until some FaultContractShape has read Decorators, for example in
			// OnInitialize.
			if (decorators == null)
				return null;

			return FindDecorator(decorators, decoratorName);
		}
		#endregion

		#region OnInitialize
		/// <summary>
		/// Perform additional one-time initialization for this new shape.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();

			// Reading Decorators here may build the shared list and raise DecoratorsInitialized.
			foreach (Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in Decorators)
			{
				// Initialize host shape (automatic shape creation) configuration for decorators that require it.
				if (decorator.RequiresHost)
				{
					decorator.ConfigureHostShape(this);
				}
			}
		}
		#endregion
	
		#region DefaultSize
		/// <summary>
		/// Default size for this shape.
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD DefaultSize
		{
			get
			{
				// The default is 2.0 wide by 0.4 high in diagram world units. The Type row at 0.15
				// must fit inside this height.
				return new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(2.0, 0.4);
			}
		}
		#endregion
	
		#region InitializeResources
		/// <summary>
		/// Initializes default styles for this shape.
		/// </summary>
		/// <param name="classStyleSet">StyleSet for setting resources.</param>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			// Base resources are set first so the overrides below replace them instead of being
			// overwritten.
			base.InitializeResources(classStyleSet);

			{
				global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings penSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings();
				penSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.IndianRed);
				penSettings.Width = 0.0125F;
				classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ShapeOutline, penSettings);
			}

			{
				global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings brushSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
				brushSettings.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.LightCoral);
				classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ShapeBackground, brushSettings);
			}

			{
				global::Microsoft.VisualStudio.Modeling.Diagrams.FontSettings fontSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.FontSettings();
				fontSettings.Style = global::System.Drawing.FontStyle.Italic;
				// 0.097222224 equals 7 / 72, which is 7 points at 72 points per world unit and
				// matches the 7 in the font id.
				fontSettings.Size = 0.097222224F;
				// The Type field picks up this font by the same id, "ShapeTextItalic7", so both
				// places must be renamed together.
				classStyleSet.AddFont(new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId("", "ShapeTextItalic7"), global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramFonts.ShapeText, fontSettings);
			}
		}
		#endregion

		#region HasBackgroundGradient
		/// <summary>
		/// true if the background should use a gradient fill.
		/// </summary>
		public override bool HasBackgroundGradient
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets the gradient mode for the gradient fill.
		/// </summary>
		public override global::System.Drawing.Drawing2D.LinearGradientMode BackgroundGradientMode
		{
			get
			{
				return global::System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			}
		}
		#endregion

		#region ShapeGeometry
		/// <summary>
		/// Gets the <see cref="T:Microsoft.VisualStudio.Modeling.Diagrams.ShapeGeometry"/> that defines the geometry of the shape.
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeGeometry ShapeGeometry
		{
			get
			{
				return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeGeometries.RoundedRectangle;
			}
		}
		#endregion
	
		#region InitializeShapeFields
		/// <summary>
		/// Creates new shape fields and adds them to the supplied list.
		/// </summary>
		/// <param name="shapeFields">List of shape fields.</param>
		protected override void InitializeShapeFields(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			// Base fields come first, and the names added here, "Name", "ExpandCollapse", "Type"
			// and "TypeIcon", must match the FindShapeField lookups in InitializeDecorators.
			base.InitializeShapeFields(shapeFields);

			{
				global::Microsoft.VisualStudio.Modeling.Diagrams.TextField field = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("Name");
				field.DefaultText = global::Norderio.Sculpture.SculptureDomainModel.SingletonResourceManager.GetString("FaultContractShapeNameDefaultText");
				field.DefaultFocusable = true;
				field.DefaultAutoSize = true;
				// With auto-size on, these minimums keep room for one line and one character even
				// when the text is empty.
				field.AnchoringBehavior.MinimumHeightInLines = 1;
				field.AnchoringBehavior.MinimumWidthInCharacters = 1;
				field.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
				shapeFields.Add(field);
			}

			{
				global::Microsoft.VisualStudio.Modeling.Diagrams.ChevronButtonField field = new global::Microsoft.VisualStudio.Modeling.Diagrams.ChevronButtonField("ExpandCollapse");
				// The chevron can be neither selected nor focused, so a click toggles the
				// compartment instead of selecting the button.
				field.DefaultSelectable = false;
				field.DefaultFocusable = false;
				shapeFields.Add(field);
			}

			{
				global::Microsoft.VisualStudio.Modeling.Diagrams.TextField field = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("Type");
				field.DefaultText = global::Norderio.Sculpture.SculptureDomainModel.SingletonResourceManager.GetString("FaultContractShapeTypeDefaultText");
				field.DefaultFocusable = true;
				field.DefaultAutoSize = true;
				field.AnchoringBehavior.MinimumHeightInLines = 1;
				field.AnchoringBehavior.MinimumWidthInCharacters = 1;
				field.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
				field.DefaultFontId = new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId("", "ShapeTextItalic7");
				shapeFields.Add(field);
			}

			{
				global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField field = new global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField("TypeIcon");
				field.DefaultImage = global::Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(global::Norderio.Sculpture.SculptureDomainModel.SingletonResourceManager.GetObject("FaultContractShapeTypeIconDefaultImage"));
				shapeFields.Add(field);
			}
		}
		#endregion

		#region InitializeDecorators
		/// <summary>
		/// Initialize decorators.
		/// </summary>
		/// <param name="shapeFields">Available shape fields.</param>
		/// <param name="decorators">List to which decorators must be added.</param>
		protected override void InitializeDecorators(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);

			{
				global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField shapeField = FindShapeField(shapeFields, "Name");
				// Name and Type are both shifted 0.2 right of the inner top-left corner, clearing
				// the TypeIcon drawn at that corner with no offset.
				global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(shapeField, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft, new global::Microsoft.VisualStudio.Modeling.Diagrams.PointD(0.2, 0.0));
				decorators.Add(decorator);
			}
			{
				global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField shapeField = FindShapeField(shapeFields, "ExpandCollapse");
				// The cast throws if the field found under "ExpandCollapse" is not a
				// ToggleButtonField, so it depends on the ChevronButtonField added under that name
				// in InitializeShapeFields.
				global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ExpandCollapseDecorator(this.Store, (global::Microsoft.VisualStudio.Modeling.Diagrams.ToggleButtonField)shapeField, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopRight, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
				decorators.Add(decorator);
			}
			{
				global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField shapeField = FindShapeField(shapeFields, "Type");
				// Type sits 0.15 below Name, inside the default height of 0.4.
				global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(shapeField, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft, new global::Microsoft.VisualStudio.Modeling.Diagrams.PointD(0.2, 0.15));
				decorators.Add(decorator);
			}
			{
				global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField shapeField = FindShapeField(shapeFields, "TypeIcon");
				global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(shapeField, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
				decorators.Add(decorator);
			}
		}
		#endregion

		#region OnBoundsFixup
		/// <summary>
		/// Called by Decorators that require host shapes to reposition their host shapes after bounds fixup.
		/// </summary>
		public override void OnBoundsFixup(global::Microsoft.VisualStudio.Modeling.Diagrams.BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
			base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);

			// We only need to reposition the shapes the first iteration.
			if (iteration == 0)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in Decorators)
				{
					if (decorator.RequiresHost)
					{
						decorator.RepositionHostShape(decorator.GetHostShape(this));
					}
				}
			}
		}
		#endregion
		
		#region Compartments
		
		#region IsSingleCompartmentHeaderVisible
		/// <summary>
		/// Override to return per-shape visibility of the title bar on the first compartment in a single-compartment shape.
		/// </summary>
		public override bool IsSingleCompartmentHeaderVisible
		{
			get
			{
				// The header stays visible even though this shape has only one compartment of its
				// own.
				return true;
			}
		}
		#endregion

		#region GetCompartmentDescriptions
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentDescription[] compartmentDescriptions;

		/// <summary>
		/// List of compartments in this shape.
		/// </summary>
		/// <returns>List of compartments.</returns>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentDescription[] GetCompartmentDescriptions()
		{
			// Built once and cached for every instance, so base descriptions are read only on the
			// first call.
			if (compartmentDescriptions == null)
			{
				global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentDescription[] systemCompartmentDescriptions = base.GetCompartmentDescriptions();
				int parentCompartmentDescriptionsCount = 0;
				if (systemCompartmentDescriptions != null)
				{
					parentCompartmentDescriptionsCount = systemCompartmentDescriptions.Length;
				}
				// The array's element type is ElementListCompartmentDescription, so any base
				// descriptions copied into it must be of that type, or CopyTo throws.
				compartmentDescriptions = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentDescription[1 + parentCompartmentDescriptionsCount];
				if (systemCompartmentDescriptions != null)
				{
					systemCompartmentDescriptions.CopyTo(compartmentDescriptions, 0);
				}
				string fontCategory = global::Norderio.Sculpture.SculptureDomainModel.SingletonResourceManager.GetString("FaultContractShapeFaultMembersCompartmentTitle");
				global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentDescription faultMembersCompartmentDescription = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentDescription("FaultMembersCompartment", fontCategory, global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.White), false, global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.White), false, null/*default*/, null, false);
				faultMembersCompartmentDescription.ItemTextColor = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.IndianRed);
				// Our compartment goes after the inherited ones. If base returns null, the array
				// has length 1 and ours sits at index 0. If base returns 2 descriptions, the
				// length is 3 and ours sits at index 2.
				compartmentDescriptions[parentCompartmentDescriptionsCount] = faultMembersCompartmentDescription;
			}
			return compartmentDescriptions;
		}
		#endregion

		#region GetCompartmentMappings
		private static global::System.Collections.Generic.Dictionary<global::System.Type, global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[]> compartmentMappings;

		/// <summary>
		/// A mapping table that maps compartments to domain classes that appear within them.
		/// </summary>
		/// <param name="melType">The requested mapping for this type. Should be a ModelElement subclass.</param>
		/// <returns>Compartment mappings array for the specified type.</returns>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[] GetCompartmentMappings(global::System.Type melType)
		{
			// A null melType is rejected before the shared table is built.
			if (melType == null) { throw new global::System.ArgumentNullException("melType"); }

			if (compartmentMappings == null)
			{
				compartmentMappings = new global::System.Collections.Generic.Dictionary<global::System.Type, global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[]>();
			
				// The base mappings are always fetched for FaultContract, whatever melType is,
				// because the table is built once and keyed only by FaultContract.
				global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[] systemCompartmentMappings = base.GetCompartmentMappings(typeof(global::Norderio.Sculpture.FaultContract));
				int parentCompartmentMappingsCount = 0;
				if (systemCompartmentMappings != null)
				{
					parentCompartmentMappingsCount = systemCompartmentMappings.Length;
				}
				global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[] faultContractCompartmentMappings = new global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[1 + parentCompartmentMappingsCount];
				if (systemCompartmentMappings != null)
				{
					systemCompartmentMappings.CopyTo(faultContractCompartmentMappings, 0);
				}
				// Each DataMember is listed by its ExtendibleElement Name property.
				// "FaultMembersCompartment" must match the description name in
				// GetCompartmentDescriptions.
				faultContractCompartmentMappings[parentCompartmentMappingsCount] = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentMapping(
					"FaultMembersCompartment",
					global::Norderio.Sculpture.ExtendibleElement.NameDomainPropertyId,
					global::Norderio.Sculpture.DataMember.DomainClassId,
					new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListGetter(GetElementsFromFaultContractForFaultMembersCompartment)
					, null
					, null
					, null
					);
				// FaultContract is the only key ever added, so every lookup below resolves against
				// it.
				compartmentMappings.Add(typeof(global::Norderio.Sculpture.FaultContract), faultContractCompartmentMappings);
			}

			global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[] compartments;
			// An exact type match is tried first, and the assignability scan below runs only when
			// it fails.
			if (compartmentMappings.TryGetValue(melType, out compartments))
			{
				return compartments;
			}
			else
			{
				System.Type mappingType = null;
				foreach (System.Type type in compartmentMappings.Keys)
				{
					// Only a registered type that melType derives from is kept, and it replaces
					// the current pick only when it is more derived. A subclass of FaultContract
					// therefore gets FaultContract's mappings.
					if (type.IsAssignableFrom(melType) && (mappingType == null || mappingType.IsAssignableFrom(type)))
					{
						mappingType = type;
					}
				}
				if (mappingType != null)
				{
					return compartmentMappings[mappingType];
				}
				// An unmatched type gets an empty array, never null.
				return new global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[] {};
			}
		}
		#endregion
	
		#region Dynamic (ElementListCompartment) compartment elements

		#region FaultContractHasFaultMembersListSource
		internal static global::System.Collections.IList GetElementsFromFaultContractForFaultMembersCompartment(global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			// This throws InvalidCastException for any element that is not a FaultContract. It is
			// reached only through the mapping registered for FaultContract.
			global::Norderio.Sculpture.FaultContract typedElement = (global::Norderio.Sculpture.FaultContract)element;
			// DataMembers itself is returned as the compartment's item source.
			return typedElement.DataMembers;
		}
		#endregion

		#endregion

		#endregion
	}
	#endregion
}
#pragma warning restore 1591
