using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;
using Norderio.Sculpture;

namespace WCFMold.Helpers
{
    /// <summary>
    /// A Validation Helper to be used by all validators in this Mold
    /// </summary>
    public static class ValidationHelper
    {

        /// <summary>
        /// Adds an error to the ValidationContext that the PropertyName is empty
        /// </summary>
        /// <param name="element">The ModelElement on which this validation is to take place</param>
        /// <param name="PropertyName">The PropertyName to be checked for Null</param>
        /// <param name="DisplayName">The display name of the PropertyName in the error to be thrown</param>
        /// <param name="context">The ValidationContext</param>
        public static void ValidateNull(ModelElement element, string PropertyName, string DisplayName, ValidationContext context)
        {
            //this property should not be null
            if (string.IsNullOrEmpty(MoldHelper.GetPropertyValue(element, PropertyName)))
                context.LogError(string.Format("The {0} '{1}' {2} property is not set.", element.GetType().ToString(), MoldHelper.GetPropertyValue(element, "Name"), DisplayName), "Null Error", element);
        }
    }
}
