/*
 * Validation rule for services. It logs "not set" through ValidationHelper when the mold XML
 * namespace is empty. It logs a separate "incorrect" error when the value has no colon, which is
 * the only format requirement.
 */
using System;
using Norderio.Sculpture;
using Norderio.Sculpture.MoldInterfaces;
using Microsoft.VisualStudio.Modeling.Validation;
using Norderio.Sculpture.SerializableTypes;
using Microsoft.VisualStudio.Modeling;
using System.Windows.Forms;
using System.Drawing.Design;
using WebServiceMold.Helpers;

namespace WebServiceMold
{
    public class ServiceXMLNamespaceValidator : IModelElementValidator
    {
        #region IModelElementValidator Members

        public ElementType ValidateOn
        {
            get { return ElementType.Service; }
        }

        public void Validate(Microsoft.VisualStudio.Modeling.ModelElement element, Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
        {
            Service service = element as Service;

            ValidationHelper.ValidateNull(service, "XMLNamespace","XML Namespace", context);

            string namespaceStr = MoldHelper.GetPropertyValue(service, "XMLNamespace");

            // "urn:services" passes; "Services" is reported. An empty string fails both checks and
            // yields two errors.
            if(namespaceStr.IndexOf(':')<0)
                context.LogError("The 'XML Namespace' property is incorrect.", string.Empty, service);
        }

        #endregion
    }
}
