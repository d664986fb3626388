/*
 * Reads and writes AssociationConnector link shapes as XML under the associationConnector tag,
 * with warning 1591 on missing XML doc comments turned off for the file. Loading runs
 * TryCreateInstance first. It matches the current tag to this class, or through a lazily built tag
 * table to a concrete descendant's serializer. CreateInstance then builds the element, and Read
 * loads its attribute properties and child elements, skipping unknown ones. The connector has no
 * moniker of its own: its moniker tag and attribute are empty, CreateMonikerInstance throws and
 * WriteMoniker only records a message. Its qualified name and moniker qualifier come from the
 * element that embeds it.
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
	/// Serializer for AssociationConnector.
	/// </summary>
	public class AssociationConnectorSerializer : DslDiagrams::BinaryLinkShapeSerializer
	{
		/// <summary>
		/// Maps the XML tag names of non-abstract descendant classes to their domain class info. It
		/// stays null until a tag other than this class's own is met, is built once by
		/// ConstructDerivedClassesLookupTable, and is then reused for this serializer instance.
		/// </summary>
		private Dictionary<string, DslModeling::DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps descendants' moniker tag names to their domain class info in the same lazy way,
		/// filled by ConstructDerivedClassMonikersLookupTable.
		/// </summary>
		private Dictionary<string, DslModeling::DomainClassInfo> derivedClassMonikers;

		public AssociationConnectorSerializer()
		{
		}

		/// <summary>
		/// Write emits this tag, and TryCreateInstance compares it with the reader's local name.
		/// Descendant serializers override it, and their value is the key under which they appear
		/// in the derived-class table.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "associationConnector"; }
		}

		/// <summary>
		/// Empty, and the moniker lookup tables skip empty tag names, so no moniker tag ever leads
		/// to this class.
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
		/// Expects the reader on the connector's start tag and leaves it past the matching end tag.
		/// Attribute properties are read first. Child elements are read only if that succeeded and
		/// the element is not self-closing.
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

			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				// Moves to the first child. The loop below runs only while the reader sits on an
				// element and no error has been recorded.
				DslModeling::SerializationUtilities.SkipToFirstChild(reader);
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					// The base call consumes the child elements it knows. If the reader is still
					// on an element afterwards, that element was not recognised, so it is reported
					// and skipped, and the loop goes on to the next child instead of stopping.
					base.ReadElements(serializationContext, element, reader);
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						DslModeling::SerializationUtilities.Skip(reader);
					}
				}
			}

			// Steps past the end tag, or past the whole element when it is self-closing, so the
			// caller resumes at the next sibling.
			DslModeling::SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Returns a new connector when the current tag is this class's own. Returns an instance
		/// made by a descendant's serializer when the tag belongs to a concrete descendant.
		/// Otherwise, including when reading has already failed or the reader is not on an element,
		/// it returns null. The element is only created here; a later Read call loads its
		/// properties.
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
				// Tags are compared with the current culture, the same comparer the descendant
				// table is built with.
				if (string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					result = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built only when first needed, so a file holding only this
					// class's own tag never walks the descendants.
					if (this.derivedClasses == null)
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(this.derivedClasses != null);

					DslModeling::DomainClassInfo derivedClass = null;
					if (this.derivedClasses.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						// A descendant's serializer must derive from this serializer. Otherwise
						// the cast yields null, which the assertion flags in debug builds.
						AssociationConnectorSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as AssociationConnectorSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						result = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return result;
		}

		protected override DslModeling::ModelElement CreateInstance(DslModeling::SerializationContext serializationContext, XmlReader reader, DslModeling::Partition partition)
		{
			// Creates the connector with no property assignments; this serializer reads no Id
			// attribute, so the element's identity is not taken from the file.
			return new AssociationConnector(partition, new DslModeling::PropertyAssignment[0]);
		}

		/// <summary>
		/// Collects each non-abstract descendant of AssociationConnector whose serializer has a
		/// non-empty XML tag; abstract classes are left out because no instance of them is created.
		/// Duplicate tags are asserted against in debug builds, and Dictionary.Add throws
		/// ArgumentException on the second one.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(DslModeling::SerializationContext serializationContext, DslModeling::DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClasses == null);
			this.derivedClasses = new Dictionary<string, DslModeling::DomainClassInfo>(StringComparer.CurrentCulture);

			DslModeling::DomainClassInfo thisClass = domainDataDirectory.GetDomainClass(AssociationConnector.DomainClassId);
			Debug.Assert(thisClass != null, "Cannot find DomainClassInfo for ModelRoot!");

			ReadOnlyCollection<DslModeling::DomainClassInfo> descendents = thisClass.AllDescendants;
			if (descendents != null)
			{
				foreach (DslModeling::DomainClassInfo descendent in descendents)
				{
					Type descendentType = descendent.ImplementationClass;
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
		/// Dispatches like TryCreateInstance, but on moniker tags. This class's moniker tag is
		/// empty and an element's local name is not, so a match can come only from the descendant
		/// moniker table. With no matching descendant the result is null.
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
					if (this.derivedClassMonikers.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						AssociationConnectorSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as AssociationConnectorSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						result = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// This class has no moniker form, so asking it to build one throws NotSupportedException.
		/// </summary>
		protected override DslModeling::Moniker CreateMonikerInstance(DslModeling::SerializationContext serializationContext, XmlReader reader, DslModeling::ModelElement sourceRolePlayer, Guid relDomainClassId, DslModeling::Partition partition)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Unlike the tag table, this one does not filter out abstract descendants: any descendant
		/// whose serializer has a non-empty moniker tag is added.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(DslModeling::SerializationContext serializationContext, DslModeling::DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClassMonikers == null);
			this.derivedClassMonikers = new Dictionary<string, DslModeling::DomainClassInfo>(StringComparer.CurrentCulture);

			DslModeling::DomainClassInfo thisClass = domainDataDirectory.GetDomainClass(AssociationConnector.DomainClassId);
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
		/// Writes no XML; it records a serialization message that this element cannot be referred
		/// to by moniker.
		/// </summary>
		public override void WriteMoniker(DslModeling::SerializationContext serializationContext, DslModeling::ModelElement element, XmlWriter writer, DslModeling::ModelElement sourceRolePlayer, DslModeling::DomainRelationshipXmlSerializer relSerializer)
		{
			SculptureSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "AssociationConnector");
		}

		/// <summary>
		/// Writes the start tag, in the schema namespace when the root settings give one, then an
		/// optional dslVersion attribute, then properties as attributes. Child elements follow only
		/// if no error has been recorded. The end tag is always written, so the XML stays balanced
		/// even after a failure.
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

			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(this.XmlTagName);

			// dslVersion appears only when root settings carry a version; ToString(4) writes all
			// four parts, for example 1.0.0.0.
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			if (!serializationContext.Result.Failed)
			{
				base.WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}

		/// <summary>
		/// A connector adds no name segment of its own. Its qualified name is that of the element
		/// embedding it, obtained from that element's serializer, and it is empty when nothing
		/// embeds the connector.
		/// </summary>
		public override string CalculateQualifiedName(DslModeling::DomainXmlSerializerDirectory directory, DslModeling::ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			AssociationConnector instance = element as AssociationConnector;
			Debug.Assert(instance != null, "Expecting an instance of AssociationConnector!");

			DslModeling::ModelElement container = DslModeling::DomainClassInfo.FindEmbeddingElement(instance);
			if (container == null)
				return string.Empty;

			DslModeling::DomainClassXmlSerializer containerSerializer = directory.GetSerializer(container.GetDomainClass().Id);
			Debug.Assert(containerSerializer != null, "Cannot find serializer for " + container.GetDomainClass().Name + "!");
			return containerSerializer.CalculateQualifiedName(directory, container);
		}

		/// <summary>
		/// Delegates the moniker qualifier to the embedding element's serializer in the same way,
		/// and returns empty when there is no embedding element.
		/// </summary>
		public override string GetMonikerQualifier(DslModeling::DomainXmlSerializerDirectory directory, DslModeling::ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			AssociationConnector instance = element as AssociationConnector;
			Debug.Assert(instance != null, "Expecting an instance of AssociationConnector!");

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
