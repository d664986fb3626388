/*
 * Lets the user type authorization roles one per line and turns them to and from a text form of a
 * Roles object. MyRoles' getter trims the lines, drops blank ones and serializes the rest; its
 * setter reverses that. DialogButtons gives this form and the member rules form the same OK and
 * Cancel bar.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Norderio.Sculpture.CommonHelpers;

namespace CSLAMold.Editors
{
    /// <summary>
    /// Edits the model's authorization roles, one a line. They are kept as the XML of Roles with
    /// braces in place of angle brackets.
    /// </summary>
    public class AuthorizationRolesEditorForm : Form
    {
        private TextBox _rolesTxt = new TextBox();

        public AuthorizationRolesEditorForm()
        {
            Text = "Authorization Roles";
            _rolesTxt.Multiline = true;
            // Enter inserts a new line in the box instead of pressing the form's OK button.
            _rolesTxt.AcceptsReturn = true;
            _rolesTxt.Dock = DockStyle.Fill;
            Controls.Add(_rolesTxt);
            // Docking lays out controls from the last added to the first, so the bottom panel
            // claims its strip before the text box fills the rest.
            DialogButtons.Add(this);
        }

        public string MyRoles
        {
            get
            {
                Roles roles = new Roles();
                foreach (string line in _rolesTxt.Lines)
                {
                    // Lines holding only spaces are dropped; e.g. "Admin", "  ", " User " give the
                    // roles Admin and User.
                    if (line.Trim().Length > 0)
                        roles.AuthorizationRoles.Add(line.Trim());
                }
                // The setter swaps the braces back, so both directions must use the same pair of
                // characters.
                return SerializationHelper.Serialize(roles).Replace('<', '{').Replace('>', '}');
            }
            set
            {
                // value must not be null, since Replace is called on it first; a result that is
                // not a Roles makes the as cast give null, and the box is emptied.
                Roles roles = SerializationHelper.Deserialize(value.Replace('{', '<').Replace('}', '>'), typeof(Roles)) as Roles;
                _rolesTxt.Lines = roles == null ? new string[0] : roles.AuthorizationRoles.ToArray();
            }
        }
    }

    /// <summary>
    /// The OK and Cancel buttons of the mold's dialogs.
    /// </summary>
    internal static class DialogButtons
    {
        /// <summary>
        /// Right-to-left flow puts Cancel, added first, at the right edge with OK to its left. Each
        /// button's DialogResult ends ShowDialog with that result, and AcceptButton and
        /// CancelButton map Enter and Escape to them.
        /// </summary>
        public static void Add(Form form)
        {
            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.Dock = DockStyle.Bottom;
            panel.FlowDirection = FlowDirection.RightToLeft;
            panel.Height = 32;
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            panel.Controls.Add(cancel);
            panel.Controls.Add(ok);
            form.Controls.Add(panel);
            form.AcceptButton = ok;
            form.CancelButton = cancel;
        }
    }
}
