using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;

namespace MoldBase.Helpers
{
    public static class ValidationHelper
    {
        /// <summary>
        /// Logs an error against the element when the named property is null or empty.
        /// </summary>
        public static void ValidateNull(ModelElement element, string PropertyName, string DisplayName, ValidationContext context)
        {
            if (string.IsNullOrEmpty(MoldHelper.GetPropertyValue(element, PropertyName)))
                context.LogError(string.Format("The {0} '{1}' {2} property is not set.", element.GetType().ToString(), MoldHelper.GetPropertyValue(element, "Name"), DisplayName), "Null Error", element);
        }
    }
}
