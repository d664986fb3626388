/*
 * Reads and writes a RepositoryModel as XML through the Visual Studio modeling serialization
 * framework, including its Entities and BusinessComponents collections and references to it as
 * monikers. On load, ReadRootElement checks the dslVersion attribute and, when a schema can be
 * resolved for the root namespace, wraps the reader in a validating reader. It then calls Read,
 * which copies attributes into properties and hands each nested element to the serializer that the
 * context's directory returns for its domain class. Write mirrors this by writing the root tag,
 * the version, the non-default properties as attributes, and then wrapper elements holding
 * short-form or full relationship links. Almost every step first checks
 * serializationContext.Result.Failed, so once a failure is recorded, later reading or writing is
 * skipped. Each serializer instance builds two tag-to-class lookup tables for derived classes on
 * first use and keeps them afterwards.
 */
namespace Norderio.Sculpture
{
	#region Using Directives
	using System;
	using System.Diagnostics;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Globalization;
	using System.Xml;
	using System.Xml.Schema;
	using Microsoft.VisualStudio.Modeling;
	#endregion // Using Directives

	/// <summary>
	/// Serializer for RepositoryModel.
	/// </summary>
	public class RepositoryModelSerializer : NamedElementSerializer
	{
		#region Constructor

		/// <summary>
		/// Initializes a new RepositoryModelSerializer
		/// </summary>
		public RepositoryModelSerializer()
		{
		}

		#endregion // Constructor

		#region ISerializerLocatorDomainClass specific implementation

		/// <summary>
		/// Gets the root XML tag name for this serializer. Used by the
		/// TryCreateInstance call on the serializer.
		/// </summary>
		public override string XmlTagName
		{
			// TryCreateInstance matches this tag exactly, and Write emits it as the start tag.
			// Derived-class serializers register their own tags in the lookup tables built below,
			// so classes in the hierarchy must not share one.
			[DebuggerStepThrough]
			get { return "repositoryModel"; }
		}

		/// <summary>
		/// Gets the moniker XML tag name for this serializer
		/// </summary>
		public override string MonikerTagName
		{
			// References to a RepositoryModel are written and recognised under this tag.
			// TryCreateMonikerInstance compares it with the reader's local name using a
			// culture-sensitive, case-sensitive comparison.
			[DebuggerStepThrough]
			get { return "repositoryModelMoniker"; }
		}

		/// <summary>
		/// Gets the moniker XML attribute name
		/// </summary>
		public override string MonikerAttributeName
		{
			// The attribute on the moniker tag that carries the reference text. WriteMoniker fills
			// it from SerializeReference, and CreateMonikerInstance reads it back.
			[DebuggerStepThrough]
			get { return "name"; }
		}

		#endregion // ISerializerLocatorDomainClass specific implementation

		#region DomainClassXmlSerializer specific implementation

		/// <summary>
		/// Called to read a model tree from the provided file.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element.</param>
		/// <param name="reader">XmlReader to read state from.</param>
		public override void Read(
			SerializationContext serializationContext,
			ModelElement element,
			XmlReader reader)
		{
			// Each argument is asserted for debug builds and also checked, so release builds get
			// an ArgumentNullException naming the argument instead of a later failure deeper in
			// the read.
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");

			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			// Attributes are read while the reader is still on the start tag, before
			// SkipToFirstChild moves it away from the element that owns them.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (! serializationContext.Result.Failed)
			{
				// An empty element such as <repositoryModel ... /> has no children, so only the
				// final Skip runs for it.
				if (! reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);
					// The loop ends once a failure is recorded, the input ends, or the reader
					// stops on a non-element node such as this element's end tag.
					while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
					{
						// ReadElements consumes every child it recognises and returns with the
						// reader on the first child it does not handle.
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
						{
							// Getting here means ReadElements stopped on an unknown child. That
							// child is reported and skipped so the loop moves on to its siblings
							// instead of returning to the same node again.
							SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}
			// Runs on every path, including after a failure, so the reader is moved on from this
			// element for the caller.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Read attributes from the provided reader to create properties for the specified element
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element.</param>
		/// <param name="reader">XmlReader to read state from.</param>
		protected override void ReadPropertiesFromAttributes(
			SerializationContext serializationContext,
			ModelElement element,
			XmlReader reader)
		{
			// The base serializer reads its own attributes first. Its outcome shows up only
			// through Result.Failed, which the blocks below test.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// An element of another type yields null here, and only the debug assertion catches
			// that.
			RepositoryModel repositoryModel = element as RepositoryModel;
			Debug.Assert(repositoryModel != null, "Expecting an instance of RepositoryModel");
			string valueString;
			// Every attribute block follows one pattern. Once Result.Failed is set, no later
			// attribute is read. A missing attribute leaves the property untouched. A present
			// value is unescaped and parsed to the property's type, and a value that does not
			// parse is reported through IgnoredPropertyValue while the property keeps its current
			// value.
			if (!serializationContext.Result.Failed)
			{
				// Attribute names are matched exactly, with the lower-case first letter that
				// WritePropertiesAsAttributes also uses.
				valueString = reader.GetAttribute("bEProject");
				if (valueString != null)
				{
					string propValue;
					if (SerializationUtilities.TryGetValue<string>(
							SerializationUtilities.UnescapeXmlString(valueString), out propValue))
					{
						repositoryModel.BEProject = propValue;
					}
					else
					{
						SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "bEProject", typeof(string), valueString);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				valueString = reader.GetAttribute("dAProject");
				if (valueString != null)
				{
					string propValue;
					if (SerializationUtilities.TryGetValue<string>(
							SerializationUtilities.UnescapeXmlString(valueString), out propValue))
					{
						repositoryModel.DAProject = propValue;
					}
					else
					{
						SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "dAProject", typeof(string), valueString);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				valueString = reader.GetAttribute("bLProject");
				if (valueString != null)
				{
					string propValue;
					if (SerializationUtilities.TryGetValue<string>(
							SerializationUtilities.UnescapeXmlString(valueString), out propValue))
					{
						repositoryModel.BLProject = propValue;
					}
					else
					{
						SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "bLProject", typeof(string), valueString);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				valueString = reader.GetAttribute("connectionString");
				if (valueString != null)
				{
					string propValue;
					if (SerializationUtilities.TryGetValue<string>(
							SerializationUtilities.UnescapeXmlString(valueString), out propValue))
					{
						repositoryModel.ConnectionString = propValue;
					}
					else
					{
						SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "connectionString", typeof(string), valueString);
					}
				}
			}
			// Parsed as the QueryType enumeration. Text that TryGetValue cannot convert is
			// reported along with typeof(QueryType), and DefaultQueryType stays as it was.
			if (!serializationContext.Result.Failed)
			{
				valueString = reader.GetAttribute("defaultQueryType");
				if (valueString != null)
				{
					QueryType propValue;
					if (SerializationUtilities.TryGetValue<QueryType>(
							SerializationUtilities.UnescapeXmlString(valueString), out propValue))
					{
						repositoryModel.DefaultQueryType = propValue;
					}
					else
					{
						SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "defaultQueryType", typeof(QueryType), valueString);
					}
				}
			}
			// Parsed as bool. WritePropertiesAsAttributes writes this attribute only when its text
			// is not "true" or when defaults are requested. A file without it therefore leaves the
			// property at whatever value the new element already had.
			if (!serializationContext.Result.Failed)
			{
				valueString = reader.GetAttribute("includeGeneratedDate");
				if (valueString != null)
				{
					bool propValue;
					if (SerializationUtilities.TryGetValue<bool>(
							SerializationUtilities.UnescapeXmlString(valueString), out propValue))
					{
						repositoryModel.IncludeGeneratedDate = propValue;
					}
					else
					{
						SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "includeGeneratedDate", typeof(bool), valueString);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				valueString = reader.GetAttribute("storedProceduresFileName");
				if (valueString != null)
				{
					string propValue;
					if (SerializationUtilities.TryGetValue<string>(
							SerializationUtilities.UnescapeXmlString(valueString), out propValue))
					{
						repositoryModel.StoredProceduresFileName = propValue;
					}
					else
					{
						SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "storedProceduresFileName", typeof(string), valueString);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				valueString = reader.GetAttribute("collectionFormat");
				if (valueString != null)
				{
					string propValue;
					if (SerializationUtilities.TryGetValue<string>(
							SerializationUtilities.UnescapeXmlString(valueString), out propValue))
					{
						repositoryModel.CollectionFormat = propValue;
					}
					else
					{
						SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "collectionFormat", typeof(string), valueString);
					}
				}
			}
			// TryGetValue turns the attribute text into a System.Type. If that conversion fails,
			// the raw text is reported and CollectionType is left unchanged.
			if (!serializationContext.Result.Failed)
			{
				valueString = reader.GetAttribute("collectionType");
				if (valueString != null)
				{
					System.Type propValue;
					if (SerializationUtilities.TryGetValue<System.Type>(
							SerializationUtilities.UnescapeXmlString(valueString), out propValue))
					{
						repositoryModel.CollectionType = propValue;
					}
					else
					{
						SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "collectionType", typeof(System.Type), valueString);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				valueString = reader.GetAttribute("bENamespace");
				if (valueString != null)
				{
					string propValue;
					if (SerializationUtilities.TryGetValue<string>(
							SerializationUtilities.UnescapeXmlString(valueString), out propValue))
					{
						repositoryModel.BENamespace = propValue;
					}
					else
					{
						SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "bENamespace", typeof(string), valueString);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				valueString = reader.GetAttribute("dANamespace");
				if (valueString != null)
				{
					string propValue;
					if (SerializationUtilities.TryGetValue<string>(
							SerializationUtilities.UnescapeXmlString(valueString), out propValue))
					{
						repositoryModel.DANamespace = propValue;
					}
					else
					{
						SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "dANamespace", typeof(string), valueString);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				valueString = reader.GetAttribute("bLNamespace");
				if (valueString != null)
				{
					string propValue;
					if (SerializationUtilities.TryGetValue<string>(
							SerializationUtilities.UnescapeXmlString(valueString), out propValue))
					{
						repositoryModel.BLNamespace = propValue;
					}
					else
					{
						SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "bLNamespace", typeof(string), valueString);
					}
				}
			}
			// Parsed as bool. On write this attribute is left out when its text is "false" unless
			// defaults are requested, so its absence on read keeps the element's existing value.
			if (!serializationContext.Result.Failed)
			{
				valueString = reader.GetAttribute("suspendRelationBuilder");
				if (valueString != null)
				{
					bool propValue;
					if (SerializationUtilities.TryGetValue<bool>(
							SerializationUtilities.UnescapeXmlString(valueString), out propValue))
					{
						repositoryModel.SuspendRelationBuilder = propValue;
					}
					else
					{
						SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "suspendRelationBuilder", typeof(bool), valueString);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				valueString = reader.GetAttribute("refEntityFormat");
				if (valueString != null)
				{
					string propValue;
					if (SerializationUtilities.TryGetValue<string>(
							SerializationUtilities.UnescapeXmlString(valueString), out propValue))
					{
						repositoryModel.RefEntityFormat = propValue;
					}
					else
					{
						SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "refEntityFormat", typeof(string), valueString);
					}
				}
			}
			// Last attribute of the set. Because each block is skipped once a failure is recorded,
			// the order of the blocks only decides which attributes were still applied before a
			// failure.
			if (!serializationContext.Result.Failed)
			{
				valueString = reader.GetAttribute("installDir");
				if (valueString != null)
				{
					string propValue;
					if (SerializationUtilities.TryGetValue<string>(
							SerializationUtilities.UnescapeXmlString(valueString), out propValue))
					{
						repositoryModel.InstallDir = propValue;
					}
					else
					{
						SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "installDir", typeof(string), valueString);
					}
				}
			}
		}

		/// <summary>
		/// Read nested elements from the provided reader to create relationships and nested elements
		/// for the specified element
		/// </summary>
		protected override void ReadElements(
			SerializationContext serializationContext,
			ModelElement element,
			XmlReader reader)
		{
			// The base serializer consumes any child elements it owns first, leaving the reader on
			// the first child it does not handle.
			base.ReadElements(serializationContext, element, reader);
			RepositoryModel repositoryModel = element as RepositoryModel;
			Debug.Assert(repositoryModel != null, "Expecting an instance of RepositoryModel!");
			// ReadChildElements runs only when no failure has been recorded and the reader still
			// stands on an element after the base call.
			if (! serializationContext.Result.Failed && ! reader.EOF && reader.NodeType == XmlNodeType.Element)
				ReadChildElements(serializationContext, repositoryModel, reader);
		}
		/// <summary>
		/// Dispatches on each child's local name and handles the two wrapper tags. Any other tag
		/// returns at once with the reader left on it, so Read reports and skips that element.
		/// </summary>
		private static void ReadChildElements(
			SerializationContext serializationContext,
			RepositoryModel element,
			XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Only the local name is compared, so the namespace of a wrapper tag plays no part
				// in matching.
				string localName = reader.LocalName;

				switch (localName)
				{
					case "entities":
					{
						// An empty <entities/> has nothing inside it, so it is skipped and the
						// loop examines the next sibling.
						if (!reader.IsEmptyElement)
						{
							// Steps inside the wrapper so the instance reader sees each child. The
							// Skip afterwards moves past the wrapper once its children have been
							// read.
							SerializationUtilities.SkipToFirstChild(reader);
							ReadRepositoryModelHasEntitiesInstances(serializationContext, element, reader);
							SerializationUtilities.Skip(reader);
						}
						else
							SerializationUtilities.Skip(reader);

						break;
					}
					// Handled in the same way as the entities wrapper, but for business
					// components.
					case "businessComponents":
					{
						if (!reader.IsEmptyElement)
						{
							SerializationUtilities.SkipToFirstChild(reader);
							ReadRepositoryModelHasBusinessComponentsInstances(serializationContext, element, reader);
							SerializationUtilities.Skip(reader);
						}
						else
							SerializationUtilities.Skip(reader);

						break;
					}
					default:
						return;
				}
			}
		}
		/// <summary>
		/// Reads each child of &lt;entities&gt; in one of two forms. The short form is a bare
		/// Entity element whose link is implied. The long form is an explicit
		/// RepositoryModelHasEntities element. A child matching neither form is skipped silently,
		/// one element per pass of the loop.
		/// </summary>
		private static void ReadRepositoryModelHasEntitiesInstances(
			SerializationContext serializationContext,
			RepositoryModel element,
			XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// get XmlSerializer for Entity and try
				// to create an Entity from the reader
				DomainClassXmlSerializer serializer =
					serializationContext.Directory.GetSerializer(Entity.DomainClassId);
				Debug.Assert(serializer != null, "Cannot find serializer for Entity!");

				// The Entity serializer inspects only the current tag. A null result means the tag
				// was not recognised as an Entity or one of its derived classes, so the long form
				// is tried next.
				Entity linkedElement =
					serializer.TryCreateInstance(serializationContext, reader, element.Partition) as Entity;
				if (linkedElement != null)
				{
					// The entity is added to Entities before its content is read, so it is already
					// linked to this model while its own serializer reads it.
					element.Entities.Add(linkedElement);

					// The serializer is looked up again by the created element's actual domain
					// class, so a derived entity is read by its own serializer and not by the base
					// Entity one.
					serializer = serializationContext.Directory.GetSerializer(linkedElement.GetDomainClass().Id);
					Debug.Assert(serializer != null, "Cannot find serializer for " + linkedElement.GetDomainClass().Name + "!");
					serializer.Read(serializationContext, linkedElement, reader);
				}
				else
				{
					// This exact type is compared below. A derived relationship class is still
					// accepted but produces a message, because the writer uses the short form only
					// for this exact class.
					Type classToCheck = typeof(RepositoryModelHasEntities);

					// element wasn't an Entity instance --
					// try to create a RepositoryModelHasEntities instance
					DomainRelationshipXmlSerializer relSerializer =
						serializationContext.Directory.GetSerializer(RepositoryModelHasEntities.DomainClassId) as DomainRelationshipXmlSerializer;
					Debug.Assert(relSerializer != null, "Cannot find serializer for RepositoryModelHasEntities!");

					RepositoryModelHasEntities repositoryModelEntitiesRel =
						relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as RepositoryModelHasEntities;
					if (repositoryModelEntitiesRel != null)
					{
						if (repositoryModelEntitiesRel.GetType() != classToCheck)
						{
							// This only adds a message. The link is still attached and read below.
							SculptureSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(RepositoryModelHasEntities));
						}
						// Only the repository side of the link is set here, to the enclosing
						// element. This method does not set the other role.
						DomainRoleInfo.SetRolePlayer(repositoryModelEntitiesRel, RepositoryModelHasEntities.RepositoryModelDomainRoleId, element);
						serializer = serializationContext.Directory.GetSerializer(repositoryModelEntitiesRel.GetDomainClass().Id);
						Debug.Assert(serializer != null, "Cannot find serializer for " + repositoryModelEntitiesRel.GetDomainClass().Name + "!");
						serializer.Read(serializationContext, repositoryModelEntitiesRel, reader);
					}
					else
					{
						// Neither form matched, so the unknown child is skipped without a message
						// and the loop moves on.
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}
		/// <summary>
		/// Uses the same short-form and long-form handling as
		/// ReadRepositoryModelHasEntitiesInstances, applied to the children of
		/// &lt;businessComponents&gt;.
		/// </summary>
		private static void ReadRepositoryModelHasBusinessComponentsInstances(
			SerializationContext serializationContext,
			RepositoryModel element,
			XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// get XmlSerializer for BusinessComponent and try
				// to create an BusinessComponent from the reader
				DomainClassXmlSerializer serializer =
					serializationContext.Directory.GetSerializer(BusinessComponent.DomainClassId);
				Debug.Assert(serializer != null, "Cannot find serializer for BusinessComponent!");

				BusinessComponent linkedElement =
					serializer.TryCreateInstance(serializationContext, reader, element.Partition) as BusinessComponent;
				if (linkedElement != null)
				{
					// The component is added to BusinessComponents before its content is read. The
					// serializer is then chosen by the component's actual domain class, so derived
					// classes keep their own reading logic.
					element.BusinessComponents.Add(linkedElement);

					serializer = serializationContext.Directory.GetSerializer(linkedElement.GetDomainClass().Id);
					Debug.Assert(serializer != null, "Cannot find serializer for " + linkedElement.GetDomainClass().Name + "!");
					serializer.Read(serializationContext, linkedElement, reader);
				}
				else
				{
					Type classToCheck = typeof(RepositoryModelHasBusinessComponents);

					// element wasn't an BusinessComponent instance --
					// try to create a RepositoryModelHasBusinessComponents instance
					DomainRelationshipXmlSerializer relSerializer =
						serializationContext.Directory.GetSerializer(RepositoryModelHasBusinessComponents.DomainClassId) as DomainRelationshipXmlSerializer;
					Debug.Assert(relSerializer != null, "Cannot find serializer for RepositoryModelHasBusinessComponents!");

					RepositoryModelHasBusinessComponents repositoryModelBusinessComponentsRel =
						relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as RepositoryModelHasBusinessComponents;
					if (repositoryModelBusinessComponentsRel != null)
					{
						// A relationship of a class derived from
						// RepositoryModelHasBusinessComponents is reported as not being in short
						// form, but it is still linked and read.
						if (repositoryModelBusinessComponentsRel.GetType() != classToCheck)
						{
							SculptureSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(RepositoryModelHasBusinessComponents));
						}
						DomainRoleInfo.SetRolePlayer(repositoryModelBusinessComponentsRel, RepositoryModelHasBusinessComponents.RepositoryModelDomainRoleId, element);
						serializer = serializationContext.Directory.GetSerializer(repositoryModelBusinessComponentsRel.GetDomainClass().Id);
						Debug.Assert(serializer != null, "Cannot find serializer for " + repositoryModelBusinessComponentsRel.GetDomainClass().Name + "!");
						serializer.Read(serializationContext, repositoryModelBusinessComponentsRel, reader);
					}
					else
					{
						// The child is neither a BusinessComponent nor a link element, so it is
						// skipped without a message.
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}
		#endregion // DomainClassXmlSerializer specific implementation

		#region ISerializerLocatorWithInstantiation specific implementation

		/// <summary>
		/// Called to create an element instance from an XmlReader.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read state from.</param>
		/// <param name="partition">Partition where instantiated elements should be placed.</param>
		public override ModelElement TryCreateInstance(
			SerializationContext serializationContext,
			XmlReader reader,
			Partition partition)
		{
			// These checks match Read's argument checks: assert for debug builds, then throw
			// ArgumentNullException in every build.
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");

			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			// Stays null when a failure is already recorded, when the reader is not on an element,
			// or when the tag is neither XmlTagName nor a registered derived tag. The reader is
			// not advanced on any of these paths.
			ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string readName = reader.LocalName;
				// The comparison is culture-sensitive and case-sensitive, so "RepositoryModel"
				// does not match "repositoryModel".
				if (string.Compare(readName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// See if this is a serialized representation of a derived class element.
					if (derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					// By this point the derived-tag table exists. It is built once per serializer
					// instance, the first time a tag fails to match XmlTagName.
					Debug.Assert(derivedClasses != null);

					DomainClassInfo derivedDomainClass = null;
					if (derivedClasses.TryGetValue(readName, out derivedDomainClass) && derivedDomainClass != null)
					{
						// The cast to RepositoryModelSerializer is needed because CreateInstance
						// is protected, and C# allows a protected call on another instance only
						// through this class or a type derived from it.
						RepositoryModelSerializer serializer =
							serializationContext.Directory.GetSerializer(derivedDomainClass.Id) as RepositoryModelSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + derivedDomainClass.Name + "!");

						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}

		/// <summary>
		/// Create an element instance from an element tag in the model file.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read state from.</param>
		/// <param name="partition">Partition where instantiated elements should be placed.</param>
		protected override ModelElement CreateInstance(
			SerializationContext serializationContext,
			XmlReader reader,
			Partition partition)
		{
			// The reader is neither consulted nor moved here. Read fills the new element's
			// properties and children afterwards.
			return new RepositoryModel(partition);
		}

		/// <summary>
		/// Cache a mapping between derived class XML tags and DomainClasses
		/// </summary>
		private void ConstructDerivedClassesLookupTable(
			SerializationContext serializationContext,
			DomainDataDirectory domainDataDirectory)
		{
			// Runs at most once per instance, guarded by the null check in TryCreateInstance.
			Debug.Assert(derivedClasses == null);
			// Use case sensitive evaluations, consistent with XmlTagName comparisons
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// RepositoryModel's class id is used even when this instance serves a derived class,
			// so the table covers the descendants of RepositoryModel itself.
			DomainClassInfo myDomainClass = domainDataDirectory.GetDomainClass(RepositoryModel.DomainClassId);
			Debug.Assert(myDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");

			IList<DomainClassInfo> localDerivedClasses = myDomainClass.AllDescendants;
			if (localDerivedClasses != null)
			{
				foreach (DomainClassInfo derivedDomainClass in localDerivedClasses)
				{
					// Abstract classes are left out because no instance of them can be created
					// from a tag.
					if (!derivedDomainClass.ImplementationClass.IsAbstract)
					{
						DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
						if (derivedSerializer != null)
						{
							string derivedElementTag = derivedSerializer.XmlTagName;
							// A descendant without a serializer, or whose serializer has an empty
							// tag, is not registered and so cannot be recognised by tag.
							if (!string.IsNullOrEmpty(derivedElementTag))
							{
								// Duplicate tags are asserted against only in debug builds, but
								// Dictionary.Add throws ArgumentException on a second equal key in
								// any build.
								Debug.Assert(!derivedClasses.ContainsKey(derivedElementTag));
								derivedClasses.Add(derivedElementTag, derivedDomainClass);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// A mapping between derived class XML tags and DomainClasses
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		#endregion // ISerializerLocatorWithInstantiation specific implementation

		#region ISerializerLocatorWithInstantiationAndMonikers specific implementation

		/// <summary>
		/// Gets an existing moniker instance, or creates one if an existing one isn't found.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read state from.</param>
		/// <param name="sourceRolePlayer">ModelElement to use as explicit source</param>
		/// <param name="relDomainClassId">Relationship Id where this monikerized instance is used as a link.</param>
		/// <param name="partition">Partition to resolve monikers in.</param>
		public override Moniker TryCreateMonikerInstance(
			SerializationContext serializationContext,
			XmlReader reader,
			ModelElement sourceRolePlayer,
			Guid relDomainClassId,
			Partition partition)
		{
			// Every argument, including sourceRolePlayer, must be non-null. Each is asserted for
			// debug builds and also rejected with ArgumentNullException.
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");

			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");

			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			// Null is returned under the same conditions as in TryCreateInstance, and also when
			// CreateMonikerInstance finds no name attribute.
			Moniker retVal = null;
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string readName = reader.LocalName;
				// Matches MonikerTagName rather than XmlTagName, using the same culture-sensitive,
				// case-sensitive rule.
				if (string.Compare(readName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					retVal = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// See if this is a serialized representation of a derived class element.
					if (derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					// The moniker table is separate from the instance table, is keyed by moniker
					// tags, and is also built only once per serializer instance.
					Debug.Assert(derivedClassMonikers != null);

					DomainClassInfo derivedDomainClass = null;
					if (derivedClassMonikers.TryGetValue(readName, out derivedDomainClass) && derivedDomainClass != null)
					{
						// As in TryCreateInstance, the cast is needed so that the protected
						// CreateMonikerInstance can be called on the derived serializer.
						RepositoryModelSerializer serializer =
							serializationContext.Directory.GetSerializer(derivedDomainClass.Id) as RepositoryModelSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + derivedDomainClass.Name + "!");

						retVal = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// Creates a model element from a moniker definition in the model file
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read state from.</param>
		/// <param name="sourceRolePlayer">ModelElement to use as explicit source</param>
		/// <param name="relDomainClassId">Relationship Id where this monikerized instance is used as a link.</param>
		/// <param name="partition">Partition to resolve monikers in.</param>
		protected override Moniker CreateMonikerInstance(
			SerializationContext serializationContext,
			XmlReader reader,
			ModelElement sourceRolePlayer,
			Guid relDomainClassId,
			Partition partition)
		{
			// A null name is reported as a missing moniker and produces no moniker, so the
			// reference is dropped.
			string name = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
			if (name == null)
			{
				SculptureSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			// MonikerizeReference belongs to the serializer of the relationship given by
			// relDomainClassId. It receives the source role player, RepositoryModel's class id,
			// the name and the store.
			DomainRelationshipXmlSerializer relSerializer =
				serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			Debug.Assert(relSerializer != null, "Cannot find serializer for DomainRelationship with Id " + relDomainClassId + "!");

			// The returned moniker is used without a null check, so MonikerizeReference must
			// return an instance for the lines below to work.
			Moniker newMoniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, RepositoryModel.DomainClassId, name, partition.Store);
			// Set the monikers location info
			newMoniker.Location = serializationContext.Location;
			// Line and column are recorded only when the reader exposes IXmlLineInfo, which lets
			// later messages about this reference point at its tag. Otherwise those fields are not
			// set here.
			IXmlLineInfo xmlLineInfo = reader as IXmlLineInfo;
			if (xmlLineInfo != null)
			{
				newMoniker.Line = xmlLineInfo.LineNumber;
				newMoniker.Column = xmlLineInfo.LinePosition;
			}
			return newMoniker;
		}

		/// <summary>
		/// Cache a mapping between derived class XML tags and DomainClasses
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(
			SerializationContext serializationContext,
			DomainDataDirectory domainDataDirectory)
		{
			// Unlike the instance table, this one includes abstract descendants, because a moniker
			// tag only produces a Moniker and never an instance of the class.
			Debug.Assert(derivedClassMonikers == null);
			// Use case sensitive evaluations, consistent with XmlTagName comparisons
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo myDomainClass = domainDataDirectory.GetDomainClass(RepositoryModel.DomainClassId);
			Debug.Assert(myDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");

			IList<DomainClassInfo> localDerivedClasses = myDomainClass.AllDescendants;
			if (localDerivedClasses != null)
			{
				foreach (DomainClassInfo derivedDomainClass in localDerivedClasses)
				{
					DomainClassXmlSerializer derivedTypeSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
					if (derivedTypeSerializer != null)
					{
						string derivedMonikerTag = derivedTypeSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(derivedMonikerTag))
						{
							// A repeated moniker tag trips the assertion in debug builds and makes
							// Dictionary.Add throw ArgumentException in any build.
							Debug.Assert(!derivedClassMonikers.ContainsKey(derivedMonikerTag));
							derivedClassMonikers.Add(derivedMonikerTag, derivedDomainClass);
						}
					}
				}
			}
		}
		/// <summary>
		/// A mapping between derived class XML tags and DomainClasses
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Writes a moniker tag to the xml writer
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ModelElement to monikerize</param>
		/// <param name="writer">Writer to write state to.</param>
		/// <param name="sourceRolePlayer">ModelElement to use as explicit source in monikerization.</param>
		/// <param name="relSerializer">Relationship that monikerized instance is used as a link.</param>
		public override void WriteMoniker(
			SerializationContext serializationContext,
			ModelElement element,
			XmlWriter writer,
			ModelElement sourceRolePlayer,
			DomainRelationshipXmlSerializer relSerializer)
		{
			// All five arguments must be non-null. The relationship serializer is required because
			// it alone produces the reference text.
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");

			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			Debug.Assert(writer != null);
			if (writer == null) throw new ArgumentNullException("writer");

			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");

			Debug.Assert(relSerializer != null);
			if (relSerializer == null) throw new ArgumentNullException("relSerializer");

			// The relationship serializer chooses the reference text. For example, if it returned
			// "Repo", the output would be <repositoryModelMoniker name="Repo" />.
			string objectName = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			Debug.Assert(!string.IsNullOrEmpty(objectName));

			// Writes a single empty element. CreateMonikerInstance later reads the text back from
			// the same MonikerAttributeName attribute.
			writer.WriteStartElement(MonikerTagName);
			writer.WriteAttributeString(MonikerAttributeName, objectName);
			writer.WriteEndElement();
		}

		#endregion // ISerializerLocatorWithInstantiationAndMonikers specific implementation

		#region RootedXmlSerializer specific implementation

		/// <summary>
		/// Called to write a model tree out to the provided file.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element.</param>
		/// <param name="writer">Writer to write state to.</param>
		/// <param name="rootElementSettings">Settings for the root element.</param>
		public override void Write(
			SerializationContext serializationContext,
			ModelElement element,
			XmlWriter writer,
			RootElementSettings rootElementSettings)
		{
			// The element and writer must be non-null. rootElementSettings may be null, which
			// writes the root with no namespace and no version attribute.
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");

			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			Debug.Assert(writer != null);
			if (writer == null) throw new ArgumentNullException("writer");

		    // The root tag is written in the target namespace only when settings supply a
		    // non-empty one. Otherwise no namespace argument is given.
		    if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(XmlTagName);

			// Version.ToString(4) requires all four components to be set, so a version built from
			// "1.0" would throw ArgumentException here. WriteRootElement passes a four-part
			// version.
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

			// Attributes have to be written before any child element, because XmlWriter cannot add
			// attributes once element content has begun.
			WritePropertiesAsAttributes(serializationContext, element, writer);
			if (!serializationContext.Result.Failed)
			{
				// Children are skipped if writing the attributes recorded a failure, but the end
				// tag below is still written so the XML stays well formed.
				WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes element's properties as xml attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element.</param>
		/// <param name="writer">Writer to write state to.</param>
		protected override void WritePropertiesAsAttributes(
			SerializationContext serializationContext,
			ModelElement element,
			XmlWriter writer)
		{
			// The base serializer writes its own attributes first, and then the RepositoryModel
			// properties follow in the order that ReadPropertiesFromAttributes reads them.
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			RepositoryModel repositoryModel = element as RepositoryModel;
			Debug.Assert(repositoryModel != null, "Expecting an instance of RepositoryModel");
			// Locals are declared here and each one is assigned inside its own block below.
			string bEProjectValue;
			string dAProjectValue;
			string bLProjectValue;
			string connectionStringValue;
			QueryType defaultQueryTypeValue;
			string defaultQueryTypeString;
			bool includeGeneratedDateValue;
			string includeGeneratedDateString;
			string storedProceduresFileNameValue;
			string collectionFormatValue;
			System.Type collectionTypeValue;
			string collectionTypeString;
			string bENamespaceValue;
			string dANamespaceValue;
			string bLNamespaceValue;
			bool suspendRelationBuilderValue;
			string suspendRelationBuilderString;
			string refEntityFormatValue;
			string installDirValue;
			// Each property is written only while no failure has been recorded. The inner check
			// matters mainly for properties converted with GetString, because that conversion can
			// itself record a failure.
			if (!serializationContext.Result.Failed)
			{
				bEProjectValue = repositoryModel.BEProject;
				if (!serializationContext.Result.Failed)
				{
					// These first four strings are left out when null or empty, and they are not
					// compared with any default text.
					if (!string.IsNullOrEmpty(bEProjectValue))
						writer.WriteAttributeString("bEProject", bEProjectValue);
				}
			}
			if (!serializationContext.Result.Failed)
			{
				dAProjectValue = repositoryModel.DAProject;
				if (!serializationContext.Result.Failed)
				{
					if (!string.IsNullOrEmpty(dAProjectValue))
						writer.WriteAttributeString("dAProject", dAProjectValue);
				}
			}
			if (!serializationContext.Result.Failed)
			{
				bLProjectValue = repositoryModel.BLProject;
				if (!serializationContext.Result.Failed)
				{
					if (!string.IsNullOrEmpty(bLProjectValue))
						writer.WriteAttributeString("bLProject", bLProjectValue);
				}
			}
			if (!serializationContext.Result.Failed)
			{
				connectionStringValue = repositoryModel.ConnectionString;
				if (!serializationContext.Result.Failed)
				{
					if (!string.IsNullOrEmpty(connectionStringValue))
						writer.WriteAttributeString("connectionString", connectionStringValue);
				}
			}
			if (!serializationContext.Result.Failed)
			{
				defaultQueryTypeValue = repositoryModel.DefaultQueryType;
				// The enum is converted to text before the default test, so the comparison below
				// is on the text, not the enum value.
				defaultQueryTypeString = SerializationUtilities.GetString<QueryType>(serializationContext, defaultQueryTypeValue);
				if (!serializationContext.Result.Failed)
				{
					// Left out when the text is exactly "InlineQueries", unless
					// WriteOptionalPropertiesWithDefaultValue asks for default values too. Any
					// other text is always written.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(defaultQueryTypeString, "InlineQueries") != 0)
					{
						writer.WriteAttributeString("defaultQueryType", defaultQueryTypeString);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				includeGeneratedDateValue = repositoryModel.IncludeGeneratedDate;
				includeGeneratedDateString = SerializationUtilities.GetString<bool>(serializationContext, includeGeneratedDateValue);
				if (!serializationContext.Result.Failed)
				{
					// Written when the text is not exactly "true" by ordinal comparison, or when
					// defaults are requested. Because the comparison is ordinal, letter case
					// matters.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(includeGeneratedDateString, "true") != 0)
					{
						writer.WriteAttributeString("includeGeneratedDate", includeGeneratedDateString);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				storedProceduresFileNameValue = repositoryModel.StoredProceduresFileName;
				if (!serializationContext.Result.Failed)
				{
					// Only null and the exact default text are left out, so an empty string is
					// written. Because CompareOrdinal is case-sensitive, "SPs.SQL" is left out but
					// "sps.sql" is written.
					if (storedProceduresFileNameValue != null && (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(storedProceduresFileNameValue, "SPs.SQL") != 0))
					{
						writer.WriteAttributeString("storedProceduresFileName", storedProceduresFileNameValue);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				collectionFormatValue = repositoryModel.CollectionFormat;
				if (!serializationContext.Result.Failed)
				{
					// Same rule as storedProceduresFileName, with "{0}Collection" as the text that
					// is left out.
					if (collectionFormatValue != null && (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(collectionFormatValue, "{0}Collection") != 0))
					{
						writer.WriteAttributeString("collectionFormat", collectionFormatValue);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				collectionTypeValue = repositoryModel.CollectionType;
				collectionTypeString = SerializationUtilities.GetString<System.Type>(serializationContext, collectionTypeValue);
				if (!serializationContext.Result.Failed)
				{
					// The Type is converted to text by GetString. The attribute is written
					// whenever that text is not empty, or when defaults are requested.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(collectionTypeString, string.Empty) != 0)
					{
						writer.WriteAttributeString("collectionType", collectionTypeString);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				bENamespaceValue = repositoryModel.BENamespace;
				if (!serializationContext.Result.Failed)
				{
					// Each of the three namespace properties has its own default text, compared
					// ordinally. An exact match is left out unless defaults are requested.
					if (bENamespaceValue != null && (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(bENamespaceValue, "{0}.Entities") != 0))
					{
						writer.WriteAttributeString("bENamespace", bENamespaceValue);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				dANamespaceValue = repositoryModel.DANamespace;
				if (!serializationContext.Result.Failed)
				{
					if (dANamespaceValue != null && (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(dANamespaceValue, "{0}.DataAccess") != 0))
					{
						writer.WriteAttributeString("dANamespace", dANamespaceValue);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				bLNamespaceValue = repositoryModel.BLNamespace;
				if (!serializationContext.Result.Failed)
				{
					if (bLNamespaceValue != null && (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(bLNamespaceValue, "{0}.BusinessLogic") != 0))
					{
						writer.WriteAttributeString("bLNamespace", bLNamespaceValue);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				suspendRelationBuilderValue = repositoryModel.SuspendRelationBuilder;
				suspendRelationBuilderString = SerializationUtilities.GetString<bool>(serializationContext, suspendRelationBuilderValue);
				if (!serializationContext.Result.Failed)
				{
					// Mirrors includeGeneratedDate, except that the text left out here is "false".
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(suspendRelationBuilderString, "false") != 0)
					{
						writer.WriteAttributeString("suspendRelationBuilder", suspendRelationBuilderString);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				refEntityFormatValue = repositoryModel.RefEntityFormat;
				if (!serializationContext.Result.Failed)
				{
					// Written unless it is null or exactly "{0}", or whenever defaults are
					// requested.
					if (refEntityFormatValue != null && (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(refEntityFormatValue, "{0}") != 0))
					{
						writer.WriteAttributeString("refEntityFormat", refEntityFormatValue);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				installDirValue = repositoryModel.InstallDir;
				if (!serializationContext.Result.Failed)
				{
					// Compared ordinally against a fixed path, so a path that differs only in
					// letter case or in a trailing separator is still written.
					if (installDirValue != null && (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(installDirValue, @"C:\Program Files\Norderio\Sculpture") != 0))
					{
						writer.WriteAttributeString("installDir", installDirValue);
					}
				}
			}
		}
		/// <summary>
		/// Writes element's nested elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element.</param>
		/// <param name="writer">Writer to write state to.</param>
		protected override void WriteElements(
			SerializationContext serializationContext,
			ModelElement element,
			XmlWriter writer)
		{
			// The base serializer writes its own nested elements first. This class's collections
			// follow only if no failure has been recorded.
			base.WriteElements(serializationContext, element, writer);
			RepositoryModel repositoryModel = element as RepositoryModel;
			Debug.Assert(repositoryModel != null, "Expecting an instance of RepositoryModel!");
			if (! serializationContext.Result.Failed)
				WriteChildElements(serializationContext, repositoryModel, writer);
		}
		/// <summary>
		/// Writes each collection inside a wrapper element named as ReadChildElements expects. A
		/// collection with no links writes no wrapper at all.
		/// </summary>
		private static void WriteChildElements(
			SerializationContext serializationContext,
			RepositoryModel element,
			XmlWriter writer)
		{
			//
			// entities
			//
			ReadOnlyCollection<RepositoryModelHasEntities> entities = RepositoryModelHasEntities.GetLinksToEntities(element);
			// Because of the Count test, an empty Entities collection leaves no <entities> tag,
			// which reads back as a model with no entities.
			if (!serializationContext.Result.Failed && entities.Count > 0)
			{
				writer.WriteStartElement("entities");
				Type classToCheck = typeof(RepositoryModelHasEntities);
				foreach (RepositoryModelHasEntities elem in entities)
				{
					// A failure stops the loop, but the wrapper's end tag below is still written.
					if (serializationContext.Result.Failed)
						break;

					// A link of exactly RepositoryModelHasEntities uses the short form. A link of
					// a derived class is written in full by its own serializer, and on read it is
					// attached after an ExpectingShortFormRelationship message.
					if (elem.GetType() != classToCheck)
					{
						// write non shortForm relationship
						DomainClassXmlSerializer elemEntitySerializer =
							serializationContext.Directory.GetSerializer(elem.GetDomainClass().Id);
						Debug.Assert(elemEntitySerializer != null, "Cannot find serializer for " + elem.GetDomainClass().Name + "!");
						elemEntitySerializer.Write(serializationContext, elem, writer);
					}
					else
					{
						// write relationship's linked element using it's own
						// serializer. The relationship will be inferred upon
						// read
						ModelElement linkedElement = elem.Type;
						// The linked element comes from the link's Type role and is written by the
						// serializer for its actual class, so a derived entity keeps its own tag.
						DomainClassXmlSerializer linkedElemEntitySerializer =
							serializationContext.Directory.GetSerializer(linkedElement.GetDomainClass().Id);
						Debug.Assert(linkedElemEntitySerializer != null, "Cannot find serializer for " + linkedElement.GetDomainClass().Name + "!");
						linkedElemEntitySerializer.Write(serializationContext, linkedElement, writer);
					}
				}
				writer.WriteEndElement();
			}
			//
			// businessComponents
			//
			ReadOnlyCollection<RepositoryModelHasBusinessComponents> businessComponents = RepositoryModelHasBusinessComponents.GetLinksToBusinessComponents(element);
			// Mirrors the entities block: the <businessComponents> wrapper is written only when at
			// least one link exists and no failure has been recorded.
			if (!serializationContext.Result.Failed && businessComponents.Count > 0)
			{
				writer.WriteStartElement("businessComponents");
				Type classToCheck = typeof(RepositoryModelHasBusinessComponents);
				foreach (RepositoryModelHasBusinessComponents elem in businessComponents)
				{
					if (serializationContext.Result.Failed)
						break;

					// A link of exactly RepositoryModelHasBusinessComponents uses the short form.
					// Any derived link class is written in full by its own serializer.
					if (elem.GetType() != classToCheck)
					{
						// write non shortForm relationship
						DomainClassXmlSerializer elemBusinessComponentSerializer =
							serializationContext.Directory.GetSerializer(elem.GetDomainClass().Id);
						Debug.Assert(elemBusinessComponentSerializer != null, "Cannot find serializer for " + elem.GetDomainClass().Name + "!");
						elemBusinessComponentSerializer.Write(serializationContext, elem, writer);
					}
					else
					{
						// write relationship's linked element using it's own
						// serializer. The relationship will be inferred upon
						// read
						ModelElement linkedElement = elem.BusinessComponent;
						// The linked element comes from the link's BusinessComponent role. The
						// serializer for its actual class writes it, and the reader later infers
						// the link from the element's position.
						DomainClassXmlSerializer linkedElemBusinessComponentSerializer =
							serializationContext.Directory.GetSerializer(linkedElement.GetDomainClass().Id);
						Debug.Assert(linkedElemBusinessComponentSerializer != null, "Cannot find serializer for " + linkedElement.GetDomainClass().Name + "!");
						linkedElemBusinessComponentSerializer.Write(serializationContext, linkedElement, writer);
					}
				}
				writer.WriteEndElement();
			}
		}

		#endregion RootedXmlSerializer specific implementation

		#region IQualifiedNameProvider specific implementation

		/// <summary>
		/// Derived classes used in XPath expressions
		/// </summary>
		/// <param name="directory">A directory of DomainClassXmlSerializers</param>
		/// <param name="element">
		/// For hierarchical model roots, elements should return an empty string
		/// </param>
		public override string CalculateQualifiedName(
			DomainXmlSerializerDirectory directory,
			ModelElement element)
		{
			// Both the directory and the element must be non-null, because the directory supplies
			// the serializers of embedding elements.
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");

			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			RepositoryModel repositoryModel = element as RepositoryModel;
			Debug.Assert(repositoryModel != null, "Expecting an instance of RepositoryModel!");

			// For a Name of "Repo": with no embedding element the result is "/Repo". With a prefix
			// "Root" that IsFullyQualified rejects, it is "/Root/Repo". A prefix it accepts is
			// joined as prefix, slash, name, with no extra leading slash.
			string elementName = repositoryModel.Name;
			string prefix = null;

			// The prefix is obtained recursively from the embedding element's serializer, so the
			// path gains one segment for each level of embedding.
			ModelElement embedding = DomainClassInfo.FindEmbeddingElement(repositoryModel);
			if (embedding != null)
			{
				DomainClassXmlSerializer embeddingSerializer =
					directory.GetSerializer(embedding.GetDomainClass().Id);
				Debug.Assert(embeddingSerializer != null, "Cannot find serializer for " + embedding.GetDomainClass().Name + "!");
				prefix = embeddingSerializer.CalculateQualifiedName(directory, embedding);
			}

			// An empty prefix from the embedding serializer is treated the same as having no
			// embedding element.
			if (string.IsNullOrEmpty(prefix))
			{
				return string.Format(CultureInfo.CurrentCulture, "/{0}", elementName);
			}
			else if (SimpleMonikerResolver.IsFullyQualified(prefix))
			{
				return string.Format(CultureInfo.CurrentCulture, "{0}/{1}", prefix, elementName);
			}
			else
			{
				return string.Format(CultureInfo.CurrentCulture, "/{0}/{1}", prefix, elementName);
			}
		}
		#endregion IQualifiedNameProvider specific implementation

		#region IMonikerQualifierProvider specific implementation

		/// <summary>
		/// Return a string value identifying the qualifier for monikers
		/// generated for this element, or string.Empty if no qualifiers
		/// should be used. For example, when generating namespace-qualified
		/// XPath expressions, the qualifer should be the namespace prefix
		/// </summary>
		/// <param name="directory">A directory of DomainClassXmlSerializers</param>
		/// <param name="element">The monikerized ModelElement</param>
		/// <returns>The embedding element's qualifier, or string.Empty if there is no embedding element</returns>
		public override string GetMonikerQualifier(
			DomainXmlSerializerDirectory directory,
			ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");

			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			RepositoryModel repositoryModel = element as RepositoryModel;
			Debug.Assert(repositoryModel != null, "Expecting an instance of RepositoryModel!");

			// The qualifier is passed up the embedding chain through recursion, and the result is
			// string.Empty when there is no embedding element.
			ModelElement embedding = DomainClassInfo.FindEmbeddingElement(repositoryModel);
			if (embedding != null)
			{
				DomainClassXmlSerializer embeddingSerializer = directory.GetSerializer(embedding.GetDomainClass().Id);
				Debug.Assert(embeddingSerializer != null, "Cannot find serializer for " + embedding.GetDomainClass().Name + "!");
				return embeddingSerializer.GetMonikerQualifier(directory, embedding);
			}

			// Always use straight xpath expressions, no moniker qualifier
			return string.Empty;
		}
		#endregion IMonikerQualifierProvider specific implementation

		#region RootedXmlSerializer specific implementation

		/// <summary>
		/// Called to read a model tree from the provided file. This also
		/// validates the file against the schema, which guarantees that
		/// the version is correct because the correct version schema is
		/// used.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element.</param>
		/// <param name="reader">XmlReader to read state from.</param>
		/// <param name="schemaResolver">Callback for resolving schema locations.</param>
		public override void ReadRootElement(
			SerializationContext serializationContext,
			ModelElement element,
			XmlReader reader,
			ISchemaResolver schemaResolver)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");

			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			// The version is checked on the root tag before anything is read. If a failure has
			// been recorded by then, nothing is read.
			CheckVersion(serializationContext, reader);
			if (!serializationContext.Result.Failed)
			{
				// Validation happens only with a resolver and a non-empty namespace on the root
				// tag. Otherwise the plain reader is used below.
				if (schemaResolver != null)
				{
					string currentNamespace = reader.NamespaceURI;
					if (!string.IsNullOrEmpty(currentNamespace))
					{
						// The object model schema store shouldn't be ambiguous, but it is
						// given back as an IList for support in the schema resolver. If
						// we get back multiple schemas, the first one is used.
						IList<string> schemaLocation = schemaResolver.ResolveSchema(currentNamespace);
						// Only the first resolved location is used. An empty or null list is
						// handled as no schema.
						if (schemaLocation != null && schemaLocation.Count > 0)
						{
							if (schemaLocation.Count > 1)
							{
								// An ambiguous result is reported, and reading continues with the
								// first location.
								SculptureSerializationBehaviorSerializationMessages.AmbiguousSchema(serializationContext, reader, currentNamespace, schemaLocation[0]);
							}
							// The schema set shares the reader's name table, so names from the
							// document and the schema are stored in the same table.
							XmlSchemaSet schemaSet = new XmlSchemaSet(reader.NameTable);
							schemaSet.Add(currentNamespace, schemaLocation[0]);
							XmlReaderSettings settings = new XmlReaderSettings();
							// Auto conformance lets the wrapping reader start from a reader that
							// is already positioned on the root element rather than at the start
							// of the document.
							settings.ConformanceLevel = ConformanceLevel.Auto;
							settings.ValidationType = ValidationType.Schema;
							settings.Schemas = schemaSet;

							SculptureSerializationBehaviorSchemaValidationCallback callback =
								new SculptureSerializationBehaviorSchemaValidationCallback(serializationContext);
							// Because a ValidationEventHandler is attached, schema problems are
							// passed to the context's messages instead of being thrown as
							// exceptions.
							settings.ValidationEventHandler += callback.Handler;

							using (XmlReader validatingReader = XmlReader.Create(reader, settings))
							{
								// The callback's reader can be set only after the validating
								// reader exists, and the handler uses it to report the position of
								// each error.
								callback.Reader = validatingReader;
								// Read consumes the validating reader, so every node it reads is
								// checked against the schema.
								Read(serializationContext, element, validatingReader);
							}
							// Returns here so that the unvalidated Read below does not read the
							// same content a second time.
							return;
						}
						else
						{
							// When no schema is found, the problem is reported and reading falls
							// through to the plain reader below.
							SculptureSerializationBehaviorSerializationMessages.NoSchema(serializationContext, reader, currentNamespace);
						}
					}
				}

				// Reached when there is no resolver, no namespace, or no schema location.
				Read(serializationContext, element, reader);
			}
		}

		/// <summary>
		/// Connects XmlReaderSettings.ValidationEventHandler to the serialization messages. It
		/// holds the context and, once set, the validating reader used for error positions.
		/// </summary>
		private sealed class SculptureSerializationBehaviorSchemaValidationCallback
		{
			internal SculptureSerializationBehaviorSchemaValidationCallback(SerializationContext serializationContext)
			{
				Debug.Assert(serializationContext != null);
				this.serializationContext = serializationContext;
			}

			/// <summary>
			/// Write-only, and set after construction, because the validating reader is created
			/// from settings that already contain the handler.
			/// </summary>
			internal XmlReader Reader { [DebuggerStepThrough] set { reader = value; } }

			/// <summary>
			/// Each validation event becomes a SchemaValidationError message carrying its text.
			/// Before Reader is set, the message receives a null reader.
			/// </summary>
			internal void Handler(object sender, ValidationEventArgs e)
			{
				Debug.Assert(serializationContext != null);
				if (serializationContext != null)
					SculptureSerializationBehaviorSerializationMessages.SchemaValidationError(
						serializationContext,
						reader,
						e.Message);
			}

			private SerializationContext serializationContext;
			private XmlReader reader;
		}

		/// <summary>
		/// Called to verify version of the file being loaded.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read state from.</param>
		private static void CheckVersion(SerializationContext serializationContext, XmlReader reader)
		{
			// The one version this serializer accepts. WriteRootElement writes the same value.
			Version schemaVersion = new Version("1.0.0.0");
			string version = reader.GetAttribute("dslVersion");
			// A file without a dslVersion attribute passes the check.
			if (version != null)
			{
				try
				{
					Version readVersion = new Version(version);
					if (readVersion != schemaVersion)
					{
						SculptureSerializationBehaviorSerializationMessages.VersionMismatch(serializationContext, reader, schemaVersion, readVersion);
						return;
					}
				}
				catch (ArgumentException)
				{
					// Version(string) throws ArgumentException for one part or more than four
					// parts, such as "1", FormatException for non-numeric parts, and
					// OverflowException for parts beyond Int32. All three are reported in the same
					// way.
					SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(Version), version);
				}
				catch (FormatException)
				{
					SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(Version), version);
				}
				catch (OverflowException)
				{
					SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(Version), version);
				}
			}
			return;
		}

		/// <summary>
		/// Called to write a model tree out to the provided file. This also
		/// writes out the xmlns and version declaration for the schema.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element.</param>
		/// <param name="writer">Writer to write state to.</param>
		public override void WriteRootElement(
			SerializationContext serializationContext,
			ModelElement element,
			XmlWriter writer)
		{
			// All three arguments must be non-null. The settings passed to Write are built here,
			// so callers do not supply them.
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");

			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			Debug.Assert(writer != null);
			if (writer == null) throw new ArgumentNullException("writer");

			RootElementSettings settings = new RootElementSettings();
			settings.SchemaTargetNamespace = "http://schemas.microsoft.com/dsltools/Sculpture";
			settings.Version = new Version("1.0.0.0");

			// Write emits the root tag with this namespace and a dslVersion attribute, followed by
			// the properties and child collections.
			Write(serializationContext, element, writer, settings);
		}
		#endregion RootedXmlSerializer specific implementation
	}
}
