/*
 * Reads and writes this mold's properties on model elements and enumerates elements of a given
 * type. Property access goes through the mold list held by the store's first SculptureModel and is
 * keyed by the ASPMold name.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Norderio.Sculpture;
using Norderio.Sculpture.CommonHelpers;
using Norderio.Sculpture.SerializableTypes;
using Microsoft.VisualStudio.Modeling;

namespace ASPMold.Helpers
{
    public static class MoldHelper
    {
        public const string MoldName = @"ASPMold";

        public static string GetPropertyValue(ModelElement element, string PropertyName)
        {
            // Takes the first SculptureModel found in the store; the indexer throws if the store
            // holds none.
            List<Mold> Molds = element.Store.ElementDirectory.FindElements<SculptureModel>()[0].Molds;
            return ModelElementHelper.GetModelElementPropertyValue(Molds, element, MoldName, PropertyName);
        }

        public static void SetPropertyValue(ModelElement element, string PropertyName, string value)
        {
            List<Mold> Molds = element.Store.ElementDirectory.FindElements<SculptureModel>()[0].Molds;
            // Store changes must run inside a transaction; if an exception skips Commit, disposing
            // the transaction rolls the change back.
            using (Transaction transaction = element.Store.TransactionManager.BeginTransaction())
            {
                ModelElementHelper.SetModelElementPropertyValue(Molds, element, MoldName, PropertyName, value);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Searches the whole store, so it returns every element of type T, not only those linked
        /// to the given element.
        /// </summary>
        public static ReadOnlyCollection<T> Enumerate<T>(ModelElement element)
            where T : ModelElement
        {
            return element.Store.ElementDirectory.FindElements<T>();
        }
    }
}
