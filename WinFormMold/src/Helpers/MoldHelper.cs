/*
 * Reads and writes this mold's properties on model elements through the mold collection of the
 * store's first SculptureModel; writes run inside a committed transaction.
 */
using System.Collections.ObjectModel;
using Norderio.Sculpture;
using Norderio.Sculpture.CommonHelpers;
using Microsoft.VisualStudio.Modeling;

namespace WinFormMold.Helpers
{
  public static class MoldHelper
  {
    public const string MoldName = nameof(WinFormMold);

    public static string GetPropertyValue(ModelElement element, string PropertyName)
    {
      // Indexing [0] throws when the store holds no SculptureModel, and any further models are
      // ignored.
      var molds = element.Store.ElementDirectory.FindElements<SculptureModel>()[0].Molds;

      return ModelElementHelper.GetModelElementPropertyValue(molds, element, MoldName, PropertyName);
    }

    public static void SetPropertyValue(ModelElement element, string PropertyName, string value)
    {
      var molds = element.Store.ElementDirectory.FindElements<SculptureModel>()[0].Molds;
      // The store accepts changes only inside a transaction; if the set throws, disposing without
      // Commit rolls it back.
      using (var tx = element.Store.TransactionManager.BeginTransaction())
      {
        ModelElementHelper.SetModelElementPropertyValue(molds, element, MoldName, PropertyName, value);
        tx.Commit();
      }
    }

    public static ReadOnlyCollection<T> Enumerate<T>(ModelElement element) where T : ModelElement => element.Store.ElementDirectory.FindElements<T>();
  }
}
