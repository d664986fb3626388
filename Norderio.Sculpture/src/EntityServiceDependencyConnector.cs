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
	#region EntityServiceDependencyConnectorConnectAction
	#endregion EntityServiceDependencyConnectorConnectAction

	/// <summary>
	/// MetaClass for EntityServiceDependencyConnector.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[DescriptionResource(@"Norderio.Sculpture.EntityServiceDependencyConnector.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), @"Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DisplayNameResource(@"Norderio.Sculpture.EntityServiceDependencyConnector.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), @"Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DomainObjectId("14ca14aa-cbd3-4612-a4a6-12cd3669d9d4")]
	public class EntityServiceDependencyConnector : BinaryLinkShape
	{
		#region Constructor, domain class Id

		/// <summary>
		/// EntityServiceDependencyConnector domain class id.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid(0x14ca14aa, 0xcbd3, 0x4612, 0xa4, 0xa6, 0x12, 0xcd, 0x36, 0x69, 0xd9, 0xd4);

		/// <summary>
		/// Creates new instance of EntityServiceDependencyConnector. Properties of the newly created element
		/// will be set according to values supplied in the propertyAssignments. If the parameter is null,
		/// all properties will remain unitialized. When called in the partition initialization context,
		/// no events are raised during analysis, validation and rule execution.
		/// </summary>
		public EntityServiceDependencyConnector(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Creates new instance of EntityServiceDependencyConnector. Properties of the newly created element
		/// will be set according to values supplied in the propertyAssignments. If the parameter is null,
		/// all properties will remain unitialized. When called in the partition initialization context,
		/// no events are raised during analysis, validation and rule execution.
		/// </summary>
		public EntityServiceDependencyConnector(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion      

		#region Shape properties

		#region ClassStyleSet

		/// <summary>
		/// Shared by all dependency connectors; stays null until the first shape asks for its style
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
					// Built only on the first read and then reused, so the indigo dashed style is
					// the same for every dependency link.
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
		public static Decorator FindEntityServiceDependencyConnectorDecorator(string decoratorName)
		{
			// Returns null until some dependency connector has read Decorators.
			return (decorators == null ? null : FindDecorator(decorators, decoratorName));
		}
		#endregion

		#region InitializeResources

		protected override void InitializeResources(StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);

			// Specify the color of the link decorator
			PenSettings decoratorPen = new PenSettings();
			// The decorator pen, the connection line and the arrow brush all use Indigo.
			decoratorPen.Color = Color.FromKnownColor(KnownColor.Indigo);
			classStyleSet.OverridePen(DiagramPens.ConnectionLineDecorator, decoratorPen);

			// Specify how the link should be rendered (dashed line)
			PenSettings linkPenSettings = decoratorPen;
			// Half the 0.01 width of the translator connector, so dependency links draw thinner
			// than translator links with the same dash style.
			linkPenSettings.Width = 0.005F;
			linkPenSettings.DashStyle = DashStyle.Dash;
			classStyleSet.OverridePen(DiagramPens.ConnectionLine, linkPenSettings);

			// Change linked line decorator color
			BrushSettings linkAnchorBrushSettings = new BrushSettings();
			linkAnchorBrushSettings.Color = Color.FromKnownColor(KnownColor.Indigo);
			classStyleSet.OverrideBrush(DiagramBrushes.ConnectionLineDecorator, linkAnchorBrushSettings);
		}

		#endregion InitializeResources

		#region algorithm/style

		#endregion
		#endregion
	}
	#region EntityServiceDependencyConnectorDeleteAction
	#endregion EntityServiceDependencyConnectorDeleteAction
}
