/*
 * Lists the names of the solution's projects as choices in a list editor, leaving out solution
 * folders, using the DTE service taken from the selected element's store.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.ServiceFactory.RecipeFramework.Extensions.Editors;
using Microsoft.Practices.RecipeFramework.Extensions.CommonHelpers;
using EnvDTE;

namespace WCFMold.Editors
{
    public class ProjectsEditor : ListEditor
    {
        Dictionary<string, string> values = new Dictionary<string, string>();
        protected override void FillValues()
        {
            values.Clear();
            DTE dte = selectedElement.Store.GetService(typeof(DTE)) as DTE;
            foreach (Project p in new DteHelperEx.ProjectIterator(dte))
            {
                if (p.Object is EnvDTE80.SolutionFolder)
                    continue;

                // Each project name is both key and shown value, so a second project with the same
                // name makes Add throw.
                values.Add(p.Name, p.Name);
            }
            AddKeyValueItems(values);
        }
    }
}
