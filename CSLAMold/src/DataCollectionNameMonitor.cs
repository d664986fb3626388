/*
 * Fills in an entity's ListName from its Name and reports Entity as the element type it watches.
 * Only a change to the Name property can set ListName, and only while ListName is still null or
 * empty.
 */
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;
using EnvDTE;
using EnvDTE80;
using Norderio.Sculpture;
using Norderio.Sculpture.MoldInterfaces;

namespace CSLAMold
{
    public class DataCollectionNameMonitor : IPropertyMonitor
    {
        #region IPropertyMonitor Members

        public Norderio.Sculpture.SerializableTypes.ElementType NotifyOn
        {
            get { return Norderio.Sculpture.SerializableTypes.ElementType.Entity; }
        }

        public void PropertyChanged(Microsoft.VisualStudio.Modeling.ModelElement element, string propertyName, string oldValue, string newValue)
        {
            Entity entity = element as Entity;

            if (propertyName == "Name")
            {
                // For example, renaming an entity to Order sets ListName to OrderList if ListName
                // was empty; once ListName holds any text, later renames leave it unchanged.
                if (string.IsNullOrEmpty(CSLAMold.Helpers.MoldHelper.GetPropertyValue(entity, "ListName")))
                    CSLAMold.Helpers.MoldHelper.SetPropertyValue(entity, "ListName", newValue + "List");
            }
        }

        #endregion
    }
}
