/*
 * Applies the same rules as the form check, but to an entity's list: unmanaged entities are
 * skipped, OverwriteUI "True" forces generation, and an existing list designer file blocks it.
 */
using System.IO;
using Norderio.Sculpture;
using Norderio.Sculpture.MoldInterfaces;
using EnvDTE;
using Microsoft.Practices.RecipeFramework.Library;
using Microsoft.VisualStudio.Modeling;
using WinFormMold.Helpers;

namespace WinFormMold
{
  public class EntityListCondition : IOutputCondition
  {
    public string ConditionId => GetType().Name;
    public bool CanGenerate(ModelElement element)
    {
      var entity = element as Entity;
      var dte = entity.Store.GetService(typeof(DTE)) as DTE;
      var project = DteHelper.FindProjectByName(dte, MoldHelper.GetPropertyValue(entity.SculptureModel, "UIProject"));

      // Only the exact string "False" skips the entity, and because this check runs first, an
      // unmanaged entity is skipped even when overwriting is on.
      if (MoldHelper.GetPropertyValue(entity, "IsManagedEntity") == "False") return false;
      if (MoldHelper.GetPropertyValue(entity.SculptureModel, "OverwriteUI") == "True") return true;
      if (project != null && File.Exists(Path.Combine(Path.GetDirectoryName(project.FullName), $@"Forms\{entity.Name}List.Designer.cs"))) return false;

      return true;
    }
  }
}
