/*
 * Fills in a data collection's empty XML namespace from the model-wide XML namespace when the
 * collection is renamed, so it takes the model default without overwriting a value already set.
 * Only a change to "Name" triggers this. Reads and writes go through MoldHelper, so they act on
 * this mold's property values rather than the element's own properties.
 */
using Norderio.Sculpture;
using Norderio.Sculpture.MoldInterfaces;
using Norderio.Sculpture.SerializableTypes;
using Microsoft.VisualStudio.Modeling;
using WebServiceMold.Helpers;

namespace WebServiceMold
{
    public class DataCollectionNameMonitor : IPropertyMonitor
    {
        #region IPropertyMonitor Members

        public ElementType NotifyOn
        {
            get { return ElementType.DataCollection; }
        }

        public void PropertyChanged(Microsoft.VisualStudio.Modeling.ModelElement element, string propertyName, string oldValue, string newValue)
        {
            DataCollection _DataCollection = element as DataCollection;

            if (propertyName == "Name")
            {
                // Example: collection namespace empty and model namespace "urn:shop" gives the
                // collection "urn:shop"; if the model namespace is also empty, nothing is written.
                if (string.IsNullOrEmpty(MoldHelper.GetPropertyValue(_DataCollection, "XMLNamespace")))
                {
                    if (!string.IsNullOrEmpty(MoldHelper.GetPropertyValue(_DataCollection.SculptureModel, "XMLNamespace")))
                        MoldHelper.SetPropertyValue(_DataCollection, "XMLNamespace", MoldHelper.GetPropertyValue(_DataCollection.SculptureModel, "XMLNamespace"));
                }
            }
        }

        #endregion
    }
}
