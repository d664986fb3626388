namespace Norderio.Sculpture
{
	/// <summary>
	/// DataContractShape is a compartment shape listing the data members of a data contract.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("Norderio.Sculpture.DataContractShape.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("af37e5b2-544b-4010-8ac4-fd004bd0872c")]
	[global::System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("Norderio.Sculpture.DataContractShape.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	public class DataContractShape : global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentShape
	{
		#region Constructor, domain class Id

		/// <summary>
		/// DomainClass DataContractShape was defined on.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0xaf37e5b2, 0x544b, 0x4010, 0x8a, 0xc4, 0xfd, 0x00, 0x4b, 0xd0, 0x87, 0x2c);

		/// <summary>
		/// Standard DomainModeling Constructor. If you have overridden <see cref="M:Microsoft.VisualStudio.Modeling.ModelElement.OnInitialize"/>, you should call base.OnInitialize(), to ensure that your base initialization code gets called.
		/// </summary>
		/// <param name="store"> store where new element is created</param>
		/// <param name="propertyAssignments"> list of domain property id/value pairs to set at construction time</param>
		public DataContractShape(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null ? null : store.DefaultPartition), propertyAssignments)
		{
		}

		/// <summary>
		/// Standard DomainModeling Constructor, pass the partition to create the instance in directly
		/// </summary>
		/// <param name="partition">partition where new element is created</param>
		/// <param name="propertyAssignments"> list of domain property id/value pairs to set at construction time</param>
		public DataContractShape(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region FindDecorator
		/// <summary>
		/// Finds a decorator of DataContractShape by name.
		/// </summary>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindDataContractShapeDecorator(string decoratorName)
		{
			// This returns null until some instance has read Decorators, because this lookup never
			// builds the shared list itself.
			if (DataContractShape.decorators == null) return null;
			return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(DataContractShape.decorators, decoratorName);
		}
		#endregion

		#region OnInitialize
		/// <summary>
		/// Initializes a new instance of DataContractShape.
		/// </summary>
		public override void OnInitialize()
		{
			// The base initialization must run before decorators are configured against this
			// shape.
			base.OnInitialize();
			// Reading Decorators here may build the shared decorator list and raise
			// DecoratorsInitialized.
			foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in this.Decorators)
			{
				// Only decorators that need a host shape are configured; the rest draw directly on
				// this shape.
				if (decorator.RequiresHost)
				{
					decorator.ConfigureHostShape(this);
				}
			}
		}
		#endregion

		#region Resizing behaviors

		/// <summary>
		/// Returns the default size for DataContractShape
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD DefaultSize
		{
			get
			{
				// The default size is 2.0 wide by 0.4 high in diagram units.
				return new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(2.0d, 0.4d);
			}
		}
		#endregion

		#region Default Styles and Resources

		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;

		/// <summary>
		/// Gets the style set shared by all instances of DataContractShape.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				// The style set is created once, by whichever instance first reads this property,
				// and is then shared by all instances. Changes to InitializeResources therefore
				// affect every DataContractShape.
				if (DataContractShape.classStyleSet == null)
				{
					DataContractShape.classStyleSet = this.CreateClassStyleSet();
				}
				return DataContractShape.classStyleSet;
			}
		}

		/// <summary>
		/// Initialize the default styles and resources used by this shape.
		/// </summary>
		/// <param name="classStyleSet">The class style set to add resources to.</param>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);

			global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings shapeOutlinePen = new global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings();
			shapeOutlinePen.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.DarkGoldenrod);
			// The width is in diagram units, the same units as DefaultSize.
			shapeOutlinePen.Width = 0.0125f;
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ShapeOutline, shapeOutlinePen);

			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings shapeBackgroundBrush = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			shapeBackgroundBrush.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Cornsilk);
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ShapeBackground, shapeBackgroundBrush);

			global::Microsoft.VisualStudio.Modeling.Diagrams.FontSettings fontSettings4 = new global::Microsoft.VisualStudio.Modeling.Diagrams.FontSettings();
			fontSettings4.Style = global::System.Drawing.FontStyle.Italic;
			// 0.097222224 equals 7/72, matching the 7 in the resource name "ShapeTextItalic7".
			fontSettings4.Size = 0.097222224f;
			// This id must stay identical to the DefaultFontId of the Type field, or that field
			// will not pick up the italic font.
			classStyleSet.AddFont(new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId(string.Empty, "ShapeTextItalic7"), global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramFonts.ShapeText, fontSettings4);

		}
		#endregion

		#region Custom ShapeGeometry implementation

		/// <summary>
		/// Returns whether the shape has a background gradient
		/// </summary>
		public override bool HasBackgroundGradient
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Overriden from <see cref="M:ShapeElement.BackgroundGradientMode"/>
		/// </summary>
		public override global::System.Drawing.Drawing2D.LinearGradientMode BackgroundGradientMode
		{
			get
			{
				return global::System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			}
		}

		/// <summary>
		/// Returns the geometry for the DataContractShape.  Designers may override with a different geometry
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeGeometry ShapeGeometry
		{
			get
			{
				return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeGeometries.RoundedRectangle;
			}
		}

		#endregion

		#region ShapeField Creation

		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;

		/// <summary>
		/// Retrieves the list of fields in this shape
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				// The field list is likewise built once and shared by all instances, so fields
				// must not hold per-instance state.
				if (DataContractShape.shapeFields == null)
				{
					DataContractShape.shapeFields = this.CreateShapeFields();
				}
				return DataContractShape.shapeFields;
			}
		}

		/// <summary>
		/// Designers may add their own fields by overriding this method.
		/// </summary>
		/// <param name="shapeFields">A collection of shape fields</param>
		protected override void InitializeShapeFields(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);

			// The names "Name", "ExpandCollapse", "Type" and "TypeIcon" are looked up by string in
			// InitializeDecorators, so renaming one here means renaming it there too.
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField textField5 = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("Name");
			textField5.DefaultText = global::Norderio.Sculpture.SculptureDomainModel.SingletonResourceManager.GetString("DataContractShapeNameDefaultText");
			textField5.DefaultFocusable = true;
			textField5.DefaultAutoSize = true;
			textField5.AnchoringBehavior.MinimumHeightInLines = 1.0;
			textField5.AnchoringBehavior.MinimumWidthInCharacters = 1.0;
			// The text stays hidden from accessibility clients; the same setting is used on the
			// Type field.
			textField5.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			shapeFields.Add(textField5);

			global::Microsoft.VisualStudio.Modeling.Diagrams.ChevronButtonField chevronButtonField6 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ChevronButtonField("ExpandCollapse");
			// The chevron is neither selectable nor focusable, so clicking it toggles the
			// compartments without moving selection or keyboard focus.
			chevronButtonField6.DefaultSelectable = false;
			chevronButtonField6.DefaultFocusable = false;
			shapeFields.Add(chevronButtonField6);

			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField textField7 = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("Type");
			textField7.DefaultText = global::Norderio.Sculpture.SculptureDomainModel.SingletonResourceManager.GetString("DataContractShapeTypeDefaultText");
			textField7.DefaultFocusable = true;
			textField7.DefaultAutoSize = true;
			textField7.AnchoringBehavior.MinimumHeightInLines = 1.0;
			textField7.AnchoringBehavior.MinimumWidthInCharacters = 1.0;
			textField7.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			textField7.DefaultFontId = new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId(string.Empty, "ShapeTextItalic7");
			shapeFields.Add(textField7);

			global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField imageField8 = new global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField("TypeIcon");
			// GetObject returns an untyped resource object, which ImageHelper.GetImage converts to
			// an image.
			imageField8.DefaultImage = global::Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(global::Norderio.Sculpture.SculptureDomainModel.SingletonResourceManager.GetObject("DataContractShapeTypeIconDefaultImage"));
			shapeFields.Add(imageField8);

		}
		#endregion

		#region Decorators Creation

		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;

		/// <summary>
		/// This backing event is static, so handlers stay attached for the life of the AppDomain
		/// unless they are removed.
		/// </summary>
		private static event global::System.EventHandler decoratorsInitialized;

		/// <summary>
		/// Raised when instances of this shape are fully initialized.
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized
		{
			add
			{
				DataContractShape.decoratorsInitialized += value;
			}
			remove
			{
				DataContractShape.decoratorsInitialized -= value;
			}
		}

		/// <summary>
		/// Gets the decorators applied to an instance of DataContractShape.
		/// Each class deriving from ShapeElementwill have its own list
		/// of decorators, and that instances of each class defines.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				// The list is built once and shared by every DataContractShape, so
				// DecoratorsInitialized fires only on that first build. Handlers added later are
				// never called, and the sender is whichever instance happened to read Decorators
				// first.
				if (decorators == null)
				{
					decorators = this.CreateDecorators();
					if (decoratorsInitialized != null)
					{
						decoratorsInitialized(this, global::System.EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		/// <summary>
		/// Designers my override this method to create different collections of decorators
		/// </summary>
		/// <param name="shapeFields">A collection of <see cref="P:ShapeElement.ShapeFields"/> that includes all of the fields specified for this shape</param>
		/// <param name="decorators">A collection of decorators.  Filled with decorators from <see cref="P:ShapeElement.ShapeFields"/></param>
		protected override void InitializeDecorators(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			// Let base class add its decorators.
			base.InitializeDecorators(shapeFields, decorators);

			// - the name text field
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField nameField = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "Name");
			// Name and Type are both offset 0.2 to the right of the top-left corner, leaving room
			// for the icon at offset zero. Type sits 0.15 below Name.
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator nameDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(nameField, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft, new global::Microsoft.VisualStudio.Modeling.Diagrams.PointD(0.2d, 0.0d));
			decorators.Add(nameDecorator);

			// - the disclosure button
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField expandCollapseField = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "ExpandCollapse");
			// The cast requires the field registered as "ExpandCollapse" to be a
			// ToggleButtonField. Changing that field's type in InitializeShapeFields would make
			// this cast fail.
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator expandCollapseDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ExpandCollapseDecorator(base.Store, (global::Microsoft.VisualStudio.Modeling.Diagrams.ToggleButtonField)expandCollapseField, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopRight, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(expandCollapseDecorator);

			// - the type text field
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField typeField = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "Type");
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator typeDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(typeField, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft, new global::Microsoft.VisualStudio.Modeling.Diagrams.PointD(0.2d, 0.15d));
			decorators.Add(typeDecorator);

			// - the icon image field
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField typeIconField = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "TypeIcon");
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator typeIconDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(typeIconField, global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft, global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(typeIconDecorator);

		}
		#endregion

		#region Fixup

		/// <summary>
		/// OnBoundsFixup for the central element shape.  Triggers
		/// fixup on decorators that must be attached to this
		/// shape.
		/// </summary>
		/// <param name="fixupState">Reason for the fixup call</param>
		/// <param name="iteration">Iteration of calling OnBoundsFixup on this instance (primarily for roundtripping)</param>
		/// <param name="createdDuringViewFixup">Boolean if the shape was created during view fixup</param>
		public override void OnBoundsFixup(global::Microsoft.VisualStudio.Modeling.Diagrams.BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
			// The base runs first so this shape's bounds are settled before attached decorators
			// are repositioned against them.
			base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);

			// Only do this once.  It shouldn't be necessary to align decorators
			// after the text anchoring fixup occurs.
			if (iteration == 0)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in this.Decorators)
				{
					if (decorator.RequiresHost)
					{
						// Each host shape is moved to follow this shape's current bounds.
						decorator.RepositionHostShape(decorator.GetHostShape(this));
					}
				}
			}
		}
		#endregion

		#region Expand/Collapse support
		/// <summary>
		/// Gets a boolean value indicating if the header compartment shape field is visible when there is only a single compartment shape.
		/// </summary>
		public override global::System.Boolean IsSingleCompartmentHeaderVisible
		{
			get
			{
				// This keeps the header visible even when the shape has only the one data members
				// compartment.
				return true;
			}
		}
		#endregion

		#region Compartment Support

		#region Methods

		#region GetCompartmentDescriptions

		private static global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentDescription[] compartmentDescriptions;

		/// <summary>
		/// Gets DataContractShape's compartment descriptions.
		/// </summary>
		/// <returns>Compartment descriptions</returns>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentDescription[] GetCompartmentDescriptions()
		{
			// The descriptions are cached for all instances after the first call, so base
			// descriptions are read only once.
			if (compartmentDescriptions == null)
			{
				global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentDescription[] baseCompartments = base.GetCompartmentDescriptions();
				int baseLength = 0;
				if (baseCompartments != null)
					baseLength = baseCompartments.Length;

				// The array's runtime element type is ElementListCompartmentDescription, so
				// copying the base descriptions into it only succeeds when each of them is that
				// type; any other description type makes the copy throw. This compartment always
				// goes last, at index baseLength, so with no base compartments the array has
				// length 1 and it sits at index 0.
				compartmentDescriptions = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentDescription[1 + baseLength];
				if (baseCompartments != null)
					baseCompartments.CopyTo(compartmentDescriptions, 0);

				string title = global::Norderio.Sculpture.SculptureDomainModel.SingletonResourceManager.GetString("DataContractShapeDataMembersCompartmentTitle");
				// Both colour arguments are White. The item text colour set next matches the
				// DarkGoldenrod outline.
				global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentDescription newDescription = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentDescription("DataMembersCompartment", title, global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.White), false, global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.White), false, null, null, false);
				newDescription.ItemTextColor = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.DarkGoldenrod);
				compartmentDescriptions[baseLength] = newDescription;
			}
			return compartmentDescriptions;
		}

		#endregion

		#region GetCompartmentMappings

		private static global::System.Collections.Generic.Dictionary<global::System.Type, global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[]> compartmentMappings;

		/// <summary>
		/// Gets DataContractShape's compartment mappings.
		/// </summary>
		/// <param name="melType">The model element type to get the mappings for. It must derive from the mapped model element/>.</param>
		/// <returns>Compartment mappings.</returns>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[] GetCompartmentMappings(global::System.Type melType)
		{
			// A null type is rejected before the shared cache is touched.
			if (melType == null)
				throw new global::System.ArgumentNullException("melType");

			if (compartmentMappings == null)
			{
				compartmentMappings = new global::System.Collections.Generic.Dictionary<global::System.Type, global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[]>();

				// The base is asked only for DataContract and only once. The cache therefore holds
				// a single DataContract key, and every other type is resolved through the
				// assignability search below.
				global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[] baseMappings = base.GetCompartmentMappings(typeof(global::Norderio.Sculpture.DataContract)); // The base gets own compartments
				int baseLength = 0;
				if (baseMappings != null)
					baseLength = baseMappings.Length;

				global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[] classMappings = new global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[1 + baseLength];
				if (baseMappings != null)
					baseMappings.CopyTo(classMappings, 0);
				// "DataMembersCompartment" must match the description name given in
				// GetCompartmentDescriptions. Items are DataMember elements labelled by their Name
				// property.
				classMappings[baseLength] = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentMapping("DataMembersCompartment", Norderio.Sculpture.ExtendibleElement.NameDomainPropertyId,  global::Norderio.Sculpture.DataMember.DomainClassId, new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListGetter(DataContractShape.GetElementsFromDataContractForDataMembersCompartment), null, null, null);
				compartmentMappings.Add(typeof(global::Norderio.Sculpture.DataContract), classMappings);
			}

			global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[] mappings;
			// An exact key match is returned directly, without the assignability search below.
			if (compartmentMappings.TryGetValue(melType, out mappings) == true)
			{
				// Found a mapping from the melType.
				return mappings;
			}
			else
			{
				// The melType is not an exact match. Look for compartments defined 
				// on a base type that are compatible with melType.
				global::System.Type matchType = null;
				// This picks the most derived registered type that melType derives from. For
				// example, if keys A and B were both present, with B deriving from A and melType
				// deriving from B, B would win. With only DataContract registered, any
				// DataContract subtype gets its mappings and any other type gets an empty array.
				foreach (global::System.Type type in compartmentMappings.Keys)
				{
					if (type.IsAssignableFrom(melType)
						&& ((matchType == null) || (matchType.IsAssignableFrom(type))))
					{
						matchType = type;
					}
				}

				if (matchType != null)
				{
					return compartmentMappings[matchType];
				}
				else
				{
					// No compatible mappings were found at all.
					return new global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[0];
				}
			}
		}
		#endregion

		#endregion

		#region Getter methods

		#region ElementList

		internal static global::System.Collections.IList GetElementsFromDataContractForDataMembersCompartment(global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			// The cast throws for any element that is not a DataContract. Mappings are registered
			// only for DataContract, so this getter is only reached for DataContract and its
			// subtypes.
			global::Norderio.Sculpture.DataContract modelElement = (global::Norderio.Sculpture.DataContract)element;

			global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<DataMember> elementCollection = modelElement.DataMembers;

			return elementCollection;
		}

		#endregion

		#endregion
		#endregion
	}
}
