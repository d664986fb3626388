/*
 * Decides whether an entity's list page is generated into the UI project. It follows the same
 * order as the form condition. Entities whose IsManagedEntity is exactly "False" are skipped.
 * Generation is forced when OverwriteUI is "True". Otherwise the page is generated only when
 * Pages\<Name>\<Name>List.aspx is absent beside the project file.
 */
using Norderio.Sculpture;
using Norderio.Sculpture.MoldInterfaces;
using Microsoft.Practices.RecipeFramework.Library;
using Microsoft.VisualStudio.Modeling;
using ASPMold.Helpers;

namespace ASPMold
{
    public class EntityListCondition : IOutputCondition
    {
        #region IOutputCondition Members

        public string ConditionId
        {
            get { return @"EntityListCondition"; }
        }

        public bool CanGenerate(ModelElement element)
        {

            Entity Entity = element as Entity;
            EnvDTE.DTE dte = Entity.Store.GetService(typeof(EnvDTE.DTE)) as EnvDTE.DTE;
            EnvDTE.Project project = DteHelper.FindProjectByName(dte, MoldHelper.GetPropertyValue(Entity.SculptureModel, @"UIProject"));
            if( MoldHelper.GetPropertyValue(Entity, @"IsManagedEntity") == bool.FalseString ) return false;
            if( MoldHelper.GetPropertyValue(Entity.SculptureModel, @"OverwriteUI") == bool.TrueString ) return true;
            // For an entity named Order, this looks for Pages\Order\OrderList.aspx under the UI
            // project's folder.
            if( System.IO.File.Exists(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(project.FullName), @"Pages\" + Entity.Name + @"\" + Entity.Name + @"List.aspx")) ) return false;
            return true;
        }

        #endregion
    }
}
