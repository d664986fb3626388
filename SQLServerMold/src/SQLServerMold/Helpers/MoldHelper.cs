/*
 * Reads one property value that the SQLServerMold mold keeps on a model element, by handing the
 * store's SculptureModel molds, the element, the mold name and the property name to
 * ModelElementHelper.
 */
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Norderio.Sculpture;
using Norderio.Sculpture.CommonHelpers;
using Norderio.Sculpture.SerializableTypes;

namespace SQLServerMold.Helpers
{
    public static class MoldHelper
    {
        public const string MoldName = "SQLServerMold";

        public static string GetPropertyValue(ModelElement element, string PropertyName)
        {
            // Only the first SculptureModel found in the element's store supplies the mold list.
            List<Mold> molds = element.Store.ElementDirectory.FindElements<SculptureModel>()[0].Molds;
            return ModelElementHelper.GetModelElementPropertyValue(molds, element, MoldName, PropertyName);
        }
    }
}
