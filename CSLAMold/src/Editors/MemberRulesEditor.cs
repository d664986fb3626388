/*
 * Property editor that opens a modal form for editing a member's role rules as a string. EditValue
 * takes the first SculptureModel in the store, reads its AuthorizationRoles property and turns
 * that text into a Roles object for the form, together with the current value. The form's
 * MemberRoles text is returned only when the dialog closes with OK; otherwise the original value
 * is kept.
 */
using System;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel;
using Norderio.Sculpture;
using Microsoft.VisualStudio.Modeling;
using Norderio.Sculpture.SerializableTypes;

namespace CSLAMold.Editors
{
     /// <summary>
    /// A custom built UITypeEditor that launches a dialog box editor.
    /// </summary>
    public class MemberRulesEditor : System.Drawing.Design.UITypeEditor
    {
        private System.Windows.Forms.Design.IWindowsFormsEditorService _wfes;
        // indicates we want to display a modal dialog
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {

            DynamicPropertyCollection col = context.Instance as DynamicPropertyCollection;

            ModelElement element = col.SelectedElement;

            // Indexing with [0] needs the store to hold at least one SculptureModel.
            SculptureModel model = element.Store.ElementDirectory.FindElements<SculptureModel>()[0];

            string roles = CSLAMold.Helpers.MoldHelper.GetPropertyValue(model, "AuthorizationRoles");
            // The stored roles text uses braces in place of angle brackets, so every { becomes <
            // and every } becomes > before it is deserialized into Roles.
            Roles myroles = Norderio.Sculpture.CommonHelpers.SerializationHelper.Deserialize(roles.Replace('{', '<').Replace('}', '>'), typeof(Roles)) as Roles;

            _wfes = (System.Windows.Forms.Design.IWindowsFormsEditorService)
                provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));

            MemberRulesEditorForm form = new MemberRulesEditorForm();
         
            form.Roles = myroles;

            // A null value opens the form with an empty rule string.
            if (value != null)
                form.MemberRoles = value.ToString();
            else
                form.MemberRoles = string.Empty;

            if (_wfes.ShowDialog(form) == System.Windows.Forms.DialogResult.OK)
            {
                return form.MemberRoles;
            }

            return value;

        }
    }
}
