using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace Norderio.Sculpture
{
	/// <summary>
	/// Compartment shape that displays an enumeration data contract and its values.
	/// </summary>
	[CLSCompliant(true)]
	[DisplayNameResource("Norderio.Sculpture.DataContractEnumShape.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DescriptionResource("Norderio.Sculpture.DataContractEnumShape.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DomainObjectId("cded6938-864a-49bf-afde-f11709f7938e")]
	public class DataContractEnumShape : global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentShape
	{
		#region Type Descriptor information

		/// <summary>
		/// DomainClass DataContractEnumShape: Norderio.Sculpture.DataContractEnumShape
		/// The ClassId of the corresponding domain class as seen by the domain model, i.e.
		/// the external identity that different language bindings agree on.
		///
		/// It isn't strictly necessary to do this, since the runtime can figure out
		/// the class id from the runtime type of an element, but it is useful to
		/// expose the class id as a member of the class to help with initialization
		/// and debugging.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xcded6938u, (ushort)34378, (ushort)18879, (byte)175, (byte)222, (byte)241, (byte)23, (byte)9, (byte)247, (byte)147, (byte)142);

		#endregion
        
        #region Constructor, domain class initializer, domain model reflection

        /// <summary>
		/// DataContractEnumShape Constructor taking a Store ... in case you want to instantiate an element explicitly in partition.
		/// </summary>
		public DataContractEnumShape(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(store == null ? null : store.DefaultPartition, propertyAssignments)
		{
		}


		/// <summary>
		/// DataContractEnumShape Constructor taking a Partition ... use this version for creating objects.
		/// </summary>
		public DataContractEnumShape(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion        

		#region Styles and resources
		/// <summary>
		/// Shared by every DataContractEnumShape. The first instance to read ClassStyleSet builds
		/// it, and all later instances reuse it.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet = null;

		/// <summary>
		/// Returns a StyleSet created by inheriting the properties of the
		/// parent's StyleSet, then We override the default styles with the
		/// properties specified in the DomainClass: Norderio.Sculpture.DataContractEnumShape.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				if (classStyleSet == null)
				{
					// Built once per type. InitializeResources runs only during this first
					// creation, so later changes to it do not reach a style set already cached.
					classStyleSet = this.CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}

		/// <summary>
		/// Bootstraps the default styles with the properties specified
		/// in the DomainClass: Norderio.Sculpture.DataContractEnumShape. The system reads this information in creating the class StyleSet.
		/// </summary>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			// Base resources go in first so that the pen and brush below replace the inherited
			// outline and background, not the other way round.
			base.InitializeResources(classStyleSet);
			global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings shapeOutlinePen = new global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings();
			shapeOutlinePen.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.DarkGoldenrod);
			shapeOutlinePen.Width = 0.0125F;
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ShapeOutline, shapeOutlinePen);
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings shapeBackgroundBrush = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			shapeBackgroundBrush.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Cornsilk);
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ShapeBackground, shapeBackgroundBrush);
			global::Microsoft.VisualStudio.Modeling.Diagrams.FontSettings fontSetting0_139 = new global::Microsoft.VisualStudio.Modeling.Diagrams.FontSettings();
			fontSetting0_139.Style = global::System.Drawing.FontStyle.Italic;
			fontSetting0_139.Size = 0.097222224F;
			// Registers the italic caption font under the id "ShapeTextItalic7", derived from
			// ShapeText. The Type field looks it up by this exact id, so both strings must change
			// together. The size 0.097222224 equals 7 / 72, which matches the 7 in the id.
			classStyleSet.AddFont(new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId(string.Empty, "ShapeTextItalic7"), global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramFonts.ShapeText, fontSetting0_139);
		}
		#endregion

		#region Shape-specific geometry
		/// <summary>
		/// Default size for this shape.
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD DefaultSize
		{
			get
			{
				return new global::Microsoft.VisualStudio.Modeling.Diagrams.SizeD(2, 0.4);
			}
		}


		/// <summary>
		/// Indicates if the background color gradient needs to be rendered.
		/// </summary>
		public override global::System.Boolean HasBackgroundGradient
		{
			get
			{
				return true;
			}
		}


		/// <summary>
		/// Indicates the direction in which the background color gradient goes.
		/// </summary>
		public override global::System.Drawing.Drawing2D.LinearGradientMode BackgroundGradientMode
		{
			get
			{
				return global::System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			}
		}
	 

		/// <summary>
		/// ShapeGeometry for Norderio.Sculpture.DataContractEnumShape
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeGeometry ShapeGeometry
		{
			get
			{
				return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeGeometries.RoundedRectangle;
			} 
		}
		#endregion

		#region Shape Fields
		/// <summary>
		/// Static like the style set, so one set of field objects serves every shape of this type.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;

		/// <summary>
		/// Returns a list of the fields which belong to the presentation element.
		/// </summary>
		/// <value>Collection of ShapeField objects.</value>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				if (shapeFields == null)
				{
					shapeFields = this.CreateShapeFields();
				}
				return shapeFields;
			}
		}

		/// <summary>
		/// listing the fields of the DataContractEnumShape.
		/// </summary>
		protected override void InitializeShapeFields(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			// The field names given here ("Name", "ExpandCollapse", "Type", "TypeIcon") are the
			// keys InitializeDecorators passes to FindShapeField. Renaming one here means renaming
			// it there too.
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField nameShapeFieldForDataContractEnumShape;
			#region Define ShapeField Name
			nameShapeFieldForDataContractEnumShape = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("Name");
			nameShapeFieldForDataContractEnumShape.DefaultText = global::Norderio.Sculpture.SculptureDomainModel.SingletonResourceManager.GetString("DataContractEnumShapeNameDefaultText");
			nameShapeFieldForDataContractEnumShape.DefaultFocusable = true;
			nameShapeFieldForDataContractEnumShape.DefaultAutoSize = true;
			nameShapeFieldForDataContractEnumShape.AnchoringBehavior.MinimumHeightInLines = 1.000000;
			nameShapeFieldForDataContractEnumShape.AnchoringBehavior.MinimumWidthInCharacters = 1.000000;
			nameShapeFieldForDataContractEnumShape.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			shapeFields.Add(nameShapeFieldForDataContractEnumShape);

			#endregion
			global::Microsoft.VisualStudio.Modeling.Diagrams.ChevronButtonField expandCollapseShapeFieldForDataContractEnumShape;
			#region Define ShapeField ExpandCollapse
			// Must stay a ChevronButtonField, because the expand/collapse decorator casts this
			// field to ToggleButtonField.
			expandCollapseShapeFieldForDataContractEnumShape = new global::Microsoft.VisualStudio.Modeling.Diagrams.ChevronButtonField("ExpandCollapse");
			expandCollapseShapeFieldForDataContractEnumShape.DefaultSelectable = false;
			expandCollapseShapeFieldForDataContractEnumShape.DefaultFocusable = false;
			shapeFields.Add(expandCollapseShapeFieldForDataContractEnumShape);

			#endregion
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField typeShapeFieldForDataContractEnumShape;
			#region Define ShapeField Type
			typeShapeFieldForDataContractEnumShape = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("Type");
			typeShapeFieldForDataContractEnumShape.DefaultText = global::Norderio.Sculpture.SculptureDomainModel.SingletonResourceManager.GetString("DataContractEnumShapeTypeDefaultText");
			typeShapeFieldForDataContractEnumShape.DefaultFocusable = true;
			typeShapeFieldForDataContractEnumShape.DefaultAutoSize = true;
			typeShapeFieldForDataContractEnumShape.AnchoringBehavior.MinimumHeightInLines = 1.000000;
			typeShapeFieldForDataContractEnumShape.AnchoringBehavior.MinimumWidthInCharacters = 1.000000;
			typeShapeFieldForDataContractEnumShape.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			// Both parts of this id must equal those used when the font was added in
			// InitializeResources.
			typeShapeFieldForDataContractEnumShape.DefaultFontId = new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId("", "ShapeTextItalic7");
			shapeFields.Add(typeShapeFieldForDataContractEnumShape);

			#endregion
			global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField typeIconShapeFieldForDataContractEnumShape;
			#region Define ShapeField TypeIcon
			typeIconShapeFieldForDataContractEnumShape = new global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField("TypeIcon");
			typeIconShapeFieldForDataContractEnumShape.DefaultImage   = global::Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(global::Norderio.Sculpture.SculptureDomainModel.SingletonResourceManager.GetObject("DataContractEnumShapeTypeIconDefaultImage"));
			shapeFields.Add(typeIconShapeFieldForDataContractEnumShape);

			#endregion
		}
		#endregion

		#region Decorators
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;

		///<summary>
		/// Returns a list of the decorators which belong to this shape.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				// The list is static, so DecoratorsInitialized fires once for the whole type, with
				// the first instance that reads Decorators as sender. Handlers added after that
				// never run.
				if (decorators == null)
				{
					decorators = this.CreateDecorators();
					if (DecoratorsInitialized != null)
					{
						DecoratorsInitialized(this, global::System.EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		/// <summary>
		/// Occurs after the decorators have been initialized.
		/// </summary>
		public static event global::System.EventHandler DecoratorsInitialized;

		/// <summary>
		/// Defines the decorators for the DataContractEnumShape.
		/// </summary>
		protected override void InitializeDecorators(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField nameShapeFieldForDataContractEnumShape;
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator nameDecorator;
			#region Define Decorator Name
			// locate the 'shape field' targeted by the decorator
			nameShapeFieldForDataContractEnumShape = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "Name");
			// Construct the decorator
			nameDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(
				nameShapeFieldForDataContractEnumShape,
				global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft,
				new global::Microsoft.VisualStudio.Modeling.Diagrams.PointD(0.2,0.0));
			// Name is offset 0.2 right of the inner top-left corner, where the TypeIcon decorator
			// sits with no offset, so the caption starts to the right of the icon.
			decorators.Add(nameDecorator);

			#endregion
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField expandCollapseShapeFieldForDataContractEnumShape;
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator expandCollapseDecorator;
			#region Define Decorator ExpandCollapse
			// locate the 'shape field' targeted by the decorator
			expandCollapseShapeFieldForDataContractEnumShape = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "ExpandCollapse");
			// Construct the decorator
			expandCollapseDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ExpandCollapseDecorator(
				this.Store,
				(global::Microsoft.VisualStudio.Modeling.Diagrams.ToggleButtonField)expandCollapseShapeFieldForDataContractEnumShape,
				global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopRight,
				global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			// The decorator list is static, so the Store passed above is that of the instance that
			// first builds the list, not of each shape.
			decorators.Add(expandCollapseDecorator);

			#endregion
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField typeShapeFieldForDataContractEnumShape;
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator typeDecorator;
			#region Define Decorator Type
			// locate the 'shape field' targeted by the decorator
			typeShapeFieldForDataContractEnumShape = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "Type");
			// Construct the decorator
			typeDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(
				typeShapeFieldForDataContractEnumShape,
				global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft,
				new global::Microsoft.VisualStudio.Modeling.Diagrams.PointD(0.2,0.15));
			// Same 0.2 indent as Name but 0.15 lower, so the two captions stack left-aligned.
			decorators.Add(typeDecorator);

			#endregion
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField typeIconShapeFieldForDataContractEnumShape;
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator typeIconDecorator;
			#region Define Decorator TypeIcon
			// locate the 'shape field' targeted by the decorator
			typeIconShapeFieldForDataContractEnumShape = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "TypeIcon");
			// Construct the decorator
			typeIconDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(
				typeIconShapeFieldForDataContractEnumShape,
				global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft,
				global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(typeIconDecorator);

			#endregion
		}

		/// <summary>
		/// Locates a specific decorator.
		/// </summary>
		/// <remarks>If called before decorators are initialized,
		/// it will return null.</remarks>
		/// <param name="decoratorName">Name of decorator to find.</param>
		/// <returns>The decorator specified, or null.</returns>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindDataContractEnumShapeDecorator(string decoratorName)
		{
			// Null until some instance has read Decorators. Callers running before any shape is
			// initialized get null.
			if (decorators == null)
				return null;
			return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
		}

		/// <summary>
		/// Lets decorators that need a host shape configure it once the shape is initialized.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
			// Reading Decorators here builds the shared list when the first shape initializes, and
			// that also raises DecoratorsInitialized.
			foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in this.Decorators)
			{
				if (decorator.RequiresHost)
				{
					decorator.ConfigureHostShape(this);
				}
			}
		}

		/// <summary>
		/// Repositions host shapes of decorators on the first bounds fixup pass.
		/// </summary>
		public override void OnBoundsFixup(global::Microsoft.VisualStudio.Modeling.Diagrams.BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
			base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);
			// Host shapes are repositioned on the first fixup pass only, after base has handled
			// this shape. Later iterations leave them as set.
			if (iteration == 0)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in this.Decorators)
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
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentDescription[] compartmentDescriptions;
		private static global::System.Collections.Generic.Dictionary<global::System.Type, global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[]> compartmentMappings;

		/// <summary>
		/// Shows the header even when the shape has a single compartment.
		/// </summary>
		public override bool IsSingleCompartmentHeaderVisible
		{
			get
			{
				// Keeps the values compartment's title visible even though it is the only
				// compartment this shape adds.
				return true;
			}
		}

		/// <summary>
		/// Returns the compartment descriptions of the DataContractEnumShape.
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentDescription[] GetCompartmentDescriptions()
		{
			if (compartmentDescriptions == null)
			{
				// Base descriptions come first and keep their indexes, and the values compartment
				// is appended last. A null base result counts as zero: with nothing from base, the
				// array has one element and the values compartment is at index 0.
				global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentDescription[] baseDescriptions = base.GetCompartmentDescriptions();
				int baseCount = baseDescriptions == null ? 0 : baseDescriptions.Length;
				compartmentDescriptions = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentDescription[baseCount + 1];
				if (baseDescriptions != null)
				{
					baseDescriptions.CopyTo(compartmentDescriptions, 0);
				}

				string valuesTitle = global::Norderio.Sculpture.SculptureDomainModel.SingletonResourceManager.GetString("DataContractEnumShapeValuesCompartmentTitle");
				// The name "ValuesCompartment" must equal the one in the mapping built by
				// GetCompartmentMappings, since that name pairs the items with this compartment.
				global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentDescription valuesDescription = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentDescription(
					"ValuesCompartment",
					valuesTitle,
					global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.White),
					false,
					global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.White),
					false,
					null,
					null,
					false);
				// Item text uses the same DarkGoldenrod as the shape outline.
				valuesDescription.ItemTextColor = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.DarkGoldenrod);
				compartmentDescriptions[baseCount] = valuesDescription;
			}
			return compartmentDescriptions;
		}

		/// <summary>
		/// Returns the compartment mappings for the given model element type.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[] GetCompartmentMappings(global::System.Type melType)
		{
			// Rejects a null type before the shared mappings are built or searched.
			if (melType == null)
			{
				throw new global::System.ArgumentNullException("melType");
			}

			if (compartmentMappings == null)
			{
				// Built once for all instances. Only DataContractEnum is registered, with base
				// mappings first and the values mapping last, in the same order as
				// GetCompartmentDescriptions.
				compartmentMappings = new global::System.Collections.Generic.Dictionary<global::System.Type, global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[]>();
				global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[] baseMappings = base.GetCompartmentMappings(typeof(global::Norderio.Sculpture.DataContractEnum));
				int baseCount = baseMappings == null ? 0 : baseMappings.Length;
				global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[] enumMappings = new global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[baseCount + 1];
				if (baseMappings != null)
				{
					baseMappings.CopyTo(enumMappings, 0);
				}
				// Lists the DataContractEnum's EnumNamedValue elements, each shown by its Name
				// property, in the compartment named "ValuesCompartment".
				enumMappings[baseCount] = new global::Microsoft.VisualStudio.Modeling.Diagrams.ElementListCompartmentMapping(
					"ValuesCompartment",
					global::Norderio.Sculpture.ExtendibleElement.NameDomainPropertyId,
					global::Norderio.Sculpture.EnumNamedValue.DomainClassId,
					GetElementsFromDataContractEnumForValuesCompartment,
					null,
					null,
					null);
				compartmentMappings.Add(typeof(global::Norderio.Sculpture.DataContractEnum), enumMappings);
			}

			global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[] mappings;
			if (compartmentMappings.TryGetValue(melType, out mappings))
			{
				return mappings;
			}

			// Fall back to the most derived registered type that melType derives from
			global::System.Type closestType = null;
			// When there is no exact match, pick the most derived registered type that melType
			// derives from. A key replaces the current pick only when that key itself derives from
			// it. For example, a class deriving from DataContractEnum gets the DataContractEnum
			// mappings.
			foreach (global::System.Type registeredType in compartmentMappings.Keys)
			{
				if (registeredType.IsAssignableFrom(melType) && (closestType == null || closestType.IsAssignableFrom(registeredType)))
				{
					closestType = registeredType;
				}
			}
			if (closestType != null)
			{
				return compartmentMappings[closestType];
			}
			// A type unrelated to every registered key gets an empty array, never null.
			return new global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentMapping[0];
		}

		/// <summary>
		/// Returns the named values shown in the values compartment of a DataContractEnum.
		/// </summary>
		internal static global::System.Collections.IList GetElementsFromDataContractEnumForValuesCompartment(global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			// Throws InvalidCastException for any element that is not a DataContractEnum. The
			// mapping above registers this getter only for that type.
			global::Norderio.Sculpture.DataContractEnum dataContractEnum = (global::Norderio.Sculpture.DataContractEnum)element;
			global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.EnumNamedValue> values = dataContractEnum.EnumNamedValues;
			// Returns the EnumNamedValues collection as the property gives it, without copying it
			// into a new list.
			return values;
		}
		#endregion
	}
}
