/*
 * Validation rule for the model root. It requires both the mold's Host Project and XML Namespace
 * properties to be set. It then rejects an XML namespace without a colon. The checks run
 * independently, so one pass can log up to three errors.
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
    public class SculptureModelXMLNamespaceValidator : IModelElementValidator
    {
        #region IModelElementValidator Members

        public ElementType ValidateOn
        {
            get { return ElementType.SculptureModel; }
        }

        public void Validate(Microsoft.VisualStudio.Modeling.ModelElement element, Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
        {
            SculptureModel model = element as SculptureModel;

            ValidationHelper.ValidateNull(model, "HostProject", "Host Project", context);
            // Host Project is only tested for presence; no format rule applies to it.
            ValidationHelper.ValidateNull(model, "XMLNamespace", "XML Namespace", context);

            string namespaceStr = MoldHelper.GetPropertyValue(model, "XMLNamespace");

            // Needs a colon, e.g. "urn:shop". This value is the one the name monitors copy into
            // elements with an empty XML namespace.
            if (namespaceStr.IndexOf(':') < 0)
                context.LogError("The 'XML Namespace' property is incorrect.", string.Empty, model);
        }

        #endregion
    }
}
