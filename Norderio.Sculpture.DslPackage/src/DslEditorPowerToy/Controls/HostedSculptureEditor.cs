/*
 * Defines a hosted editor, identified by a fixed GUID, that the DslEditorPowerToy attribute
 * exposes. Its caption and icon are read from a resource file embedded in this type's own
 * assembly. Its control is a new BusinessLogicManagerControl.
 */
namespace Norderio.Sculpture.DslPackage.DslEditorPowerToy.Controls
{
	// DSL Editor
	[global::DslEditorPowerToy.Controls.HostedEditorDefinition]
	internal class HostedSculptureEditor : global::DslEditorPowerToy.Controls.HostedEditorDefinitionBase
	{
		public HostedSculptureEditor()
			:
				base(new System.Guid("4a05db5e-ef0b-4e48-9b88-1570670c5e63"))
		{
		}
		protected override System.Reflection.Assembly ResourceAssembly
		{
			get
			{
				// Resources are looked up in whatever assembly defines this type, so the resource
				// file must be embedded there.
				return this.GetType().Assembly;
			}
		}
		
		protected override string ResourceFileName
		{
			get
			{
				return "Norderio.Sculpture.DslPackage.DslEditors.GeneratedCode.DslEditorsResx";
			}
		}
		
		public override string Caption
		{
			get
			{
				// The key embeds the constructor's GUID without hyphens, so changing the GUID
				// means changing this key and the icon key.
				return GetStringResource("Norderio.Sculpture.DslPackage.DslEditorPowerToy.Controls.Editor4a05db5eef0b4e489b881570670c5e63.Caption");
			}
		}
		
		public override System.Windows.Forms.Control Control
		{
			get
			{
				// Each read creates a new control instead of returning a cached one.
				return new Norderio.Sculpture.DslPackage.Controls.BusinessLogicManagerControl();
			}
		}
		
		public override System.Drawing.Bitmap Image
		{
			get
			{
				return GetIconResource("Norderio.Sculpture.DslPackage.DslEditorPowerToy.Controls.Editor4a05db5eef0b4e489b881570670c5e63.Icon");
			}
		}
		
	}
}
