using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.Modeling;
using Norderio.Sculpture;
using Norderio.Sculpture.CommonHelpers;
using Norderio.Sculpture.MoldInterfaces;
using Norderio.Sculpture.SerializableTypes;

namespace DAABMold.Helpers
{
    /// <summary>
    /// Reads and writes this plug-in's properties on model elements through the model's mold list.
    /// </summary>
    public static class MoldHelper
    {
        /// <summary>
        /// Key that selects this plug-in's properties among those of all molds on an element.
        /// </summary>
        public const string MoldName = "DAABMold";
        /// <summary>
        /// Gets the property value from the corresponding element
        /// </summary>
        /// <param name="element">The element to get the value from</param>
        /// <param name="PropertyName">Property name</param>
        /// <returns>String: Property Value</returns>
        public static string GetPropertyValue(ModelElement element, string PropertyName)
        {
            // Takes the first SculptureModel in the store; this throws if the store holds none.
            List<Mold> molds = element.Store.ElementDirectory.FindElements<SculptureModel>()[0].Molds;

            return (ModelElementHelper.GetModelElementPropertyValue(molds, element, MoldName, PropertyName));
        }

        /// <summary>
        /// Sets the Propery to a specific value
        /// </summary>
        /// <param name="element">Element to change</param>
        /// <param name="PropertyName">Property name to save</param>
        /// <param name="value">Value to Set</param>
        public static void SetPropertyValue(ModelElement element, string PropertyName, string value)
        {
            List<Mold> molds = element.Store.ElementDirectory.FindElements<SculptureModel>()[0].Molds;

            // Uses the same model lookup and mold key as GetPropertyValue, so a value written here
            // is read back there.
            ModelElementHelper.SetModelElementPropertyValue(molds, element, MoldName, PropertyName, value);
        }
    }
}
