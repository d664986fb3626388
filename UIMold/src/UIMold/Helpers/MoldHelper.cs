/*
 * Reads and writes per-element property values kept under the "UIMold" mold of the store's first
 * SculptureModel, and lists all elements of a type in a store.
 */
using System.Collections.Generic;
using Norderio.Sculpture.CommonHelpers;
using Norderio.Sculpture;
using Microsoft.VisualStudio.Modeling;
using System.Collections.ObjectModel;

namespace UIMold.Helpers
{
    public static class MoldHelper
    {
        public const string MoldName = "UIMold";
        public static string GetPropertyValue(ModelElement element, string PropertyName)
        {
            // Takes the first SculptureModel found; an empty result makes the [0] index throw.
            List<Norderio.Sculpture.SerializableTypes.Mold> molds = element.Store.ElementDirectory.FindElements<SculptureModel>()[0].Molds;
            return ModelElementHelper.GetModelElementPropertyValue(molds, element, MoldName, PropertyName);
        }
        public static void SetPropertyValue(ModelElement element, string PropertyName, string value)
        {
            List<Norderio.Sculpture.SerializableTypes.Mold> molds = element.Store.ElementDirectory.FindElements<SculptureModel>()[0].Molds;

            // The write runs inside a store transaction; if the helper throws, Commit is skipped
            // and disposal rolls it back.
            using (Transaction t = element.Store.TransactionManager.BeginTransaction())
            {
                ModelElementHelper.SetModelElementPropertyValue(molds, element, MoldName, PropertyName, value);
                t.Commit();
            }
        }

        public static ReadOnlyCollection<T> Enumerate<T>(ModelElement element) where T : ModelElement
        {
            // Returns every T in the whole store, not just elements linked to the given one.
            return element.Store.ElementDirectory.FindElements<T>();
        }
    }
}
