// Stand-in for the Visual Studio shell's text templating host (Microsoft.VisualStudio.TextTemplating.VSHost): the
// templating service a generator calls and the attribute that registers a directive processor.
using System;

namespace Microsoft.VisualStudio.TextTemplating.VSHost
{
	/// <summary>
	/// The shell's T4 service (a host service).
	/// </summary>
	public interface ITextTemplating
	{
		void BeginErrorSession();

		bool EndErrorSession();

		string ProcessTemplate(string inputFile, string content, ITextTemplatingCallback callback, object hierarchy);
	}

	/// <summary>
	/// Receives the errors and warnings of a template run.
	/// </summary>
	public interface ITextTemplatingCallback
	{
		void ErrorCallback(bool warning, string message, int line, int column);
	}

	/// <summary>
	/// Registers a directive processor under the name that templates give in processor="...".
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class ProvideDirectiveProcessorAttribute : Attribute
	{
		public ProvideDirectiveProcessorAttribute(Type type, string processorName, string description)
		{
			this.Type = type;
			this.ProcessorName = processorName;
			this.Description = description;
		}

		public Type Type { get; private set; }
		public string ProcessorName { get; private set; }
		public string Description { get; private set; }
	}
}
