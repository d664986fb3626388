using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace Norderio.Sculpture
{
	/// <summary>
	/// Shape that displays a collection data contract.
	/// </summary>
	[CLSCompliant(true)]
	[DisplayNameResource("Norderio.Sculpture.DataCollectionShape.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DescriptionResource("Norderio.Sculpture.DataCollectionShape.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DomainObjectId("569790a0-e14d-412e-bbd4-311d37a392ac")]
	public class DataCollectionShape : global::Microsoft.VisualStudio.Modeling.Diagrams.NodeShape
	{
		#region Type Descriptor information

		/// <summary>
		/// DomainClass DataCollectionShape: Norderio.Sculpture.DataCollectionShape
		/// The ClassId of the corresponding domain class as seen by the domain model, i.e.
		/// the external identity that different language bindings agree on.
		///
		/// It isn't strictly necessary to do this, since the runtime can figure out
		/// the class id from the runtime type of an element, but it is useful to
		/// expose the class id as a member of the class to help with initialization
		/// and debugging.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x569790a0u, (ushort)57677, (ushort)16686, (byte)187, (byte)212, (byte)49, (byte)29, (byte)55, (byte)163, (byte)146, (byte)172);

		#endregion
        
        #region Constructor, domain class initializer, domain model reflection

        /// <summary>
		/// DataCollectionShape Constructor taking a Store ... in case you want to instantiate an element explicitly in partition.
		/// </summary>
		public DataCollectionShape(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(store == null ? null : store.DefaultPartition, propertyAssignments)
		{
		}


		/// <summary>
		/// DataCollectionShape Constructor taking a Partition ... use this version for creating objects.
		/// </summary>
		public DataCollectionShape(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion        

		#region Styles and resources
		/// <summary>
		/// Shared by all DataCollectionShape instances and built by the first one to read
		/// ClassStyleSet. InitializeResources runs only then, so later changes to it do not reach a
		/// cached set.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet = null;

		/// <summary>
		/// Returns a StyleSet created by inheriting the properties of the
		/// parent's StyleSet, then We override the default styles with the
		/// properties specified in the DomainClass: Norderio.Sculpture.DataCollectionShape.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				if (classStyleSet == null)
				{
					classStyleSet = this.CreateClassStyleSet();
				}
				return classStyleSet;
			}
		}

		/// <summary>
		/// Bootstraps the default styles with the properties specified
		/// in the DomainClass: Norderio.Sculpture.DataCollectionShape. The system reads this information in creating the class StyleSet.
		/// </summary>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			// Base resources go in first so that the pen and brush below override the inherited
			// ones.
			base.InitializeResources(classStyleSet);
			global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings shapeOutlinePen = new global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings();
			shapeOutlinePen.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.DarkGoldenrod);
			shapeOutlinePen.Width = 0.0125F;
			classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ShapeOutline, shapeOutlinePen);
			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings shapeBackgroundBrush = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			shapeBackgroundBrush.Color = global::System.Drawing.Color.FromKnownColor(global::System.Drawing.KnownColor.Cornsilk);
			classStyleSet.OverrideBrush(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ShapeBackground, shapeBackgroundBrush);
			global::Microsoft.VisualStudio.Modeling.Diagrams.FontSettings fontSetting0_127 = new global::Microsoft.VisualStudio.Modeling.Diagrams.FontSettings();
			fontSetting0_127.Style = global::System.Drawing.FontStyle.Italic;
			fontSetting0_127.Size = 0.097222224F;
			// Registers the font id "ShapeTextItalic7" that the Type field names. It goes into
			// this type's own style set, separate from the one DataContractEnumShape fills. The
			// size 0.097222224 equals 7 / 72, matching the 7 in the id.
			classStyleSet.AddFont(new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId(string.Empty, "ShapeTextItalic7"), global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramFonts.ShapeText, fontSetting0_127);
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
		/// listing the fields of the DataCollectionShape.
		/// </summary>
		protected override void InitializeShapeFields(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			// The names "Name", "Type" and "TypeIcon" are what InitializeDecorators passes to
			// FindShapeField, so a rename must be made in both places.
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField nameShapeFieldForDataCollectionShape;
			#region Define ShapeField Name
			nameShapeFieldForDataCollectionShape = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("Name");
			nameShapeFieldForDataCollectionShape.DefaultText = global::Norderio.Sculpture.SculptureDomainModel.SingletonResourceManager.GetString("DataCollectionShapeNameDefaultText");
			nameShapeFieldForDataCollectionShape.DefaultFocusable = true;
			nameShapeFieldForDataCollectionShape.DefaultAutoSize = true;
			nameShapeFieldForDataCollectionShape.AnchoringBehavior.MinimumHeightInLines = 1.000000;
			nameShapeFieldForDataCollectionShape.AnchoringBehavior.MinimumWidthInCharacters = 1.000000;
			nameShapeFieldForDataCollectionShape.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			shapeFields.Add(nameShapeFieldForDataCollectionShape);

			#endregion
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField typeShapeFieldForDataCollectionShape;
			#region Define ShapeField Type
			typeShapeFieldForDataCollectionShape = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("Type");
			typeShapeFieldForDataCollectionShape.DefaultText = global::Norderio.Sculpture.SculptureDomainModel.SingletonResourceManager.GetString("DataCollectionShapeTypeDefaultText");
			typeShapeFieldForDataCollectionShape.DefaultFocusable = true;
			typeShapeFieldForDataCollectionShape.DefaultAutoSize = true;
			typeShapeFieldForDataCollectionShape.AnchoringBehavior.MinimumHeightInLines = 1.000000;
			typeShapeFieldForDataCollectionShape.AnchoringBehavior.MinimumWidthInCharacters = 1.000000;
			typeShapeFieldForDataCollectionShape.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			// Both parts of this id must equal those used in InitializeResources, so that the
			// caption uses the italic font added there.
			typeShapeFieldForDataCollectionShape.DefaultFontId = new global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSetResourceId("", "ShapeTextItalic7");
			shapeFields.Add(typeShapeFieldForDataCollectionShape);

			#endregion
			global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField typeIconShapeFieldForDataCollectionShape;
			#region Define ShapeField TypeIcon
			typeIconShapeFieldForDataCollectionShape = new global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField("TypeIcon");
			typeIconShapeFieldForDataCollectionShape.DefaultImage   = global::Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(global::Norderio.Sculpture.SculptureDomainModel.SingletonResourceManager.GetObject("DataCollectionShapeTypeIconDefaultImage"));
			shapeFields.Add(typeIconShapeFieldForDataCollectionShape);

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
				// The list is static, so DecoratorsInitialized fires once per type, with the first
				// instance that reads Decorators as sender. It never fires for handlers added
				// later.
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
		/// Defines the decorators for the DataCollectionShape.
		/// </summary>
		protected override void InitializeDecorators(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField nameShapeFieldForDataCollectionShape;
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator nameDecorator;
			#region Define Decorator Name
			// locate the 'shape field' targeted by the decorator
			nameShapeFieldForDataCollectionShape = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "Name");
			// Construct the decorator
			nameDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(
				nameShapeFieldForDataCollectionShape,
				global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft,
				new global::Microsoft.VisualStudio.Modeling.Diagrams.PointD(0.2,0.0));
			// Name is indented 0.2 from the inner top-left corner, where TypeIcon sits with no
			// offset, so the caption starts to the right of the icon.
			decorators.Add(nameDecorator);

			#endregion
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField typeShapeFieldForDataCollectionShape;
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator typeDecorator;
			#region Define Decorator Type
			// locate the 'shape field' targeted by the decorator
			typeShapeFieldForDataCollectionShape = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "Type");
			// Construct the decorator
			typeDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(
				typeShapeFieldForDataCollectionShape,
				global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft,
				new global::Microsoft.VisualStudio.Modeling.Diagrams.PointD(0.2,0.15));
			// Same 0.2 indent as Name but 0.15 lower, so the captions stack left-aligned.
			decorators.Add(typeDecorator);

			#endregion
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField typeIconShapeFieldForDataCollectionShape;
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator typeIconDecorator;
			#region Define Decorator TypeIcon
			// locate the 'shape field' targeted by the decorator
			typeIconShapeFieldForDataCollectionShape = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "TypeIcon");
			// Construct the decorator
			typeIconDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(
				typeIconShapeFieldForDataCollectionShape,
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
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindDataCollectionShapeDecorator(string decoratorName)
		{
			// Null until some DataCollectionShape has read Decorators. Callers running before any
			// shape is initialized get null.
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
			// The first shape to initialize builds the shared decorator list here, which also
			// raises DecoratorsInitialized.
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
			// Only the first fixup pass repositions host shapes, after base has handled this
			// shape. Later iterations leave them as set.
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
	}
}
