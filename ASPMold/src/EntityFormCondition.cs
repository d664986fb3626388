/*
 * Two output conditions decide whether a page is generated into the UI project: one for an
 * entity's form page, one for the shared master page. Each gets the DTE service from the element's
 * store and looks up the project named by the model's UIProject mold property. It then reads mold
 * properties through MoldHelper. Generation goes ahead when OverwriteUI is "True" or the target
 * file is missing. The form check also refuses entities whose IsManagedEntity is "False".
 */
using System.IO;
using Norderio.Sculpture;
using Norderio.Sculpture.MoldInterfaces;
using Microsoft.Practices.RecipeFramework.Library;
using Microsoft.VisualStudio.Modeling;
using ASPMold.Helpers;

namespace ASPMold
{
    public class EntityFormCondition : IOutputCondition
    {
        #region IOutputCondition Members

        public string ConditionId
        {
            get { return @"EntityFormCondition"; }
        }

        public bool CanGenerate(ModelElement element)
        {
            Entity Entity = element as Entity;
            EnvDTE.DTE dte = Entity.Store.GetService(typeof(EnvDTE.DTE)) as EnvDTE.DTE;
            EnvDTE.Project project = DteHelper.FindProjectByName(dte, MoldHelper.GetPropertyValue(Entity.SculptureModel, @"UIProject"));
            // The string comparison is exact and case-sensitive, so an unset or empty value does
            // not match "False" and the entity is treated as managed.
            if( MoldHelper.GetPropertyValue(Entity, @"IsManagedEntity") == bool.FalseString ) return false;
            if( MoldHelper.GetPropertyValue(Entity.SculptureModel, @"OverwriteUI") == bool.TrueString ) return true;
            // The path is built from the project file's folder. For an entity named Order in
            // C:\Web\Web.csproj, this checks C:\Web\Pages\Order\OrderForm.aspx.
            if( File.Exists(Path.Combine(Path.GetDirectoryName(project.FullName), @"Pages\" + Entity.Name + @"\" + Entity.Name + @"Form.aspx")) ) return false;
            return true;
        }

        #endregion
    }

    public class MasterPageCondition : IOutputCondition
    {
        #region IOutputCondition Members

        public string ConditionId
        {
            get { return @"MasterPageCondition"; }
        }

        public bool CanGenerate(ModelElement element)
        {
            SculptureModel SculptureModel = element as SculptureModel;
            EnvDTE.DTE dte = SculptureModel.Store.GetService(typeof(EnvDTE.DTE)) as EnvDTE.DTE;
            EnvDTE.Project project = DteHelper.FindProjectByName(dte, MoldHelper.GetPropertyValue(SculptureModel, "UIProject"));
            if( MoldHelper.GetPropertyValue(SculptureModel, @"OverwriteUI") == bool.TrueString ) return true;
            // The master page is expected directly in the project folder, next to the project
            // file.
            if( File.Exists(Path.Combine(Path.GetDirectoryName(project.FullName), @"MasterPage.Master")) ) return false;
            return true;
        }

        #endregion
    }
}
