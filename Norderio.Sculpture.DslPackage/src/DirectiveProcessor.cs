using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.TextTemplating;
using Norderio.Sculpture.SerializableTypes;

namespace Norderio.Sculpture.DslPackage
{
	/// <summary>
	/// The directive processor that SculpturePackage registers for text templates that read a Sculpture model.
	/// &lt;#@ Sculpture processor="SculptureDirectiveProcessor" #&gt; gives the template the element the generator runs
	/// it for (Element, typed as its own class) and its model (SculptureModel), and references the model's molds, so that
	/// the template reads mold properties through their MoldHelper classes.
	/// </summary>
	public partial class SculptureDirectiveProcessor : DirectiveProcessor
	{
		#region Variables

		private string _classCode = string.Empty;

		private List<string> _references = new List<string>();

		#endregion

		#region Properties

		/// <summary>
		/// The element the generator runs the template for.
		/// </summary>
		public static ModelElement Element { get; set; }

		#endregion

		#region DirectiveProcessor Members

		public override bool IsDirectiveSupported(string directiveName)
		{
			return directiveName == "Sculpture";
		}

		public override void ProcessDirective(string directiveName, IDictionary<string, string> arguments)
		{
			SculptureModel model = Element.Store.ElementDirectory.FindElements<SculptureModel>()[0];
			this._classCode = string.Format(
				"public {0} Element {{ get {{ return ({0}){1}.Element; }} }}\r\n" +
				"public {2} SculptureModel {{ get {{ return this.Element.Store.ElementDirectory.FindElements<{2}>()[0]; }} }}\r\n",
				Element.GetType().FullName, typeof(SculptureDirectiveProcessor).FullName, typeof(SculptureModel).FullName);

			this._references.Clear();
			this._references.Add(typeof(ModelElement).Assembly.Location);
			this._references.Add(typeof(SculptureModel).Assembly.Location);
			this._references.Add(typeof(SculptureDirectiveProcessor).Assembly.Location);
			foreach (Mold mold in model.Molds)
				this._references.Add(mold.Assembly.Location);
		}

		public override string GetClassCodeForProcessingRun()
		{
			return this._classCode;
		}

		public override string[] GetReferencesForProcessingRun()
		{
			return this._references.ToArray();
		}

		public override string[] GetImportsForProcessingRun()
		{
			return new string[0];
		}

		public override string GetPreInitializationCodeForProcessingRun()
		{
			return null;
		}

		public override string GetPostInitializationCodeForProcessingRun()
		{
			return null;
		}

		public override void FinishProcessingRun()
		{
		}

		#endregion
	}
}
