using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;

namespace DAABMold.Helpers
{
    /// <summary>
    /// Checks used by model validation to flag required plug-in properties.
    /// </summary>
    public static class ValidationHelper
    {
        /// <summary>
        /// Validates that a property is not null
        /// </summary>
        /// <param name="element">Element to value</param>
        /// <param name="PropertyName">Programming name of property</param>
        /// <param name="DisplayName">Display name of property</param>
        /// <param name="context">ValidationContext to write any errors into</param>
        public static void ValidateNull(ModelElement element, string PropertyName, string DisplayName, ValidationContext context)
        {
            // Null and empty values count alike as not set.
            if (String.IsNullOrEmpty(MoldHelper.GetPropertyValue(element, PropertyName)))
            {
                // The message names the element's type, its Name property and the display name of
                // the missing property.
                context.LogError(string.Format("The {0} '{1}' {2} property is not set.", element.GetType().ToString(), MoldHelper.GetPropertyValue(element, "Name"), DisplayName), "Null Error", element);
            }
        }
    }
}
