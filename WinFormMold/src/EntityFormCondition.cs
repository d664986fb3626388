/*
 * Decides whether an entity's form is generated: unmanaged entities are skipped, and OverwriteUI
 * "True" forces generation. Otherwise, an existing Forms designer file in the UI project blocks
 * generation so that file is not replaced.
 */
using System.IO;
using System.Runtime.ExceptionServices;
using Norderio.Sculpture;
using Norderio.Sculpture.MoldInterfaces;
using EnvDTE;
using Microsoft.Practices.RecipeFramework.Library;
using Microsoft.VisualStudio.Modeling;
using WinFormMold.Helpers;

namespace WinFormMold
{
  public class EntityFormCondition : IOutputCondition
  {
    public string ConditionId => GetType().Name;

    public bool CanGenerate(ModelElement element)
    {
      var entity = element as Entity;
      var dte = entity.Store.GetService(typeof(DTE)) as EnvDTE.DTE;
      var project = DteHelper.FindProjectByName(dte, MoldHelper.GetPropertyValue(entity.SculptureModel, "UIProject"));

      if (MoldHelper.GetPropertyValue(entity, "IsManagedEntity") == "False") return false;
      if (MoldHelper.GetPropertyValue(entity.SculptureModel, "OverwriteUI") == "True") return true;
      // For an entity named Customer this looks for Forms\CustomerForm.Designer.cs beside the
      // project file; with no matching project, generation goes ahead.
      if (project != null && File.Exists(Path.Combine(Path.GetDirectoryName(project.FullName), $@"Forms\{entity.Name}Form.Designer.cs"))) return false;

      return true;
    }
  }
}
