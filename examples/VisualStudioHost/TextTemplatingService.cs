using System;
using System.CodeDom.Compiler;
using Microsoft.VisualStudio.TextTemplating.VSHost;
using Mono.TextTemplating;

namespace VisualStudioHost
{
	/// <summary>
	/// The text templating service (ITextTemplating) of the host, on Mono.TextTemplating: the engine turns a template into
	/// a class, CodeDom compiles it (mcs under Mono, which has no csc.exe for the engine's own compile step) and the
	/// class's TransformText gives the output. Directive processors are those the package registers.
	/// </summary>
	public class TextTemplatingService : TemplateGenerator, ITextTemplating
	{
		private Shell shell;
		private bool hasErrors;

		public TextTemplatingService(Shell shell)
		{
			this.shell = shell;
		}

		public void BeginErrorSession()
		{
			this.hasErrors = false;
		}

		/// <summary>
		/// True when errors were reported since BeginErrorSession.
		/// </summary>
		public bool EndErrorSession()
		{
			return this.hasErrors;
		}

		/// <summary>
		/// The template's output; its errors and warnings go to the callback.
		/// </summary>
		public string ProcessTemplate(string inputFile, string content, ITextTemplatingCallback callback, object hierarchy)
		{
			string output = "ErrorGeneratingOutput";
			string language, code;
			string[] references;
			try
			{
				if (this.PreprocessTemplate(inputFile, "GeneratedTextTransformation", "Sculpture", content, out language, out references, out code))
				{
					CompilerParameters parameters = new CompilerParameters(references);
					parameters.GenerateInMemory = true;
					CompilerResults results = CodeDomProvider.CreateProvider(language).CompileAssemblyFromSource(parameters, code);
					this.Errors.AddRange(results.Errors);
					if (!results.Errors.HasErrors)
					{
						object transformation = results.CompiledAssembly.CreateInstance("Sculpture.GeneratedTextTransformation");
						output = (string)transformation.GetType().GetMethod("TransformText").Invoke(transformation, null);
					}
				}
			}
			catch (Exception e)
			{
				this.Errors.Add(new CompilerError(inputFile, 0, 0, null, (e.InnerException ?? e).Message));
			}

			foreach (CompilerError error in this.Errors)
			{
				this.hasErrors |= !error.IsWarning;
				if (callback != null)
					callback.ErrorCallback(error.IsWarning, error.ErrorText, error.Line, error.Column);
			}
			return output;
		}

		/// <summary>
		/// A processor that the package registers with ProvideDirectiveProcessor.
		/// </summary>
		protected override Type ResolveDirectiveProcessor(string processorName)
		{
			foreach (ProvideDirectiveProcessorAttribute processor in this.shell.Package.GetType().GetCustomAttributes(typeof(ProvideDirectiveProcessorAttribute), true))
			{
				if (processor.ProcessorName == processorName)
					return processor.Type;
			}
			return base.ResolveDirectiveProcessor(processorName);
		}
	}
}
