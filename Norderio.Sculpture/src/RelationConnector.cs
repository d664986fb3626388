namespace Norderio.Sculpture
{
    #region RelationConnector
    /// <summary>
    /// This Guid must equal DomainClassId below; both identify the class in the store and in saved
    /// models.
    /// </summary>
    [global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("0b5bbaa5-0c5f-4a83-b01f-994b03dfbc19")]
    [global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.RelationConnector.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
    [global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.RelationConnector.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
    [global::System.CLSCompliant(true)]
    public class RelationConnector : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
    {
		#region Constructor, domain class Id
		/// <summary>
		/// RelationConnector domain class id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x0b5bbaa5, 0x0c5f, 0x4a83, 0xb0, 0x1f, 0x99, 0x4b, 0x03, 0xdf, 0xbc, 0x19);
		
        /// <summary>
        /// RelationConnector Custom Constructor.
        /// </summary>
        /// <param name="store">Store defining new element.</param>
        /// <param name="propertyAssignments">New element property assignments.</param>
        public RelationConnector(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
				this((store != null ? store.DefaultPartition : null), propertyAssignments)
        {
        }

		/// <summary>
		/// RelationConnector Custom Constructor.
		/// </summary>
		/// <param name="partition">Partition defining new element.</param>
		/// <param name="propertyAssignments">New element property assignments.</param>
		public RelationConnector(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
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
                // Built once per class, not per instance; every connector shares this style set,
                // and the check is not thread-safe.
                if (classStyleSet == null)
                {
                    classStyleSet = CreateClassStyleSet();
                }
                return classStyleSet;
            }
        }

		/// <summary>
		/// Retrieves the RelationConnector shape fields. Call this function when you want to access or modify shapes fields at runtime for this shape class.
		/// </summary>
		/// <returns>Retrieved shape fields.</returns>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				if (shapeFields == null) 
				{
					// Built once and shared by all connectors, so changes made at runtime affect
					// every connector.
					shapeFields = CreateShapeFields();
				}
				return shapeFields;
			}
		}

		private static global::System.EventHandler decoratorsInitialized;
		public static event global::System.EventHandler DecoratorsInitialized 
		{
			// Synchronized accessors lock while a handler is added or removed, so subscriptions
			// from several threads are not lost.
			[global::System.Runtime.CompilerServices.MethodImpl(
				global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add 
			{
				decoratorsInitialized += value;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(
				global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove 
			{
				decoratorsInitialized -= value;
			}
		}

		/// <summary>
		/// Retrieves the RelationConnector decorators. Call this function when you want to access or modify decorators at runtime for this shape class.
		/// </summary>
		/// <returns>Retrieved decorators.</returns>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				if (decorators == null)
				{
					decorators = CreateDecorators();
					// Raised only once, when the shared decorators are first created; subscribers
					// attached after that never receive it.
					if (decoratorsInitialized != null)
					{
						decoratorsInitialized(this, global::System.EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

	    /// <summary>
	    /// Find a decorator in the decorators collection 
	    /// </summary>
	    /// <param name="decoratorName">Decorator name</param>
	    /// <returns>Decorator</returns>
	    public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindRelationConnectorDecorator(string decoratorName)
	    {
	        // Returns null until some instance has read Decorators, because the list is built
	        // lazily.
	        if (decorators == null) return null;
	        return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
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
            // The same PenSettings object is reused: the decorator pen takes only the colour,
            // while the line pen below also gets the width set afterwards.
            classStyleSet.OverridePen(global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ConnectionLineDecorator, redSettings); 
            
            // The width is in diagram units, which are inches, so 0.0125 is about 1/80 inch.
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

            // A null source decorator with an empty diamond at the target; false leaves the
            // decorator unflipped.
            SetDecorators(null, Microsoft.VisualStudio.Modeling.Diagrams.LinkDecorator.DecoratorEmptyDiamond, false);
        }
        #endregion //Initialization

        #endregion //Resource string access
		#endregion //Convenience functions
    }
    #endregion // RelationConnector
}
