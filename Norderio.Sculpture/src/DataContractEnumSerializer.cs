namespace Norderio.Sculpture
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Diagnostics;
	using System.Drawing.Design;
	using System.Globalization;
    using System.Xml;
    
    using Microsoft.VisualStudio.Modeling;
    using Microsoft.VisualStudio.Modeling.Diagrams;
    
    	/// <summary>
	/// Serializer for DataContractEnum
	/// </summary>
	public class DataContractEnumSerializer : CommentConnectableElementSerializer
	{
		#region Member variables
		/// <summary>
		/// Lazily built on the first unrecognised element tag and then reused by this serializer
		/// instance; maps each concrete descendant's XmlTagName to its DomainClassInfo so a derived
		/// element can be created through the base serializer.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses = null;
		/// <summary>
		/// Same kind of lazy cache as derivedClasses, but keyed by each descendant's MonikerTagName
		/// and including abstract descendants, because a reference may name any subclass.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers = null;
		#endregion
		#region Constructors
		/// <summary>
		/// DataContractEnumSerializer Constructor.
		/// </summary>
		public DataContractEnumSerializer()
			: base()
		{

		}
		#endregion // Constructors

		#region Properties
		/// <summary>
		/// A string identifier used for xml serialization elements, typically specified as ElementTagName in the deserialization directive in the .dsl file.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				return @"dataContractEnum";
			}
		}

		/// <summary>
		/// A string identifier used for xml serialization elements, typically specified as MonikerTagName in the deserialization directive in the .dsl file.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				return @"dataContractEnumMoniker";
			}
		}

		/// <summary>
		/// A string identifier used for xml serialization attributes, typically specified as Name in the deserialization directive in the .dsl file.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return @"name";
			}
		}

		#endregion // Properties

		#region Methods
		/// <summary>
		/// This method takes a SerializationContext, a ModelElement, and an XML reader.
		/// Properties of the ModelElement are read from attribute-value pairs of the
		/// xml file specified by the XmlReader, and child elements are read from
		/// xml child elements of the xml file.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The ModelElement to serialize.</param>
		/// <param name="reader">State-based xml reader.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null )throw new ArgumentNullException( @"serializationContext");
			Debug.Assert(element != null);
			if (element == null )throw new ArgumentNullException( @"element");
			Debug.Assert(reader != null);
			if (reader == null )throw new ArgumentNullException( @"reader");
			// Read properties serialized as attributes
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			
			// Child elements are only read when the attributes were read without failure; the
			// final Skip below still runs either way, so the reader always ends up past this
			// element.
			if (serializationContext.Result.Failed == false)
			{
				// Read child elements
				if (reader.IsEmptyElement == false)
				{
					// Move past element start tag
					SerializationUtilities.SkipToFirstChild(reader);
					// Read child elements
					while (serializationContext.Result.Failed == false && reader.EOF == false && reader.NodeType == XmlNodeType.Element)
					{
						// ReadElements consumes every child it recognises; if the reader still
						// sits on an element afterwards, that element is unknown here and is
						// reported, then skipped so the loop keeps advancing instead of spinning
						// on the same node.
						ReadElements(serializationContext, element, reader);
						if (serializationContext.Result.Failed == false && reader.EOF == false && reader.NodeType == XmlNodeType.Element)
						{
							SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}
			// Moves past the end tag, or past the whole element when it is empty, so the caller
			// resumes at the next sibling.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// This method takes a SerializationContext, a ModelElement, and an XML reader.
		/// Xml child elements are read into properties of the ModelElement.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The ModelElement to read.</param>
		/// <param name="reader">State-based xml reader.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Base-class child elements are read first, so this order must match the order in
			// which WriteElements writes them.
			base.ReadElements(serializationContext, element, reader);
			DataContractEnum modelElement = element as DataContractEnum;
			Debug.Assert(modelElement != null, @"Expecting an instance of DataContractEnum!");
			if (serializationContext.Result.Failed == false && reader.EOF == false && reader.NodeType == XmlNodeType.Element)
				ReadChildElements(serializationContext, modelElement, reader);
		}

		/// <summary>
		/// Reads child elements for a ModelElement.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The ModelElement to read.</param>
		/// <param name="reader">State-based xml reader.</param>
		private static void ReadChildElements(SerializationContext serializationContext, DataContractEnum element, XmlReader reader)
		{
			if (serializationContext.Result.Failed == false && reader.EOF == false && reader.NodeType == XmlNodeType.Element)
			{
				#region Read child element enumNamedValues
				// Only an element named exactly enumNamedValues is handled here; any other name is
				// left on the reader for Read to report as unexpected.
				if(System.String.Compare(reader.LocalName,  @"enumNamedValues", StringComparison.CurrentCulture) == 0)
				{
					// An empty enumNamedValues element means no named values and has no children
					// to descend into.
					if(reader.IsEmptyElement == true)
					{
						SerializationUtilities.Skip(reader);
					}
					else
					{
						// Move to child element
						SerializationUtilities.SkipToFirstChild(reader);
						ReadDataContractEnumHasEnumNamedValuesInstances(serializationContext, element, reader);
						// Moves past the closing enumNamedValues tag once all of its children have
						// been read.
						SerializationUtilities.Skip(reader);
					}
				}
				#endregion // Read child element enumNamedValues
			}
		}

		/// <summary>
		/// Each child is accepted in either of two forms: the full form of an EnumNamedValue, or a
		/// relationship element that wraps it. Children that match neither are skipped, so one
		/// unknown child does not stop the rest of the list from loading.
		/// </summary>
		private static void ReadDataContractEnumHasEnumNamedValuesInstances(SerializationContext serializationContext, DataContractEnum element, XmlReader reader)
		{
			while (serializationContext.Result.Failed == false && reader.EOF == false && reader.NodeType == XmlNodeType.Element)
			{
				DomainClassXmlSerializer enumNamedValuesSerializer = serializationContext.Directory.GetSerializer(EnumNamedValue.DomainClassId);
				Debug.Assert(enumNamedValuesSerializer != null, @"Cannot find serializer for EnumNamedValue!");
				// TryCreateInstance returns null unless the current tag names EnumNamedValue or
				// one of its derived classes, which is how the two forms are told apart.
				EnumNamedValue instance = enumNamedValuesSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as EnumNamedValue;
				if (instance != null)
				{
					// We got a full serialization of EnumNamedValue
					element.EnumNamedValues.Add(instance);
					// The serializer is looked up again for the concrete class that was created,
					// so that a derived class's own properties are read as well.
					enumNamedValuesSerializer = serializationContext.Directory.GetSerializer(instance.GetDomainClass().Id);
					Debug.Assert(enumNamedValuesSerializer != null, @"Cannot find serializer for " + instance.GetDomainClass().Name + "!");
					enumNamedValuesSerializer.Read(serializationContext, instance, reader);
				}
				else
				{
					Type implementationType = typeof(DataContractEnumHasEnumNamedValues);
					DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(DataContractEnumHasEnumNamedValues.DomainClassId) as DomainRelationshipXmlSerializer;
					Debug.Assert(relSerializer != null, @"Cannot find serializer for DataContractEnumHasEnumNamedValues!");
					DataContractEnumHasEnumNamedValues relInstance = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as DataContractEnumHasEnumNamedValues;
					if (relInstance != null)
					{
						// A relationship element of the base link type is still read, but a
						// message is raised because that type is expected in the short form
						// without the link wrapper; derived link types are expected to carry their
						// own wrapper.
						if (relInstance.GetType() == implementationType)
						{
							SculptureSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(DataContractEnumHasEnumNamedValues));
						}
						// The parent role is set before Read so the link is already attached to
						// this enum while its body, including the EnumNamedValue end, is read.
						DomainRoleInfo.SetRolePlayer(relInstance, DataContractEnumHasEnumNamedValues.DataContractEnumDomainRoleId, element);
						enumNamedValuesSerializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
						Debug.Assert(enumNamedValuesSerializer != null, @"Cannot find serializer for " + relInstance.GetDomainClass().Name + "!");
						enumNamedValuesSerializer.Read(serializationContext, relInstance, reader);
					}
					else
					{
						SerializationUtilities.Skip(reader);
						// Skip has already advanced the reader, so the loop just continues with
						// the next sibling.
						continue;
					}
				}
			}
		}

		/// <summary>
		/// TryCreateInstance looks at the state of the input XmlReader to
		/// determine whether it can create an instance of the ModelElement
		/// associated with this serializer. These instances can be used as the value
		/// of the Element property in the Deserialize method.
		///
		/// TryCreateInstance only returns non-null if this serializer can
		/// create instances of the class associated with the root element;
		/// if the root element is missing or does not match one of the
		/// namespaces, NULL is returned and the attribute or read method
		/// is used instead.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">State-based xml reader.</param>
		/// <param name="partition">Partition where the element might be created.</param>
		/// <returns>ModelElement instance, on NULL if an element could not be created from reader</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null )throw new ArgumentNullException( @"serializationContext");
			Debug.Assert(reader != null);
			if (reader == null )throw new ArgumentNullException( @"reader");
			Debug.Assert(partition != null);
			if (partition == null )throw new ArgumentNullException( @"partition");
			ModelElement TryCreateInstanceResult = null;
			if(serializationContext.Result.Failed == false && reader.EOF == false && reader.NodeType == XmlNodeType.Element)
			{
				// Only LocalName is compared, so the element's namespace plays no part in
				// matching.
				string qualifiedName = reader.LocalName;
				if (String.Compare(qualifiedName,  XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					TryCreateInstanceResult = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The first tag that does not match this class builds the table; later calls
					// reuse it. Tags that match neither this class nor a derived one give a null
					// result.
					if (derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClasses != null);
					DomainClassInfo derivedClassInfo = null;
					if (derivedClasses.TryGetValue(qualifiedName, out derivedClassInfo) && derivedClassInfo != null)
					{
						// The derived class's own serializer creates the instance, so the element
						// gets its concrete type rather than DataContractEnum.
						DataContractEnumSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as DataContractEnumSerializer;
						Debug.Assert(derivedSerializer != null, @"Cannot find serializer for " + derivedClassInfo.Name + "!");
						TryCreateInstanceResult = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return TryCreateInstanceResult;
		}

		/// <summary>
		/// Depreciated TryCreateInstance replacment; CreateInstance returns the ModelElement instance
		/// associated with a root element.
		///
		/// Deserialize calls with a NULL ModelElement call CreateInstance 
		/// every time it needs to.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">State-based xml reader.</param>
		/// <param name="partition">Partition where the element might be created.</param>
		/// <returns>ModelElement instance associated with a root element.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Only creates the element; its properties and children are filled in later by Read.
			return new DataContractEnum(partition);
		}

		/// <summary>
		/// Initializes the derivedClasses dictionary. This method will visit all allowed
		/// root elements and determine the qualified names for the derived classes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory for the current store.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClasses == null);
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo rootClass = domainDataDirectory.GetDomainClass(DataContractEnum.DomainClassId);
			Debug.Assert(rootClass != null, @"Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> derivedClassCollection = rootClass.AllDescendants;
			if (derivedClassCollection != null)
			{
				foreach (DomainClassInfo derivedClass in derivedClassCollection)
				{
					Type derivedType = derivedClass.ImplementationClass;
					// Abstract descendants are left out because no instance of them can be created
					// from a tag.
					if (!derivedType.IsAbstract)
					{
						DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (derivedSerializer != null)
						{
							string derivedQualifiedName = derivedSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(derivedQualifiedName))
							{
								// Two concrete descendants sharing one tag name would make Add
								// throw; the assertion reports this earlier in debug builds.
								Debug.Assert(!this.derivedClasses.ContainsKey(derivedQualifiedName));
								this.derivedClasses.Add(derivedQualifiedName, derivedClass);
							}
						}
					}
				}
			}
		}


		#region Monikers
		/// <summary>
		/// This method takes a SerializationContext, and an XML reader. It returns a 
		/// Moniker to a ModelElement whose type is SourceClassInfo.  The Moniker can
		/// be used as the target of a reference.
		/// </summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="reader">XmlReader.</param>
		/// <param name="sourceRolePlayer"> sourceRolePlayer. </param>
		/// <param name="relDomainClassId"> relDomainClassId. </param>
		/// <param name="partition">partition.</param>			
		/// <returns>Moniker, or NULL if no Moniker was created.</returns>			
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null )throw new ArgumentNullException( @"serializationContext");
			Debug.Assert(reader != null);
			if (reader == null )throw new ArgumentNullException( @"reader");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null )throw new ArgumentNullException( @"sourceRolePlayer");
			Debug.Assert(partition != null);
			if (partition == null )throw new ArgumentNullException( @"partition");
			Moniker TryCreateMonikerInstanceResult = null;
			if(serializationContext.Result.Failed == false && reader.EOF == false && reader.NodeType == XmlNodeType.Element)
			{
				string qualifiedName = reader.LocalName;
				if (String.Compare(qualifiedName,  MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					TryCreateMonikerInstanceResult = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Built once on the first unrecognised moniker tag and reused afterwards.
					if (derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);
					DomainClassInfo derivedClassInfo = null;
					if (derivedClassMonikers.TryGetValue(qualifiedName, out derivedClassInfo) && derivedClassInfo != null)
					{
						DataContractEnumSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as DataContractEnumSerializer;
						Debug.Assert(derivedSerializer != null, @"Cannot find serializer for " + derivedClassInfo.Name + "!");
						TryCreateMonikerInstanceResult = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return TryCreateMonikerInstanceResult;
		}

		/// <summary>
		/// This method takes a SerializationContext, and an XML reader. It returns a 
		/// Moniker to a ModelElement whose type is SourceClassInfo.  The Moniker can
		/// be used as the target of a reference.
		/// </summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="reader">XmlReader.</param>
		/// <param name="sourceRolePlayer"> sourceRolePlayer. </param>
		/// <param name="relDomainClassId"> relDomainClassId. </param>
		/// <param name="partition">partition.</param>			
		/// <returns>Moniker, or NULL if no Moniker was created.</returns>			
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// The name attribute is unescaped here, matching the escaping applied when the
			// reference was written.
			string monikerName = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
			// A missing or empty name is reported and yields no moniker, so the reference is
			// dropped rather than failing the whole load.
			if (string.IsNullOrEmpty(monikerName))
			{
				SculptureSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}

			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			Debug.Assert(relSerializer != null, @"Cannot find serializer for DomainRelationship with Id " + relDomainClassId + "!");

			// MonikerizeReference builds the moniker from the relationship's rules together with
			// the target class, DataContractEnum. The store resolves it later, which lets
			// references point at elements that have not been read yet.
			Moniker monikerInstance = relSerializer.MonikerizeReference(
				serializationContext,
				sourceRolePlayer,
				DataContractEnum.DomainClassId,
				monikerName,
				partition.Store);
			// File, line and column are recorded so that an unresolved reference can be reported
			// at its place in the source.
			monikerInstance.Location = serializationContext.Location;
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			if (lineInfo != null )
			{
				monikerInstance.Line = lineInfo.LineNumber;
				monikerInstance.Column = lineInfo.LinePosition;
			}
			return monikerInstance;
		}
		
		/// <summary>
		/// Initializes the derivedClassMonikers dictionary. This method will visit all allowed
		/// root elements and determine the qualified names for the derived classes monikers.
		/// </summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory for the current store.</param>			
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClassMonikers == null);
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo rootClass = domainDataDirectory.GetDomainClass(DataContractEnum.DomainClassId);
			Debug.Assert(rootClass != null, @"Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> derivedClassCollection = rootClass.AllDescendants;
			if (derivedClassCollection != null)
			{
				foreach (DomainClassInfo derivedClass in derivedClassCollection)
				{
					// Abstract descendants are kept here, unlike in the element table, because
					// only a name is resolved and nothing is instantiated.
					DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (derivedSerializer != null)
					{
						string derivedQualifiedName = derivedSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(derivedQualifiedName))
						{
							Debug.Assert(!this.derivedClassMonikers.ContainsKey(derivedQualifiedName));
							this.derivedClassMonikers.Add(derivedQualifiedName, derivedClass);
						}
					}
				}
			}
		}

		
		/// <summary>
		/// WriteMoniker is only called by serializers for elements that are using monikers.
		/// WriteMoniker is not recursive.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The ModelElement to write.</param>
		/// <param name="writer">XmlWriter.</param>
		/// <param name="sourceRolePlayer"> New reference is established from this model element.</param>
		/// <param name="relSerializer"> DomainRelationshipXmlSerializer associated with with sourceRolePlayer.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null )throw new ArgumentNullException( @"serializationContext");
			Debug.Assert(element != null);
			if (element == null )throw new ArgumentNullException( @"element");
			Debug.Assert(writer != null);
			if (writer == null )throw new ArgumentNullException( @"writer");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null )throw new ArgumentNullException( @"sourceRolePlayer");
			Debug.Assert(relSerializer != null);
			if (relSerializer == null )throw new ArgumentNullException( @"relSerializer");
			// The reference text comes from the relationship serializer, so it follows that
			// relationship's rules for qualifying names rather than any rule of this class.
			string monikerName = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			Debug.Assert(!string.IsNullOrEmpty(monikerName));
			writer.WriteStartElement(MonikerTagName);
			writer.WriteAttributeString(MonikerAttributeName, monikerName);
			writer.WriteEndElement();
		}
		#endregion // Monikers
		
		/// <summary>
		/// Write writes the element, its attributes and its child elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The ModelElement associated with the root element.</param>
		/// <param name="writer">State-based xml writer.</param>
		/// <param name="rootElementSettings">Settings used when writing root elements,
		/// or NULL of root elements aren't being written.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null )throw new ArgumentNullException( @"serializationContext");
			Debug.Assert(element != null);
			if (element == null )throw new ArgumentNullException( @"element");
			Debug.Assert(writer != null);
			if (writer == null )throw new ArgumentNullException( @"writer");
			// Write start element tag for ModelRoot
			if (rootElementSettings != null && ! string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(XmlTagName);
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString(@"dslVersion", rootElementSettings.Version.ToString(4));
			// Write attributes
			WritePropertiesAsAttributes(serializationContext, element, writer);
			
			#region Write child elements
			// Child elements are not written once the context has failed, but the end tag below is
			// still written so the XML stays well formed.
			if(serializationContext.Result.Failed == false)
			{
				// Write child elements
				WriteElements(serializationContext, element, writer);
			}
			#endregion // Write child elements

			// Close ModelRoot start tag
			writer.WriteEndElement();
		}

		/// <summary>
		/// This method takes a SerializationContext, a ModelElement, and an XML writer.
		/// Properties of the ModelElement are written as child elements of the xml file
		/// specified by the XmlWriter.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The ModelElement to write.</param>
		/// <param name="writer">XmlWriter.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// Base-class children are written first; ReadElements reads them back in the same
			// order.
			base.WriteElements(serializationContext, element, writer);
			DataContractEnum modelElement = element as DataContractEnum;
			Debug.Assert(modelElement != null, @"Expecting an instance of DataContractEnum!");
			if (serializationContext.Result.Failed == false)
				WriteChildElements(serializationContext, modelElement, writer);
		}

		/// <summary>
		/// Writes child elements for a ModelElement.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The ModelElement to write.</param>
		/// <param name="writer">XmlWriter.</param>
		private static void WriteChildElements(SerializationContext serializationContext, DataContractEnum element, XmlWriter writer)
		{
			ReadOnlyCollection<DataContractEnumHasEnumNamedValues> linksToEnumNamedValues = DataContractEnumHasEnumNamedValues.GetLinksToEnumNamedValues(element);
			// When there are no named values the enumNamedValues wrapper is left out entirely, and
			// ReadChildElements then finds nothing to read.
			if (serializationContext.Result.Failed == false && linksToEnumNamedValues.Count > 0)
			{
				writer.WriteStartElement("enumNamedValues");
				Type implementationType = typeof(DataContractEnumHasEnumNamedValues);
				foreach (DataContractEnumHasEnumNamedValues link in linksToEnumNamedValues)
				{
					// Stops writing further values after a failure, while still closing the
					// wrapper element below.
					if (serializationContext.Result.Failed == true)
					{
						break;
					}
					// A link of a derived relationship type is written in full so that its own
					// data survives. A link of the base type is written in short form, as just the
					// EnumNamedValue, which is the form the reader accepts without a message.
					if (link.GetType() != implementationType)
					{
						DomainClassXmlSerializer enumNamedValuesSerializer = serializationContext.Directory.GetSerializer(link.GetDomainClass().Id);
						Debug.Assert(enumNamedValuesSerializer != null, @"Cannot find serializer for " + link.GetDomainClass().Name + "!");
						enumNamedValuesSerializer.Write(serializationContext, link, writer);
					}
					else
					{
						ModelElement otherElement = link.EnumNamedValue;
						DomainClassXmlSerializer enumNamedValuesSerializer = serializationContext.Directory.GetSerializer(otherElement.GetDomainClass().Id);
						Debug.Assert(enumNamedValuesSerializer != null, @"Cannot find serializer for " + otherElement.GetDomainClass().Name + "!");
						enumNamedValuesSerializer.Write(serializationContext, otherElement, writer);
					}
				}
				writer.WriteEndElement();
			}
		}
		/// <summary>
		/// CalculateQualifiedName is used as part of moniker resolution.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory</param>
		/// <param name="element">ModelElement</param>
		/// <returns>String</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null )throw new ArgumentNullException( @"directory");
			Debug.Assert(element != null);
			if (element == null )throw new ArgumentNullException( @"element");
			DataContractEnum modelElement = element as DataContractEnum;
			Debug.Assert(modelElement != null, @"Expecting an instance of DataContractEnum!");
			// The qualified name is built from the parent model's qualified name plus this name.
			// For example, a parent name M and an enum named E give /M/E when the qualifier is not
			// already fully qualified, M/E when it already is, and /E when there is no parent.
			string name = modelElement.Name;
			string qualifier = null;
			ModelElement semanticParent = modelElement.SculptureModel;
			if (semanticParent != null)
			{
				DomainClassXmlSerializer parentSerializer = directory.GetSerializer(semanticParent.GetDomainClass().Id);
				Debug.Assert(parentSerializer != null, @"Cannot find serializer for " + semanticParent.GetDomainClass().Name + "!");
				qualifier = parentSerializer.CalculateQualifiedName(directory, semanticParent);
			}
			// A null or empty qualifier, or no parent at all, gives a rooted name made of the
			// enum's name alone.
			if (string.IsNullOrEmpty(qualifier))
			{
				return string.Format(CultureInfo.CurrentCulture, @"/{0}", name);
			}
			else if (SimpleMonikerResolver.IsFullyQualified(qualifier))
			{
				return string.Format(CultureInfo.CurrentCulture, @"{0}/{1}", qualifier, name);
			}
			else
			{
				return string.Format(CultureInfo.CurrentCulture, @"/{0}/{1}", qualifier, name);
			}
		}
		
		/// <summary>
		/// GetMonikerQualifier is used as part of moniker resolution.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory</param>
		/// <param name="element">ModelElement</param>
		/// <returns>String</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null )throw new ArgumentNullException( @"directory");
			Debug.Assert(element != null);
			if (element == null )throw new ArgumentNullException( @"element");
			DataContractEnum modelElement = element as DataContractEnum;
			Debug.Assert(modelElement != null, @"Expecting an instance of DataContractEnum!");
			// The qualifier is taken from the parent model, and an enum with no parent has an
			// empty qualifier.
			ModelElement semanticParent = modelElement.SculptureModel;
			if (semanticParent != null)
			{
				DomainClassXmlSerializer parentSerializer = directory.GetSerializer(semanticParent.GetDomainClass().Id);
				Debug.Assert(parentSerializer != null, @"Cannot find serializer for " + semanticParent.GetDomainClass().Name + "!");
				return parentSerializer.GetMonikerQualifier(directory, semanticParent);
			}
			return string.Empty;
		}

		#endregion // Methods

		}

	}
