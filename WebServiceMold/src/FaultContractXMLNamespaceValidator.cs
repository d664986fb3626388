/*
 * Validation rule for fault contracts. An empty mold XML namespace is logged as "not set" through
 * ValidationHelper. A value without a colon is logged separately as "incorrect". The two checks
 * run one after the other and do not stop each other.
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
    public class FaultContractXMLNamespaceValidator : IModelElementValidator
    {
        #region IModelElementValidator Members

        public ElementType ValidateOn
        {
            get { return ElementType.FaultContract; }
        }

        public void Validate(Microsoft.VisualStudio.Modeling.ModelElement element, Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
        {
            FaultContract _FaultContract = element as FaultContract;

            ValidationHelper.ValidateNull(_FaultContract, "XMLNamespace","XML Namespace", context);

            string namespaceStr = MoldHelper.GetPropertyValue(_FaultContract, "XMLNamespace");

            // "urn:faults" passes; "Faults" is reported. An empty string fails both tests and
            // yields two errors.
            if(namespaceStr.IndexOf(':')<0)
                context.LogError("The 'XML Namespace' property is incorrect.", string.Empty, _FaultContract);
        }

        #endregion
    }
}
