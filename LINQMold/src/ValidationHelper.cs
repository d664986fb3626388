/*
 * Logs a validation error when an element's mold property is null or empty.
 */
using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;

namespace LINQMold.Helpers
{
    public static class ValidationHelper
    {
        public static void ValidateNull(ModelElement  element, string PropertyName, string DisplayName
            , ValidationContext context) 
        {
            if (String.IsNullOrEmpty(MoldHelper.GetPropertyValue(element, PropertyName)))
            {
                // The message reads the element's "Name" through the same mold lookup.
                context.LogError(String.Format("The {0} '{1}' {2} property is not set.", element.GetType().ToString(), MoldHelper.GetPropertyValue(element,"Name"), DisplayName),
                    "Null Error", element);
            }
        }
    }
}
