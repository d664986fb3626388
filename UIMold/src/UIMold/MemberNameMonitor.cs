/*
 * Fills in properties that depend on a member's Name whenever that Name changes. It builds a
 * spaced DisplayName from the new name, sets the owning entity's DisplayMember if it is empty, and
 * gives the member the lowest free UIOrder among its entity's members. All values are read and
 * written as strings through MoldHelper.
 */
using System;
using System.Text;
using Microsoft.VisualStudio.Modeling;
using Norderio.Sculpture.MoldInterfaces;
using Norderio.Sculpture;
using Norderio.Sculpture.SerializableTypes;
using System.Windows.Forms;
using UIMold.Helpers;

namespace UIMold
{
    public class MemberNameMonitor : IPropertyMonitor
    {
        public ElementType NotifyOn
        {
            get { return ElementType.Member; }
        }

        public void PropertyChanged(ModelElement element, string propertyName, string oldValue, string newValue)
        {
            Member member = element as Member;
            if (propertyName == "Name")
            {
                string dispalayName = MoldHelper.GetPropertyValue(member, "DisplayName");
                // Overwriting only when DisplayName is empty or still equals the old name keeps a
                // hand-edited DisplayName across renames.
                if (string.IsNullOrEmpty(dispalayName) || dispalayName == oldValue)
                    MoldHelper.SetPropertyValue(member, "DisplayName", GetDisplayName(newValue));

                if (member.Entity != null)
                {
                    if (string.IsNullOrEmpty(MoldHelper.GetPropertyValue(member.Entity, "DisplayMember")))
                        MoldHelper.SetPropertyValue(member.Entity, "DisplayMember", newValue);

                    if (string.IsNullOrEmpty(MoldHelper.GetPropertyValue(member, "UIOrder")))
                        MoldHelper.SetPropertyValue(member, "UIOrder", GetMissedOrder(member.Entity.Members).ToString());
                }
            }
        }

        private string GetDisplayName(string newValue)
        {
            StringBuilder sb = new StringBuilder();
            bool firstChar = true;
            foreach (char c in newValue.ToCharArray())
            {
                if (firstChar)
                {
                    sb.Append(c);
                    firstChar = false;
                }
                else
                {
                    // A space goes before an uppercase letter only when the previous character is
                    // not uppercase, so "CustomerID" becomes "Customer ID" and runs of capitals
                    // stay together.
                    if (Char.IsUpper(c) && !Char.IsUpper(sb[sb.Length - 1]))
                        sb.Append(" " + c);
                    else
                        sb.Append(c);
                }
            }
            return sb.ToString().Trim();
        }

        private int GetMissedOrder(LinkedElementCollection<Member> members)
        {
            // Scans orders 1 to Count for the first one no member holds; for example, with orders
            // "1" and "3" among three members it returns 2.
            for (int id = 1; id < members.Count + 1; id++)
            {
                if (!IsOrderExist(id, members))
                    return id;
            }
            return 1;
        }

        private bool IsOrderExist(int i, LinkedElementCollection<Member> members)
        {
            foreach (Member oneMember in members)
            {
                // The match is exact string equality, so "01" does not count as order 1.
                if (MoldHelper.GetPropertyValue(oneMember, "UIOrder") == i.ToString())
                    return true;
            }
            return false;
        }
    }
}
