/*
 * Decides whether the main window is generated for the whole model: OverwriteUI "True" forces it,
 * and otherwise an existing MainWindow.Designer.cs in the UI project's root folder blocks it.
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
  public class MainWindowCondition : IOutputCondition
  {
    public string ConditionId => GetType().Name;

    public bool CanGenerate(ModelElement element)
    {
      // The element must be a SculptureModel, and unlike the entity checks, no IsManagedEntity
      // rule applies here.
      var sculptureModel = element as SculptureModel;
      var dte = sculptureModel.Store.GetService(typeof(DTE)) as EnvDTE.DTE;
      var project = DteHelper.FindProjectByName(dte, MoldHelper.GetPropertyValue(sculptureModel, "UIProject"));

      if (MoldHelper.GetPropertyValue(sculptureModel, "OverwriteUI") == "True") return true;
      if (project != null && File.Exists(Path.Combine(Path.GetDirectoryName(project.FullName), @"MainWindow.Designer.cs"))) return false;

      return true;
    }
  }
}
