namespace Norderio.Sculpture
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Text;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using Microsoft.VisualStudio.Modeling.Validation;

	/// <summary>
	/// Loads a .sculpture model file, with its diagram file, into a store and saves them back,
	/// through the serializers of SculptureSerializationBehavior. Failures are reported in the
	/// SerializationResult given; a failed load leaves the store as it was.
	/// </summary>
	public abstract class SculptureSerializationHelperBase
	{
		/// <summary>
		/// The namespace and version of both files.
		/// </summary>
		private const string SchemaTargetNamespace = "http://schemas.microsoft.com/dsltools/Sculpture";
		private static readonly Version FileVersion = new Version("1.0.0.0");

		protected SculptureSerializationHelperBase()
		{
		}

		#region Directory and moniker resolvers
		/// <summary>
		/// The serializers of the language's elements, shapes and connectors.
		/// </summary>
		public virtual DomainXmlSerializerDirectory GetDirectory(Store store)
		{
			DomainXmlSerializerDirectory directory = new DomainXmlSerializerDirectory();
			directory.AddBehavior(SculptureSerializationBehavior.Instance);
			return directory;
		}

		/// <summary>
		/// The moniker resolver of each domain model, by domain model id.
		/// </summary>
		public virtual IDictionary<Guid, IMonikerResolver> GetMonikerResolvers(Store store)
		{
			Dictionary<Guid, IMonikerResolver> resolvers = new Dictionary<Guid, IMonikerResolver>();
			resolvers.Add(SculptureDomainModel.DomainModelId, new SculptureSerializationBehaviorMonikerResolver(store, this.GetDirectory(store)));
			return resolvers;
		}
		#endregion

		#region Load
		/// <summary>
		/// Loads the model file into the partition and returns its root, or null when the load
		/// failed. A validation controller, when given, then runs the Load validations.
		/// </summary>
		public virtual SculptureModel LoadModel(SerializationResult serializationResult, Partition partition, string fileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			if (serializationResult == null) throw new ArgumentNullException("serializationResult");
			if (partition == null) throw new ArgumentNullException("partition");
			if (fileName == null) throw new ArgumentNullException("fileName");

			SculptureModel modelRoot = this.Load(serializationResult, partition, fileName, SculptureModel.DomainClassId, schemaResolver) as SculptureModel;
			if (modelRoot != null && validationController != null)
				validationController.Validate(partition, ValidationCategories.Load);
			return modelRoot;
		}

		/// <summary>
		/// Loads the model file, then its diagram file. A diagram file that is missing or does not
		/// load gives a new, empty diagram of the model.
		/// </summary>
		public virtual SculptureModel LoadModelAndDiagram(SerializationResult serializationResult, Partition modelPartition, string modelFileName, Partition diagramPartition, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			if (diagramPartition == null) throw new ArgumentNullException("diagramPartition");
			if (diagramFileName == null) throw new ArgumentNullException("diagramFileName");

			SculptureModel modelRoot = this.LoadModel(serializationResult, modelPartition, modelFileName, schemaResolver, validationController);
			if (modelRoot == null)
				return null;

			SculptureDiagram diagram = null;
			if (File.Exists(diagramFileName))
			{
				SerializationResult diagramResult = new SerializationResult();
				diagram = this.Load(diagramResult, diagramPartition, diagramFileName, SculptureDiagram.DomainClassId, null) as SculptureDiagram;
				foreach (SerializationMessage message in diagramResult)
				{
					if (message.Kind != SerializationMessageKind.Error)
						serializationResult.AddMessage(message);
					else
						serializationResult.AddMessage(new SerializationMessage(SerializationMessageKind.Warning, message.Message, message.Location, message.Line, message.Column));
				}
			}
			if (diagram == null)
			{
				using (Transaction transaction = diagramPartition.Store.TransactionManager.BeginTransaction("Create diagram"))
				{
					diagram = new SculptureDiagram(diagramPartition);
					new PresentationViewsSubject(modelRoot, diagram);
					transaction.Commit();
				}
			}
			return modelRoot;
		}

		/// <summary>
		/// Reads the root element of a file and resolves the monikers read, in one transaction that
		/// is committed only when nothing failed.
		/// </summary>
		private ModelElement Load(SerializationResult serializationResult, Partition partition, string fileName, Guid rootClassId, ISchemaResolver schemaResolver)
		{
			Store store = partition.Store;
			DomainXmlSerializerDirectory directory = this.GetDirectory(store);
			DomainClassXmlSerializer rootSerializer = directory.GetSerializer(rootClassId);
			SerializationContext serializationContext = new SerializationContext(directory, fileName, serializationResult);
			ModelElement root = null;

			using (Transaction transaction = store.TransactionManager.BeginTransaction("Load " + fileName))
			{
				XmlReaderSettings settings = new XmlReaderSettings();
				settings.IgnoreWhitespace = true;
				settings.IgnoreComments = true;
				settings.IgnoreProcessingInstructions = true;
				try
				{
					using (XmlReader reader = XmlReader.Create(fileName, settings))
					{
						reader.MoveToContent();
						root = rootSerializer.TryCreateInstance(serializationContext, reader, partition);
						if (root == null)
						{
							SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							serializationResult.Failed = true;
						}
						else
							rootSerializer.ReadRootElement(serializationContext, root, reader, schemaResolver);
					}
				}
				catch (XmlException ex)
				{
					serializationResult.AddMessage(new SerializationMessage(SerializationMessageKind.Error, ex.Message, fileName, ex.LineNumber, ex.LinePosition));
				}

				if (!serializationResult.Failed)
				{
					foreach (IMonikerResolver resolver in this.GetMonikerResolvers(store).Values)
					{
						SimpleMonikerResolver simpleResolver = resolver as SimpleMonikerResolver;
						if (simpleResolver != null)
						{
							simpleResolver.ResolveMonikers(serializationResult);
							simpleResolver.Dispose();
						}
					}
				}
				if (serializationResult.Failed)
					return null;
				transaction.Commit();
			}
			return root;
		}
		#endregion

		#region Save
		/// <summary>
		/// Saves the model to the file; the file is written only when nothing failed.
		/// </summary>
		public virtual void SaveModel(SerializationResult serializationResult, SculptureModel modelRoot, string fileName)
		{
			if (modelRoot == null) throw new ArgumentNullException("modelRoot");
			byte[] content = this.Write(serializationResult, modelRoot, fileName);
			if (!serializationResult.Failed)
				File.WriteAllBytes(fileName, content);
		}

		/// <summary>
		/// Saves the model and its diagram; neither file is written when one of them failed.
		/// </summary>
		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, SculptureModel modelRoot, string modelFileName, SculptureDiagram diagram, string diagramFileName)
		{
			if (modelRoot == null) throw new ArgumentNullException("modelRoot");
			if (diagram == null) throw new ArgumentNullException("diagram");
			byte[] model = this.Write(serializationResult, modelRoot, modelFileName);
			byte[] diagramBytes = this.Write(serializationResult, diagram, diagramFileName);
			if (!serializationResult.Failed)
			{
				File.WriteAllBytes(modelFileName, model);
				File.WriteAllBytes(diagramFileName, diagramBytes);
			}
		}

		/// <summary>
		/// Writes the root element and everything under it as an indented UTF-8 document.
		/// </summary>
		private byte[] Write(SerializationResult serializationResult, ModelElement root, string fileName)
		{
			if (serializationResult == null) throw new ArgumentNullException("serializationResult");
			if (fileName == null) throw new ArgumentNullException("fileName");
			DomainXmlSerializerDirectory directory = this.GetDirectory(root.Store);
			DomainClassXmlSerializer serializer = directory.GetSerializer(root.GetDomainClass().Id);
			SerializationContext serializationContext = new SerializationContext(directory, fileName, serializationResult);

			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.Encoding = new UTF8Encoding(false);
			using (MemoryStream stream = new MemoryStream())
			{
				using (XmlWriter writer = XmlWriter.Create(stream, settings))
				{
					if (root is SculptureModel)
						serializer.WriteRootElement(serializationContext, root, writer);
					else
					{
						RootElementSettings rootElementSettings = new RootElementSettings();
						rootElementSettings.SchemaTargetNamespace = SchemaTargetNamespace;
						rootElementSettings.Version = FileVersion;
						serializer.Write(serializationContext, root, writer, rootElementSettings);
					}
				}
				return stream.ToArray();
			}
		}
		#endregion
	}
}
