namespace Norderio.Sculpture
{
	using System;
	using System.Diagnostics;
	using System.Collections.Generic;
	using Microsoft.VisualStudio.Modeling;
	using System.Globalization;
	using System.Xml;

	/// <summary>
	/// DefaultMethodSerializer provides methods to read and write all properties of DefaultMethod class and its subclasses.
	/// </summary>
	public class DefaultMethodSerializer : CommentDisconnectableElementSerializer
	{
		/// <summary>
		/// Built lazily on the first Read of an element whose tag is not XmlTagName, then reused
		/// for the life of this serializer; maps a derived class's XML tag name to its domain class
		/// so the matching serializer can be found. Only non-abstract descendants are added.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Built lazily on the first moniker whose tag is not MonikerTagName; maps a derived
		/// class's moniker tag name to its domain class. Unlike derivedClasses, it also includes
		/// abstract descendants.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Initializes a new instance of <see cref="DefaultMethodSerializer"/>.
		/// </summary>
		public DefaultMethodSerializer()
			: base()
		{}
		
		/// <summary>
		/// Gets the XmlTagName value of the DomainClass being handled by this serializer.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				return "defaultMethod";
			}
		}
		
		/// <summary>
		/// Gets the MonikerTagName for the class being handled by this serializer.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				return "defaultMethodMoniker";
			}
		}
		
		/// <summary>
		/// Gets the MonikerAttributeName for the class being handled by this serializer.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return "name";
			}
		}
		
		#region Read methods

		/// <summary>
		/// Initializes the specified element with the serialized data in the reader.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Target element.  May not be null.</param>
		/// <param name="reader">XmlReader for reading the serialized data.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			// read all attributes which correspond to properties
			ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Child elements are only read when the attributes were read without failure; the
			// reader is still advanced past the element below, so the caller's position stays
			// consistent either way.
			if (!serializationContext.Result.Failed)
			{
				// An empty element such as <defaultMethod name="x"/> has no children, and moving
				// to a first child would step past the element itself.
				if (!reader.IsEmptyElement)
				{
					// Move the reader to first child
					SerializationUtilities.SkipToFirstChild(reader);

					// Loops until an element is consumed by ReadElements or an end tag, EOF or
					// failure is reached, so several unexpected children in a row each get
					// reported and skipped.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						// If ReadElements returns still positioned on an element, it did not
						// recognise that element; reporting it and skipping it keeps the loop from
						// spinning on the same node.
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}

			// Runs on both the success and the failure path so the reader always ends up past this
			// element's end tag, which is the position the caller expects when reading the next
			// sibling.
			SerializationUtilities.Skip(reader);
		}
		
		#endregion //Read methods
		
	
		#region Create methods
		/// <summary>
		/// Try to create the instance of <see cref = "DefaultMethod"/> from the input reader.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read from.</param>
		/// <param name="partition">Partition to create the serialized instance in.</param>
		/// <returns>the instance of <see cref = "DefaultMethod"/> or null if one cannot be created from the specified input.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");
			ModelElement rtn = null; 
			
			// Returns null without touching the reader when the context has already failed or the
			// reader is not on an element, so callers can try other serializers at the same
			// position.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// An exact match on this class's own tag creates a plain DefaultMethod; any other
				// tag is looked up among the derived classes.
				if (string.Compare(localName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					rtn = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// localname is either <DefaultMethod> or subclasses xml element name.
					if(derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					// Tags that match neither this class nor any derived class leave rtn null,
					// which tells the caller this serializer cannot handle the element.
					Debug.Assert(derivedClasses != null);
					DomainClassInfo actualInstanceDomainClassInfo = null;
					if(derivedClasses.TryGetValue(localName, out actualInstanceDomainClassInfo) && (actualInstanceDomainClassInfo != null))
					{
						// The derived serializer has to create the instance so the element gets
						// the derived class's type and not a plain DefaultMethod.
						DefaultMethodSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(actualInstanceDomainClassInfo.Id) as DefaultMethodSerializer;
						Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + actualInstanceDomainClassInfo.Name + "!");
						rtn = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			
			return rtn;
		}
	
		/// <summary>
		/// Create an instance of DefaultMethod at the reader position.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read from.</param>
		/// <param name="partition">Partition to create the serialized instance in.</param>
		/// <returns>The (grand)parent instance</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// The reader is not advanced here; properties and children are read afterwards by
			// Read.
			return new DefaultMethod(partition);
		}
		
	
		/// <summary>
		/// Construct the reverse lookup table to help faster derived class serializer lookup.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory for looking for domain classes.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Called only once, when the table is still null; calling it again would discard the
			// existing table.
			Debug.Assert(derivedClasses == null);
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo rootDomainClassInfo = domainDataDirectory.GetDomainClass(DefaultMethod.DomainClassId);
			Debug.Assert(rootDomainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			ICollection<DomainClassInfo> descendants = rootDomainClassInfo.AllDescendants;
			if (descendants != null)
			{
				Type domainClassInfoImpType;
				DomainClassXmlSerializer derivedClassSerializer;
				string xmlTagName;
				foreach (DomainClassInfo classInfo in descendants)
				{
					domainClassInfoImpType = classInfo.ImplementationClass;
					// The implementation class is not abstract, we will track it.
					if(!domainClassInfoImpType.IsAbstract)
					{
						// allow returning null
						derivedClassSerializer = serializationContext.Directory.GetSerializer(classInfo.Id);
						if (derivedClassSerializer != null)
						{
							// allow returning null or empty 
							xmlTagName = derivedClassSerializer.XmlTagName;
							// Descendants without a tag name cannot appear as elements, so they
							// are left out of the table.
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								// Two descendants sharing a tag name would make the lookup
								// ambiguous; in a release build Add would throw on the duplicate.
								Debug.Assert(!derivedClasses.ContainsKey(xmlTagName));
								derivedClasses.Add(xmlTagName, classInfo);
							}
						}
					}
				}
			}
		}
	
		#endregion // Create methods
		
	
		#region Create Monikers
		/// <summary>
		/// Try to create the Moniker of <see cref = "DefaultMethod"/> from the input reader.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read from.</param>
		/// <param name="sourceRolePlayer">The role player for the source side of the relationship to create the Moniker. This source role player is the one who holds to file-based reference of the serialized instance.</param>
		/// <param name="relDomainClassId">The Domain Class ID of the relationship between the source role player with the object being monikerized.  This is needed to retrieved the serializer for the relationship.</param>
		/// <param name="partition">Partition to resolve the Moniker in.</param>
		/// <returns>the instance of <see cref = "DefaultMethod"/> or null if one cannot be created from the specified input.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");
			
			Moniker rtn = null;
			
			// Same contract as TryCreateInstance: null means this serializer does not handle the
			// element at the reader position.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				if (string.Compare(localName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					rtn = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// localname is either <DefaultMethodMoniker> or subclasses xml Moniker name.
					if(derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);
					DomainClassInfo actualInstanceDomainClassInfo = null;
					if(derivedClassMonikers.TryGetValue(localName, out actualInstanceDomainClassInfo) && (actualInstanceDomainClassInfo != null))
					{
						// The derived serializer builds the moniker, so the reference resolves
						// against the derived domain class.
						DefaultMethodSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(actualInstanceDomainClassInfo.Id) as DefaultMethodSerializer;
						Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + actualInstanceDomainClassInfo.Name + "!");
						rtn = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			
			return rtn;
		}
		
		/// <summary>
		/// Create an Moniker instance at the reader position.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read from.</param>
		/// <param name="sourceRolePlayer">The role player for the source side of the relationship to create the Moniker. This source role player is the one who holds to file-based reference of the serialized instance.</param>
		/// <param name="relDomainClassId">The Domain Class ID of the relationship between the source role player with the object being monikerized.  This is needed to retrieved the serializer for the relationship.</param>
		/// <param name="partition">Partition to create the serialized instance in.</param>
		/// <returns>The newly created Moniker instance</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Create the appropriate moniker
			string monikerString = SerializationUtilities.UnescapeXmlString( reader.GetAttribute(MonikerAttributeName) );
			// A moniker element without a name attribute, or with an empty one, cannot be
			// resolved; the error is reported to the context and null is returned so loading can
			// continue.
			if (string.IsNullOrEmpty(monikerString))
			{
				SculptureSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			// How a reference string is turned into a moniker depends on the relationship that
			// holds it, so this delegates to that relationship's serializer.
			DomainRelationshipXmlSerializer overloadedSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			Debug.Assert(overloadedSerializer != null, "Cannot find serializer for DomainRelationship with Id " + relDomainClassId + "!");
			Moniker mk = overloadedSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, DefaultMethod.DomainClassId, monikerString, partition.Store);

			// Store the line number information (used for diagnostics). This has to be done in addition
			// to the above location information, because we may be able to supply meaningful line information
			// but no file information (e.g. when round-tripping).
			mk.Location = serializationContext.Location;
			// Line and column are available only when the reader tracks positions; otherwise only
			// Location is set on the moniker.
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			if (lineInfo != null)
			{
				mk.Line = lineInfo.LineNumber;
				mk.Column = lineInfo.LinePosition;
			}
			
			return mk;
		}
		
		/// <summary>
		/// Construct the reverse lookup table to help faster derived class monikers serializer lookup.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory for looking for domain classes.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo rootDomainClassInfo = domainDataDirectory.GetDomainClass(DefaultMethod.DomainClassId);
			Debug.Assert(rootDomainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			ICollection<DomainClassInfo> descendants = rootDomainClassInfo.AllDescendants;
			if (descendants != null)
			{
				DomainClassXmlSerializer derivedClassSerializer;
				string monikerTagName;
				// All descendants are included here, abstract ones too, because a reference may
				// point to any class in the hierarchy.
				foreach (DomainClassInfo classInfo in descendants)
				{
					// allow returning null
					derivedClassSerializer = serializationContext.Directory.GetSerializer(classInfo.Id);
					if (derivedClassSerializer != null)
					{
						// allow returning null or empty 
						monikerTagName = derivedClassSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							// Duplicate moniker tag names would make resolving a reference
							// ambiguous, and Add throws on a duplicate key.
							Debug.Assert(!derivedClassMonikers.ContainsKey(monikerTagName));
							derivedClassMonikers.Add(monikerTagName, classInfo);
						}
					}
				}
			}
		}
		#endregion //Create Monikers
		
	
		#region WriteMoniker methods
		/// <summary>
		/// Write a moniker serialization of the element
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">DefaultMethod to be serialized.  May not be null.</param>
		/// <param name="writer">XmlWriter for serialized data.</param>
		/// <param name="sourceRolePlayer">The role player for the source side of the relationship to create the Moniker. This source role player is the one who holds to file-based reference of the serialized instance.</param>
		/// <param name="relSerializer">The XML serializer of the DomainRelationship between the source role player with the object being monikerized.  This is needed to write the a file-based reference of the serialized instance.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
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
		
			// The relationship serializer decides the reference text, and it is expected to be
			// non-empty because the reader rejects an empty name attribute.
			string monikerString = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			Debug.Assert( !string.IsNullOrEmpty( monikerString ) );

			// write the moniker
			writer.WriteStartElement(MonikerTagName);
			// The attribute name must be the same as the one CreateMonikerInstance reads
			// (MonikerAttributeName), or references written here cannot be loaded back.
			writer.WriteAttributeString(MonikerAttributeName, monikerString);
			writer.WriteEndElement();
		}
		
		
		#endregion //WriteMoniker methods
		
	
		#region Write methods
		
		/// <summary>
		/// Write an XML serialization of the element
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">DefaultMethod to be serialized.  May not be null.</param>
		/// <param name="writer">XmlWriter for serialized data.</param>
		/// <param name="rootElementSettings">Root Element Settings.</param>		
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null) throw new ArgumentNullException("writer");
			// A namespace is written only when the element is a root carrying a schema namespace;
			// nested elements are written without one.
			if ((rootElementSettings != null) && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(XmlTagName);
			// The version is written as four parts, for example 1.0.0.0.
			if ((rootElementSettings != null) && (rootElementSettings.Version != null))
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			
			// write all properties of the class and its subclasses as attributes
			WritePropertiesAsAttributes(serializationContext, element, writer);

			// write all nested child elements
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);

			}
			
			writer.WriteEndElement();

		}
	
		#endregion //Write methods
		
	
		#region Qualified/Monikers methods
		/// <summary>
		/// Calculates the qualified name of the form ParentQName/NameAttribute where the Parent element knows how to serialize the child element (e.g. parent is a model, folder or library and child is not a model, folder or library).
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirecotry to get the XML serializer from a DomainClass.</param>
		/// <param name="element">DefaultMethod to calculate qualified name.  May not be null.</param>
		/// <returns>qualified name</returns>		
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			// This method needs the Entity and Name of a DefaultMethod; any other element type is
			// caught only by the debug assertion.
			DefaultMethod defaultMethod = element as DefaultMethod;
			Debug.Assert(defaultMethod != null, "Expecting an instance of DefaultMethod!");
			string elementName = defaultMethod.Name;
			
			string parentMonikerQualifier = null;
			// The qualified name is built on the owning entity's qualified name. Without an
			// entity, the name is rooted directly, for example "/Save".
			ModelElement parent = defaultMethod.Entity;			
			if (parent != null)
			{
				DomainClassXmlSerializer parentSerializer = directory.GetSerializer(parent.GetDomainClass().Id);
				Debug.Assert(parentSerializer != null, "Cannot find serializer for " + parent.GetDomainClass().Name + "!");
				parentMonikerQualifier = parentSerializer.CalculateQualifiedName(directory, parent);
			}
			
			if (string.IsNullOrEmpty(parentMonikerQualifier))
			{
				// This branch covers both a missing parent and a parent whose qualified name is
				// empty.
				return String.Format(CultureInfo.CurrentCulture, "/{0}", elementName);
			}
			// A parent name that is already fully qualified is used as it is, for example
			// "/Lib/Customer" gives "/Lib/Customer/Save". Otherwise a leading slash is added, so
			// "Customer" gives "/Customer/Save".
			if (SimpleMonikerResolver.IsFullyQualified(parentMonikerQualifier))
				return String.Format(CultureInfo.CurrentCulture, "{0}/{1}", parentMonikerQualifier, elementName);
			return String.Format(CultureInfo.CurrentCulture, "/{0}/{1}", parentMonikerQualifier, elementName);
		}
		
		/// <summary>
		/// Get the Moniker qualifier of the input element If domain class key can be determined.
		/// </summary>
		/// <param name="directory">IXsdSerializerDirecotry to help determine the key property.</param>
		/// <param name="element">DefaultMethod to calculate qualified name.  May not be null.</param>
		/// <returns>Model Element Key.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			DefaultMethod defaultMethod = element as DefaultMethod;
			Debug.Assert(defaultMethod != null, "Expecting an instance of DefaultMethod!");
			// A default method has no qualifier of its own and takes its entity's; with no entity,
			// the qualifier is an empty string.
			ModelElement parent = defaultMethod.Entity;			
			if (parent != null)
			{
				DomainClassXmlSerializer parentSerializer = directory.GetSerializer(parent.GetDomainClass().Id);
				Debug.Assert(parentSerializer != null, "Cannot find serializer for " + parent.GetDomainClass().Name + "!");
				return parentSerializer.GetMonikerQualifier(directory, parent);
			}
			
			return String.Empty;
		}
		
		#endregion //Qualified/Monikers methods
		
	
	}
}
