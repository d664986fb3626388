using System;
using Norderio.Sculpture.MoldInterfaces;
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Modeling;
using Norderio.Sculpture.SerializableTypes;
using Norderio.Sculpture;
using MoldBase.Helpers;

namespace MoldBase
{
    /// <summary>
    /// Keeps fault contract references in step when a fault contract is renamed.
    /// </summary>
    public class FaultContractNameMonitor : IPropertyMonitor
    {
        #region IPropertyMonitor Members

        //This monitors a Fault contract property monitor
        public ElementType NotifyOn
        {
            get { return ElementType.FaultContract; }
        }

        //This method is automatically called when a property that 
        //    is monitored has been changed, it basically updates 
        //    any associated elements with changes
        public void PropertyChanged(ModelElement element, string propertyName, string oldValue, string newValue)
        {
            FaultContract fContract = element as FaultContract;


            // Unlike the data contract monitor, only a Name change is propagated; other property
            // changes leave references alone.
            if (propertyName == "Name")
            {
                // Matching is exact and case-sensitive, so a reference that differs only in case
                // from the old name is not updated.
                foreach (FaultContractReference fcRef in fContract.Store.ElementDirectory.FindElements<FaultContractReference>())
                    if (MoldHelper.GetPropertyValue(fcRef, "Type") == oldValue)
                        MoldHelper.SetPropertyValue(fcRef, "Type", newValue);

            }
        }

        #endregion
    }
}
