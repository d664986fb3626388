/*
 * Shared presence check for mold properties. When the named property reads back null or empty, it
 * logs one error, coded "Null Error", against the element; otherwise it logs nothing.
 */
using Norderio.Sculpture;
using Norderio.Sculpture.SerializableTypes;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;
using Norderio.Sculpture.MoldInterfaces;

namespace WebServiceMold.Helpers
{
    public static class ValidationHelper
    {
        public static void ValidateNull(ModelElement element, string PropertyName, string DisplayName, ValidationContext context)
        {
            // Example: display name "XML Namespace" and an element named "Orders" give "The <full
            // type name> 'Orders' XML Namespace property is not set.". The name is also read via
            // MoldHelper.
            if (string.IsNullOrEmpty(MoldHelper.GetPropertyValue(element, PropertyName)))
                context.LogError(string.Format("The {0} '{1}' {2} property is not set.", element.GetType().ToString(), MoldHelper.GetPropertyValue(element, "Name"), DisplayName),
                    "Null Error", element);

        }
    }
}
