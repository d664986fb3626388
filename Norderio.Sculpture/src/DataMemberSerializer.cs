using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using System.Globalization;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using DslModeling = global::Microsoft.VisualStudio.Modeling;
using DslDiagrams = global::Microsoft.VisualStudio.Modeling.Diagrams;
using DslDirectory = global::Microsoft.VisualStudio.Modeling.DomainDataDirectory;

namespace Norderio.Sculpture
{
	/// <summary>
	/// XMLSerializer for DataMember
	/// </summary>
	public class DataMemberSerializer : CommentDisconnectableElementSerializer
	{
		/// <summary>
		/// Both tables map an XML tag name to a descendant domain class and stay null until the
		/// first read that needs them.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Instantiates a new DataMemberSerializer.
		/// </summary>
		public DataMemberSerializer() : base() // empty constructor
		{
		}

		#region Properties

		/// <summary>
		/// Gets the element name to use for elements of this type.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "dataMember"; }
		}

		/// <summary>
		/// Gets the element name to use for moniker references to elements of this type.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return "dataMemberMoniker"; }
		}

		/// <summary>
		/// name of the attribute for the monikerized instances of this type.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return "name"; }
		}

		#endregion Properties

		#region Read Methods

		/// <summary>
		/// Called to read an element.
		/// </summary>
		/// <param name="serializationContext">A <see cref="SerializationContext"/> that should be used when reporting errors.</param>
		/// <param name="element">The element to read.</param>
		/// <param name="reader">The <see cref="System.Xml.XmlReader"/> to read from.</param>
		/// <remarks>The reader should be positioned on the XML element that represents the instance being read.
		/// If the read is successful, the reader will be positioned after reading the element.</remarks>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			Debug.Assert(element != null);
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			Debug.Assert(reader != null);
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}

			// Attributes are read before child elements, and a failure there skips every child so
			// no partly read content is added.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					// The loop reads child elements until the reader leaves element nodes;
					// whatever ReadElements does not consume is reported as unexpected and
					// skipped, so the read always moves forward.
					SerializationUtilities.SkipToFirstChild(reader);
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						this.ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}
			// This final skip runs even after a failure, so the reader always ends past this
			// element's end tag as the contract in the remarks requires.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Try creating the element instance for the subsequent call to Read, this method gives opportunity to create the most derived instance
		/// Serializers need to override this only if there are more than one element type that serialized into the same XML element
		/// Otherwise, the static CreateInstance method will be used for this purpose.
		/// </summary>
		/// <param name="serializationContext">A <see cref="SerializationContext"/> that should be used when reporting errors.</param>
		/// <param name="reader"><see cref="System.Xml.XmlReader"/> to look for the element child moniker at the current position.</param>
		/// <param name="partition">The partition to create the element in.</param>
		/// <returns>The created instance of ModelElement</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			Debug.Assert(reader != null);
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			Debug.Assert(partition != null);
			if (partition == null)
			{
				throw new ArgumentNullException("partition");
			}

			ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// A tag equal to this serializer's own tag creates a plain DataMember; any other
				// tag is looked up among the concrete descendants, and an unknown tag yields null
				// so the caller can treat it as not ours.
				if (string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built lazily on the first unmatched tag and then kept for the
					// life of this serializer, so domain classes added after that point are not
					// seen.
					if (this.derivedClasses == null)
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(this.derivedClasses != null);
					DomainClassInfo info = null;
					if (this.derivedClasses.TryGetValue(localName, out info) && info != null)
					{
						// The descendant's serializer is cast to DataMemberSerializer because the
						// protected CreateInstance is only reachable through this type; a
						// serializer of another type would leave this null.
						DataMemberSerializer serializer = serializationContext.Directory.GetSerializer(info.Id) as DataMemberSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + info.Name + "!");
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return element;
		}

		/// <summary>
		/// Creates an instance of the element to use when deserializing.
		/// </summary>
		/// <param name="serializationContext">A <see cref="SerializationContext"/> that should be used when reporting errors.</param>
		/// <param name="reader">The <see cref="System.Xml.XmlReader"/> to read from.</param>
		/// <param name="partition">The partition to create the element in.</param>
		/// <returns>An instance of the element.</returns>
		/// <remarks>The reader should be positioned on the XML element that represents the instance being created.</remarks>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new DataMember(partition);
		}

		/// <summary>
		/// this method is called to construct a derived class lookup-table for supporting
		/// deserialization of most derived types. this method is called only once per- serializer.
		///  so it might not work always if you have drastically changed the domain model schema.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DslDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClasses == null);
			// Tag matching is culture-sensitive and case-sensitive, the same as the comparison in
			// TryCreateInstance.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo info = domainDataDirectory.GetDomainClass(DataMember.DomainClassId);
			Debug.Assert(info != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> derivedTypes = info.AllDescendants;
			if (derivedTypes != null)
			{
				foreach (DomainClassInfo derivedInfo in derivedTypes)
				{
					Type type = derivedInfo.ImplementationClass;
					// Abstract descendants are left out because no instance of them can be created
					// from a tag.
					if (!type.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedInfo.Id) as DomainClassXmlSerializer;
						if (serializer != null)
						{
							string key = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(key))
							{
								// Two descendants sharing one tag would make the lookup ambiguous;
								// in a release build the second Add throws instead.
								Debug.Assert(!this.derivedClasses.ContainsKey(key));
								this.derivedClasses.Add(key, derivedInfo);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Try creating a moniker for the subsequent call to Read, this method gives opportunity to create the most derived instance
		/// Serializers need to override this only if there are more than one element type that serialized into the same XML element
		/// Otherwise, the static CreateMonikerInstance method will be used for this purpose.
		/// </summary>
		/// <param name="serializationContext">A <see cref="SerializationContext"/> that should be used when reporting errors.</param>
		/// <param name="reader"><see cref="System.Xml.XmlReader"/> to look for the element child moniker at the current position.</param>
		/// <param name="sourceRolePlayer">ModelElement for the role that the monikerized element would play one the other side of the relationship.</param>
		/// <param name="relDomainClassId">DomainClassId of the relationship containing the embedded moniker.</param>
		/// <param name="partition">The partition to create the element in.</param>
		/// <returns>An instance of the moniker type.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			Debug.Assert(reader != null);
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null)
			{
				throw new ArgumentNullException("sourceRolePlayer");
			}
			Debug.Assert(partition != null);
			if (partition == null)
			{
				throw new ArgumentNullException("partition");
			}

			Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				if (string.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Built once per serializer on the first unmatched moniker tag, the same way
					// as the element table.
					if (this.derivedClassMonikers == null)
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(this.derivedClassMonikers != null);
					DomainClassInfo info = null;
					if (this.derivedClassMonikers.TryGetValue(localName, out info) && info != null)
					{
						DataMemberSerializer serializer = serializationContext.Directory.GetSerializer(info.Id) as DataMemberSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + info.Name + "!");
						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Creates an instance of the moniker type to use when deserializing.
		/// </summary>
		/// <param name="serializationContext">A <see cref="SerializationContext"/> that should be used when reporting errors.</param>
		/// <param name="reader">The <see cref="System.Xml.XmlReader"/> to read from.</param>
		/// <param name="sourceRolePlayer">ModelElement for the role that the monikerized element above would play one the other side of the relationship.</param>
		/// <param name="relDomainClassId">DomainClassId of the relationship containing the embedded moniker.</param>
		/// <param name="partition">The partition to create the element in.</param>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string name = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			// A missing or empty name attribute is reported and yields null rather than a moniker
			// that could never resolve.
			if (string.IsNullOrEmpty(name))
			{
				SculptureSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}

			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			System.Diagnostics.Debug.Assert(relSerializer != null, "Cannot find serializer for DomainRelationship with Id " + relDomainClassId + "!");
			// The relationship serializer turns the raw name into a moniker that is resolved
			// later, so the referenced element need not exist yet at this point in the read.
			Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, DataMember.DomainClassId, name, partition.Store);
			// Location, line and column are recorded so that an unresolved moniker can be reported
			// against the place in the file it came from.
			moniker.Location = serializationContext.Location;
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			if (lineInfo != null)
			{
				moniker.Line = lineInfo.LineNumber;
				moniker.Column = lineInfo.LinePosition;
			}
			return moniker;
		}

		/// <summary>
		/// This method is called to construct a derived class moniker lookup-table
		/// for supporting deserialization of most derved types. This method is called only once per-
		/// serializer. So it might not work always if you have drastically changed the domain model schema.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DslDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClassMonikers == null);
			// Keyed by moniker tag, with the same culture-sensitive comparer as
			// TryCreateMonikerInstance.
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo info = domainDataDirectory.GetDomainClass(DataMember.DomainClassId);
			Debug.Assert(info != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> derivedTypes = info.AllDescendants;
			if (derivedTypes != null)
			{
				// Unlike the element table, abstract descendants are kept here, since a moniker
				// only names an element and creates no instance of the class.
				foreach (DomainClassInfo derivedInfo in derivedTypes)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedInfo.Id) as DomainClassXmlSerializer;
					if (serializer != null)
					{
						string key = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(key))
						{
							Debug.Assert(!this.derivedClassMonikers.ContainsKey(key));
							this.derivedClassMonikers.Add(key, derivedInfo);
						}
					}
				}
			}
		}

		#endregion Read Methods

		#region Write Methods

		/// <summary>
		/// Called to write a moniker for an element.
		/// </summary>
		/// <param name="serializationContext">A <see cref="SerializationContext"/> that should be used when reporting errors.</param>
		/// <param name="element">The element to be monikerized.</param>
		/// <param name="writer">The <see cref="System.Xml.XmlWriter"/> to write to.</param>
		/// <param name="sourceRolePlayer">The ModelElement that will play the other role via an embedded moniker.</param>
		/// <param name="relSerializer">The relationship serializer.</param>
		/// <remarks>The writer should be positioned within the parent XML element of the instance being written.
		/// If the write is successful, the writer will remain positioned within the parent element after writing the moniker.</remarks>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			Debug.Assert(element != null);
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			Debug.Assert(writer != null);
			if (writer == null)
			{
				throw new ArgumentNullException("writer");
			}
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null)
			{
				throw new ArgumentNullException("sourceRolePlayer");
			}
			Debug.Assert(relSerializer != null);
			if (relSerializer == null)
			{
				throw new ArgumentNullException("relSerializer");
			}

			string reference = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			// An empty reference would write a moniker that cannot be resolved when the file is
			// read back.
			Debug.Assert(!string.IsNullOrEmpty(reference));
			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(this.MonikerAttributeName, reference);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Called to write an element.
		/// </summary>
		/// <param name="serializationContext">A <see cref="SerializationContext"/> that should be used when reporting errors.</param>
		/// <param name="element">The element to be written.</param>
		/// <param name="writer">The <see cref="System.Xml.XmlWriter"/> to write to.</param>
		/// <param name="rootElementSettings">Optional RootElementSettings, exists if this is a root element.</param>
		/// <remarks>The writer should be positioned within the parent XML element of the instance being written.
		/// If the write is successful, the writer will remain positioned within the parent element after writing the element.</remarks>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}
			Debug.Assert(element != null);
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			Debug.Assert(writer != null);
			if (writer == null)
			{
				throw new ArgumentNullException("writer");
			}

			// The target namespace goes only on a root element; nested elements inherit it from
			// their parent.
			if (((rootElementSettings != null) && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace)))
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(this.XmlTagName);
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Child elements are written only if writing the attributes did not fail, but the end
			// tag is always written so the XML stays well formed.
			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}

		#endregion Write Methods

		#region Misc. Methods

		/// <summary>
		/// Returns the qualified name of the element for the purpose of serializing it
		/// using an embedded string moniker.
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			Debug.Assert(element != null);
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			
            DataMember dataMember = element as DataMember;
			Debug.Assert(dataMember != null, "Expecting an instance of DataMember!");
			string name = dataMember.Name;

			string containerQualifiedName = null;
			// The qualified name is built recursively: each container's own serializer computes
			// its name first, so the result spells the whole embedding path down from the
			// outermost element.
			ModelElement containerElement = DomainClassInfo.FindEmbeddingElement(dataMember);
			if (containerElement != null)
			{
				DomainClassXmlSerializer containerSerializer = directory.GetSerializer(containerElement.GetDomainClass().Id);
				Debug.Assert(containerSerializer != null, "Cannot find serializer for " + containerElement.GetDomainClass().Name + "!");
				containerQualifiedName = containerSerializer.CalculateQualifiedName(directory, containerElement);
			}

			// Three shapes of result: with no container or an empty container name the result is
			// "/name"; a fully qualified container name is used as it stands, so "/Root/Entity"
			// and "Id" give "/Root/Entity/Id"; any other container name gets a leading slash, so
			// "Entity" and "Id" give "/Entity/Id".
			if (string.IsNullOrEmpty(containerQualifiedName))
				return string.Format(CultureInfo.CurrentCulture, "/{0}", name);
			else if (SimpleMonikerResolver.IsFullyQualified(containerQualifiedName))
                return string.Format(CultureInfo.CurrentCulture, "{0}/{1}", containerQualifiedName, name);
			else
				return string.Format(CultureInfo.CurrentCulture, "/{0}/{1}", containerQualifiedName, name);
		}

		/// <summary>
		/// Returns the scoping qualifier objects of this element.
		/// This is used for the purpose of serializing it using an embedded string moniker.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			Debug.Assert(element != null);
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			
            DataMember dataMember = element as DataMember;
			Debug.Assert(dataMember != null, "Expecting an instance of DataMember!");
			// The qualifier comes entirely from the embedding container; an element with no
			// container gets an empty qualifier.
			ModelElement containerElement = DomainClassInfo.FindEmbeddingElement(dataMember);
			if (containerElement != null)
			{
				DomainClassXmlSerializer containerSerializer = directory.GetSerializer(containerElement.GetDomainClass().Id);
				Debug.Assert(containerSerializer != null, "Cannot find serializer for " + containerElement.GetDomainClass().Name + "!");
				return containerSerializer.GetMonikerQualifier(directory, containerElement);
			}
			else
			{
				return string.Empty;
			}
		}

		#endregion Misc. Methods
	}
}
