// Stand-in for the Guidance Automation Extensions library: enumerates the projects of a solution.
using System.Collections;
using System.Collections.Generic;
using EnvDTE;

namespace Microsoft.Practices.RecipeFramework.Extensions.CommonHelpers
{
    public static class DteHelperEx
    {
        /// <summary>
        /// Every project of the solution, solution folders included, with the projects inside them.
        /// </summary>
        public class ProjectIterator : IEnumerable<Project>
        {
            private Solution _solution;

            public ProjectIterator(DTE dte)
                : this(dte.Solution)
            {
            }

            internal ProjectIterator(Solution solution)
            {
                _solution = solution;
            }

            public IEnumerator<Project> GetEnumerator()
            {
                List<Project> projects = new List<Project>();
                foreach (Project project in _solution.Projects)
                    Add(project, projects);
                return projects.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            private static void Add(Project project, List<Project> projects)
            {
                projects.Add(project);
                if (project.Kind != Constants.vsProjectKindSolutionItems)
                    return;
                foreach (ProjectItem item in project.ProjectItems)
                {
                    if (item.SubProject != null)
                        Add(item.SubProject, projects);
                }
            }
        }
    }
}
