/*
 * After generation, this marks the data project's mapping file as an embedded resource and writes
 * the model's connection string into the host or UI project's configuration file. It chooses a
 * config path, reads that file or an empty template, makes sure a connectionStrings section
 * exists, and replaces that whole section with the formatted element. The result is then written
 * back, added to the project and reported in the output pane.
 */
using System;
using Norderio.Sculpture.MoldInterfaces;
using Microsoft.VisualStudio.Modeling;
using EnvDTE;
using VSLangProj;
using DAABMold.Helpers;
using Microsoft.Practices.RecipeFramework.Library;

namespace DAABMold
{
    public class PostGeneration : IPostGenerate
    {
        /// <summary>
        /// Called after generation.
        /// Sets the build action of the mapping file and writes the connection string into the host configuration file.
        /// </summary>
        public void Execute(ModelElement sculptureModel, DTE dTE, OutputWindowPane sculpturePane)
        {
            Project dataProject = DteHelper.FindProjectByName(dTE, MoldHelper.GetPropertyValue(sculptureModel, "DAProject"));

            ProjectItem mappingfile = DteHelper.FindItemByName(dataProject.ProjectItems, "Mapping.Sculpture.xml", true);
            //The build action needs to be embedded resource, just in case
            mappingfile.Properties.Item("BuildAction").Value = prjBuildAction.prjBuildActionEmbeddedResource;

            //Create the Connection String
            string ConnectionStringElement = String.Format(Resources.ConnectionString, MoldHelper.GetPropertyValue(sculptureModel, "ConnectionString"));

            Project hostProject;
            string serviceType = MoldHelper.GetPropertyValue(sculptureModel, "ServiceType");
            // Only the exact, case-sensitive values "ASMX" or "WCF" select HostProject. Any other
            // value, including an empty one, selects UIProject.
            if (serviceType == "ASMX" || serviceType == "WCF")
            {
                                //Get the host project
                hostProject = DteHelper.FindProjectByName(dTE, MoldHelper.GetPropertyValue(sculptureModel, "HostProject"));
            }
            else
            {
                //Get the UI project
                hostProject = DteHelper.FindProjectByName(dTE, MoldHelper.GetPropertyValue(sculptureModel, "UIProject"));
            }

            string ConfigFileContents = string.Empty;
            string ConfigFileName = string.Empty;
            // Web projects always use web.config. Other projects use web.config only if one
            // already sits beside the project file, and otherwise use app.config.
            if (DteHelper.IsWebProject(hostProject))
            {
                ConfigFileName = System.IO.Path.GetDirectoryName(hostProject.FullName) + "\\web.config";
            }
            else if (System.IO.File.Exists(System.IO.Path.GetDirectoryName(hostProject.FullName) + "\\web.config"))
            {
                ConfigFileName = System.IO.Path.GetDirectoryName(hostProject.FullName) + "\\web.config";
            }
            else
            {
                ConfigFileName = System.IO.Path.GetDirectoryName(hostProject.FullName) + "\\app.config";
            }

            if (System.IO.File.Exists(ConfigFileName))
            {
                ConfigFileContents = System.IO.File.ReadAllText(ConfigFileName);
            }
            else
            {
                // When no config file exists yet, the resource template is the starting text, and
                // the write below creates the file.
                ConfigFileContents = Resources.EmptyConfig;
            }
            
            //Get the section
            int ConnectionStringIndex = ConfigFileContents.LastIndexOf("<connectionStrings>");
            // Adding 20, the length of "</connectionStrings>", moves the index just past the
            // closing tag. A missing tag gives -1 + 20 = 19, never negative, so in practice only
            // the opening-tag check decides this branch.
            int ConnectionStringIndexEnd = ConfigFileContents.LastIndexOf("</connectionStrings>") + 20;
            if (ConnectionStringIndex < 0 || ConnectionStringIndexEnd < 0)
            {
                //It doesnt exist, either replace the empty element or insert
                if (ConfigFileContents.LastIndexOf("<connectionStrings/>") > 0)
                {
                    // The self-closing element is expanded into a full section with a blank value
                    // so that the next search finds both tags.
                    ConfigFileContents = ConfigFileContents.Replace("<connectionStrings/>", String.Format(Resources.ConnectionString, " "));
                }
                else
                {
                    // Otherwise a blank section is inserted one character before the last
                    // </configuration> tag.
                    ConfigFileContents = ConfigFileContents.Insert(ConfigFileContents.LastIndexOf("</configuration>")-1,
                        String.Format(Resources.ConnectionString, " "));
                }                
            }
            // The indexes are recomputed because the replace or insert above has shifted the text.
            ConnectionStringIndex = ConfigFileContents.LastIndexOf("<connectionStrings>");
            ConnectionStringIndexEnd = ConfigFileContents.LastIndexOf("</connectionStrings>") + 20;

            // Everything from the opening tag through the closing tag is replaced, dropping any
            // earlier entries. For example, "A<connectionStrings>x</connectionStrings>B" gives
            // start 1 and end 21 + 20 = 41, leaving "A" + element + "B".
            ConfigFileContents = ConfigFileContents.Substring(0, ConnectionStringIndex) +
                ConnectionStringElement + ConfigFileContents.Substring(ConnectionStringIndexEnd, ConfigFileContents.Length - ConnectionStringIndexEnd);
            // Leading and trailing newlines are trimmed, and all line endings are normalized to
            // Environment.NewLine.
            System.IO.File.WriteAllText(ConfigFileName, ConfigFileContents.Trim('\n').Replace("\r",string.Empty).Replace("\n",Environment.NewLine));
            hostProject.ProjectItems.AddFromFile(ConfigFileName);
            sculpturePane.OutputString("--" + ConfigFileName + " (Configured)." + Environment.NewLine);
        }
    }
}
