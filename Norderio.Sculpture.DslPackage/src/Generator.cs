using System;
using System.Collections.Generic;
using System.IO;
using EnvDTE;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.TextTemplating.VSHost;
using Norderio.Sculpture.CommonHelpers;
using Norderio.Sculpture.MoldInterfaces;
using Norderio.Sculpture.SerializableTypes;
using Norderio.Sculpture.VisualStudio;

namespace Norderio.Sculpture.DslPackage
{
	/// <summary>
	/// Generates code from a model through its molds: every template of the loaded molds runs for the elements it applies
	/// to, and its output goes into the project that the template's OutputProject property names. Progress is written
	/// to the Sculpture output window pane.
	/// </summary>
	internal class Generator : ITextTemplatingCallback
	{
		#region Variables

		private OutputWindowPane _sculpturePane;

		private string _templateName;

		#endregion

		#region Properties

		protected DTE DTE { get; set; }

		protected ITextTemplating TemplatingService { get; set; }

		protected Store Store { get; set; }

		#endregion

		#region Methods

		/// <summary>
		/// The entry point for the generation logic.
		/// </summary>
		public virtual void Generate(DTE dte, Project project, ITextTemplating templatingService, Store store)
		{
			this.DTE = dte;
			this.TemplatingService = templatingService;
			this.Store = store;
			this.Generate(this.ActivateOutputWindowPane(dte));
		}

		/// <summary>
		/// Runs the pre-generate actions, the molds' templates and the post-generate actions of the model.
		/// A template that fails or whose output project is not in the solution, and a post-generate action
		/// that fails, are reported and the run goes on.
		/// </summary>
		protected virtual void Generate(OutputWindowPane SculpturePane)
		{
			SculptureModel model = this.Store.ElementDirectory.FindElements<SculptureModel>()[0];
			int generatedFileCount = 0;
			int errorCount = 0;
			this._sculpturePane = SculpturePane;
			SculpturePane.OutputString("------ Generation Started ------" + Environment.NewLine);
			foreach (IPreGenerate action in model.PreGenerateActions)
				action.Execute(model, this.DTE, SculpturePane);

			foreach (Mold mold in model.Molds)
			{
				foreach (Template template in mold.Templates)
				{
					string templatePath = Path.Combine(mold.Path, template.Path);
					string templateContent = this.GetTemplate(templatePath);
					IOutputCondition condition = model.GetOutputCondition(mold, template.OutputCondtion);
					foreach (ModelElement element in this.GetElements(model, template))
					{
						string projectName = ModelElementHelper.GetModelElementPropertyValue(model.Molds, model, mold.Name, template.OutputProject);
						Project project = DteHelper.FindProjectByName(this.DTE.Solution, projectName);
						string elementName = ModelElementHelper.GetModelElementPropertyValue(model.Molds, element, mold.Name, "Name");
						this._templateName = template.Path + " (" + elementName + ")";
						if (project == null)
						{
							this.ErrorCallback(false, string.Format("The output project '{0}' ({1}) is not in the solution.", projectName, template.OutputProject), 0, 0);
							errorCount++;
							continue;
						}
						if (condition != null && !condition.CanGenerate(element))
							continue;

						string filePath = Path.Combine(Path.GetDirectoryName(project.FullName), string.Format(template.OutputPattern, elementName));
						if (!template.OverWrite && File.Exists(filePath))
							continue;

						// The directive processor hands the element on to the template.
						SculptureDirectiveProcessor.Element = element;
						this.TemplatingService.BeginErrorSession();
						string content = this.TemplatingService.ProcessTemplate(templatePath, templateContent, this, null);
						if (this.TemplatingService.EndErrorSession())
						{
							errorCount++;
							continue;
						}
						this.AddFileToProject(project, content, filePath);
						generatedFileCount++;
						SculpturePane.OutputString(filePath + Environment.NewLine);
					}
				}
			}

			foreach (IPostGenerate action in model.PostGenerateActions)
			{
				try
				{
					action.Execute(model, this.DTE, SculpturePane);
				}
				catch (Exception ex)
				{
					SculpturePane.OutputString(string.Format("{0}: error: {1}{2}", action.GetType().FullName, ex.Message, Environment.NewLine));
					errorCount++;
				}
			}
			SculpturePane.OutputString(string.Format("========== Generation Complete: {0} file(s) generated, {1} error(s) =========={2}", generatedFileCount, errorCount, Environment.NewLine));
		}

		protected OutputWindowPane ActivateOutputWindowPane(DTE dte)
		{
			return GenerationHelper.ActivateOutputWindowPane(dte);
		}

		protected string GetTemplate(string templatePath)
		{
			return File.ReadAllText(templatePath);
		}

		/// <summary>
		/// Writes the file and adds it to the project.
		/// </summary>
		protected void AddFileToProject(Project project, string content, string filePath)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(filePath));
			File.WriteAllText(filePath, content);
			project.ProjectItems.AddFromFile(filePath);
		}

		/// <summary>
		/// The elements a template runs for: the model once for a single file, else each element of its AppliedTo type.
		/// </summary>
		private List<ModelElement> GetElements(SculptureModel model, Template template)
		{
			List<ModelElement> elements = new List<ModelElement>();
			if (template.OutputToSingleFile)
				elements.Add(model);
			else
			{
				foreach (ModelElement element in this.Store.ElementDirectory.AllElements)
				{
					if (ModelElementHelper.GetElementType(element) == template.AppliedTo)
						elements.Add(element);
				}
			}
			return elements;
		}

		#endregion

		#region ITextTemplatingCallback Members

		/// <summary>
		/// Reports a template's error or warning to the Sculpture pane.
		/// </summary>
		public void ErrorCallback(bool warning, string message, int line, int column)
		{
			this._sculpturePane.OutputString(string.Format("{0}({1},{2}): {3}: {4}{5}", this._templateName, line, column, warning ? "warning" : "error", message, Environment.NewLine));
		}

		#endregion
	}
}
