using System;
using EnvDTE;

namespace Norderio.Sculpture.VisualStudio
{
    public static class DteHelper
    {
        /// <summary>
        /// Returns the first project whose name matches case-sensitively, or null when none
        /// matches.
        /// </summary>
        public static Project FindProjectByName(Solution solution, string projectName)
        {
            foreach (Project project in solution.Projects)
            {
                Project solutionProjects = GetSolutionProjects(project);

                if (solutionProjects == null) continue;

                if (solutionProjects.Name == projectName) return solutionProjects;
            }

            return null;
        }

        private static Project GetSolutionProjects(Project project)
        {
            if (project == null) return null;

            // Solution folders are descended into rather than matched by name; an empty folder
            // yields null.
            if (project.Kind == Constants.vsProjectKindSolutionItems)
            {
                foreach (ProjectItem projectItem in project.ProjectItems)
                    return GetSolutionProjects((Project)projectItem.Object);
            }
            else
            {
                return project;
            }

            return null;
        }
    }
}
