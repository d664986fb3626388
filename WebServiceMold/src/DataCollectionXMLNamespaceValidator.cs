/*
 * Validation rule for data collections. It first logs a "not set" error through ValidationHelper
 * when the mold's XML namespace is empty. It then logs a separate "incorrect" error when the value
 * has no colon, which is the only format test applied.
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
    public class DataCollectionXMLNamespaceValidator : IModelElementValidator
    {
        #region IModelElementValidator Members

        public ElementType ValidateOn
        {
            get { return ElementType.DataCollection; }
        }

        public void Validate(Microsoft.VisualStudio.Modeling.ModelElement element, Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
        {
            DataCollection _DataCollection = element as DataCollection;

            ValidationHelper.ValidateNull(_DataCollection, "XMLNamespace","XML Namespace", context);

            string namespaceStr = MoldHelper.GetPropertyValue(_DataCollection, "XMLNamespace");

            // "urn:orders" passes; "Orders" is reported. An empty string fails both checks and so
            // yields two errors.
            if(namespaceStr.IndexOf(':')<0)
                context.LogError("The 'XML Namespace' property is incorrect.", string.Empty, _DataCollection);
        }

        #endregion
    }
}
