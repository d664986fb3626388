/*
 * When a DataMember's Name changes and its Order is still empty, assigns it the lowest positive
 * Order not yet used by the members of its DataContract, or of its FaultContract when it has no
 * DataContract. Other property changes, and members that already have an Order, are left alone.
 */
using Norderio.Sculpture;
using Norderio.Sculpture.MoldInterfaces;
using Microsoft.VisualStudio.Modeling;
using Norderio.Sculpture.SerializableTypes;
using WCFMold.Helpers;

namespace WCFMold
{
    public class DataMemberNameMonitor : IPropertyMonitor
    {
        public ElementType NotifyOn
        {
            get { return ElementType.DataMember; }
        }

        public void PropertyChanged(ModelElement element, string propertyName, string oldValue, string newValue)
        {
            DataMember myDataMember = element as DataMember;

            if (propertyName == "Name")
            {
                if (string.IsNullOrEmpty(MoldHelper.GetPropertyValue(myDataMember, "Order")))
                {
                    if (myDataMember.DataContract != null)
                        MoldHelper.SetPropertyValue(myDataMember, "Order", GetMissedOrder(myDataMember.DataContract.DataMembers).ToString());
                    else if (myDataMember.FaultContract != null)
                        MoldHelper.SetPropertyValue(myDataMember, "Order", GetMissedOrder(myDataMember.FaultContract.DataMembers).ToString());
                }
            }
        }

        private int GetMissedOrder(LinkedElementCollection<DataMember> members)
        {
            // Tries 1 up to the member count, comparing as text; with Orders "1", "3" and one
            // empty among three members, 1 is taken and 2 is returned. If every tried number is
            // taken, falls back to 1.
            for (int i = 1; i < members.Count + 1; i++)
                if (!IsOrderExist(i, members))
                    return i;
            return 1;
        }

        private bool IsOrderExist(int i, LinkedElementCollection<DataMember> members)
        {
            foreach (DataMember m in members)
                if (MoldHelper.GetPropertyValue(m, "Order") == i.ToString()) return true;
            return false;
        }
    }
}
