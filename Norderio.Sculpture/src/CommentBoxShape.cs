namespace Norderio.Sculpture
{
    using System;

    using System.Collections.Generic;

    using System.ComponentModel;

    using System.Drawing;

    using System.Drawing.Drawing2D;

    using System.Runtime.CompilerServices;

    using System.Windows.Forms;

    using Microsoft.VisualStudio.Modeling;

    using Microsoft.VisualStudio.Modeling.Design;

    using Microsoft.VisualStudio.Modeling.Diagrams;

    using Microsoft.VisualStudio.Modeling.Diagrams.GraphObject;

    #region CommentBoxShape class
 
    [DomainObjectId("9a53d9f5-1e9e-4690-9d24-e5290c69e8a7")]
    [DisplayNameResource("Norderio.Sculpture.CommentBoxShape.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
    [DescriptionResource("Norderio.Sculpture.CommentBoxShape.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
    [CLSCompliant(true)]
    public class CommentBoxShape : NodeShape
    {
        private static StyleSet classStyleSet;
        private static IList<ShapeField> shapeFields;
        private static IList<Decorator> decorators;
        private static EventHandler decoratorsInitialized;

        /// <summary>
        /// A null store passes a null partition on to the partition constructor.
        /// </summary>
        [CLSCompliant(true)]
        public CommentBoxShape(Store store, params PropertyAssignment[] propertyAssignments)
            : this((store != null ? store.DefaultPartition : null), propertyAssignments)
        {
        }
        [CLSCompliant(true)]
        public CommentBoxShape(Partition partition, params PropertyAssignment[] propertyAssignments)
            : base(partition, propertyAssignments)
        {
        }

        /// <summary>
        /// Gets the ClassStyleSet object associated with this element class.
        /// </summary>
        protected override StyleSet ClassStyleSet
        {
            get
            {
                // One style set per class, held statically and shared by all CommentBoxShape
                // instances; InitializeResources runs only when it is first created.
                if (classStyleSet == null)
                {
                    classStyleSet = this.CreateClassStyleSet();
                }
                return classStyleSet;
            }
        }

        /// <summary>
        /// Gets the list of fields contained in this NodeShape.
        /// </summary>
        public override IList<ShapeField> ShapeFields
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
        /// Occurs when the Decorators collection has been initialized.
        /// </summary>
        /// <seealso cref="Decorators"/>
        public static event EventHandler DecoratorsInitialized
        {
            // Synchronized on a static accessor locks on the CommentBoxShape type, so concurrent
            // subscribers don't drop each other's handlers.
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                decoratorsInitialized += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                decoratorsInitialized -= value;
            }
        }
        /// <summary>
        /// Gets the list of decorators contained in this NodeShape.
        /// </summary>
        public override IList<Decorator> Decorators
        {
            get
            {
                if (decorators == null)
                {
                    decorators = this.CreateDecorators();
                    // Fires only when the shared list is first built, with the triggering shape as
                    // sender; handlers added later never see it.
                    if (decoratorsInitialized != null)
                    {
                        decoratorsInitialized(this, EventArgs.Empty);
                    }
                }
                return decorators;
            }
        }
        /// <summary>
        /// Returns null until some CommentBoxShape has read Decorators, since the static list is
        /// filled lazily there.
        /// </summary>
        public static Decorator FindCommentBoxShapeDecorator (string decoratorName)
        {
            if (decorators == null)
                return null;
            return Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
        }

        /// <summary>
        /// Called after an element has been initialized.
        /// </summary>
        public override void OnInitialize()
        {
            base.OnInitialize();
            // Reading Decorators here may build the shared list and raise DecoratorsInitialized
            // before any host is configured.
            foreach (Decorator decorator in this.Decorators)
            {
                if (decorator.RequiresHost)
                {
                    decorator.ConfigureHostShape(this);
                }
            }
        }

        /// <summary>
        /// Gets the default size of the shape.
        /// </summary>
        public override SizeD DefaultSize
        {
            // 1.5 by 0.3 diagram inches, narrower and lower than the entity box.
            get { return new SizeD(1.5, 0.3); }
        }

        /// <summary>
        /// Called by the framework to initialize the shape's StyleSet (which contains pen
        /// and brush resources).
        /// </summary>
        /// <param name="classStyleSet">The StyleSet to initialize.</param>
        protected override void InitializeResources(StyleSet classStyleSet)
        {
            base.InitializeResources(classStyleSet);
            PenSettings p = new PenSettings();
            // Opaque olive outline (RGB 204,204,102) around a pale yellow fill (255,255,204).
            // Width 0.01 inch × 72 is about a 0.72 point line.
            p.Color = Color.FromArgb(((System.Byte)(255)), ((System.Byte)(204)), ((System.Byte)(204)), ((System.Byte)(102)));
            p.Width = ((System.Single)(0.01F));
            classStyleSet.OverridePen(Microsoft.VisualStudio.Modeling.Diagrams.DiagramPens.ShapeOutline, p);
            BrushSettings b = new BrushSettings();
            b.Color = Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(204)));
            classStyleSet.OverrideBrush(Microsoft.VisualStudio.Modeling.Diagrams.DiagramBrushes.ShapeBackground, b);
        }

        /// <summary>
        /// Gets whether a background gradient is available for this NodeShape.
        /// </summary>
        public override bool HasBackgroundGradient
        {
            // With no gradient the pale yellow fill is drawn flat, so no gradient mode is given,
            // unlike EntityShape.
            get { return false; }
        }

        /// <summary>
        /// Called by the framework to create the fields contained in this shape.
        /// </summary>
        /// <param name="shapeFields">An empty collection to populate with ShapeFields.</param>
        protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
        {
            base.InitializeShapeFields(shapeFields);
            {
                TextField f = new TextField(@"Comment");
                f.DefaultText = global::Norderio.Sculpture.SculptureDomainModel.SingletonResourceManager.GetString("CommentBoxShapeCommentDefaultText");
                f.DefaultFocusable = true;
                f.DefaultAutoSize = true;
                f.AnchoringBehavior.MinimumHeightInLines = 1;
                f.AnchoringBehavior.MinimumWidthInCharacters = 1;
                f.DefaultAccessibleState = AccessibleStates.Invisible;
                shapeFields.Add(f);
            }
        }

        /// <summary>
        /// Called by the framework to create decorators contained in this shape.
        /// </summary>
        /// <param name="shapeFields">Collection of ShapeFields that has already been created for this
        /// shape.</param>
        /// <param name="decorators">An empty collection to populate with Decorators.</param>
        protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
        {
            base.InitializeDecorators(shapeFields, decorators);
            {
                // The lookup name must equal the "Comment" field created above. Center with no
                // offset keeps the text in the middle of the box.
                ShapeField f = Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, @"Comment");
                Decorator d = new Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(f, Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.Center, PointD.Empty);
                decorators.Add(d);
            }
        }

        /// <summary>
        /// Called after a shape has been initialized, or after changing the shape of an existing element.
        /// </summary>
        /// <param name="fixupState">The initialization state of the shape.</param>
        /// <param name="iteration">The current iteration of the bounds fixup.</param>
        /// <param name="createdDuringViewFixup">true if the shape was created during resolution of the
        /// boundaries of all shapes.</param>
        public override void OnBoundsFixup(BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
        {
            base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);
            // Host shapes are repositioned only on the first fixup pass; later iterations skip
            // this step.
            if (iteration == 0)
            {
                foreach (Decorator decorator in this.Decorators)
                {
                    if (decorator.RequiresHost)
                    {
                        decorator.RepositionHostShape(decorator.GetHostShape(this));
                    }
                }
            }
        }
        /// <summary>
        /// Must stay equal to the DomainObjectId on the class,
        /// 9a53d9f5-1e9e-4690-9d24-e5290c69e8a7.
        /// </summary>
        public static readonly Guid DomainClassId = new Guid(0x9a53d9f5, 0x1e9e, 0x4690, 0x9d, 0x24, 0xe5, 0x29, 0x0c, 0x69, 0xe8, 0xa7);
 
    }

    #endregion

}
