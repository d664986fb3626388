/*
 * Finds a project by exact name across a solution, including projects nested inside solution
 * folders, and returns null when nothing matches.
 */
using System;
using EnvDTE;

namespace Norderio.Sculpture.VisualStudio
{
    public static class DteHelper
    {
        public static Project FindProjectByName(Solution solution, string projectName)
        {
            foreach (Project project in solution.Projects)
            {
                Project solutionProjects = GetSolutionProjects(project, projectName);

                if (solutionProjects == null) continue;

                // The helper returns any non-folder project whatever its name, so the name must be
                // compared here; the first match in enumeration order wins.
                if (solutionProjects.Name == projectName) return solutionProjects;
            }

            return null;
        }

        private static Project GetSolutionProjects(Project project, string projectName)
        {
            if (project == null) return null;

            // Solution folders are descended into rather than matched by name; a folder without
            // the project yields null.
            if (project.Kind == Constants.vsProjectKindSolutionItems)
            {
                foreach (ProjectItem projectItem in project.ProjectItems)
                {
                    // Folder items that are not projects give null through the as cast, and the
                    // null check at the top ends that branch.
                    Project found = GetSolutionProjects(projectItem.Object as Project, projectName);
                    if (found != null && found.Name == projectName) return found;
                }
            }
            else
            {
                return project;
            }

            return null;
        }
    }
}
