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
	#region CommentConnectorConnectAction
	#endregion CommentConnectorConnectAction

	/// <summary>
	/// Diagram link drawn as a straight, dotted grey line. Its style set, shape fields and
	/// decorators are held in static fields, so they are built once and shared by every
	/// CommentConnector.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[DescriptionResource(@"Norderio.Sculpture.CommentConnector.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), @"Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DomainObjectId("e283dc9e-9426-43b7-aa7d-9ee806abc798")]
	[DisplayNameResource(@"Norderio.Sculpture.CommentConnector.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), @"Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	public class CommentConnector : BinaryLinkShape
	{
		#region Constructor, domain class Id

		/// <summary>
		/// CommentConnector domain class id.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid(0xe283dc9e, 0x9426, 0x43b7, 0xaa, 0x7d, 0x9e, 0xe8, 0x06, 0xab, 0xc7, 0x98);

		/// <summary>
		/// Creates new instance of CommentConnector. Properties of the newly created element
		/// will be set according to values supplied in the propertyAssignments. If the parameter is null,
		/// all properties will remain unitialized. When called in the partition initialization context,
		/// no events are raised during analysis, validation and rule execution.
		/// </summary>
		public CommentConnector(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Creates new instance of CommentConnector. Properties of the newly created element
		/// will be set according to values supplied in the propertyAssignments. If the parameter is null,
		/// all properties will remain unitialized. When called in the partition initialization context,
		/// no events are raised during analysis, validation and rule execution.
		/// </summary>
		public CommentConnector(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion      

		#region Shape properties

		#region ClassStyleSet

		/// <summary>
		/// Shared by all CommentConnector shapes; stays null until the first shape asks for its
		/// style set.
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
					// Built only on the first read; every later shape gets this same set, so the
					// pen and brush overrides made in InitializeResources apply to all comment
					// links alike.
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
					// Built once and shared; changes to the list affect every CommentConnector.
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

					// Raised only once, when the first shape reads Decorators, with that shape as
					// sender; handlers attached after that never receive it.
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
		public static Decorator FindCommentConnectorDecorator(string decoratorName)
		{
			// Returns null until some shape has read Decorators, even for a valid decorator name.
			return (decorators == null ? null : FindDecorator(decorators, decoratorName));
		}
		#endregion

		#region InitializeResources

		protected override void InitializeResources(StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);

			// Specify the color of the link decorator
			PenSettings decoratorPen = new PenSettings();
			// Alpha 255 makes the grey fully opaque; the brush below uses the same colour, so the
			// arrow fill matches the line and outline.
			decoratorPen.Color = Color.FromArgb(255, 113, 111, 110);
			classStyleSet.OverridePen(DiagramPens.ConnectionLineDecorator, decoratorPen);

			// Specify how the link should be rendered (dotted line)
			PenSettings linkPenSettings = decoratorPen;
			linkPenSettings.Width = 0.01F;
			linkPenSettings.DashStyle = DashStyle.Dot;
			classStyleSet.OverridePen(DiagramPens.ConnectionLine, linkPenSettings);

			// Change linked line decorator color
			BrushSettings linkAnchorBrushSettings = new BrushSettings();
			linkAnchorBrushSettings.Color = Color.FromArgb(255, 113, 111, 110);
			classStyleSet.OverrideBrush(DiagramBrushes.ConnectionLineDecorator, linkAnchorBrushSettings);
		}

		#endregion InitializeResources

		#region algorithm/style

		/// <summary>
		/// Default routing style of the connector.
		/// </summary>
		[CLSCompliant(false)]
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.GraphObject.VGRoutingStyle DefaultRoutingStyle
		{
			// The link is drawn as one direct segment between the two shapes rather than being
			// routed around other shapes.
			get { return global::Microsoft.VisualStudio.Modeling.Diagrams.GraphObject.VGRoutingStyle.VGRouteStraight; }
		}
		#endregion
		#endregion
	}
	#region CommentConnectorDeleteAction
	#endregion CommentConnectorDeleteAction
}
