#pragma warning disable 1591

namespace Norderio.Sculpture
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;
	
	/// <summary>
	/// EntityDataContractTranslatorSerializer is used to serialize and deserialize instances of the DomainRelationship.
	/// </summary>
	public class EntityDataContractTranslatorSerializer : DomainRelationshipXmlSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		
		#region Constructor, domain class info
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public EntityDataContractTranslatorSerializer() : base()
		{
		}
		
		/// <summary>
		/// Xml element (tag) name associated with the relationship.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				return "entityDataContractTranslator";
			}
		}
		
		/// <summary>
		/// Moniker element (tag) name associated with the relationship.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}
		
		/// <summary>
		/// Name of the monikerized role player attribute associated with the relationship.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}
		#endregion // Constructor, domain class info
		
		#region Deserialization
		/// <summary>
		/// Deserialize the given element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to deserialize into. Must not be null.</param>
		/// <param name="reader">XmlReader to read serialized data from. Must not be null.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
		
			// Attributes must be read while the reader is still on the start tag; once it moves to
			// the children they are no longer reachable.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			// Each later step checks the failure flag, so an error reported while reading
			// attributes stops all child reading, but the closing Skip below still runs.
			if (!serializationContext.Result.Failed)
			{
				// See if the element is empty
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);
					// The entity reference must be the first recognised child. Anything that is
					// read after it is treated as an ordinary child element.
					ReadTargetRolePlayer(serializationContext, element, reader);
					// Read child elements
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						// ReadElements reads nothing here. Any element still waiting after it is
						// reported and skipped, so the loop always moves forward and ends.
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader); // skipping
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "EntityDataContractTranslator");
				}
			}
			// Consumes the rest of this element, including its end tag, so the caller's reader is
			// left just past the link whatever path was taken above.
			SerializationUtilities.Skip(reader);
		}
		
		/// <summary>
		/// Reads target role player element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element. Must not be null.</param>
		/// <param name="reader">XmlReader to read data from. Must not be null.</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
		
			// This stays null unless some child yields a moniker, and that null is what triggers
			// the dangling report below.
			Moniker targetMoniker = null;
			DomainClassXmlSerializer referencedTypeSerializer = serializationContext.Directory.GetSerializer(Sculpture.Entity.DomainClassId);
			Debug.Assert(referencedTypeSerializer != null, "Cannot find serializer for Entity!");
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// The data contract is passed as the source role player so the entity reference
				// can be resolved relative to it, for example by its qualifier.
				targetMoniker = referencedTypeSerializer.TryCreateMonikerInstance(serializationContext, reader, ((EntityDataContractTranslator)element).DataContract, EntityDataContractTranslator.DomainClassId, element.Partition);
				if (targetMoniker != null)
				{
					// Only a moniker is stored here. The entity itself is bound later, when
					// monikers are resolved, so it may not exist in the store yet.
					DomainRoleInfo.SetRolePlayerMoniker(element as ElementLink, EntityDataContractTranslator.EntityDomainRoleId, targetMoniker);
					SerializationUtilities.Skip(reader);
					// Stops after the first reference. Later children stay unread for Read's own
					// loop to handle.
					break;
				}
				// Elements that the entity serializer does not recognise are reported and skipped
				// one at a time until a reference is found or the children run out.
				SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader); // skipping
				SerializationUtilities.Skip(reader);
			}
			// This covers both having no child elements and having only unrecognised ones.
			if (targetMoniker == null)
			{
				SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "EntityDataContractTranslator");
			}
		}
		
		/// <summary>
		/// Read all the properties of the DomainRelationship embedded in XmlAttributes, if any.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to deserialize into. Must not be null.</param>
		/// <param name="reader">XmlReader to read serialized data from. Must not be null.</param>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// If the element is not an EntityDataContractTranslator, the assert fires only in
			// debug builds. A release build would then fail with a null reference at the first
			// attribute that is present.
			EntityDataContractTranslator instance = element as EntityDataContractTranslator;
			Debug.Assert(instance != null, "Expecting an instance of EntityDataContractTranslator");
			if (!serializationContext.Result.Failed)
			{
				string attribValue = reader.GetAttribute("name");
				// A missing attribute leaves Name at whatever value it already has. Write omits
				// empty names, so an empty name read back comes out as the default.
				if (attribValue != null)
				{
					string value;
					if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(attribValue), out value))
					{
						instance.Name = value;
					}
					else
					{
						// A value that cannot be converted is reported and ignored rather than
						// failing the load.
						SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "name", typeof(string), attribValue);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string attribValue = reader.GetAttribute("externProps");
				// The same rule as for "name" applies here: a missing attribute leaves ExternProps
				// as it is.
				if (attribValue != null)
				{
					string value;
					if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(attribValue), out value))
					{
						instance.ExternProps = value;
					}
					else
					{
						SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "externProps", typeof(string), attribValue);
					}
				}
			}
		}
		
		/// <summary>
		/// Read all the child elements of the class (element), if any.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to deserialize into. Must not be null.</param>
		/// <param name="reader">XmlReader to read serialized data from. Must not be null.</param>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}
		
		/// <summary>
		/// Attempts to create an instance of this element based on the contents of a given XmlReader.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read serialized data from. Must not be null.</param>
		/// <param name="partition">The partition in which to create the element. Must not be null.</param>
		/// <returns>The element created.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");
		
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}
		
		/// <summary>
		/// Attempts to create an instance of this element based on the contents of a given XmlReader.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read serialized data from. Must not be null.</param>
		/// <param name="partition">The partition in which to create the element. Must not be null.</param>
		/// <returns>The element created.</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");
		
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}
		
		/// <summary>
		/// Attempts to create an instance of this element based on the contents of a given XmlReader.
		/// Private method encapsulates common logic
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read serialized data from. Must not be null.</param>
		/// <param name="partition">The partition in which to create the element. Must not be null.</param>
		/// <param name="derivedTypesOnly">flag for whether we want this serializer instance to only deserialize its own instances or instances of any derived class</param>
		/// <returns>The element created.</returns>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement instance = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string elementName = reader.LocalName;
				// When derivedTypesOnly is true, this class's own tag is deliberately not matched,
				// so only tags of non-abstract descendants can produce an instance.
				if (!derivedTypesOnly && System.String.Compare(elementName, this.XmlTagName, StringComparison.CurrentCulture) == 0) // NEW STYLE
				{
					instance = CreateInstance(serializationContext, reader, partition);
				}
				else // DERIVED
				{
					// The table is built on first use and cached on this serializer instance. It
					// reflects the domain directory of the first partition seen.
					if (derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClasses != null);
					DomainClassInfo classInfo = null;
					// An unknown tag yields null rather than an error, which lets callers try
					// other serializers.
					if (derivedClasses.TryGetValue(elementName, out classInfo) && classInfo != null)
					{
						// The descendant's serializer is expected to derive from this class. If it
						// does not, the cast gives null and CreateInstance would throw.
						EntityDataContractTranslatorSerializer derivedTypeSerializer = serializationContext.Directory.GetSerializer(classInfo.Id) as EntityDataContractTranslatorSerializer;
						Debug.Assert(derivedTypeSerializer != null, "Cannot find serializer for " + classInfo.Name + "!");
						instance = derivedTypeSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return instance;
		}
		
		/// <summary>
		/// Creates the relationship instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Serialized data to be read</param>
		/// <param name="partition">Partition to be used for creation of the new instance</param>
		/// <returns>Instance of the relationship or null in case of an error.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			// Both roles get placeholders because neither role player is known yet. The data
			// contract comes from the enclosing element, and the entity comes from the moniker set
			// in ReadTargetRolePlayer.
			RoleAssignment[] constructorParams = new RoleAssignment[2];
			constructorParams[0] = RoleAssignment.CreatePlaceholderRoleAssignment(EntityDataContractTranslator.DataContractDomainRoleId);
			constructorParams[1] = RoleAssignment.CreatePlaceholderRoleAssignment(EntityDataContractTranslator.EntityDomainRoleId);
			return new EntityDataContractTranslator(partition, constructorParams);
		}
		
		/// <summary>
		/// Creates a lookup table that can quickly determine the DomainClass of the EntityDataContractTranslator-derived
		/// instance that should be created for a given element name.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory"><see cref="DomainDataDirectory"/> against which to resolve references to domain types.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClasses == null);
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(EntityDataContractTranslator.DomainClassId);
			Debug.Assert(classInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedClasses = classInfo.AllDescendants;
			if (derivedClasses != null)
			{
				Type type = null; ;
				DomainClassXmlSerializer serializer = null;
				string tagName = null;
				foreach (DomainClassInfo derivedClass in derivedClasses)
				{
					type = derivedClass.ImplementationClass;
					// Abstract classes are left out because no instance of them can be created
					// from XML.
					if (!type.IsAbstract)
					{
						serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (serializer != null)
						{
							tagName = serializer.XmlTagName;
							// Descendants whose serializers have no tag cannot be recognised by
							// name, so they are left out.
							if (!string.IsNullOrEmpty(tagName))
							{
								Debug.Assert(!this.derivedClasses.ContainsKey(tagName));
								// Dictionary.Add throws on a duplicate key. Two descendants with
								// the same tag therefore fail here in release builds, where the
								// assert above does not run.
								this.derivedClasses.Add(tagName, derivedClass);
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Attempts to create a Moniker based on the contents of a given XmlReader.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader; must not be null</param>
		/// <param name="sourceRolePlayer">Already read role player</param>
		/// <param name="relDomainClassId">Relationship class ID</param>
		/// <param name="partition">Partition of the owner model of the source rolePlayer</param>
		/// <returns>An instance of the Moniker created</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");
			Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string elementName = reader.LocalName;
				// MonikerTagName is empty and an element's local name never is, so this branch is
				// never taken. The throwing CreateMonikerInstance below is only reached through a
				// descendant's serializer.
				if (System.String.Compare(elementName, this.MonikerTagName, StringComparison.CurrentCulture) == 0) // NEW STYLE
				{
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else // DERIVED
				{
					if (derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);
					DomainClassInfo classInfo = null;
					// Only descendants that define a non-empty moniker tag can match. When there
					// are none, this always returns null.
					if (derivedClassMonikers.TryGetValue(elementName, out classInfo) && classInfo != null)
					{
						EntityDataContractTranslatorSerializer derivedTypeSerializer = serializationContext.Directory.GetSerializer(classInfo.Id) as EntityDataContractTranslatorSerializer;
						Debug.Assert(derivedTypeSerializer != null, "Cannot find serializer for " + classInfo.Name + "!");
						moniker = derivedTypeSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}
		
		/// <summary>
		/// Creates the relationship instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Serialized data to be read</param>
		/// <param name="sourceRolePlayer">Already read role player</param>
		/// <param name="relDomainClassId">Relationship class ID</param>
		/// <param name="partition">Partition of the owner model of the source rolePlayer</param>
		/// <returns>Instance of Moniker or null in case of an error.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// This relationship is always written in full form with its own element, so it is
			// never referenced by moniker.
			throw new NotSupportedException(); // This relationship does not use Monikers
		}
		
		/// <summary>
		/// Creates a lookup table that can quickly determine the DomainClass of the EntityDataContractTranslator-derived
		/// instance that should be created for a given moniker element name.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory"><see cref="DomainDataDirectory"/> against which to resolve references to domain types.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(EntityDataContractTranslator.DomainClassId);
			Debug.Assert(classInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedClasses = classInfo.AllDescendants;
			if (derivedClasses != null)
			{
				DomainClassXmlSerializer serializer = null;
				string tagName = null;
				foreach (DomainClassInfo derivedClass in derivedClasses)
				{
					// Unlike the instance table, abstract classes are not filtered out here. Only
					// the moniker tag decides whether a class is included.
					serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (serializer != null)
					{
						tagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tagName))
						{
							// A duplicate moniker tag makes Add throw, just as in the instance
							// table.
							Debug.Assert(!this.derivedClassMonikers.ContainsKey(tagName));
							this.derivedClassMonikers.Add(tagName, derivedClass);
						}
					}
				}
			}
		}
		#endregion // Deserialization
		
		#region Serialization
		/// <summary>
		/// Serialize moniker data.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to serialize. Must not be null.</param>
		/// <param name="writer">XmlWriter to write serialized data to. Must not be null.</param>
		/// <param name="sourceRolePlayer">Source rolePlayer - n-ary element can not be anonymous source rolePlayer</param>
		/// <param name="relSerializer">Relationship serializer required to retrieve rolePlayer monikers.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Asking for a moniker of this link only produces an error message, and nothing is
			// written.
			SculptureSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "EntityDataContractTranslator");
		}
		
		/// <summary>
		/// Serialize the given element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to serialize. Must not be null.</param>
		/// <param name="writer">XmlWriter to write serialized data to. Must not be null.</param>
		/// <param name="rootElementSettings">The version and namespace information to serialize at the document element</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null) throw new ArgumentNullException("writer");
			// Write start element
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(XmlTagName);
			// Write version attribute if specified in the settings
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			// Attributes must be written before any child content, so they go right after the
			// start tag.
			WritePropertiesAsAttributes(serializationContext, element, writer);
			
			EntityDataContractTranslator customSemanticRelationship = element as EntityDataContractTranslator;
			Debug.Assert(customSemanticRelationship != null, "Expecting an instance of EntityDataContractTranslator!");
			// Entity must be set. A null here makes GetDomainClass throw, so a link without an
			// entity cannot be saved.
			ModelElement targetRolePlayer = customSemanticRelationship.Entity;
		
			DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
			Debug.Assert(targetSerializer != null, "Cannot find serializer for " + targetRolePlayer.GetDomainClass().Name + "!");
			// The entity is written as a reference inside this element, with the data contract as
			// source so the reference can be shortened relative to it. Read expects this to be the
			// first child.
			targetSerializer.WriteMoniker(serializationContext, targetRolePlayer, writer, customSemanticRelationship.DataContract, this);
			if (!serializationContext.Result.Failed)
			{
				// Children are written only when writing the reference reported no failure. The
				// end tag is written either way so the document stays well formed.
				WriteElements(serializationContext, element, writer);
			}
			// Write end element
			writer.WriteEndElement();
		}
		
		/// <summary>
		/// Serialize all the properties of the EntityDataContractTranslator embedded as Attributes, if any.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to serialize. Must not be null.</param>
		/// <param name="writer">XmlWriter to write serialized data to. Must not be null.</param>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			EntityDataContractTranslator customSemanticRelationship = element as EntityDataContractTranslator;
			Debug.Assert(customSemanticRelationship != null, "Expecting an instance of EntityDataContractTranslator");
			if (!serializationContext.Result.Failed)
			{
				string propDispName;
				propDispName = customSemanticRelationship.Name;
				if (!serializationContext.Result.Failed)
				{
					// Null or empty values are left out entirely, so they read back as the
					// property's default.
					if (!string.IsNullOrEmpty(propDispName))
						writer.WriteAttributeString("name", propDispName);
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string propDispName;
				propDispName = customSemanticRelationship.ExternProps;
				if (!serializationContext.Result.Failed)
				{
					if (!string.IsNullOrEmpty(propDispName))
						writer.WriteAttributeString("externProps", propDispName);
				}
			}
		}
		
		/// <summary>
		/// Serialize all the elements of the class (element), if any.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to serialize. Must not be null.</param>
		/// <param name="writer">XmlWriter to write serialized data to. Must not be null.</param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}
		
		/// <summary>
		/// Retrieves the qualified monikerized source role play name for the specified element.
		/// </summary>
		/// <param name="directory">Serializer directory.</param>
		/// <param name="element">Model element to serialize. Must not be null.</param>
		/// <returns>Qualified rolePlayer name.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			EntityDataContractTranslator customSemanticRelationship = element as EntityDataContractTranslator;
			Debug.Assert(customSemanticRelationship != null, "Expecting an instance of EntityDataContractTranslator!");
		
			// The link has no name of its own. It is named after its data contract, and it gets an
			// empty string when no data contract is set.
			ModelElement sourceRolePlayer = customSemanticRelationship.DataContract;
			if (sourceRolePlayer != null)
			{
				DomainClassXmlSerializer sourceSerializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				Debug.Assert(sourceSerializer != null, "Cannot find serializer for " + sourceRolePlayer.GetDomainClass().Name + "!");
				return sourceSerializer.CalculateQualifiedName(directory, sourceRolePlayer);
			}
			return string.Empty;
		}
		
		/// <summary>
		/// Get the qualifier of a model element. It is used for serializing references.
		/// </summary>
		/// <param name="directory">Serializer directory.</param>
		/// <param name="element">Model element to serialize. Must not be null.</param>
		/// <returns>String containing the qualifier or string.Empty if the element has no qualifier.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
		
			EntityDataContractTranslator customSemanticRelationship = element as EntityDataContractTranslator;
			Debug.Assert(customSemanticRelationship != null, "Expecting an instance of EntityDataContractTranslator!");
		
			// The qualifier is likewise taken from the data contract, so the link and its source
			// always share a qualifier.
			ModelElement sourceRolePlayer = customSemanticRelationship.DataContract;
			if (sourceRolePlayer != null)
			{
				DomainClassXmlSerializer sourceSerializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				Debug.Assert(sourceSerializer != null, "Cannot find serializer for " + sourceRolePlayer.GetDomainClass().Name + "!");
				return sourceSerializer.GetMonikerQualifier(directory, sourceRolePlayer);
			}
			return string.Empty;
		}
		
		/// <summary>
		/// Converts a string serving as the moniker reference of a given type to a moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="sourceElement">The element we are going to serialize</param>
		/// <param name="domainClassId">Desired target type.</param>
		/// <param name="monikerString">The moniker string to be resolved.</param>
		/// <param name="store">The store that will resolve the moniker again.</param>
		/// <returns>The requested Moniker, or <see langword="null"/> if the type is unknown or mismatched. May return a moniker that is not currently in the <see cref="Store" />.</returns>
		public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(sourceElement != null);
			if (sourceElement == null) throw new ArgumentNullException("sourceElement");
			Debug.Assert(sourceElement is DataContract, "Expecting an instance of DataContract!");
			Debug.Assert(!string.IsNullOrEmpty(monikerString));
			// An empty string is rejected with the same exception type as null.
			if (string.IsNullOrEmpty(monikerString)) throw new ArgumentNullException("monikerString");
			Debug.Assert(store != null);
			if (store == null) throw new ArgumentNullException("store");
			
			MonikerKey key = null;
			// Fully qualified strings are used as they are. Others are taken as relative to the
			// source data contract's qualifier.
			if (SimpleMonikerResolver.IsFullyQualified(monikerString))
			{
				key = new MonikerKey(monikerString, EntityDataContractTranslator.DomainClassId, domainClassId, store);
			}
			else
			{
				DomainClassXmlSerializer sourceSerializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				Debug.Assert(sourceSerializer != null, "Cannot find serializer for " + sourceElement.GetDomainClass().Name + "!");
				string qualifier = sourceSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				// For example, qualifier "Q" and monikerString "Customer" give the key
				// "Q/Customer". An empty qualifier gives "/Customer".
				key = new MonikerKey(string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}/{1}", qualifier, monikerString), EntityDataContractTranslator.DomainClassId, domainClassId, store);
			}
			// The moniker is not resolved here, so its target may not exist in the store yet.
			return new Moniker(key, store);
		}
		
		/// <summary>
		/// Graphs the snippet of the moniker string that <see cref="DomainRelationshipXmlSerializer" /> should store in <see cref="SerializationResult" />, in order to be reconstituted later by <see cref="Moniker.Resolve" />.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="sourceElement">The element containing the moniker we are going to serialize in the native source rolePlayer role.</param>
		/// <param name="targetElement">The target being monikerized, whose partially-qualified name we are serializing.</param>
		/// <returns>A new or cached string representing the target's reference in the context of the specified source and role, or <see langword="null"/> if the reference is not serializable.</returns>
		public override string SerializeReference(SerializationContext serializationContext, ModelElement sourceElement, ModelElement targetElement)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(sourceElement != null);
			if (sourceElement == null) throw new ArgumentNullException("sourceElement");
			Debug.Assert(sourceElement is DataContract, "Expecting an instance of DataContract!");
			Debug.Assert(targetElement != null);
			if (targetElement == null) throw new ArgumentNullException("targetElement");
			Debug.Assert(targetElement is Entity, "Expecting an instance of Entity!");
			
			DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);
			Debug.Assert(targetSerializer != null, "Cannot find serializer for " + targetElement.GetDomainClass().Name + "!");
			string qualifiedName = targetSerializer.CalculateQualifiedName(serializationContext.Directory, targetElement);
			string qualifier = targetSerializer.GetMonikerQualifier(serializationContext.Directory, targetElement);
			// Without a target qualifier, the full qualified name is always written.
			if (!string.IsNullOrEmpty(qualifier))
			{
				DomainClassXmlSerializer sourceSerializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				Debug.Assert(sourceSerializer != null, "Cannot find serializer for " + sourceElement.GetDomainClass().Name + "!");
				string sourceQualifier = sourceSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				// If source and target have the same qualifier, we strip the qualifier before serializing.
				if (String.Compare(qualifier, sourceQualifier, StringComparison.CurrentCulture) == 0)
				{
					// Stripping assumes the qualified name begins with the qualifier and a slash.
					// Otherwise Substring would cut the wrong characters.
					Debug.Assert(qualifiedName.StartsWith(qualifier + "/", StringComparison.CurrentCulture));
					string minimalQualifiedName = qualifiedName.Substring(qualifier.Length + 1);
					// The shortened form is used only if the resolver would not mistake it for a
					// fully qualified name. Otherwise the full name is kept so it resolves the
					// same way.
					if (!SimpleMonikerResolver.IsFullyQualified(minimalQualifiedName)) qualifiedName = minimalQualifiedName;
				}
			}
			return qualifiedName;
		}
		/// <summary>
		/// false if this serializer does not use identifiers that need to be resolved before deserialization. Otherwise, true.
		/// </summary>
		public override bool SerializesId
		{
			get
			{
				// No identifier is written for the link, so nothing can refer to it by id.
				return false;
			}
		}
		/// <summary>
		/// true if the full form of the serializer should be used, which serializes the relationship instance. Otherwise, false to use the abbreviated form.
		/// </summary>
		public override bool UsesFullForm
		{
			get
			{
				// Full form means the link gets its own element with attributes and a reference
				// child, which is the layout that Read and Write above depend on.
				return true;
			}
		}
		#endregion // Serialization
	}
}
