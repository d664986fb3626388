/*
 * Keeps an operation's mold "Action" property following its name. On a rename, an Action that is
 * empty, or still equal to the old name, is set to the new name. Changes to other properties do
 * nothing.
 */
using System;
using Norderio.Sculpture;
using Norderio.Sculpture.MoldInterfaces;
using Norderio.Sculpture.SerializableTypes;
using Microsoft.VisualStudio.Modeling;
using WebServiceMold.Helpers;

namespace WebServiceMold
{
    public class OperationNameMonitor : IPropertyMonitor
    {
        #region IPropertyMonitor Members

        public ElementType NotifyOn
        {
            get { return ElementType.Operation; }
        }

        public void PropertyChanged(ModelElement element, string propertyName, string oldValue, string newValue)
        {
            Operation operation = element as Operation;

            if (propertyName == "Name")
            {
                string action = MoldHelper.GetPropertyValue(operation, "Action");

                // An Action that differs from the previous Name is treated as customised and left
                // alone.
                if (string.IsNullOrEmpty(action) || action == oldValue)
                    MoldHelper.SetPropertyValue(operation, "Action", operation.Name);
            }
        }

        #endregion
    }
}
