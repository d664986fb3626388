/*
 * Logs a validation error against a model element when the named property's value, read through
 * MoldHelper, is null or empty. The message names the element type, its Name value and the given
 * display name.
 */
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Modeling;

namespace SQLServerMold.Helpers
{
    public static class ValidationHelper
    {
        public static void ValidateNull(ModelElement element, string PropertyName, string DisplayName, ValidationContext context)
        {
            if (string.IsNullOrEmpty(MoldHelper.GetPropertyValue(element, PropertyName)))
                context.LogError(
                    string.Format(
                        "The {0} '{1}' {2} property is not set.",
                        element.GetType().ToString(),
                        MoldHelper.GetPropertyValue(element, "Name"),
                        DisplayName),
                        "Null Error",
                        element);
        }
    }
}
