using System;
using System.Collections.Generic;
using EnvDTE;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;
using Norderio.Sculpture.CommonHelpers;

namespace Norderio.Sculpture.DslPackage
{
	/// <summary>
	/// Document data of a .sculpture file: the model and its diagram in one Store, with the molds the model names.
	/// </summary>
	internal class SculptureDocData : ModelingDocData
	{
		public SculptureDocData(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}

		protected override IList<Type> GetDomainModels()
		{
			return new Type[] { typeof(CoreDesignSurfaceDomainModel), typeof(SculptureDomainModel) };
		}

		/// <summary>
		/// Loads the model and its diagram (the file name with ".diagram" added), then the model's molds. The diagram
		/// rules are on, so that elements added later get their shapes. The load messages (a dangling reference, a
		/// missing mold) go to the Sculpture output pane.
		/// </summary>
		protected override void Load(string fileName)
		{
			SerializationResult serializationResult = new SerializationResult();
			SculptureDomainModel.EnableDiagramRules(this.Store);
			SculptureModel model = SculptureSerializationHelper.Instance.LoadModelAndDiagram(serializationResult, this.Store.DefaultPartition, fileName, this.Store.DefaultPartition, fileName + ".diagram", null, this.ValidationController);
			ThrowIfFailed(serializationResult);
			MoldLoader.LoadMolds(model, fileName, serializationResult);
			foreach (SerializationMessage message in serializationResult)
				GenerationHelper.ActivateOutputWindowPane((DTE)this.ServiceProvider.GetService(typeof(DTE))).OutputString(message + Environment.NewLine);
			this.RootElement = model;
		}

		protected override void Save(string fileName)
		{
			SerializationResult serializationResult = new SerializationResult();
			SculptureDiagram diagram = this.Store.ElementDirectory.FindElements<SculptureDiagram>()[0];
			SculptureSerializationHelper.Instance.SaveModelAndDiagram(serializationResult, (SculptureModel)this.RootElement, fileName, diagram, fileName + ".diagram");
			ThrowIfFailed(serializationResult);
		}

		/// <summary>
		/// A load or save that failed throws with the messages it gave.
		/// </summary>
		private static void ThrowIfFailed(SerializationResult serializationResult)
		{
			if (!serializationResult.Failed)
				return;
			List<string> messages = new List<string>();
			foreach (SerializationMessage message in serializationResult)
				messages.Add(message.ToString());
			throw new InvalidOperationException(string.Join(Environment.NewLine, messages.ToArray()));
		}
	}
}
