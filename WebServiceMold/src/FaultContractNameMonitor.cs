/*
 * On a fault contract rename, copies the model-wide XML namespace into the fault's mold XML
 * namespace, but only when the fault's value is empty. The model value must also be non-empty.
 * Changes to other properties are ignored, and existing fault namespaces are preserved.
 */
using Norderio.Sculpture;
using Norderio.Sculpture.MoldInterfaces;
using Norderio.Sculpture.SerializableTypes;
using Microsoft.VisualStudio.Modeling;
using WebServiceMold.Helpers;

namespace WebServiceMold
{
    public class FaultContractNameMonitor : IPropertyMonitor
    {
        #region IPropertyMonitor Members

        public ElementType NotifyOn
        {
            get { return ElementType.FaultContract; }
        }

        public void PropertyChanged(Microsoft.VisualStudio.Modeling.ModelElement element, string propertyName, string oldValue, string newValue)
        {
            FaultContract fault = element as FaultContract;

            if (propertyName == "Name")
            {
                if (string.IsNullOrEmpty(MoldHelper.GetPropertyValue(fault, "XMLNamespace")))
                {
                    // Example: fault namespace empty and model namespace "urn:faults" sets the
                    // fault to "urn:faults"; a non-empty fault namespace is left as it is.
                    if (!string.IsNullOrEmpty(MoldHelper.GetPropertyValue(fault.SculptureModel, "XMLNamespace")))
                        MoldHelper.SetPropertyValue(fault, "XMLNamespace", MoldHelper.GetPropertyValue(fault.SculptureModel, "XMLNamespace"));
                }
            }
        }

        #endregion
    }
}
