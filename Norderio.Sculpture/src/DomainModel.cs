/*
 * Reads and writes two diagram connector link shapes, EntityDataContractTranslatorConnector and
 * EntityServiceDependencyConnector, as XML elements for the Visual Studio modeling framework, with
 * warning 1591 on missing XML doc comments switched off around them. Both serializers follow the
 * same path. TryCreateInstance picks a serializer by element tag, either this class or a
 * non-abstract descendant found through a lazily built tag table, and CreateInstance makes an
 * empty connector that Read fills from attributes and then child elements. Write emits the tag, an
 * optional dslVersion attribute, attributes and child elements in that order. Neither connector
 * can be referenced by moniker, and qualified names come from the embedding container's
 * serializer.
 */
#pragma warning disable 1591

#region Domain-specific code
namespace Norderio.Sculpture
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Diagnostics;
	using System.Xml;
	using DslModeling = global::Microsoft.VisualStudio.Modeling;
	using DslDiagrams = global::Microsoft.VisualStudio.Modeling.Diagrams;

	/// <summary>
	/// Serializer for EntityDataContractTranslatorConnector.
	/// </summary>
	public class EntityDataContractTranslatorConnectorSerializer : DslDiagrams::BinaryLinkShapeSerializer
	{
		/// <summary>
		/// Maps an XML tag to a non-abstract descendant domain class. It stays null until
		/// TryCreateInstance first meets a tag other than XmlTagName, and is then built once and
		/// reused for the life of this serializer instance.
		/// </summary>
		private Dictionary<string, DslModeling::DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps a moniker tag to a descendant domain class. It is built on the first call to
		/// TryCreateMonikerInstance and then cached in the same way as derivedClasses.
		/// </summary>
		private Dictionary<string, DslModeling::DomainClassInfo> derivedClassMonikers;

		public EntityDataContractTranslatorConnectorSerializer()
		{
		}

		/// <summary>
		/// Element name read and written for this connector. Matching in TryCreateInstance is
		/// case-sensitive, so &lt;entityDataContractTranslatorConnector&gt; matches but
		/// &lt;EntityDataContractTranslatorConnector&gt; goes to the descendant lookup instead.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "entityDataContractTranslatorConnector"; }
		}

		/// <summary>
		/// Empty, so this class adds no entry to any moniker lookup table built from its
		/// descendants' serializers.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// Empty because this connector is not written as a moniker reference; WriteMoniker only
		/// reports an error.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// Expects the reader on this connector's start tag and leaves it past the matching end
		/// tag, so the caller can carry on with the next sibling. Null arguments throw
		/// ArgumentNullException after a debug assert.
		/// </summary>
		public override void Read(DslModeling::SerializationContext serializationContext, DslModeling::ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");

			// Attributes first.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Then the child elements.
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				// Only runs for a non-empty element whose attributes were read without failure;
				// SkipToFirstChild moves into the content so the loop starts on a child.
				DslModeling::SerializationUtilities.SkipToFirstChild(reader);
				// Each pass lets the base class consume the child elements it knows. The loop ends
				// at a non-element node such as the end tag, at EOF, or once the context records a
				// failure.
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					base.ReadElements(serializationContext, element, reader);
					// If the reader still sits on an element after ReadElements, the base class
					// did not recognise it. Checking Failed first keeps an earlier error from
					// being followed by a second message.
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						// Anything left over is not recognised.
						SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						// Skipping the unrecognised element lets the next pass try its following
						// sibling instead of meeting the same node again.
						DslModeling::SerializationUtilities.Skip(reader);
					}
				}
			}

			// Move past the end of this element.
			DslModeling::SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Returns a new connector when the reader is on this class's tag or on a registered
		/// descendant's tag. It returns null in every other case, including a failed context, EOF,
		/// or a reader that is not on an element.
		/// </summary>
		public override DslModeling::ModelElement TryCreateInstance(DslModeling::SerializationContext serializationContext, XmlReader reader, DslModeling::Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null)
				throw new ArgumentNullException("partition");

			DslModeling::ModelElement result = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// An exact tag match creates this class. Any other name, such as a descendant's
				// tag, falls through to the descendant table.
				if (string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					result = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built only on the first miss, from the partition's domain data
					// directory.
					if (this.derivedClasses == null)
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(this.derivedClasses != null);

					DslModeling::DomainClassInfo derivedClass = null;
					// An unknown tag leaves result null, which tells the caller that this
					// serializer does not handle the element.
					if (this.derivedClasses.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						// The descendant's own serializer creates the instance, so the derived
						// connector type is built rather than this one. The cast expects that
						// serializer to derive from this class.
						EntityDataContractTranslatorConnectorSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as EntityDataContractTranslatorConnectorSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						result = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Creates the connector in the given partition with no property values; Read sets them
		/// afterwards from the XML.
		/// </summary>
		protected override DslModeling::ModelElement CreateInstance(DslModeling::SerializationContext serializationContext, XmlReader reader, DslModeling::Partition partition)
		{
			return new EntityDataContractTranslatorConnector(partition, new DslModeling::PropertyAssignment[0]);
		}

		/// <summary>
		/// Registers every non-abstract descendant that has a serializer with a non-empty tag. Tags
		/// must be unique: a repeated tag trips the assert, and Dictionary.Add then throws
		/// ArgumentException.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(DslModeling::SerializationContext serializationContext, DslModeling::DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClasses == null);
			this.derivedClasses = new Dictionary<string, DslModeling::DomainClassInfo>(StringComparer.CurrentCulture);

			DslModeling::DomainClassInfo thisClass = domainDataDirectory.GetDomainClass(EntityDataContractTranslatorConnector.DomainClassId);
			Debug.Assert(thisClass != null, "Cannot find DomainClassInfo for ModelRoot!");

			ReadOnlyCollection<DslModeling::DomainClassInfo> descendents = thisClass.AllDescendants;
			if (descendents != null)
			{
				foreach (DslModeling::DomainClassInfo descendent in descendents)
				{
					Type descendentType = descendent.ImplementationClass;
					// Abstract descendants are left out because no instance of them can be created
					// from a tag.
					if (!descendentType.IsAbstract)
					{
						DslModeling::DomainClassXmlSerializer descendentSerializer = serializationContext.Directory.GetSerializer(descendent.Id);
						if (descendentSerializer != null)
						{
							string descendentXmlTagName = descendentSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(descendentXmlTagName))
							{
								Debug.Assert(!this.derivedClasses.ContainsKey(descendentXmlTagName));
								this.derivedClasses.Add(descendentXmlTagName, descendent);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Works like TryCreateInstance, but for moniker references. MonikerTagName is empty, so an
		/// ordinary element name does not match it and the lookup goes to the descendant table.
		/// This class's own CreateMonikerInstance would throw NotSupportedException.
		/// </summary>
		public override DslModeling::Moniker TryCreateMonikerInstance(DslModeling::SerializationContext serializationContext, XmlReader reader, DslModeling::ModelElement sourceRolePlayer, Guid relDomainClassId, DslModeling::Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null)
				throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(partition != null);
			if (partition == null)
				throw new ArgumentNullException("partition");

			DslModeling::Moniker result = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				if (string.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					result = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (this.derivedClassMonikers == null)
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(this.derivedClassMonikers != null);

					DslModeling::DomainClassInfo derivedClass = null;
					// With no descendant registered under that moniker tag, null is returned.
					if (this.derivedClassMonikers.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						EntityDataContractTranslatorConnectorSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as EntityDataContractTranslatorConnectorSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						result = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Monikers are not supported for this connector, so any direct call throws.
		/// </summary>
		protected override DslModeling::Moniker CreateMonikerInstance(DslModeling::SerializationContext serializationContext, XmlReader reader, DslModeling::ModelElement sourceRolePlayer, Guid relDomainClassId, DslModeling::Partition partition)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Unlike the element table, this one does not filter out abstract descendants. Entries
		/// come from any descendant whose serializer has a non-empty moniker tag, and a repeated
		/// tag makes Dictionary.Add throw.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(DslModeling::SerializationContext serializationContext, DslModeling::DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClassMonikers == null);
			this.derivedClassMonikers = new Dictionary<string, DslModeling::DomainClassInfo>(StringComparer.CurrentCulture);

			DslModeling::DomainClassInfo thisClass = domainDataDirectory.GetDomainClass(EntityDataContractTranslatorConnector.DomainClassId);
			Debug.Assert(thisClass != null, "Cannot find DomainClassInfo for ModelRoot!");

			ReadOnlyCollection<DslModeling::DomainClassInfo> descendents = thisClass.AllDescendants;
			if (descendents != null)
			{
				foreach (DslModeling::DomainClassInfo descendent in descendents)
				{
					DslModeling::DomainClassXmlSerializer descendentSerializer = serializationContext.Directory.GetSerializer(descendent.Id);
					if (descendentSerializer != null)
					{
						string descendentMonikerTagName = descendentSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(descendentMonikerTagName))
						{
							Debug.Assert(!this.derivedClassMonikers.ContainsKey(descendentMonikerTagName));
							this.derivedClassMonikers.Add(descendentMonikerTagName, descendent);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes nothing to the writer. It only records, through the serialization messages, that
		/// this connector cannot be written as a moniker.
		/// </summary>
		public override void WriteMoniker(DslModeling::SerializationContext serializationContext, DslModeling::ModelElement element, XmlWriter writer, DslModeling::ModelElement sourceRolePlayer, DslModeling::DomainRelationshipXmlSerializer relSerializer)
		{
			SculptureSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "EntityDataContractTranslatorConnector");
		}

		/// <summary>
		/// Writes one element in a fixed order: start tag, optional dslVersion, property
		/// attributes, then child elements. The attributes must come before WriteElements because
		/// XmlWriter cannot add attributes once child content has started.
		/// </summary>
		public override void Write(DslModeling::SerializationContext serializationContext, DslModeling::ModelElement element, XmlWriter writer, DslModeling::RootElementSettings rootElementSettings)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null)
				throw new ArgumentNullException("writer");

			// When the root settings carry a target namespace, the tag is written in that
			// namespace; otherwise it gets no explicit namespace.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(this.XmlTagName);

			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			// Child elements are skipped once attribute writing has failed. The end tag is still
			// written, so the start and end tags stay balanced.
			if (!serializationContext.Result.Failed)
			{
				base.WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}

		/// <summary>
		/// The connector's qualified name is its embedding container's. The container's serializer
		/// is asked in turn and may walk further up the embedding chain, while a connector with no
		/// embedding parent gets an empty string.
		/// </summary>
		public override string CalculateQualifiedName(DslModeling::DomainXmlSerializerDirectory directory, DslModeling::ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			EntityDataContractTranslatorConnector instance = element as EntityDataContractTranslatorConnector;
			Debug.Assert(instance != null, "Expecting an instance of EntityDataContractTranslatorConnector!");

			DslModeling::ModelElement container = DslModeling::DomainClassInfo.FindEmbeddingElement(instance);
			if (container == null)
				return string.Empty;

			DslModeling::DomainClassXmlSerializer containerSerializer = directory.GetSerializer(container.GetDomainClass().Id);
			Debug.Assert(containerSerializer != null, "Cannot find serializer for " + container.GetDomainClass().Name + "!");
			return containerSerializer.CalculateQualifiedName(directory, container);
		}

		/// <summary>
		/// Follows the same path as CalculateQualifiedName. It returns the container's moniker
		/// qualifier, or an empty string when nothing embeds the connector.
		/// </summary>
		public override string GetMonikerQualifier(DslModeling::DomainXmlSerializerDirectory directory, DslModeling::ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			EntityDataContractTranslatorConnector instance = element as EntityDataContractTranslatorConnector;
			Debug.Assert(instance != null, "Expecting an instance of EntityDataContractTranslatorConnector!");

			DslModeling::ModelElement container = DslModeling::DomainClassInfo.FindEmbeddingElement(instance);
			if (container == null)
				return string.Empty;

			DslModeling::DomainClassXmlSerializer containerSerializer = directory.GetSerializer(container.GetDomainClass().Id);
			Debug.Assert(containerSerializer != null, "Cannot find serializer for " + container.GetDomainClass().Name + "!");
			return containerSerializer.GetMonikerQualifier(directory, container);
		}
	}

	/// <summary>
	/// Serializer for EntityServiceDependencyConnector.
	/// </summary>
	public class EntityServiceDependencyConnectorSerializer : DslDiagrams::BinaryLinkShapeSerializer
	{
		/// <summary>
		/// Tag-to-descendant table for the service dependency connector, created on the first
		/// unmatched tag and kept for later reads.
		/// </summary>
		private Dictionary<string, DslModeling::DomainClassInfo> derivedClasses;
		/// <summary>
		/// Moniker-tag-to-descendant table, filled the first time TryCreateMonikerInstance needs
		/// it.
		/// </summary>
		private Dictionary<string, DslModeling::DomainClassInfo> derivedClassMonikers;

		public EntityServiceDependencyConnectorSerializer()
		{
		}

		/// <summary>
		/// Case-sensitive element name, so only the exact spelling entityServiceDependencyConnector
		/// selects this class directly.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "entityServiceDependencyConnector"; }
		}

		/// <summary>
		/// No moniker tag, so this connector never adds an entry to a moniker lookup.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}

		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// Reading leaves the reader after this element's end tag, whether or not its children were
		/// understood. An empty element reads attributes only.
		/// </summary>
		public override void Read(DslModeling::SerializationContext serializationContext, DslModeling::ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");

			// Attributes first.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Then the child elements.
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				// Enters the element's content only when the attributes were read cleanly and the
				// element has children.
				DslModeling::SerializationUtilities.SkipToFirstChild(reader);
				// Repeats until the base class stops at something other than an element, such as
				// the closing tag, or a failure is recorded.
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					base.ReadElements(serializationContext, element, reader);
					// An element still under the reader after ReadElements is unknown to the base
					// class and is reported once.
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						// Anything left over is not recognised.
						SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						// Moving past the reported element keeps the loop going forward instead of
						// stopping on it.
						DslModeling::SerializationUtilities.Skip(reader);
					}
				}
			}

			// Move past the end of this element.
			DslModeling::SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Chooses between this class and a registered descendant by the current tag, returning
		/// null when neither applies or the reader is not positioned on an element.
		/// </summary>
		public override DslModeling::ModelElement TryCreateInstance(DslModeling::SerializationContext serializationContext, XmlReader reader, DslModeling::Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null)
				throw new ArgumentNullException("partition");

			DslModeling::ModelElement result = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// A tag equal to entityServiceDependencyConnector builds this class; anything else
				// is looked up among the descendants.
				if (string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					result = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The lookup is created lazily, so a document that only uses this class's own
					// tag never builds it.
					if (this.derivedClasses == null)
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(this.derivedClasses != null);

					DslModeling::DomainClassInfo derivedClass = null;
					// A miss, or a null entry, leaves the result null for the caller to try
					// another serializer.
					if (this.derivedClasses.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						// The descendant serializer found by the class id creates its own
						// connector type.
						EntityServiceDependencyConnectorSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as EntityServiceDependencyConnectorSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						result = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Makes a connector with no assigned properties, ready for Read to fill from attributes
		/// and children.
		/// </summary>
		protected override DslModeling::ModelElement CreateInstance(DslModeling::SerializationContext serializationContext, XmlReader reader, DslModeling::Partition partition)
		{
			return new EntityServiceDependencyConnector(partition, new DslModeling::PropertyAssignment[0]);
		}

		/// <summary>
		/// Collects tags of creatable descendants only. Each tag must be unique, or Dictionary.Add
		/// throws ArgumentException.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(DslModeling::SerializationContext serializationContext, DslModeling::DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClasses == null);
			this.derivedClasses = new Dictionary<string, DslModeling::DomainClassInfo>(StringComparer.CurrentCulture);

			DslModeling::DomainClassInfo thisClass = domainDataDirectory.GetDomainClass(EntityServiceDependencyConnector.DomainClassId);
			Debug.Assert(thisClass != null, "Cannot find DomainClassInfo for ModelRoot!");

			ReadOnlyCollection<DslModeling::DomainClassInfo> descendents = thisClass.AllDescendants;
			if (descendents != null)
			{
				foreach (DslModeling::DomainClassInfo descendent in descendents)
				{
					Type descendentType = descendent.ImplementationClass;
					// Abstract descendant types are not registered, since no element can be
					// created for them.
					if (!descendentType.IsAbstract)
					{
						DslModeling::DomainClassXmlSerializer descendentSerializer = serializationContext.Directory.GetSerializer(descendent.Id);
						if (descendentSerializer != null)
						{
							string descendentXmlTagName = descendentSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(descendentXmlTagName))
							{
								Debug.Assert(!this.derivedClasses.ContainsKey(descendentXmlTagName));
								this.derivedClasses.Add(descendentXmlTagName, descendent);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Moniker counterpart of TryCreateInstance. With an empty MonikerTagName, a normal element
		/// name is resolved only through the descendant moniker table.
		/// </summary>
		public override DslModeling::Moniker TryCreateMonikerInstance(DslModeling::SerializationContext serializationContext, XmlReader reader, DslModeling::ModelElement sourceRolePlayer, Guid relDomainClassId, DslModeling::Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null)
				throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(partition != null);
			if (partition == null)
				throw new ArgumentNullException("partition");

			DslModeling::Moniker result = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// Only an element name equal to the empty moniker tag would reach this class's own
				// CreateMonikerInstance, which throws.
				if (string.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					result = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (this.derivedClassMonikers == null)
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(this.derivedClassMonikers != null);

					DslModeling::DomainClassInfo derivedClass = null;
					// A moniker tag that no descendant declares gives a null result.
					if (this.derivedClassMonikers.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						EntityServiceDependencyConnectorSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as EntityServiceDependencyConnectorSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						result = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// This connector has no moniker form, so creating one throws NotSupportedException.
		/// </summary>
		protected override DslModeling::Moniker CreateMonikerInstance(DslModeling::SerializationContext serializationContext, XmlReader reader, DslModeling::ModelElement sourceRolePlayer, Guid relDomainClassId, DslModeling::Partition partition)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Registers any descendant serializer with a non-empty moniker tag, abstract or not;
		/// duplicate tags make Dictionary.Add throw.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(DslModeling::SerializationContext serializationContext, DslModeling::DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClassMonikers == null);
			this.derivedClassMonikers = new Dictionary<string, DslModeling::DomainClassInfo>(StringComparer.CurrentCulture);

			DslModeling::DomainClassInfo thisClass = domainDataDirectory.GetDomainClass(EntityServiceDependencyConnector.DomainClassId);
			Debug.Assert(thisClass != null, "Cannot find DomainClassInfo for ModelRoot!");

			ReadOnlyCollection<DslModeling::DomainClassInfo> descendents = thisClass.AllDescendants;
			if (descendents != null)
			{
				foreach (DslModeling::DomainClassInfo descendent in descendents)
				{
					DslModeling::DomainClassXmlSerializer descendentSerializer = serializationContext.Directory.GetSerializer(descendent.Id);
					if (descendentSerializer != null)
					{
						string descendentMonikerTagName = descendentSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(descendentMonikerTagName))
						{
							Debug.Assert(!this.derivedClassMonikers.ContainsKey(descendentMonikerTagName));
							this.derivedClassMonikers.Add(descendentMonikerTagName, descendent);
						}
					}
				}
			}
		}

		/// <summary>
		/// Only reports through the serialization messages that this connector cannot be
		/// monikerized; the writer is left as it was.
		/// </summary>
		public override void WriteMoniker(DslModeling::SerializationContext serializationContext, DslModeling::ModelElement element, XmlWriter writer, DslModeling::ModelElement sourceRolePlayer, DslModeling::DomainRelationshipXmlSerializer relSerializer)
		{
			SculptureSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "EntityServiceDependencyConnector");
		}

		/// <summary>
		/// Output order matters here as well: the start tag and all attributes are written before
		/// any child element, and the end tag closes the element even after a failure.
		/// </summary>
		public override void Write(DslModeling::SerializationContext serializationContext, DslModeling::ModelElement element, XmlWriter writer, DslModeling::RootElementSettings rootElementSettings)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null)
				throw new ArgumentNullException("writer");

			// The target namespace is applied only when the root settings supply a non-empty one.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(this.XmlTagName);

			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			// A failure while writing attributes skips the children but still reaches
			// WriteEndElement.
			if (!serializationContext.Result.Failed)
			{
				base.WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}

		/// <summary>
		/// Delegates to the serializer of whatever element embeds this connector; with no embedding
		/// element, the name is empty.
		/// </summary>
		public override string CalculateQualifiedName(DslModeling::DomainXmlSerializerDirectory directory, DslModeling::ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			EntityServiceDependencyConnector instance = element as EntityServiceDependencyConnector;
			Debug.Assert(instance != null, "Expecting an instance of EntityServiceDependencyConnector!");

			DslModeling::ModelElement container = DslModeling::DomainClassInfo.FindEmbeddingElement(instance);
			if (container == null)
				return string.Empty;

			DslModeling::DomainClassXmlSerializer containerSerializer = directory.GetSerializer(container.GetDomainClass().Id);
			Debug.Assert(containerSerializer != null, "Cannot find serializer for " + container.GetDomainClass().Name + "!");
			return containerSerializer.CalculateQualifiedName(directory, container);
		}

		/// <summary>
		/// Returns the embedding container's moniker qualifier, found through the container's own
		/// serializer, or an empty string when the connector is not embedded.
		/// </summary>
		public override string GetMonikerQualifier(DslModeling::DomainXmlSerializerDirectory directory, DslModeling::ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			EntityServiceDependencyConnector instance = element as EntityServiceDependencyConnector;
			Debug.Assert(instance != null, "Expecting an instance of EntityServiceDependencyConnector!");

			DslModeling::ModelElement container = DslModeling::DomainClassInfo.FindEmbeddingElement(instance);
			if (container == null)
				return string.Empty;

			DslModeling::DomainClassXmlSerializer containerSerializer = directory.GetSerializer(container.GetDomainClass().Id);
			Debug.Assert(containerSerializer != null, "Cannot find serializer for " + container.GetDomainClass().Name + "!");
			return containerSerializer.GetMonikerQualifier(directory, container);
		}
	}
}
#endregion
#pragma warning restore 1591
