namespace Norderio.Sculpture
{
    #region AssociationConnector
    /// <summary>
    /// This Guid must equal DomainClassId below; both identify the class in the store and in saved
    /// models.
    /// </summary>
    [global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("02fddd51-e485-4617-98ef-f90ae4ac2544")]
    [global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.AssociationConnector.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
    [global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.AssociationConnector.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
    [global::System.CLSCompliant(true)]
    public class AssociationConnector : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
    {
		#region Constructor, domain class Id
		/// <summary>
		/// AssociationConnector domain class id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x02fddd51, 0xe485, 0x4617, 0x98, 0xef, 0xf9, 0x0a, 0xe4, 0xac, 0x25, 0x44);

        /// <summary>
        /// AssociationConnector Custom Constructor.
        /// </summary>
        /// <param name="store">Store defining new element.</param>
        /// <param name="propertyAssignments">New element property assignments.</param>
        public AssociationConnector(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) :
				this((store != null ? store.DefaultPartition : null), propertyAssignments)
        {
        }

		/// <summary>
		/// AssociationConnector Custom Constructor.
		/// </summary>
		/// <param name="partition">Partition defining new element.</param>
		/// <param name="propertyAssignments">New element property assignments.</param>
		public AssociationConnector(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) :
				base(partition, propertyAssignments)
		{
        }
		#endregion // Constructor, domain class Id

		#region Convenience functions
		#region Accessors and ShapeFields
		/// <summary>
		/// Per-class style set for this shape.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;

		/// <summary>
		/// Per-class ShapeFields for this shape.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;

		/// <summary>
		/// Per-class decorators for this shape.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;

        /// <summary>
        /// Style set initialization for custom shape.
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

		/// <summary>
		/// Retrieves the AssociationConnector shape fields. Call this function when you want to access or modify shapes fields at runtime for this shape class.
		/// </summary>
		/// <returns>Retrieved shape fields.</returns>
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

		/// <summary>
		/// Retrieves the AssociationConnector decorators. Call this function when you want to access or modify decorators at runtime for this shape class.
		/// </summary>
		/// <returns>Retrieved decorators.</returns>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					decorators = CreateDecorators();
				}
				return decorators;
			}
		}

	    #endregion

        #region Resource string access

        #region Style resources

        /// <summary>
        /// InitializeResources override.
        /// </summary>
        protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
        {
            base.InitializeResources(classStyleSet);

            global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings redSettings;

            redSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.PenSettings();
            redSettings.Color = global::System.Drawing.Color.FromKnownColor( global::System.Drawing.KnownColor.DarkGoldenrod);
            classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLineDecorator, redSettings);

            redSettings.Width = 0.0125f;
            classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLine, redSettings);

			global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings blackSettings;

			blackSettings = new global::Microsoft.VisualStudio.Modeling.Diagrams.BrushSettings();
			blackSettings.Color = global::System.Drawing.Color.FromKnownColor( global::System.Drawing.KnownColor.DarkGoldenrod);
			classStyleSet.OverrideBrush( global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ConnectionLineDecorator, blackSettings);

        }
        #endregion //Style resources

        #region Initialization

        /// <summary>
        /// InitializeInstanceResources override.
        /// </summary>
        protected override void InitializeInstanceResources()
        {
            base.InitializeInstanceResources();

            SetDecorators(null, Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator.DecoratorEmptyDiamond, false);
        }
        #endregion //Initialization

        #endregion //Resource string access
		#endregion //Convenience functions
    }
    #endregion // AssociationConnector
}
