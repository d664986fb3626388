/*
 * Shared check that logs a "Null Error" on an element whose named property is null or empty. For
 * example, an entity named Order with no ListName gets a message built from its runtime type name,
 * Order and List Name.
 */
namespace CSLAMold.Helpers
{
    public static class ValidationHelper
    {
        public static void ValidateNull(Microsoft.VisualStudio.Modeling.ModelElement element, string PropertyName, string DisplayName, Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
        {
            if (string.IsNullOrEmpty(MoldHelper.GetPropertyValue(element, PropertyName)))
                context.LogError(string.Format("The {0} '{1}' {2} property is not set.", element.GetType().ToString(), MoldHelper.GetPropertyValue(element, "Name"), DisplayName), "Null Error", element);
        }
    }
}
