namespace Norderio.Sculpture.DslPackage.DslEditorPowerToy.Controls
{
    /// <summary>
    /// This class implements the HostedEditorDefinitionBase for the SculptureEditord52a75bd662f4e0284086b1575c108c0 editor.
    /// </summary> 
    [global::DslEditorPowerToy.Controls.HostedEditorDefinitionAttribute()]
    internal class SculptureEditord52a75bd662f4e0284086b1575c108c0 : global::DslEditorPowerToy.Controls.HostedEditorDefinitionBase
    {
        /// <summary>
        /// This class implements the HostedEditorDefinitionBase for the SculptureEditord52a75bd662f4e0284086b1575c108c0 editor.
        /// </summary>
        public SculptureEditord52a75bd662f4e0284086b1575c108c0()
            :
                base(new System.Guid("d52a75bd-662f-4e02-8408-6b1575c108c0"))
        {
        }

        /// <summary>
        /// The assembly that contains the resource.
        /// </summary>
        protected override System.Reflection.Assembly ResourceAssembly
        {
            get
            {
                // base.GetType() returns the runtime type, so a subclass defined in another
                // assembly would resolve resources from that assembly instead.
                return base.GetType().Assembly; 
            }
        }
          
        /// <summary>
        /// The resource file name containing strings.
        /// </summary>
        protected override string ResourceFileName
        {
            get
            {
                // This base name must match the embedded .resx manifest name exactly, or every
                // string lookup below fails at runtime.
                return "Norderio.Sculpture.DslPackage.DslEditors.GeneratedCode.DslEditorsResx";
            }
        }
        
        /// <summary>
        /// The caption of the editor.
        /// </summary>
        public override string Caption
        {
            get
            {
                // The key embeds the same identifier passed to the constructor; renaming one
                // without the other breaks the lookup.
                return base.GetStringResource("Norderio.Sculpture.DslPackage.DslEditorPowerToy.Controls.Editord52a75bd662f4e0284086b1575c108c0.Caption");
            }
        }
  
        /// <summary>
        /// The user control.
        /// </summary>
        public override System.Windows.Forms.Control Control
        {
            get
            {
                // A new control is constructed on every read of this property, so each caller gets
                // a separate instance and no state is shared between reads.
                return new global::DslEditorPowerToy.Controls.Editors.SelectionTrackerEditor(); 
            }
        }
        
        /// <summary>
        /// The editor image.
        /// </summary>
        public override System.Drawing.Bitmap Image
        {
            get
            {
                return base.GetIconResource("Norderio.Sculpture.DslPackage.DslEditorPowerToy.Controls.Editord52a75bd662f4e0284086b1575c108c0.Icon");
            }
        }
    }
}
