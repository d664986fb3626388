using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Modeling;
using Norderio.Sculpture;
using Norderio.Sculpture.CommonHelpers;

using UIMold;
using UIMold.Helpers;

namespace UIMold.Helpers
{
  /// <summary>
  /// This class contains methods commonly used for DSL validation.
  /// </summary>
  public static class ValidationHelper
  {
    /// <summary>
    /// Test if the specific property of the specific model element is null.
    /// if it is null, validation messages will be logged (Error Level)
    /// </summary>
    /// <param name="element">The specific model element</param>
    /// <param name="PropertyName">The property name of the model element</param>
    /// <param name="DisplayName">The property display name</param>
    /// <param name="context">The parameter over from the Validation method</param>
    public static void ValidateNull(ModelElement element, string PropertyName, string DisplayName, ValidationContext context) {
      // A null or empty value both count as unset. The message names the element's type, its Name
      // value and the display name.
      if (string.IsNullOrEmpty(MoldHelper.GetPropertyValue(element, PropertyName)))
        context.LogError(string.Format("The {0} '{1}' {2} property is not set.", element.GetType().ToString(), MoldHelper.GetPropertyValue(element, "Name"), DisplayName), "Null Error", element);
    }

  }
}
