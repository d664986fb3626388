/*
 * Reads and writes named properties that are stored per element under the LINQMold mold, passing
 * the Molds list of the store's SculptureModel to ModelElementHelper.
 */
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Norderio.Sculpture.SerializableTypes;
using Norderio.Sculpture.CommonHelpers;
using Norderio.Sculpture;

namespace LINQMold.Helpers
{
    public static class MoldHelper
    {
        /// <summary>
        /// This key selects this mold's property values, so getter and setter must use the same
        /// one.
        /// </summary>
        public const string MoldName = "LINQMold";

      
        public static string GetPropertyValue(ModelElement element, string PropertyName)
        {
            // Assumes the store holds at least one SculptureModel, and uses only the first.
            List<Mold> _molds = element.Store.ElementDirectory.FindElements<SculptureModel>()[0].Molds;
            return ModelElementHelper.GetModelElementPropertyValue(_molds, element, MoldName, PropertyName);
        }
        public static void SetPropertyValue(ModelElement element, string PropertyName, string value)
        {
            List<Mold> _molds = element.Store.ElementDirectory.FindElements<SculptureModel>()[0].Molds;
            ModelElementHelper.SetModelElementPropertyValue(_molds, element, MoldName,PropertyName, value);
        }
    }
  
}
