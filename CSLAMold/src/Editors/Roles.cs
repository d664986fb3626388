/*
 * Defines the Roles container for authorization role names and a modal editor for an authorization
 * roles string. Roles holds a list of strings, which property grids edit with the standard string
 * collection editor; MemberRulesEditor deserializes its roles text into this type.
 * AuthorizationRoles opens a form filled with the current value and returns the form's MyRoles
 * text on OK, keeping the original value otherwise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Norderio.Sculpture;
using System.Drawing.Design;

namespace CSLAMold.Editors
{
    [Editor("System.Windows.Forms.Design.StringCollectionEditor, System.Design, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public class Roles
    {
        /// <summary>
        /// Starts as an empty list, so AuthorizationRoles is null only if the setter is given null.
        /// </summary>
        private List<string> _authorizationRoles = new List<string>();

        [Editor("System.Windows.Forms.Design.StringCollectionEditor, System.Design, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public List<string> AuthorizationRoles
        {
            get { return _authorizationRoles; }
            set { _authorizationRoles = value; }
        }
    }

    /// <summary>
    /// A custom built UITypeEditor that launches a dialog box editor.
    /// </summary>
    public class AuthorizationRoles : System.Drawing.Design.UITypeEditor
    {
        private System.Windows.Forms.Design.IWindowsFormsEditorService _wfes;
        // indicates we want to display a modal dialog
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The edit service is fetched from the provider on every call, and ShowDialog below
            // uses it to show the form modally.
            _wfes = (System.Windows.Forms.Design.IWindowsFormsEditorService)
                provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));

            AuthorizationRolesEditorForm form = new AuthorizationRolesEditorForm();
            // A null value reaches the form as an empty string.
            if (value != null)
                form.MyRoles = value.ToString();
            else
                form.MyRoles = string.Empty;

            if (_wfes.ShowDialog(form) == System.Windows.Forms.DialogResult.OK)
            {
                return form.MyRoles;
            }

            return value;
            
        }
    }
}
