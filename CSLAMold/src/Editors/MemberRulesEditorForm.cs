/*
 * Shows one grid row per model role, with four check boxes for a member's rules, and turns the
 * rows to and from a text form of a list of MemeberRules. Roles must be set before MemberRoles,
 * because the setter builds the rows only from _roles. The grid is bound to the same list the
 * getter serializes, so ticking a check box changes the rule object itself and the next read of
 * MemberRoles includes it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Norderio.Sculpture.CommonHelpers;

namespace CSLAMold.Editors
{
    /// <summary>
    /// Edits a member's read and write rules for each of the model's roles. They are kept as the
    /// XML of a MemeberRules list with braces in place of angle brackets.
    /// </summary>
    public class MemberRulesEditorForm : Form
    {
        private DataGridView _rulesGrd = new DataGridView();
        private Roles _roles;
        private List<MemeberRules> _rules = new List<MemeberRules>();

        public MemberRulesEditorForm()
        {
            Text = "Member Rules";
            _rulesGrd.Dock = DockStyle.Fill;
            _rulesGrd.AutoGenerateColumns = false;
            // Rows come only from the model's roles, so the user cannot add any.
            _rulesGrd.AllowUserToAddRows = false;
            // Rows are matched to saved rules by Role, so the name cannot be edited.
            AddColumn(new DataGridViewTextBoxColumn(), "Role").ReadOnly = true;
            AddColumn(new DataGridViewCheckBoxColumn(), "AllowRead");
            AddColumn(new DataGridViewCheckBoxColumn(), "AllowWrite");
            AddColumn(new DataGridViewCheckBoxColumn(), "DenyRead");
            AddColumn(new DataGridViewCheckBoxColumn(), "DenyWrite");
            Controls.Add(_rulesGrd);
            DialogButtons.Add(this);
        }

        /// <summary>
        /// The model's roles; each gets one row.
        /// </summary>
        public Roles Roles
        {
            set { _roles = value; }
        }

        public string MemberRoles
        {
            get { return SerializationHelper.Serialize(_rules).Replace('<', '{').Replace('>', '}'); }
            set
            {
                List<MemeberRules> saved = SerializationHelper.Deserialize(value.Replace('{', '<').Replace('}', '>'), typeof(List<MemeberRules>)) as List<MemeberRules>;
                _rules = new List<MemeberRules>();
                // With no roles set, the grid is bound to an empty list.
                if (_roles != null)
                {
                    foreach (string role in _roles.AuthorizationRoles)
                    {
                        // Saved rules whose role is no longer in the model are dropped, and new
                        // roles get a rule with default values; e.g. saved Admin and Guest with
                        // roles Admin and User give Admin's saved rule and a fresh User rule.
                        MemeberRules rule = saved == null ? null : saved.Find(delegate(MemeberRules r) { return r.Role == role; });
                        if (rule == null)
                        {
                            rule = new MemeberRules();
                            rule.Role = role;
                        }
                        _rules.Add(rule);
                    }
                }
                _rulesGrd.DataSource = _rules;
            }
        }

        /// <summary>
        /// Binds the column to the MemeberRules property of the same name, uses that name as
        /// header, and returns the column so the caller can set more on it.
        /// </summary>
        private DataGridViewColumn AddColumn(DataGridViewColumn column, string property)
        {
            column.DataPropertyName = property;
            column.HeaderText = property;
            _rulesGrd.Columns.Add(column);
            return column;
        }
    }
}
