/*
 * Copies the model-wide XML namespace into a data contract enum's empty XML namespace whenever the
 * enum's Name changes. An enum that already has a namespace keeps it. An empty model namespace
 * leaves the enum untouched, and every read and write uses this mold's property values via
 * MoldHelper.
 */
using Norderio.Sculpture;
using Norderio.Sculpture.MoldInterfaces;
using Norderio.Sculpture.SerializableTypes;
using Microsoft.VisualStudio.Modeling;
using WebServiceMold.Helpers;

namespace WebServiceMold
{
    public class DataContractEnumNameMonitor : IPropertyMonitor
    {
        #region IPropertyMonitor Members

        public ElementType NotifyOn
        {
            get { return ElementType.DataContractEnum; }
        }

        public void PropertyChanged(Microsoft.VisualStudio.Modeling.ModelElement element, string propertyName, string oldValue, string newValue)
        {
            DataContractEnum _DataContract = element as DataContractEnum;

            if (propertyName == "Name")
            {
                if (string.IsNullOrEmpty(MoldHelper.GetPropertyValue(_DataContract, "XMLNamespace")))
                {
                    // Both conditions must hold: the enum's value is empty and the model's is not,
                    // e.g. "" and "urn:shop" gives "urn:shop".
                    if (!string.IsNullOrEmpty(MoldHelper.GetPropertyValue(_DataContract.SculptureModel, "XMLNamespace")))
                        MoldHelper.SetPropertyValue(_DataContract, "XMLNamespace", MoldHelper.GetPropertyValue(_DataContract.SculptureModel, "XMLNamespace"));
                }
            }
        }

        #endregion
    }
}
