/*
 * Validation rule for data contracts. It reports an unset mold XML namespace via ValidationHelper,
 * then separately reports a value that contains no colon as "incorrect". No other format check is
 * made on the namespace text.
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
    public class DataContractXMLNamespaceValidator : IModelElementValidator
    {
        #region IModelElementValidator Members

        public ElementType ValidateOn
        {
            get { return ElementType.DataContract; }
        }

        public void Validate(Microsoft.VisualStudio.Modeling.ModelElement element, Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
        {
            DataContract _DataContract = element as DataContract;

            ValidationHelper.ValidateNull(_DataContract, "XMLNamespace","XML Namespace", context);

            string namespaceStr = MoldHelper.GetPropertyValue(_DataContract, "XMLNamespace");

            // "urn:contracts" passes; "Contracts" fails. An empty string fails both this test and
            // the null check, logging two errors.
            if(namespaceStr.IndexOf(':')<0)
                context.LogError("The 'XML Namespace' property is incorrect.", string.Empty, _DataContract);
        }

        #endregion
    }
}
