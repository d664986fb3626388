using Microsoft.VisualStudio.Modeling;
using Norderio.Sculpture;
using Norderio.Sculpture.CommonHelpers;

namespace WCFMold.Helpers
{
    /// <summary>
    /// Mold Helper
    /// </summary>
    public static class MoldHelper
    {
        #region Constants

        /// <summary>
        /// Name of this Mold: WCFMold
        /// </summary>
        public const string MoldName = "WCFMold";

        #endregion Constants

        #region Methods

        /// <summary>
        /// Retrieve the Property's Value that belong to the ModelElement from the SculptureModel
        /// </summary>
        /// <param name="element">The ModelElement of the property to be modified</param>
        /// <param name="PropertyName">The Property who's Value is to be retrieved</param>
        /// <returns>A string of the Value of the predicated Property</returns>
        public static string GetPropertyValue(ModelElement element, string PropertyName)
        {
            // Properties are stored per mold on the first SculptureModel found in the store; this
            // requires that the store holds at least one model.
            return ModelElementHelper.GetModelElementPropertyValue(element.Store.ElementDirectory.FindElements<SculptureModel>()[0].Molds, element, MoldName, PropertyName);
        }

        /// <summary>
        /// Set the Property's Value that belong to the ModelElement (inside the SculptureModel) to the value
        /// </summary>
        /// <param name="element">The ModelElement of the property to be modified</param>
        /// <param name="PropertyName">The Property who's Value is to be modified</param>
        /// <param name="value">The value that the property is to be set to</param>
        public static void SetPropertyValue(ModelElement element, string PropertyName, string value)
        {
            // Writes through the same first SculptureModel and mold name as the getter, so a value
            // set here is read back by GetPropertyValue.
            ModelElementHelper.SetModelElementPropertyValue(element.Store.ElementDirectory.FindElements<SculptureModel>()[0].Molds, element, MoldName, PropertyName, value);
        }

        #endregion Methods
    }
}
