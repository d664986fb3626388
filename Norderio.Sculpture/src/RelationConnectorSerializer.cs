namespace Norderio.Sculpture
{
    #region RelationConnectorSerializer
    /// <summary>
    /// Class that implements serialization and deserialization for RelationConnector instances.
    /// This class handles concrete shape classes that do not have their own corresponding 
    /// monikers.
    /// </summary>
    public class RelationConnectorSerializer : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShapeSerializer
    {
        /// <summary>
        /// Lookup table of derived classes, keyed by XML tag name.
        /// </summary>
        private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;

        /// <summary>
        /// Lookup table of derived class monikers, keyed by moniker tag name.
        /// </summary>
        private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

        /// <summary>
        /// Constructor
        /// </summary>
        public RelationConnectorSerializer()
            : base()
        {
        }
    
        /// <summary>
        /// Returns the XML tag name for this concrete shape, to be used by
        /// derived shapes in the TryCreateInstance method.
        /// </summary>
        public override string XmlTagName
        {
            [global::System.Diagnostics.DebuggerStepThrough]
            get
            {
                // This tag must match the element name saved in the model file, so renaming it
                // makes existing connectors unreadable; TryCreateInstance compares against it with
                // a current-culture comparison.
                return "relationConnector";
            }
        }
    
        /// <summary>
        /// Returns the XML tag name for this concrete shape moniker, to be used
        /// by derived shapes in the TryCreateMonikerInstance method.
        /// </summary>
        public override string MonikerTagName
        {
            [global::System.Diagnostics.DebuggerStepThrough]
            get
            {
                // An empty moniker tag means TryCreateMonikerInstance never matches this class
                // directly and always falls through to the derived-moniker lookup table.
                return string.Empty;
            }
        }
    
        /// <summary>
        /// Returns the XML attribute name for this concrete shape's moniker. 
        /// This method is redundant for a concrete shape because monikers are not
        /// used for concrete shapes.
        /// </summary>
        public override string MonikerAttributeName
        {
            [global::System.Diagnostics.DebuggerStepThrough]
            get
            {
                // Kept empty because connectors are never written as monikers; WriteMoniker
                // reports an error instead of writing one.
                return string.Empty;
            }
        }

        /// <summary>
        /// Deserialization: reads properties and child elements of this element.
        /// </summary>
        /// <param name="serializationContext">Deserialization context. Writes messages into 
        ///     the context.Result property.</param>
        /// <param name="element">In-memory instance of the deserialized element that must be
        ///     populated with the deserialized XML information. CANNOT BE NULL. </param>
        /// <param name="reader">Input stream</param>
        public override void Read(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
        {
            global::System.Diagnostics.Debug.Assert(serializationContext != null);
            if (serializationContext == null)
            {
                throw new global::System.ArgumentNullException("serializationContext");
            }
            global::System.Diagnostics.Debug.Assert(element != null);
            if (element == null)
            {
                throw new global::System.ArgumentNullException("element");
            }
            global::System.Diagnostics.Debug.Assert(reader != null);
            if (reader == null)
            {
                throw new global::System.ArgumentNullException("reader");
            }
            
            // First read all the properties implemented as xml attributes
            this.ReadPropertiesFromAttributes(serializationContext, element, reader);
            
            // read child elements only if no errors were encountered, and no
            // replacement has been done.
            if (!serializationContext.Result.Failed)
            {
                // A self-closing element has no children and no end tag, so child reading is
                // skipped and only the final Skip below moves past it.
                if (!reader.IsEmptyElement)
                {
                    // Skip to the first child element
                    global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
                    // The loop stops at the first non-element node, such as the parent's end tag,
                    // and stops as soon as any reader reports a failure.
                    while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
                    {
                        // Now read all child model elements
                        this.ReadElements(serializationContext, element, reader);
                        // ReadElements returns while still positioned on an element only when it
                        // did not recognise that element, so the element is reported and skipped
                        // rather than failing the load.
                        if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
                        {
                            // Skip unrecognized tags for forward compatiblity
                            global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                            global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
                        }
                    }
                }
            }
            // Always runs, even after a failure, so the reader moves past this element's end and
            // the caller resumes at the next sibling.
            global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
        }

        /// <summary>
        /// Deserialization: This method returns an element instance given the XML tag name.
        /// This serializer is the one associated with the top-level shape. Therefore all derived
        /// classes are created through this class. All deserializers of the derived classes
        /// redirect the call to this method.
        /// </summary>
        /// <param name="serializationContext">Deserialization context</param>
        /// <param name="reader">Xml reader to fetch schema information from</param>
        /// <param name="partition">Partition that will hold the newly created instance. CANNOT BE NULL.</param>
        /// <returns>Concrete in-memory instance of the serialized ModelElement, or null if deserialization failed.</returns>
        public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
        {
            global::System.Diagnostics.Debug.Assert(serializationContext != null);
            if (serializationContext == null)
            {
                throw new global::System.ArgumentNullException("serializationContext");
            }
            global::System.Diagnostics.Debug.Assert(reader != null);
            if (reader == null)
            {
                throw new global::System.ArgumentNullException("reader");
            }
            global::System.Diagnostics.Debug.Assert(partition != null);
            if (partition == null)
            {
                throw new global::System.ArgumentNullException("partition");
            }

            // Stays null when the context has already failed, the reader is not on an element, or
            // the tag matches neither this class nor a derived one; callers treat null as "not a
            // connector".
            global::Microsoft.VisualStudio.Modeling.ModelElement element = null;
            
            // read child elements only if no errors were encountered
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
            {
                string xmlTagName = reader.LocalName;
                if (string.Compare(xmlTagName, this.XmlTagName, global::System.StringComparison.CurrentCulture) == 0)
                {
                    element = this.CreateInstance(serializationContext, reader, partition);
                }
                else
                {
                	// find and construct derived classes having the specified XML tag name
                    if (this.derivedClasses == null)
                    {
                        // Built lazily on the first unmatched tag and then reused for the life of
                        // this serializer; the table is never rebuilt, so serializers registered
                        // later are not picked up.
                        this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                    }
                    global::System.Diagnostics.Debug.Assert(this.derivedClasses != null);
                    
                    global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo = null;
                    // Unknown tags fall through and return null, which lets the caller try other
                    // serializers.
                    if (this.derivedClasses.TryGetValue(xmlTagName, out derivedClassInfo) && derivedClassInfo != null)
                    {
                        // Every derived serializer is expected to inherit from this class, because
                        // CreateInstance is protected and can only be reached through that type.
                        global::Norderio.Sculpture.RelationConnectorSerializer baseSerializer =
                            serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as global::Norderio.Sculpture.RelationConnectorSerializer;
                        
                        global::System.Diagnostics.Debug.Assert(baseSerializer != null, "Cannot find serializer for " + derivedClassInfo.Name + "!");
                        
                        // redirect to the base class
                        element = baseSerializer.CreateInstance(serializationContext, reader, partition);
                    }
                }
            }
            return element;
        }
        
        /// <summary>
        /// Create an instance of the associated shape. 
        /// </summary>
        /// <param name="serializationContext">Deserialization context</param>
        /// <param name="reader">Xml reader to fetch schema information from</param>
        /// <param name="partition">Partition that will hold the newly created instance. CANNOT BE NULL.</param>
        /// <returns>In-memory instance of the created element</returns>
        protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
        {
            // Each call makes a fresh connector in the given partition; its properties are filled
            // in afterwards by Read.
            return new global::Norderio.Sculpture.RelationConnector(partition);
        }
        
        /// <summary>
        /// Constructs a hash table of ShapeMap entries, keyed by XML tag name
        /// </summary>
        /// <param name="serializationContext">Deserialization context</param>
        /// <param name="domainDataDirectory">DomainDataDirectory</param>
        private void ConstructDerivedClassesLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
        {
            global::System.Diagnostics.Debug.Assert(this.derivedClasses == null);
            
            // This is the first time, so create a new lookup table
            this.derivedClasses = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
            
            global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(global::Norderio.Sculpture.RelationConnector.DomainClassId);
            global::System.Diagnostics.Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
            
            // Enumerate all derived classes
            global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassInfos = domainClassInfo.AllDescendants;
            if (derivedClassInfos != null)
            {
                foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo in derivedClassInfos)
                {
                    global::System.Type domainClassType = derivedClassInfo.ImplementationClass;
                    // Abstract classes cannot be instantiated, so they are left out of the table.
                    if (!domainClassType.IsAbstract)
                    {
                        global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
                        if (derivedSerializer != null)
                        {
                            string xmlTagName = derivedSerializer.XmlTagName;
                            // Serializers without a tag cannot be matched by name and are left
                            // out.
                            if (!string.IsNullOrEmpty(xmlTagName))
                            {
                                // Don't add ShapeMaps without XmlTagName to the lookup table
                                global::System.Diagnostics.Debug.Assert(!this.derivedClasses.ContainsKey(xmlTagName));
                                // Dictionary.Add throws when two derived serializers declare the
                                // same tag; the assert above only reports this in debug builds.
                                this.derivedClasses.Add(xmlTagName, derivedClassInfo);
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Moniker deserialization: This method returns a concrete mokier instance for
        /// a given XML tag, assuming that the xml element is well-formed. This serializer 
        /// is the one associated with the top-level shape. Therefore all derived
        /// monikers are created through this class. All deserializers of the derived classes
        /// redirect the call to this method.
        /// </summary>
        /// <param name="serializationContext">Deserialization context</param>
        /// <param name="reader">Xml Reader to get info from</param>
        /// <param name="sourceRolePlayer">The element at the "source" end of a link. This must be provided by the caller.</param>
        /// <param name="relDomainClassId">The DomainClassId for the element link being deserialized.</param>
        /// <param name="partition">Partition that will hold the newly created instance. This may not be null.</param>
        /// <returns>Deserialized concrete moniker instance, or null if the xml element was not well formed</returns>
        public override Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance
            (global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
             global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer,
             global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
        {
            global::System.Diagnostics.Debug.Assert(serializationContext != null);
            if (serializationContext == null)
            {
                throw new global::System.ArgumentNullException("serializationContext");
            }
            global::System.Diagnostics.Debug.Assert(reader != null);
            if (reader == null)
            {
                throw new global::System.ArgumentNullException("reader");
            }
            global::System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
            if (sourceRolePlayer == null)
            {
                throw new global::System.ArgumentNullException("sourceRolePlayer");
            }
            global::System.Diagnostics.Debug.Assert(partition != null);
            if (partition == null)
            {
                throw new global::System.ArgumentNullException("partition");
            }

            global::Microsoft.VisualStudio.Modeling.Moniker moniker = null;
            
            // read child elements only if no errors were encountered
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
            {
                string xmlTagName = reader.LocalName;
                // With an empty MonikerTagName this matches only an element whose local name is
                // empty, so in practice the lookup table below is used.
                if (string.Compare(xmlTagName, this.MonikerTagName, global::System.StringComparison.CurrentCulture) == 0)
                {
                    moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                }
                else
                {
                	// find and construct derived monikers having the specified XML tag name
                    if (this.derivedClassMonikers == null)
                    {
                        // Built lazily and only once, in the same way as the table of derived
                        // classes.
                        this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
                    }
                    global::System.Diagnostics.Debug.Assert(this.derivedClassMonikers != null);
                    
                    global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo = null;
                    if (this.derivedClassMonikers.TryGetValue(xmlTagName, out derivedClassInfo) && derivedClassInfo != null)
                    {
                        global::Norderio.Sculpture.RelationConnectorSerializer baseSerializer =
                            serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as global::Norderio.Sculpture.RelationConnectorSerializer;
                        
                        global::System.Diagnostics.Debug.Assert(baseSerializer != null, "Cannot find serializer for " + derivedClassInfo.Name + "!");
                        
                        // redirect to the base class
                        moniker = baseSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                    }
                }
            }
            return moniker;
        }

        /// <summary>
        /// When overriden in a derived class, deserializer uses this method to
        /// create the appropriate Moniker.
        /// All derived monikers that don't implement their own de-serialzer use this method.
        /// </summary>
        /// <param name="serializationContext">Deserialization context</param>
        /// <param name="reader">Reader to fetch schema information from</param>
        /// <param name="sourceRolePlayer">The element at the "source" end of a link. This must be provided by the caller.</param>
        /// <param name="relDomainClassId">The DomainClassId for the element link being deserialized.</param>
        /// <param name="partition">Partition that will hold the newly created moniker.  May not be null.</param>
        /// <returns>Instance of the newly-created moniker, or null if the moniker could not be created.</returns>
        protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
        {
            // Reached only when a moniker tag equals the empty MonikerTagName; connectors are
            // never referenced through monikers.
            throw new global::System.NotSupportedException();
        }
        
        /// <summary>
        /// Constructs a hash table of Moniker entries, keyed by XML tag name
        /// </summary>
        /// <param name="serializationContext">Deserialization context</param>
        /// <param name="domainDataDirectory">DomainDataDirectory</param>
        private void ConstructDerivedClassMonikersLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
        {
            global::System.Diagnostics.Debug.Assert(this.derivedClassMonikers == null);
            
            // This is the first time, so create a new lookup table
            this.derivedClassMonikers = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
            
            global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(global::Norderio.Sculpture.RelationConnector.DomainClassId);
            global::System.Diagnostics.Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
            
            // Enumerate all derived classes
            global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassInfos = domainClassInfo.AllDescendants;
            if (derivedClassInfos != null)
            {
                foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo in derivedClassInfos)
                {
                    global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
                    if (derivedSerializer != null)
                    {
                        // Unlike the class table, abstract descendants are kept here because only
                        // the tag name is needed.
                        string xmlTagName = derivedSerializer.MonikerTagName;
                        if (!string.IsNullOrEmpty(xmlTagName))
                        {
                            // Don't add Moniker without XmlTagName to the lookup table
                            global::System.Diagnostics.Debug.Assert(!this.derivedClassMonikers.ContainsKey(xmlTagName));
                            // A duplicate moniker tag among descendants makes Add throw.
                            this.derivedClassMonikers.Add(xmlTagName, derivedClassInfo);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Serialize a concrete shape's moniker. This method is redundant for a concrete
        /// shape because monikers are not used for concrete shapes.
        /// </summary>
        /// <param name="serializationContext">Serialization Context</param>
        /// <param name="element">Element being serialized</param>
        /// <param name="writer">XmlWriter to write output to</param>
        /// <param name="sourceRolePlayer">The role player on the source end of the relationship</param>
        /// <param name="relSerializer">Serializer for the relationship class. Used to obtain info about the role player.</param>
        public override void WriteMoniker(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
            global::Microsoft.VisualStudio.Modeling.ModelElement element,
            global::System.Xml.XmlWriter writer,
            global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
        {
            // A concrete shape does not use any moniker
            global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "RelationConnector");
        }
        
        /// <summary>
        /// Serialization: writes all properties and child elements into the XmlWriter.
        /// This method adds the -dslVersion- attribute to the XmlStartElement.
        /// </summary>
        /// <param name="serializationContext">Serialization context. Writes messages into 
        ///		the context.Result property. </param>
        /// <param name="element">In-memory instance to be serialized.</param>
        /// <param name="writer">XmlWriter to write the serialized state into. Cannot be null</param>
        /// <param name="rootElementSettings">RootElement settings, usually for the model root</param>
        public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
        {
            global::System.Diagnostics.Debug.Assert(serializationContext != null);
            if (serializationContext == null)
            {
                throw new global::System.ArgumentNullException("serializationContext");
            }
            global::System.Diagnostics.Debug.Assert(element != null);
            if (element == null)
            {
                throw new global::System.ArgumentNullException("element");
            }
            global::System.Diagnostics.Debug.Assert(writer != null);
            if (writer == null)
            {
                throw new global::System.ArgumentNullException("writer");
            }
            
            // The element is qualified with the schema namespace only when settings supply a
            // non-empty one; otherwise it is written unqualified.
            if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
            {
                writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
            }
            else
            {
                writer.WriteStartElement(this.XmlTagName);
            }
            // Write extensions version attribute if necessary.
            if (rootElementSettings != null && rootElementSettings.Version != null)
            {
                // ToString(4) always writes all four version parts, for example 1.0.0.0.
                writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
            }
            this.WritePropertiesAsAttributes(serializationContext, element, writer);
            // Child elements are left out once the attributes fail, yet WriteEndElement below
            // still runs so the XML stays well formed.
            if (!serializationContext.Result.Failed)
            {
                this.WriteElements(serializationContext, element, writer);
            }
            writer.WriteEndElement();
        }
        
        /// <summary>
        /// Calculates a qualified name for an element. This is used to more fully
        /// identify reference elements. This calculation is performed only on the
        /// concrete element instance.
        /// </summary>
        /// <param name="directory">XmlSerializer directory</param>
        /// <param name="element">ModelElement instance</param>
        /// <returns>Qualified name for reference element. Should return an empty
        /// string if this concept isn't supported.</returns>
        public override string CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
        {
            global::System.Diagnostics.Debug.Assert(directory != null);
            if (directory == null)
            {
                throw new global::System.ArgumentNullException("directory");
            }
            global::System.Diagnostics.Debug.Assert(element != null);
            if (element == null)
            {
                throw new global::System.ArgumentNullException("element");
            }
            
            global::Norderio.Sculpture.RelationConnector connectorInstance = element as global::Norderio.Sculpture.RelationConnector;
            global::System.Diagnostics.Debug.Assert(connectorInstance != null, "Expecting an instance of RelationConnector!");
            
            // The connector has no name of its own, so qualification comes from the element that
            // embeds it; if there is none the result is empty.
            global::Microsoft.VisualStudio.Modeling.ModelElement embeddingElement = global::Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(connectorInstance);
            if (embeddingElement != null)
            {
                global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer parentSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
                global::System.Diagnostics.Debug.Assert(parentSerializer != null, "Cannot find serializer for " + embeddingElement.GetDomainClass().Name + "!");
                return parentSerializer.CalculateQualifiedName(directory, embeddingElement);
            }
            return string.Empty;
        }
        
        /// <summary>
        /// Gets a string that represents the anchor about how the moniker should be
        /// calculated. Should return an empty string if this concept isn't supported.
        /// </summary>
        /// <param name="directory">Serializer directory</param>
        /// <param name="element">ModelElement instance</param>
        /// <returns>MonikerQualified representing how this element should be qualified. Should
        /// return an empty string if this concept isn't supported.</returns>
        public override string GetMonikerQualifier(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
        {
            global::System.Diagnostics.Debug.Assert(directory != null);
            if (directory == null)
            {
                throw new global::System.ArgumentNullException("directory");
            }
            global::System.Diagnostics.Debug.Assert(element != null);
            if (element == null)
            {
                throw new global::System.ArgumentNullException("element");
            }
            
            global::Norderio.Sculpture.RelationConnector connectorInstance = element as global::Norderio.Sculpture.RelationConnector;
            global::System.Diagnostics.Debug.Assert(connectorInstance != null, "Expecting an instance of RelationConnector!");
            
            // Uses the same embedding-parent rule as CalculateQualifiedName, so both results come
            // from the same parent.
            global::Microsoft.VisualStudio.Modeling.ModelElement embeddingElement = global::Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(connectorInstance);
            if (embeddingElement != null)
            {
                global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer parentSerializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
                global::System.Diagnostics.Debug.Assert(parentSerializer != null, "Cannot find serializer for " + embeddingElement.GetDomainClass().Name + "!");
                return parentSerializer.GetMonikerQualifier(directory, embeddingElement);
            }
            return string.Empty;
        }
    }
    #endregion // RelationConnectorSerializer
}
