using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;


namespace Norderio.Sculpture
{
	#region EntityDataContractTranslatorConnectorConnectAction
	#endregion EntityDataContractTranslatorConnectorConnectAction

	/// <summary>
	/// MetaClass for EntityDataContractTranslatorConnector.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[DescriptionResource(@"Norderio.Sculpture.EntityDataContractTranslatorConnector.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), @"Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DisplayNameResource(@"Norderio.Sculpture.EntityDataContractTranslatorConnector.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), @"Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DomainObjectId("6cde3b7d-b074-4bc3-999a-1e0ec399bfeb")]
	public class EntityDataContractTranslatorConnector : BinaryLinkShape
	{
		#region Constructor, domain class Id

		/// <summary>
		/// EntityDataContractTranslatorConnector domain class id.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid(0x6cde3b7d, 0xb074, 0x4bc3, 0x99, 0x9a, 0x1e, 0x0e, 0xc3, 0x99, 0xbf, 0xeb);

		/// <summary>
		/// Creates new instance of EntityDataContractTranslatorConnector. Properties of the newly created element
		/// will be set according to values supplied in the propertyAssignments. If the parameter is null,
		/// all properties will remain unitialized. When called in the partition initialization context,
		/// no events are raised during analysis, validation and rule execution.
		/// </summary>
		public EntityDataContractTranslatorConnector(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Creates new instance of EntityDataContractTranslatorConnector. Properties of the newly created element
		/// will be set according to values supplied in the propertyAssignments. If the parameter is null,
		/// all properties will remain unitialized. When called in the partition initialization context,
		/// no events are raised during analysis, validation and rule execution.
		/// </summary>
		public EntityDataContractTranslatorConnector(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion      

		#region Shape properties

		#region ClassStyleSet

		/// <summary>
		/// Shared by all translator connectors; stays null until the first shape asks for its style
		/// set.
		/// </summary>
		private static StyleSet classStyleSet = null;
		/// <summary>
		/// Gets the style set assigned to this shape.
		/// </summary>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				if (classStyleSet == null)
				{
					// Built only on the first read and then reused, so the steel-blue dashed style
					// is the same for every translator link.
					classStyleSet = CreateClassStyleSet();
				}

				return classStyleSet;
			}
		}

		#endregion

		#region CreateShapeFields()

		private static IList<ShapeField> shapeFields = null;
		/// <summary>
		/// Returns a list of all shapes fields exposed by this shape.
		/// </summary>
		public override IList<ShapeField> ShapeFields
		{
			get
			{
				if (shapeFields == null)
				{
					shapeFields = base.CreateShapeFields();
				}

				return shapeFields;
			}
		}

		#endregion

		#region CreateDecorators()

		private static IList<Decorator> decorators = null;

		/// <summary>
		/// Raised when the decorators have been initialized.
		/// </summary>
		public static event EventHandler DecoratorsInitialized;

		/// <summary>
		/// Returns a list of all shape decorators exposed by this shape.
		/// </summary>
		public override IList<Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					decorators = base.CreateDecorators();

					// Raised only once, on the first read of Decorators; handlers attached later
					// never receive it.
					if (DecoratorsInitialized != null)
					{
						DecoratorsInitialized(this, EventArgs.Empty);
					}
				}

				return decorators;
			}
		}

		/// <summary>
		/// Finds a decorator by name.
		/// </summary>
		/// <param name="decoratorName">The decorator name</param>
		/// <returns>The decorator that matches the supplied name; null if there is no match.</returns>
		public static Decorator FindEntityDataContractTranslatorConnectorDecorator(string decoratorName)
		{
			// Returns null until some translator connector has read Decorators.
			return (decorators == null ? null : FindDecorator(decorators, decoratorName));
		}
		#endregion

		#region InitializeResources

		protected override void InitializeResources(StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);

			// Specify the color of the link decorator
			PenSettings decoratorPen = new PenSettings();
			// The decorator pen, the connection line and the arrow brush all use SteelBlue, so
			// line and arrowheads share one colour.
			decoratorPen.Color = Color.FromKnownColor(KnownColor.SteelBlue);
			classStyleSet.OverridePen(DiagramPens.ConnectionLineDecorator, decoratorPen);

			// Specify how the link should be rendered (dashed line)
			PenSettings linkPenSettings = decoratorPen;
			// Same width as the comment connector's line (0.01) and twice the dependency
			// connector's (0.005).
			linkPenSettings.Width = 0.01F;
			linkPenSettings.DashStyle = DashStyle.Dash;
			classStyleSet.OverridePen(DiagramPens.ConnectionLine, linkPenSettings);

			// Change linked line decorator color
			BrushSettings linkAnchorBrushSettings = new BrushSettings();
			linkAnchorBrushSettings.Color = Color.FromKnownColor(KnownColor.SteelBlue);
			classStyleSet.OverrideBrush(DiagramBrushes.ConnectionLineDecorator, linkAnchorBrushSettings);
		}

		#endregion InitializeResources

		#region InitializeInstanceResources


		/// <summary>
		/// Initializes instance variables of this shape type.
		/// </summary>
		protected override void InitializeInstanceResources()
		{
			// Runs for each shape instance, unlike InitializeResources, which fills the shared
			// style set. Both ends get the same hollow arrow, so the line shows no direction.
			base.InitializeInstanceResources();

			// Specify that we want to display an arrow at both ends of the line
			SetDecorators(LinkDecorator.DecoratorEmptyArrow, LinkDecorator.DecoratorEmptyArrow, false);
		}

		#endregion

		#region algorithm/style

		#endregion
		#endregion
	}
	#region EntityDataContractTranslatorConnectorDeleteAction
	#endregion EntityDataContractTranslatorConnectorDeleteAction
}
