/*
 * Describes one hosted editor to the editor host: its GUID, the embedded resource file its caption
 * and icon are read from, and a selection-tracking control as its content.
 */
namespace Norderio.Sculpture.DslPackage.DslEditorPowerToy.Controls
{
	[global::DslEditorPowerToy.Controls.HostedEditorDefinitionAttribute]
	internal class SculptureEditorDefinition : global::DslEditorPowerToy.Controls.HostedEditorDefinitionBase
	{
		public SculptureEditorDefinition() : base(new System.Guid(@"963ab3b9-21f0-4b64-97af-12a0f9db57b5"))
		{
		}
		protected override System.Reflection.Assembly ResourceAssembly
		{
			get
			{
				// GetType returns the runtime type, so resources are found in the assembly of the
				// most derived class.
				return base.GetType().Assembly;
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
				// The key embeds the constructor's GUID without hyphens.
				return base.GetStringResource("Norderio.Sculpture.DslPackage.DslEditorPowerToy.Controls.Editor963ab3b921f04b6497af12a0f9db57b5.Caption");
			}
		}
		public override System.Windows.Forms.Control Control
		{
			get
			{
				// Each read builds a new control instance.
				return new global::DslEditorPowerToy.Controls.Editors.SelectionTrackerEditor();
			}
		}
		public override System.Drawing.Bitmap Image
		{
			get
			{
				return base.GetIconResource("Norderio.Sculpture.DslPackage.DslEditorPowerToy.Controls.Editor963ab3b921f04b6497af12a0f9db57b5.Icon");
			}
		}
	}
}
