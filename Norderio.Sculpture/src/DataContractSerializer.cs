using System;
using System.Xml;
using System.Diagnostics;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;

namespace Norderio.Sculpture
{
	/// <summary>
	/// Serializes instances of the DataContract domain class.
	/// </summary>
	public class DataContractSerializer : CommentConnectableElementSerializer
	{
		/// <summary>
		/// Lazily filled on the first element whose tag is not "dataContract". It maps each
		/// concrete descendant's XML tag to its domain class, so derived kinds can be created from
		/// their tags. It is keyed with the current culture comparer, the same rule
		/// TryCreateInstance uses when it compares tags.
		/// </summary>
		Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Lazily filled on the first moniker whose tag is not "dataContractMoniker". It maps each
		/// descendant's moniker tag to its domain class. Unlike derivedClasses, abstract
		/// descendants are not filtered out here.
		/// </summary>
		Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		///  Initializes a new instance of DataContractSerializer.
		/// </summary>
		public DataContractSerializer()
			: base()
		{
		}
        /// <summary>
        /// Gets the tag name that will be used to identify a
        /// XmlElement as an instance of the DomainClass DataContract.
        /// </summary>
        /// <returns>
        ///The tag name that will be used to identify a
        /// XmlElement as an instance of the DomainClass DataContract.
        /// </returns>
		
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "dataContract"; }
		}
        /// <summary>
        /// Gets the tag name that will be used to identify a
        /// XmlElement as a Moniker refering to an instance of the DomainClass DataContract.
        /// </summary>
        /// <returns>
        /// The tag name that will be used to identify a
        /// XmlElement as a Moniker refering to an instance of the DomainClass DataContract.
        /// </returns>
		
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return "dataContractMoniker"; }
		}
        /// <summary>
        /// Gets the name of the attribute that will identify a
        /// serialized Moniker which is refering to a instance of
        /// the DomainClass DataContract.
        /// </summary>
        /// <returns>
        /// The name of the attribute that will identify a
        /// serialized Moniker which is refering to an instance of
        /// the DomainClass DataContract.
        /// </returns>
		
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return "name"; }
		}
        /// <summary>
        /// Reads all properties serialized as attributes of reader, 
        /// and child elements if reader is not positionned 
        /// on an empty element, and sets the values onto element.
        /// </summary>
        /// <param name="serializationContext">SerializationContext in which serialization is taking place.</param>
        /// <param name="element">ModelElement into which
        ///  properties should be deserialized.</param>
        /// <param name="reader">XmlReader from which
        ///  properties should be deserialized.
        ///  Reader must be positionned on the start element
        ///  tag for the corresponding element, and the
        ///  implementation should leave the reader positionned
        /// immediately after the end element tag for the element.</param>

		public override void Read(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if( reader == null)
				throw new ArgumentNullException("reader");

			// Attributes must be read before moving into the children, because the reader can only
			// get attributes while it sits on the start tag.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);
					// The reader is re-checked after each ReadElements pass. Without the skip
					// below, an unexpected child would stop the loop from advancing.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							//Warning: Unexpected child XML Element. Ignoring element.
							SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							//Advance reader until we are done processing this unexpected element.
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}
			//Move XmlReader beyond this element
			SerializationUtilities.Skip(reader);
		}
		
		/// <summary>
		/// Reads the current element, and internal and child elements, 
		/// leaving the reader needs to be left positionned
		/// immediately after the end element tag for the element being deserialized.
		/// When this method is invoked, the reader needs to be positionned
		/// on the charater data (for the current element) or the element's open tag.
		/// Every overriden method must invoke (normally at the top) the base class' implementation,
		/// manipulating the reader based only on the elements it created.
		/// </summary>
		/// <param name="serializationContext">SerializationContext in which serialization is taking place.</param>
		/// <param name="element">ModelElement into which the Xml element should be deserialized.</param>
		/// <param name="reader">XmlReader from which the xml element should be deserialized</param>
		
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
			DataContract derivedElement = element as DataContract;
			Debug.Assert(derivedElement != null, "Expecting an instance of DataContract!");
			// ReadChildElements is called only while the reader still sits on an element after the
			// base class has consumed its own children.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				ReadChildElements(serializationContext, derivedElement, reader);
		}

		private static void ReadChildElements(SerializationContext serializationContext, DataContract element, XmlReader reader)
		{
			// Each known wrapper ends with continue so the next sibling is examined. The first
			// unknown tag breaks out, which leaves the reader on it so Read can warn about it and
			// skip it.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				switch (localName)
				{
					case "dataMembers" :
					{ 
						if (reader.IsEmptyElement)
						{
							SerializationUtilities.Skip(reader);
						}
						else
						{
							//Move XmlReader to first child element of collection wrapper
							SerializationUtilities.SkipToFirstChild(reader);
							//Deserialize all child elements within collection wrapper
							ReadDataContractHasDataMembersInstances(serializationContext, element, reader);
							//Move reader beyond collection wrapper
							SerializationUtilities.Skip(reader);
						}
					}
					continue;
					case "entities" :
					{ 
						if (reader.IsEmptyElement)
						{
							SerializationUtilities.Skip(reader);
						}
						else
						{
							//Move XmlReader to first child element of collection wrapper
							SerializationUtilities.SkipToFirstChild(reader);
							//Deserialize all child elements within collection wrapper
							ReadEntityDataContractTranslatorInstances(serializationContext, element, reader);
							//Move reader beyond collection wrapper
							SerializationUtilities.Skip(reader);
						}
					}
					continue;
				}
				break;
			}
		}
		
		private static void ReadDataContractHasDataMembersInstances(SerializationContext serializationContext, DataContract element, XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(DataMember.DomainClassId);
				Debug.Assert(serializer != null, "Cannot find serializer for DataMember!");
				DataMember newInstance = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as DataMember;
				DomainClassXmlSerializer newInstanceSerializer;
				if (null != newInstance)
				{
					// In the short form the member element is the member itself. Adding it to the
					// collection creates the embedding link implicitly, and that must happen
					// before its properties are read.
					element.DataMembers.Add(newInstance);
					newInstanceSerializer = serializationContext.Directory.GetSerializer(newInstance.GetDomainClass().Id);
					Debug.Assert(newInstanceSerializer != null, "Cannot find serializer for " + newInstance.GetDomainClass().Name + "!");
					newInstanceSerializer.Read(serializationContext, newInstance, reader);
				}
				else
				{
					Type expectedType = typeof(DataContractHasDataMembers);
					DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(DataContractHasDataMembers.DomainClassId) as DomainRelationshipXmlSerializer;
					Debug.Assert(relSerializer != null, "Cannot find serializer for DataContractHasDataMembers!");
					// This is tried only when the element is not a bare DataMember. The full form
					// wraps the member in an explicit link element.
					DataContractHasDataMembers newLink = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as DataContractHasDataMembers;
					if (null != newLink)
					{
						// A link of exactly the base relationship type should have been written in
						// the short form, as a bare member. This matches WriteChildElements, where
						// only derived link types use the full form. The input is still accepted,
						// with a warning.
						if (newLink.GetType().Equals(expectedType))
						{
							// Warning: Expecting short form for relationship.
							SculptureSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(DataContractHasDataMembers));
						}
						// The contract end is set here because the link element names only the
						// member side. The link's own Read then fills in the rest.
						DomainRoleInfo.SetRolePlayer(newLink, DataContractHasDataMembers.DataContractDomainRoleId, element);
						newInstanceSerializer = serializationContext.Directory.GetSerializer(newLink.GetDomainClass().Id);
						Debug.Assert(newInstanceSerializer != null, "Cannot find serializer for " + newLink.GetDomainClass().Name + "!");
						newInstanceSerializer.Read(serializationContext, newLink, reader);
					}
					else
					{
						// The element is neither a data member nor a link. Skipping it keeps the
						// loop advancing, otherwise the same element would be retried forever.
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}
		
		private static void ReadEntityDataContractTranslatorInstances(SerializationContext serializationContext, DataContract element, XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(EntityDataContractTranslator.DomainClassId);
				Debug.Assert(serializer != null, "Cannot find serializer for EntityDataContractTranslator!");
				EntityDataContractTranslator newInstance = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as EntityDataContractTranslator;
				if (null != newInstance)
				{
					DomainRoleInfo.SetRolePlayer(newInstance, EntityDataContractTranslator.DataContractDomainRoleId, element);
					DomainClassXmlSerializer newInstanceSerializer = serializationContext.Directory.GetSerializer(newInstance.GetDomainClass().Id);
					Debug.Assert(newInstanceSerializer != null, "Cannot find serializer for " + newInstance.GetDomainClass().Name + "!");
					newInstanceSerializer.Read(serializationContext, newInstance, reader);
				}
				else
				{
					DomainClassXmlSerializer monikerSerializer = serializationContext.Directory.GetSerializer(Entity.DomainClassId);
					Debug.Assert(monikerSerializer != null, "Cannot find serializer for Entity!");
					// This is reached only when the element is not a full-form translator link.
					// The element is then tried as an entity moniker, which is the short form, and
					// is accepted with a warning.
					Moniker newInstanceMoniker = monikerSerializer.TryCreateMonikerInstance(serializationContext, reader, element, EntityDataContractTranslator.DomainClassId, element.Partition);
					if (newInstanceMoniker != null)
					{
						// Warning: Expecting full form for relationship.
						SculptureSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(EntityDataContractTranslator));
						// The short form only names an entity. The link is therefore built
						// directly with both role players, and the entity end is a moniker that is
						// resolved later by name. Nothing is left to read inside the element, so
						// the reader skips it.
						DomainRoleInfo.SetRolePlayerMoniker(new EntityDataContractTranslator(element.Partition, new RoleAssignment[]{new RoleAssignment(EntityDataContractTranslator.DataContractDomainRoleId, element), RoleAssignment.CreatePlaceholderRoleAssignment(EntityDataContractTranslator.EntityDomainRoleId)}), EntityDataContractTranslator.EntityDomainRoleId, newInstanceMoniker);
						SerializationUtilities.Skip(reader);
					}
					else
					{
						// The element is neither a translator link nor an entity moniker. It is
						// skipped so the loop can make progress.
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}

        /// <summary>
        /// Checks whether the reader is positionned on a start element of the
        ///  right name (will search the derived hierarchy, if any), and delegates to CreateInstance to
        ///  factor out instance creation logic if we are.
        /// </summary>
        /// <param name="serializationContext">SerializationContext in which serialization is taking place.</param>
        /// <param name="reader">XmlReader from which
        ///  the ModelElement should be deserialized.
        ///  Reader must be positionned on the start element
        ///  tag for the corresponding element. The implementation should leave the reader
        ///  positionned immediately after the end element tag of the instance.</param>
        /// <param name="partition">Partition
        ///  where the create ModelElement should live.</param>
        /// <returns>
        /// The ModelElement represented by the xml element at the Read location. Can return null
        /// if the location is not positionned on the xmltag for this element, or on any of its
        /// derived members.
        /// </returns>

		public override ModelElement TryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if( reader == null)
				throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if( partition == null)
				throw new ArgumentNullException("partition");
			ModelElement newElement = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// An exact tag match creates a plain DataContract. Any other tag is looked up
				// among the derived classes. If it is unknown, null is returned and the reader is
				// left where it was.
				if (string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					newElement = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					if (null == derivedClasses)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(null != derivedClasses);
					DomainClassInfo derivedClass = null;
					if (derivedClasses.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						// Creation is delegated to the derived class's own serializer so that its
						// CreateInstance override builds the right type.
						DataContractSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as DataContractSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						newElement = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return newElement;
		}


        /// <summary>
        /// This method creates an instance of a DataContract domain class
        /// into the passed partition, using a DataContract, taking no attributes (none of TakesNoAttributesButPropertyCustomAttribute).
        /// </summary>
        /// <param name="serializationContext">SerializationContext in which serialization is taking place.</param>
        /// <param name="reader">XmlReader from which
        ///  the ModelElement should be deserialized.
        ///  Reader must be positionned on the start element
        ///  tag for the corresponding element. The implementation should leave the reader
        ///  positionned immediately after the end element tag of the instance.</param>
        /// <param name="partition">Partition
        ///  where the create ModelElement should live.</param>
        /// <returns>
        /// The ModelElement represented by the xml element at the Read location. 
        /// </returns>
		
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new DataContract(partition);
		}
		
		void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClasses == null);
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo baseDomainClass = domainDataDirectory.GetDomainClass(DataContract.DomainClassId);
			Debug.Assert(baseDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> derivedDomainClasses = baseDomainClass.AllDescendants;
			if (derivedDomainClasses != null)
			{
				foreach(DomainClassInfo derivedClass in derivedDomainClasses)
				{
					Type type = derivedClass.ImplementationClass; 
					// Abstract classes cannot be instantiated, so they never get a tag entry.
					if (type.IsAbstract)
						continue;
					DomainClassXmlSerializer serializer;
					if (null != (serializer = serializationContext.Directory.GetSerializer(derivedClass.Id)))
					{
						string tag = serializer.XmlTagName;
						if (!string.IsNullOrEmpty(tag))
						{
							// Two descendants with the same XML tag would make tag-based creation
							// ambiguous. Add would throw on such a duplicate.
							Debug.Assert(!derivedClasses.ContainsKey(tag));
							derivedClasses.Add(tag, derivedClass);
						}
					}
				}
			}
		}

		/// <summary>
		/// Checks whether the reader is positionned on a moniker element of the
		/// right name (will search the derived hierarchy, if any), and delegates to CreateMonikerInstance
		/// to create the moniker if we are.
		/// </summary>
		/// <param name="serializationContext">SerializationContext in which serialization is taking place.</param>
		/// <param name="reader">XmlReader from which the Moniker should be deserialized.</param>
		/// <param name="sourceRolePlayer">Object on the other end of the relationship.</param>
		/// <param name="relDomainClassId">Id of the relationship the moniker belongs to.</param>
		/// <param name="partition">Partition where the referenced element lives.</param>
		/// <returns>
		/// The Moniker represented by the xml element at the Read location, or null
		/// if the location is not positionned on a moniker tag of this class or any of its derived classes.
		/// </returns>

		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if( reader == null)
				throw new ArgumentNullException("reader");
			Debug.Assert(sourceRolePlayer != null);
			if( sourceRolePlayer == null)
				throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(partition != null);
			if( partition == null)
				throw new ArgumentNullException("partition");
			Moniker result = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				if (string.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					result = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (null == derivedClassMonikers)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(null != derivedClassMonikers);
					DomainClassInfo derivedClass = null;
					if (derivedClassMonikers.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						DataContractSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as DataContractSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						result = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Creates a Moniker for the DataContract referenced by the moniker element
		/// the reader is positionned on.
		/// </summary>
		/// <param name="serializationContext">SerializationContext in which serialization is taking place.</param>
		/// <param name="reader">XmlReader positionned on the moniker element.</param>
		/// <param name="sourceRolePlayer">Object on the other end of the relationship.</param>
		/// <param name="relDomainClassId">Id of the relationship the moniker belongs to.</param>
		/// <param name="partition">Partition where the referenced element lives.</param>
		/// <returns>The created Moniker, or null if the moniker attribute is missing.</returns>

		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// A missing or empty name attribute cannot identify an element. In that case the
			// method reports an error and returns null instead of creating an unresolved moniker.
			string monikerString = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			if (string.IsNullOrEmpty(monikerString))
			{
				SculptureSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			Debug.Assert(relSerializer != null, "Cannot find serializer for DomainRelationship with Id " + relDomainClassId + "!");
			// The relationship's serializer turns the name into a moniker, and the moniker is
			// resolved against the store afterwards.
			Moniker result = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, DataContract.DomainClassId, monikerString, partition.Store);
			// The file location, line and column are recorded so that a reference which fails to
			// resolve can be reported at its place in the source.
			result.Location = serializationContext.Location;
			IXmlLineInfo xmlLineInfo = reader as IXmlLineInfo;
			if (xmlLineInfo != null)
			{
				result.Line = xmlLineInfo.LineNumber;
				result.Column = xmlLineInfo.LinePosition;
			}
			return result;
		}

		void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClassMonikers == null);
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo baseDomainClass = domainDataDirectory.GetDomainClass(DataContract.DomainClassId);
			Debug.Assert(baseDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> derivedDomainClasses = baseDomainClass.AllDescendants;
			if (derivedDomainClasses != null)
			{
				foreach(DomainClassInfo derivedClass in derivedDomainClasses)
				{
					DomainClassXmlSerializer serializer;
					if (null != (serializer = serializationContext.Directory.GetSerializer(derivedClass.Id)))
					{
						string tag = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tag))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(tag));
							derivedClassMonikers.Add(tag, derivedClass);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Serializes the object pointed at by the sourceRolePlayer, which is an object
		/// pointing at element throug relDomainClassId, as a Moniker xml construct
		/// which can be used to identify the object during deserialization. Use named resolvers
		/// to serialize Domain specific monikers.
		/// </summary>
		/// <param name="serializationContext">SerializationContext in which serialization is taking place.</param>
		/// <param name="element">Element pointed at by the relationship.</param>
		/// <param name="writer">XMLWriter to serialize to.</param>
		/// <param name="sourceRolePlayer">Object on other end of relationship.</param>
		/// <param name="relSerializer">Relationship serializer.</param>
		
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if( writer == null)
				throw new ArgumentNullException("writer");
			Debug.Assert(sourceRolePlayer != null);
			if( sourceRolePlayer == null)
				throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(relSerializer != null);
			if( relSerializer == null)
				throw new ArgumentNullException("relSerializer");
			// The moniker attribute holds the reference text chosen by the relationship
			// serializer. It must be non-empty so that CreateMonikerInstance can resolve it again
			// on load.
			string monikerString = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			Debug.Assert(!string.IsNullOrEmpty(monikerString));
			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(this.MonikerAttributeName, monikerString);
			writer.WriteEndElement();
		}
		
		/// <summary>
		/// Serializes a model element to the given XmlWriter.
		/// </summary>
		/// <param name="serializationContext">SerializationContext in which serialization is taking place.</param>
		/// <param name="element">Element to serialize.</param>
		/// <param name="writer">Writer to serialize to.</param>
		/// <param name="rootElementSettings">Settings for the root element, if any.</param>
		
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if( writer == null)
				throw new ArgumentNullException("writer");
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(XmlTagName);
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			// Attributes have to be written before any child element, because XmlWriter cannot add
			// attributes once content has started.
			WritePropertiesAsAttributes(serializationContext, element, writer);
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}
		
		/// <summary>
		/// Serializes child elements of the element in question.
		/// </summary>
		/// <param name="serializationContext">SerializationContext in which serialization is taking place.</param>
		/// <param name="element">Element being serialized.</param>
		/// <param name="writer">Writer to serialize to.</param>
		
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
			DataContract modelElement = element as DataContract;
			Debug.Assert(modelElement != null, "Expecting an instance of DataContract!");
			if (!serializationContext.Result.Failed)
				WriteChildElements(serializationContext, modelElement, writer);
		}

		private static void WriteChildElements(SerializationContext serializationContext, DataContract element, XmlWriter writer)
		{
			ReadOnlyCollection<DataContractHasDataMembers> links;
			// The wrapper element is emitted only when there is at least one link, so an empty
			// collection leaves no "dataMembers" tag.
			if (!serializationContext.Result.Failed && (links = DataContractHasDataMembers.GetLinksToDataMembers(element)).Count > 0)
			{
				writer.WriteStartElement("dataMembers");
				Type expectedType = typeof(DataContractHasDataMembers);
				foreach (DataContractHasDataMembers link in links)
				{
					if (serializationContext.Result.Failed)
					{
						break;
					}
					// The fact that the types do not match indicates that we are
					// dealing with a derived class, and we need to serialize.
					if (!link.GetType().Equals(expectedType))
					{
						DomainClassXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(link.GetDomainClass().Id);
						Debug.Assert(linkSerializer != null, "Cannot find serializer for " + link.GetDomainClass().Name + "!");
						//Write out the full form of the link.
						linkSerializer.Write(serializationContext, link, writer);
					}
					else
					{
						// A link of the base type is written in short form as the member element
						// alone. ReadDataContractHasDataMembersInstances recreates the link by
						// adding the member.
						ModelElement rolePlayer = link.DataMember;
						DomainClassXmlSerializer rolePlayerSerializer = serializationContext.Directory.GetSerializer(rolePlayer.GetDomainClass().Id);
						Debug.Assert(rolePlayerSerializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
						rolePlayerSerializer.Write(serializationContext, rolePlayer, writer);
					}
				}
				writer.WriteEndElement();
			}
			ReadOnlyCollection<EntityDataContractTranslator> links1;
			if (!serializationContext.Result.Failed && (links1 = EntityDataContractTranslator.GetLinksToEntities(element)).Count > 0)
			{
				writer.WriteStartElement("entities");
				foreach (EntityDataContractTranslator link in links1)
				{
					if (serializationContext.Result.Failed)
					{
						break;
					}
					// Translator links are always written in full form, which is the form the
					// reader expects without a warning.
					DomainClassXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(link.GetDomainClass().Id);
					Debug.Assert(linkSerializer != null, "Cannot find serializer for " + link.GetDomainClass().Name + "!");
					linkSerializer.Write(serializationContext, link, writer);
				}
				writer.WriteEndElement();
			}
		}

        /// <summary>
        /// Calculates the xml element that should be used as the root element fot the input element,
        /// </summary>
        /// <param name="directory">An instance of a directory to aid in serializing</param>
        /// <param name="element">The element to return the root xml element for.</param>
        /// <returns>The root element name for the input element.</returns>
		
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			DataContract domainModelElement = element as DataContract;
			Debug.Assert(domainModelElement != null, "Expecting an instance of DataContract!");
			string elementName = domainModelElement.Name;
			string qualifier = null;
			ModelElement qualifierElement = domainModelElement.SculptureModel;
			if (qualifierElement != null)
			{
				DomainClassXmlSerializer qualifierSerializer = directory.GetSerializer(qualifierElement.GetDomainClass().Id);
				Debug.Assert(qualifierSerializer != null, "Cannot find serializer for " + qualifierElement.GetDomainClass().Name + "!");
				qualifier = qualifierSerializer.CalculateQualifiedName(directory, qualifierElement);
			}
			// When there is no qualifier the name is rooted, for example "/Customer".
			if (string.IsNullOrEmpty(qualifier))
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, "/{0}", elementName);
			// A fully qualified parent name is used as it is, for example "Model/Customer".
			// Otherwise a leading slash is added, giving "/Model/Customer".
			if (SimpleMonikerResolver.IsFullyQualified(qualifier))
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}/{1}", qualifier, elementName);
			else
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, "/{0}/{1}", qualifier, elementName);
		}
		
		/// <summary>
		/// Gets the Qualifier for the fixup list of a moniker construct used to represent this element.
		/// This method is called before you actually start serializing 
		/// the first element in a given document.
		/// 
		/// If your element is a domain model root, return String.Empty.
		/// 
		/// Propagates to children until the Root is reached.
		/// </summary>
		/// <param name="directory">A directory to aid in serialization.</param>
		/// <param name="element">Element to find the Moniker qualifier for.</param>
		/// <returns>The qualifier string</returns>
		
		public override String GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			DataContract domainModelElement = element as DataContract;
			Debug.Assert(domainModelElement != null, "Expecting an instance of DataContract!");
			ModelElement parentElement;
			if (null != (parentElement = domainModelElement.SculptureModel))
			{
				DomainClassXmlSerializer qualifierSerializer = directory.GetSerializer(parentElement.GetDomainClass().Id);
				Debug.Assert(qualifierSerializer != null, "Cannot find serializer for " + parentElement.GetDomainClass().Name + "!");
				return qualifierSerializer.GetMonikerQualifier(directory, parentElement);
			}
			// A contract with no owning model has no qualifier, and is treated the same way as a
			// root.
			return string.Empty;
		}
	}
}
