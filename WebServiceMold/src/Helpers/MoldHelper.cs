/*
 * Reads and writes element property values that belong to this mold, addressed by string names
 * such as "XMLNamespace" or "Action". Both methods fetch the Molds list of the first
 * SculptureModel in the element's store. They pass that list and MoldName to ModelElementHelper,
 * which performs the lookup or update.
 */
using System.Collections.Generic;
using Norderio.Sculpture;
using Microsoft.VisualStudio.Modeling;
using Norderio.Sculpture.CommonHelpers;
using Norderio.Sculpture.SerializableTypes;
using EnvDTE;
using Microsoft.Practices.RecipeFramework.Extensions.CommonHelpers;

namespace WebServiceMold.Helpers
{
    public static class MoldHelper
    {
        /// <summary>
        /// Mold name handed to every ModelElementHelper call, selecting which mold's property
        /// values are used.
        /// </summary>
        public const string MoldName = "WebServiceMold";
        
        public static string GetPropertyValue(ModelElement element, string PropertyName)
        {
            // Indexing with [0] requires the store to already hold a SculptureModel; with none the
            // indexer throws.
            List<Mold> molds = element.Store.ElementDirectory.FindElements<SculptureModel>()[0].Molds;

            return ModelElementHelper.GetModelElementPropertyValue(molds, element, MoldHelper.MoldName, PropertyName);
        }

        public static void SetPropertyValue(ModelElement element, string PropertyName, string value)
        {
            List<Mold> molds = element.Store.ElementDirectory.FindElements<SculptureModel>()[0].Molds;

            ModelElementHelper.SetModelElementPropertyValue(molds, element, MoldHelper.MoldName, PropertyName, value);
        }
    }
}
