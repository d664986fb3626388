using System;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace Norderio.Sculpture
{
	/// <summary>
	/// ManagedEntityShape is a sub-class of EntityShape.
	/// Shapes are the graphical representation of ModelElements. This class is used to render classes
	/// onto the design surface.
	/// </summary>
	[CLSCompliant(true)]
	[DescriptionResourceAttribute("Norderio.Sculpture.ManagedEntityShape.Description", typeof(SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DisplayNameResourceAttribute("Norderio.Sculpture.ManagedEntityShape.DisplayName", typeof(SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DomainObjectIdAttribute("10743182-f5d8-495f-bce1-ccc251f13b21")]
	public class ManagedEntityShape : EntityShape
	{
		// This stylesheet is static, so that it will be shared by all ShapeElements
		private static StyleSet classStyleSet;
		/// <summary>
		/// Shape fields, decorators, compartment descriptions and mappings are all built once per
		/// type and shared by every ManagedEntityShape instance.
		/// </summary>
		private static IList<ShapeField> shapeFields;
		private static IList<Decorator> decorators;
		private static CompartmentDescription[] compartmentDescriptions;
		private static Dictionary<System.Type, CompartmentMapping[]> compartmentMappings;

		public static readonly Guid DomainClassId = new Guid("10743182-f5d8-495f-bce1-ccc251f13b21");

		#region Decorator Access Methods

		/// <summary>
		/// Finds the static (class-scope) instance of the pre-declared decorator with the client-specified role name.
		/// Add functionality to occasions where base implementation just returns null.
		/// The class-scope instance will be used automatically for instance-scope fields that are mapped to 
		/// static fields with matching decorator roles.
		/// </summary>
		/// <param name="decoratorName">The role name of the decorator to find</param>
		/// <returns>A Decorator</returns>
		public static Decorator FindManagedEntityShapeDecorator(string decoratorName)
		{
			// Returns null until the Decorators getter has run at least once, because only that
			// getter fills the shared list.
			if (decorators == null) return null;
			return ShapeElement.FindDecorator(decorators, decoratorName);
		}

		#endregion Decorator Access Methods

		/// <summary>
		/// Gets the style set resources for this shape type.
		/// Use the class style set to represent constant shape styles like line color and line style.
		/// </summary>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				// Lazily built on first access; later shapes reuse the same style set instead of
				// re-running CreateClassStyleSet.
				if (ManagedEntityShape.classStyleSet == null)
				{
					ManagedEntityShape.classStyleSet = CreateClassStyleSet();
				}
				return ManagedEntityShape.classStyleSet;
			}
		}

		/// <summary>
		/// A shape may contain a collection of shape fields that can change based on the underlying ModelElement properties.
		/// Gets the available shape fields for the shape type.
		/// Be sure to call Base.CreateShapeFields() in any override.
		/// </summary>
		public override IList<ShapeField> ShapeFields
		{
			get
			{
				if (ManagedEntityShape.shapeFields == null)
				{
					// CreateShapeFields ends up in InitializeShapeFields, so the Type and TypeIcon
					// fields exist in the cached list after this call.
					ManagedEntityShape.shapeFields = base.CreateShapeFields();
				}
				return ManagedEntityShape.shapeFields;
			}
		}

		public static event EventHandler DecoratorsInitialized;
		/// <summary>
		/// Gets the current decorator set for the shape type, which can change at run-time
		/// Be sure to call Base.CreateDecorators() in any override.
		/// </summary>
		public override IList<Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					// Built after the shape fields, because InitializeDecorators looks up the Type
					// and TypeIcon fields by name.
					decorators = base.CreateDecorators();
					// Raised only once, on the first build of the shared list, so handlers
					// registered after that point never see it.
					if (DecoratorsInitialized != null) DecoratorsInitialized(this, EventArgs.Empty);
				}
				return decorators;
			}
		}

		public override SizeD DefaultSize
		{
			get
			{
				// Default size in diagram units (inches): 2.0 wide by 0.4 high before compartments
				// expand it.
				return new SizeD(2.0, 0.4);
			}
		}

		protected override void InitializeResources(StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			// Shape Outline
			PenSettings penSettings1 = new PenSettings();
			// Opaque mid grey (143,143,143); OnAssociatedPropertyChanged restores this colour when
			// IsReadOnly turns false.
			penSettings1.Color = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(143)), ((System.Byte)(143)), ((System.Byte)(143)));
			penSettings1.Width = 0.0125F;
			classStyleSet.OverridePen(DiagramPens.ShapeOutline, penSettings1);
			// Shape Background
			BrushSettings brushSettings1 = new BrushSettings();
			brushSettings1.Color = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(236)), ((System.Byte)(236)), ((System.Byte)(236)));
			classStyleSet.OverrideBrush(DiagramBrushes.ShapeBackground, brushSettings1);

			FontSettings fontSettings1 = new FontSettings();
			fontSettings1.Style = System.Drawing.FontStyle.Regular;
			// 0.09722222 inches equals 7 points at 72 points per inch, which matches the
			// "ShapeTextRegular7" resource name.
			fontSettings1.Size = 0.09722222f; //7;
			// The "ShapeTextRegular7" id must match DefaultFontId on the Type field, or the field
			// falls back to the default font.
			classStyleSet.AddFont(new StyleSetResourceId("", "ShapeTextRegular7"), DiagramFonts.ShapeText, fontSettings1);
		}
		public override bool HasBackgroundGradient
		{
			get { return true; }
		}

		public override LinearGradientMode BackgroundGradientMode
		{
			get { return LinearGradientMode.Horizontal; }
		}

		public override ShapeGeometry ShapeGeometry
		{
			get { return ShapeGeometries.RoundedRectangle; }
		}
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			// Type
			TextField textField1 = new TextField("Type");
			textField1.DefaultText = SculptureDomainModel.SingletonResourceManager.GetString("ManagedEntityShapeTypeDefaultText");
			textField1.DefaultFocusable = true;
			textField1.DefaultAutoSize = true;
			textField1.AnchoringBehavior.MinimumHeightInLines = 1.0D;
			textField1.AnchoringBehavior.MinimumWidthInCharacters = 1.0D;
			// The Type text stays editable and focusable, but accessibility tools are told it is
			// invisible.
			textField1.DefaultAccessibleState = AccessibleStates.Invisible;
			textField1.DefaultFontId = new StyleSetResourceId("", "ShapeTextRegular7");
			shapeFields.Add(textField1);
			// TypeIcon
			ImageField imageField1 = new ImageField("TypeIcon");
			imageField1.DefaultImage = ImageHelper.GetImage(SculptureDomainModel.SingletonResourceManager.GetObject("ManagedEntityShapeTypeIconDefaultImage"));
			shapeFields.Add(imageField1);
		}
		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			// Type decorator
			ShapeField shapeField1 = ShapeElement.FindShapeField(shapeFields, "Type");
			Decorator decorator1 = new ShapeDecorator(
				shapeField1,
				ShapeDecoratorPosition.Center,
				new PointD(0.2, 0.15));
			decorators.Add(decorator1);

			// TypeIcon decorator
			ShapeField shapeField2 = ShapeElement.FindShapeField(shapeFields, "TypeIcon");
			Decorator decorator2 = new ShapeDecorator(
				shapeField2,
				ShapeDecoratorPosition.Center,
				PointD.Empty);
			decorators.Add(decorator2);
		}


		public override bool IsSingleCompartmentHeaderVisible
		{
			get
			{
				return true;
			}
		}
		public override CompartmentDescription[] GetCompartmentDescriptions()
		{
			// Built once and shared. The base compartments come first, and the two list
			// compartments follow at indexes baseCount and baseCount + 1.
			if (compartmentDescriptions == null)
			{
				CompartmentDescription[] baseCompartments = base.GetCompartmentDescriptions();
				int baseCount = 0;
				if (baseCompartments != null)
				{
					baseCount = baseCompartments.Length;
				}
				// Example: with no base compartments the array holds 2 entries, at indexes 0 and
				// 1.
				compartmentDescriptions = new ElementListCompartmentDescription[2 + baseCount];
				if (baseCompartments != null)
				{
					baseCompartments.CopyTo(compartmentDescriptions, 0);
				}
				string title = SculptureDomainModel.SingletonResourceManager.GetString("ManagedEntityShapeMembersCompartmentTitle");
				// The name "MembersCompartment" must equal the name of the mapping in
				// GetCompartmentMappings, which links the list to its data.
				compartmentDescriptions[baseCount] = new ElementListCompartmentDescription(
					"MembersCompartment", //name
					title, //initialized title
					Color.FromKnownColor(KnownColor.White),
					false,
					Color.FromKnownColor(KnownColor.White),
					false,
					null,
					null,
					false);
				title = SculptureDomainModel.SingletonResourceManager.GetString("ManagedEntityShapeCustomMethodsCompartmentTitle");
				compartmentDescriptions[baseCount + 1] = new ElementListCompartmentDescription(
					"CustomMethodsCompartment", //name
					title, //initialized title
					Color.FromKnownColor(KnownColor.White),
					false,
					Color.FromKnownColor(KnownColor.White),
					false,
					null,
					null,
					false);
			}
			return compartmentDescriptions;
		}

		protected override CompartmentMapping[] GetCompartmentMappings(System.Type melType)
		{
			// The null check runs before the cache is built, so a null argument never fills the
			// shared dictionary.
			if (melType == null)
			{
				throw new ArgumentNullException("melType");
			}
			if (compartmentMappings == null)
			{
				compartmentMappings = new Dictionary<System.Type, CompartmentMapping[]>();
				// Base mappings are fetched for ManagedEntity rather than melType, since the cache
				// holds a single entry keyed by that type.
				CompartmentMapping[] baseMappings = base.GetCompartmentMappings(typeof(ManagedEntity));
				int baseCount = 0;
				if (baseMappings != null)
				{
					baseCount = baseMappings.Length;
				}
				CompartmentMapping[] mappings = new CompartmentMapping[2 + baseCount];
				if (baseMappings != null)
				{
					baseMappings.CopyTo(mappings, 0);
				}
				mappings[baseCount] = new ElementListCompartmentMapping(
						"MembersCompartment", //name
						NamedElement.NameDomainPropertyId, //displayProperty
						ManagedMember.DomainClassId, //sortdomain
						new ElementListGetter(ManagedEntityShape.GetElementsFromManagedEntityForMembersCompartment), //collectionGetter
						null, //displayElementGetter
						null, //displayStringGetter
						null); //displayImageGetter
				mappings[baseCount + 1] = new ElementListCompartmentMapping(
						"CustomMethodsCompartment", //name
						NamedElement.NameDomainPropertyId, //displayProperty
						Method.DomainClassId, //sortdomain
						new ElementListGetter(ManagedEntityShape.GetElementsFromManagedEntityForCustomMethodsCompartment), //collectionGetter
						null, //displayElementGetter
						null, //displayStringGetter
						null); //displayImageGetter
				compartmentMappings.Add(typeof(ManagedEntity), mappings);
			}
			CompartmentMapping[] mapping;
			// An exact type match wins. Otherwise the most derived registered base type of melType
			// is chosen.
			if (compartmentMappings.TryGetValue(melType, out mapping))
			{
				return mapping;
			}
			System.Type closestType = null;
			foreach (System.Type key in compartmentMappings.Keys)
			{
				if (key.IsAssignableFrom(melType))
				{
					// Replaces the current candidate only with a key that derives from it, so the
					// closest ancestor is kept.
					if ((closestType == null) || closestType.IsAssignableFrom(key))
					{
						closestType = key;
					}
				}
			}
			if (closestType != null)
			{
				return compartmentMappings[closestType];
			}
			// Types unrelated to ManagedEntity get an empty array, not null, so no compartments
			// are filled.
			return new CompartmentMapping[0];
		}
		
		internal static System.Collections.IList GetElementsFromManagedEntityForMembersCompartment(ModelElement element)
		{
			// The direct cast throws if an element other than a ManagedEntity is passed; the
			// mappings only pass ManagedEntity elements.
			ManagedEntity parent = (ManagedEntity)element;
				  return parent.Members;
		}
		
		internal static System.Collections.IList GetElementsFromManagedEntityForCustomMethodsCompartment(ModelElement element)
		{
			ManagedEntity parent = (ManagedEntity)element;
				  return parent.CustomMethods;
		}

		#region Constructor, domain events

		/// <summary>
		/// Initializes a new instance of the <see cref="ManagedEntityShape"/> class.
		/// </summary> 
		public ManagedEntityShape(Store store, params PropertyAssignment[] propertyAssignments) : this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ManagedEntityShape"/> class.
		/// </summary>
		/// <param name="partition">The <see cref="Partition"/> for this shape.</param> 
		/// <param name="propertyAssignments">A list of domain property id and value pairs.</param> 
		public ManagedEntityShape(Partition partition, params PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments)
		{

		}

		#endregion
		protected override void InitializeInstanceResources()
		{
			base.InitializeInstanceResources();
			// Registers these properties so that their changes reach OnAssociatedPropertyChanged
			// for this shape.
			ShapeElement.AssociateValueWith(Store, ManagedEntity.IsReadOnlyDomainPropertyId);
			ShapeElement.AssociateValueWith(Store, ManagedEntity.EntityTypeDomainPropertyId);
		}
		protected override void OnAssociatedPropertyChanged(Microsoft.VisualStudio.Modeling.Diagrams.PropertyChangedEventArgs e)
		{
			// The test compares the value's text with "True", so a boolean true matches; a null
			// NewValue would throw here.
			if ("IsReadOnly".Equals(e.PropertyName))
			{
				if (e.NewValue.ToString() == "True")
				{
					PenSettings changePen = new PenSettings();
					changePen.DashStyle = DashStyle.Dash;
					changePen.Color = System.Drawing.Color.FromKnownColor(KnownColor.Blue);
					// Overrides the pen on this instance's own style set, so only this shape
					// changes its outline and the shared class style set stays as it is.
					StyleSet.OverridePen(DiagramPens.ShapeOutline, changePen);
				}
				else
				{
					PenSettings changePen = new PenSettings();
					changePen.DashStyle = DashStyle.Solid;
					// The solid pen sets no width, unlike the class outline of width 0.0125.
					changePen.Color = System.Drawing.Color.FromArgb(143, 143, 143);
					StyleSet.OverridePen(DiagramPens.ShapeOutline, changePen);
				}

			}
			base.OnAssociatedPropertyChanged(e);
		}

	}
}
