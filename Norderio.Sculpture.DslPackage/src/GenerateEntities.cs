/*
 * Produces C# entity files from the model store. For each entity flagged to generate, it fills
 * entity-name placeholders in one of two templates, runs the templating service, adds the result
 * under the Entities directory and logs the path. It then adds three shared files, reports how
 * many files were produced and finally runs the base generation.
 */
using System;
using System.IO;
using Microsoft.VisualStudio.Shell.Interop;
using EnvDTE;
using EnvDTE80;

namespace Norderio.Sculpture.DslPackage
{
    internal class GenerateEntities : Generator
    {
		override protected void Generate(OutputWindowPane SculpturePane)
		{
			string Directory = GetGeneratedDir("Entities");
			// The error session covers only the per-entity templates and ends before the shared
			// files are added.
			TemplatingService.BeginErrorSession();
			string EntityTemplate = GetTemplate("TextTemplates\\Entities\\Entity.tt");
			string SimpleEntityTemplate = GetTemplate("TextTemplates\\SimpleEntities\\Entity.tt");
			string TemplateContent = string.Empty;
			int generatedFileCount = 0;
			SculpturePane.OutputString("------ Generation of Entities Started ------" + Environment.NewLine);
			foreach (Entity entityModel in Store.ElementDirectory.FindElements<Entity>())
			{
				if(!entityModel.Generate)
				{
					continue;
				}
				
				// Each branch clears the other template's placeholder so no marker is left in the
				// output; a ManagedEntity named "Order" gets "Order" for @@ManagedEntityName@@ and
				// "" for @@SimpleEntityName@@.
				if (entityModel is SimpleEntity)
				{
					TemplateContent = SimpleEntityTemplate.Replace("@@SimpleEntityName@@", entityModel.Name);
					TemplateContent = TemplateContent.Replace("@@ManagedEntityName@@", string.Empty);
				}
				
				if (entityModel is ManagedEntity)
				{
					TemplateContent = EntityTemplate.Replace("@@ManagedEntityName@@", entityModel.Name);
					TemplateContent = TemplateContent.Replace("@@SimpleEntityName@@", string.Empty);
				}
				
				string content = TemplatingService.ProcessTemplate("", TemplateContent, null, null);
				// The output file is named after the entity, so "Order" becomes Order.cs in the
				// Entities directory.
				string filePath = Path.Combine(Directory, entityModel.Name + ".cs");
				AddFileToProject(content, filePath, true);
				generatedFileCount++;
				SculpturePane.OutputString(filePath + Environment.NewLine);
			}

			TemplatingService.EndErrorSession();

            // A shared file is counted and logged only when AddSingleCodeFile reports that it
            // produced one.
            bool fileGenerated = AddSingleCodeFile("TextTemplates\\Entities\\ParentEntity.tt", "Entity.cs", false);
            
			if (fileGenerated)
			{
				generatedFileCount++;
				// Shared files are logged under the root generated directory, not under Entities.
				SculpturePane.OutputString(Path.Combine(GetGeneratedDir(string.Empty), "Entity.cs") + Environment.NewLine);
			}
			
			fileGenerated = AddSingleCodeFile("TextTemplates\\Entities\\EntityFactory.tt", "EntityFactory.cs", false);
            
			if (fileGenerated)
			{
				generatedFileCount++;
				SculpturePane.OutputString(Path.Combine(GetGeneratedDir(string.Empty), "EntityFactory.cs") + Environment.NewLine);
			}
			
			fileGenerated = AddSingleCodeFile("TextTemplates\\Entities\\InvalidEntityException.tt", "InvalidEntityException.cs", false);
			if (fileGenerated)
			{
				generatedFileCount++;
				SculpturePane.OutputString(Path.Combine(GetGeneratedDir(string.Empty), "InvalidEntityException.cs") + Environment.NewLine);
			}
			
			// The count covers entity files plus up to three shared files; four entities and all
			// three shared files give 7.
			SculpturePane.OutputString(string.Format("========== Generation Complete: {0} file(s) generated  =========={1}", generatedFileCount, Environment.NewLine));
			
			base.Generate(SculpturePane);
		}
    }
}
