/*
 * Reads and writes per-element property values kept under the mold named by MoldName. It finds the
 * store's first SculptureModel and passes its Molds list to the shared ModelElementHelper,
 * wrapping writes in a committed transaction. It also lists a store's elements by type.
 */
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using System.Collections.ObjectModel;
using Norderio.Sculpture;

namespace CSLAMold.Helpers
{
    public static class MoldHelper
    {
        public const string MoldName = "CSLAMold";

        public static string GetPropertyValue(ModelElement element, string PropertyName)
        {
            // Only the first SculptureModel found is used; if the store has none, indexing at 0
            // throws.
            List<Norderio.Sculpture.SerializableTypes.Mold> molds = element.Store.ElementDirectory.FindElements<SculptureModel>()[0].Molds;
            return Norderio.Sculpture.CommonHelpers.ModelElementHelper.GetModelElementPropertyValue(molds, element, CSLAMold.Helpers.MoldHelper.MoldName, PropertyName);
        }
        public static void SetPropertyValue(ModelElement element, string PropertyName, string value)
        {
            List<Norderio.Sculpture.SerializableTypes.Mold> molds = element.Store.ElementDirectory.FindElements<SculptureModel>()[0].Molds;
            // If the set call throws, Commit is skipped and disposing the uncommitted transaction
            // rolls the change back.
            using (Transaction t = element.Store.TransactionManager.BeginTransaction())
            {
                Norderio.Sculpture.CommonHelpers.ModelElementHelper.SetModelElementPropertyValue(molds, element, CSLAMold.Helpers.MoldHelper.MoldName, PropertyName, value);
                t.Commit();
            }
        }
        public static ReadOnlyCollection<T> Enumerate<T>(ModelElement element) where T : ModelElement
        {
            // The element only supplies the store, so this returns every T in it, not just
            // elements related to the given one.
            return element.Store.ElementDirectory.FindElements<T>();
        }
    }
}
