/*
 * Validation rule for data contract enums. A missing mold XML namespace is reported through
 * ValidationHelper. Independently, a value lacking a colon gets a second "incorrect" error.
 * Presence plus a single colon are the only requirements checked.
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
    public class DataContractEnumXMLNamespaceValidator : IModelElementValidator
    {
        #region IModelElementValidator Members

        public ElementType ValidateOn
        {
            get { return ElementType.DataContractEnum; }
        }

        public void Validate(Microsoft.VisualStudio.Modeling.ModelElement element, Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
        {
            DataContractEnum _DataContractEnum = element as DataContractEnum;

            ValidationHelper.ValidateNull(_DataContractEnum, "XMLNamespace","XML Namespace", context);

            string namespaceStr = MoldHelper.GetPropertyValue(_DataContractEnum, "XMLNamespace");

            // A value such as "urn:types" passes, while "Types" fails. An empty string is caught
            // here as well as by the null check, so it produces two errors.
            if(namespaceStr.IndexOf(':')<0)
                context.LogError("The 'XML Namespace' property is incorrect.", string.Empty, _DataContractEnum);
        }

        #endregion
    }
}
