// Stand-in for the Guidance Automation Extensions: helpers that find projects and items through DTE.
using System;
using EnvDTE;
using Microsoft.Practices.RecipeFramework.Extensions.CommonHelpers;

namespace Microsoft.Practices.RecipeFramework.Library
{
    public static class DteHelper
    {
        /// <summary>
        /// Kind of a Visual Studio web site project.
        /// </summary>
        private const string WebSiteProjectKind = "{E24C65DC-7377-472B-9ABA-BC803B73C61A}";

        /// <summary>
        /// Returns the solution's project of that name, also inside solution folders, or null.
        /// </summary>
        public static Project FindProjectByName(DTE dte, string name)
        {
            return FindProjectByName(dte.Solution, name);
        }

        public static Project FindProjectByName(_DTE dte, string name)
        {
            return FindProjectByName(dte.Solution, name);
        }

        private static Project FindProjectByName(Solution solution, string name)
        {
            foreach (Project project in new DteHelperEx.ProjectIterator(solution))
            {
                if (project.Name == name)
                    return project;
            }
            return null;
        }

        /// <summary>
        /// Returns the item of that name (case ignored), searching sub-items when recursive, or null.
        /// </summary>
        public static ProjectItem FindItemByName(ProjectItems items, string name, bool recursive)
        {
            foreach (ProjectItem item in items)
            {
                if (string.Equals(item.Name, name, StringComparison.OrdinalIgnoreCase))
                    return item;
                if (recursive && item.ProjectItems != null)
                {
                    ProjectItem found = FindItemByName(item.ProjectItems, name, true);
                    if (found != null)
                        return found;
                }
            }
            return null;
        }

        public static bool IsWebProject(Project project)
        {
            return project.Kind == WebSiteProjectKind;
        }
    }
}
