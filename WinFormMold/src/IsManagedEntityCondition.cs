/*
 * Lets every element pass except an Entity whose IsManagedEntity property is exactly "False".
 */
using Norderio.Sculpture;
using Norderio.Sculpture.MoldInterfaces;
using EnvDTE;
using Microsoft.VisualStudio.Modeling;
using WinFormMold.Helpers;

namespace WinFormMold
{
  public class IsManagedEntityCondition : IOutputCondition
  {
    public string ConditionId => "ManagedEntity";
    public bool CanGenerate(ModelElement element)
    {
      // Non-entities, and entities whose property is empty or holds any other text, fall through
      // to true.
      if (element is Entity)
      {
        var entity = element as Entity;
        var isManagedEntity = MoldHelper.GetPropertyValue(entity, "IsManagedEntity");
        if (isManagedEntity == "False")
        {
          return false;
        }
      }
      return true;
    }
  }
}
