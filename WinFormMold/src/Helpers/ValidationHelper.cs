/*
 * Logs a validation error when one of this mold's properties on an element is null or empty.
 */
using Norderio.Sculpture;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;

namespace WinFormMold.Helpers
{
  public static class ValidationHelper
  {
    public static void ValidateNull(ModelElement element, string PropertyName, string DisplayName, ValidationContext context)
    {
      if (string.IsNullOrEmpty(MoldHelper.GetPropertyValue(element, PropertyName)))
      {
        // The message carries the element's runtime type name, its mold Name value and the display
        // name.
        context.LogError(string.Format("The {0} '{1}' {2} property is not set.", element.GetType().ToString(), MoldHelper.GetPropertyValue(element, "Name"), DisplayName), "Null Error", element);
      }
    }
  }
}
