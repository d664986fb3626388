/*
 * Gives a renamed data contract the model's XML namespace when its own mold XML namespace is
 * empty. It never replaces an existing value and does nothing when the model namespace is empty.
 * Renames are detected by the property name "Name"; all other property changes are ignored.
 */
using Norderio.Sculpture;
using Norderio.Sculpture.MoldInterfaces;
using Norderio.Sculpture.SerializableTypes;
using Microsoft.VisualStudio.Modeling;
using WebServiceMold.Helpers;

namespace WebServiceMold
{
    public class DataContractNameMonitor : IPropertyMonitor
    {
        #region IPropertyMonitor Members

        public ElementType NotifyOn
        {
            get { return ElementType.DataContract; }
        }

        public void PropertyChanged(Microsoft.VisualStudio.Modeling.ModelElement element, string propertyName, string oldValue, string newValue)
        {
            DataContract _DataContract = element as DataContract;

            if (propertyName == "Name")
            {
                if (string.IsNullOrEmpty(MoldHelper.GetPropertyValue(_DataContract, "XMLNamespace")))
                {
                    // Example: contract namespace empty and model namespace "urn:shop" sets the
                    // contract to "urn:shop".
                    if (!string.IsNullOrEmpty(MoldHelper.GetPropertyValue(_DataContract.SculptureModel, "XMLNamespace")))
                        MoldHelper.SetPropertyValue(_DataContract, "XMLNamespace", MoldHelper.GetPropertyValue(_DataContract.SculptureModel, "XMLNamespace"));
                }
            }
        }

        #endregion
    }
}
