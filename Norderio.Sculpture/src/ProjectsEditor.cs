/*
 * Fills a list editor with the names of the projects in the open Visual Studio solution. EditValue
 * keeps the service provider so FillValues can get the DTE automation object and walk the
 * solution's projects recursively. The names are then given to the base list as pairs whose key
 * and value are both the project name.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using EnvDTE;
using System.ComponentModel;
using Microsoft.Practices.ServiceFactory.RecipeFramework.Extensions.Editors;


namespace Norderio.Sculpture {
    public class ProjectsEditor : ListEditor {

        IServiceProvider serviceProvider = null;
        Dictionary<string, string> values = new Dictionary<string, string>();

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
            serviceProvider = provider;
            return base.EditValue(context, provider, value);
        }

        protected override void FillValues() {
            values.Clear();

            DTE dte = serviceProvider.GetService(typeof(DTE)) as DTE;
            foreach (Project project in dte.Solution.Projects)
                GetSolutionProjects(project);

            AddKeyValueItems(values);
        }

        private void GetSolutionProjects(Project project) {
            if (project != null) {
                // Projects of this Kind are searched for nested projects instead of being listed;
                // items that are not projects become null and are skipped. Two projects with the
                // same name make values.Add throw.
                if (project.Kind == "{66A26720-8FB5-11D2-AA7E-00C04F688DDE}")
                    foreach (ProjectItem item in project.ProjectItems)
                        GetSolutionProjects(item.Object as Project);
                else values.Add(project.Name, project.Name);
            }
        }
    }
}
