/*
 * When a service's Name changes and its mold XML namespace is empty, copies in the model's XML
 * namespace, provided that is non-empty. A service with its own namespace keeps it. Only the
 * "Name" property is acted on.
 */
using Norderio.Sculpture;
using Norderio.Sculpture.MoldInterfaces;
using Norderio.Sculpture.SerializableTypes;
using Microsoft.VisualStudio.Modeling;
using WebServiceMold.Helpers;

namespace WebServiceMold
{
    public class ServiceNameMonitor : IPropertyMonitor
    {
        #region IPropertyMonitor Members

        public ElementType NotifyOn
        {
            get { return ElementType.Service; }
        }

        public void PropertyChanged(Microsoft.VisualStudio.Modeling.ModelElement element, string propertyName, string oldValue, string newValue)
        {
            Service service=element as Service;

            if (propertyName == "Name")
            {
                if (string.IsNullOrEmpty(MoldHelper.GetPropertyValue(service, "XMLNamespace")))
                {
                    // Example: service namespace empty and model namespace "urn:services" sets the
                    // service to "urn:services".
                    if (!string.IsNullOrEmpty(MoldHelper.GetPropertyValue(service.SculptureModel, "XMLNamespace")))
                        MoldHelper.SetPropertyValue(service, "XMLNamespace", MoldHelper.GetPropertyValue(service.SculptureModel, "XMLNamespace"));
                }
            }
        }

        #endregion
    }
}
