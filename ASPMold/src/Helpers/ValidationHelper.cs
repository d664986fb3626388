/*
 * Logs a validation error when an element's mold property is null or empty, naming the element's
 * type, its Name property and the given display name.
 */
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;

namespace ASPMold.Helpers
{
    public static class ValidationHelper
    {
        public static void ValidateNull(ModelElement element, string PropertyName, string DisplayName, ValidationContext context)
        {
            // Null and empty values are both treated as not set.
            if (string.IsNullOrEmpty(MoldHelper.GetPropertyValue(element, PropertyName)))
            {
                context.LogError(string.Format("The {0} '{1}' {2} property is not set."
                    , element.GetType().ToString()
                    , MoldHelper.GetPropertyValue(element, @"Name")
                    , DisplayName)
                    , @"Null Error"
                    , element);
            }
        }
    }
}
