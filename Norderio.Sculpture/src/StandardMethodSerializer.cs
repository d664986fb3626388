namespace Norderio.Sculpture
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.Xml;
    using Microsoft.VisualStudio.Modeling;

    /// <summary>
    /// Serializer for StandardMethod.
    /// </summary>
    public class StandardMethodSerializer : ClassModelElementSerializer
    {
        #region Constructor

        /// <summary>
        /// Standard constructor. Sets the XmlTagName and MonikerTagName
        /// as constant values.
        /// </summary>
        public StandardMethodSerializer()
        {
        }

        #endregion

        #region Attributes

        /// <summary>
        /// Identifier of the XML element the implementation class persists itself.
        /// </summary>
        /// <value>standardMethod</value>
        public override string XmlTagName
        {
            // Changing this tag makes existing files unreadable, because TryCreateInstance matches
            // on it exactly.
            [DebuggerStepThrough]
            get { return "standardMethod"; }
        }

        /// <summary>
        /// Moniker element represents the reference to persisted representation.
        /// </summary>
        /// <value>standardMethodMoniker</value>
        public override string MonikerTagName
        {
            // This tag is matched exactly when references are read, so it must stay as written in
            // existing files.
            [DebuggerStepThrough]
            get { return "standardMethodMoniker"; }
        }

        /// <summary>
        /// Attribute name on the moniker element which value is the model element reference.
        /// </summary>
        /// <value>name</value>
        public override string MonikerAttributeName
        {
            // Changing this name breaks reading of files already written with "name".
            [DebuggerStepThrough]
            get { return "name"; }
        }

        #endregion

        #region Reader Methods

        /// <summary>
        /// Read the specified element from the reader.
        /// </summary>
        /// <param name="serializationContext">Serialization or deserialization in progress.</param>
        /// <param name="element">Existing object being read. Typically, obtained from a previous call to TryCreateInstance.</param>
        /// <param name="reader">The reader to read the information.</param>
        public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");

            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");

            Debug.Assert(reader != null);
            if (reader == null) throw new ArgumentNullException("reader");

            this.ReadPropertiesFromAttributes(serializationContext, element, reader);
            // Child elements are only read when every attribute was read without failing the
            // context.
            if (!serializationContext.Result.Failed)
            {
                // An empty element such as <standardMethod/> has no children, and moving to a
                // first child would step outside it.
                if (!reader.IsEmptyElement)
                {
                    SerializationUtilities.SkipToFirstChild(reader);

                    // ReadElements consumes the children it recognises and stops at the first one
                    // it does not. That child is reported and skipped, then the loop tries again,
                    // so known elements after an unknown one are still read.
                    while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                    {
                        base.ReadElements(serializationContext, element, reader);
                        if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                        {
                            SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                            SerializationUtilities.Skip(reader);
                        }
                    }
               }
            }

           // This runs on every path, including failure and empty elements, so the reader always
           // ends past this element's end tag and the caller resumes on the next sibling.
           SerializationUtilities.Skip(reader);
        }

        /// <summary>
        /// Read the attributes from the reader and set the value on the element.
        /// </summary>
        /// <param name="serializationContext">Serialization or deserialization in progress.</param>
        /// <param name="element">Existing object being read. Typically, obtained from a previous call to TryCreateInstance.</param>
        /// <param name="reader">The reader to read the information.</param>
        protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            // Base attributes are read first; a failure there prevents every StandardMethod
            // attribute below from being applied.
            base.ReadPropertiesFromAttributes(serializationContext, element, reader);

            StandardMethod standardMethod = element as StandardMethod;
            Debug.Assert(standardMethod != null, "Expecting an instance of StandardMethod");

            // Each attribute is read only while the context has not failed, so one failure stops
            // every later property from being set. A missing attribute leaves the property at its
            // current value.
            if (!serializationContext.Result.Failed)
            {
                string type = reader.GetAttribute("type");
                if (type != null)
                {
                    string value;
                    if (SerializationUtilities.TryGetValue<string>(
                      SerializationUtilities.UnescapeXmlString(type), out value))
                    {
                        standardMethod.Type = value;
                    }
                    else
                    {
                        // An unparsable value is reported and not assigned, leaving the property
                        // unchanged.
                        SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "type", typeof(string), type);
                    }
                }
            }

            if (!serializationContext.Result.Failed)
            {
                string generate = reader.GetAttribute("generate");
                if (generate != null)
                {
                    bool value;
                    if (SerializationUtilities.TryGetValue<bool>(
                      SerializationUtilities.UnescapeXmlString(generate), out value))
                    {
                        standardMethod.Generate = value;
                    }
                    else
                    {
                        SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "generate", typeof(bool), generate);
                    }
                }
            }

            if (!serializationContext.Result.Failed)
            {
                string queryType = reader.GetAttribute("queryType");
                if (queryType != null)
                {
                    QueryType value;
                    if (SerializationUtilities.TryGetValue<QueryType>(
                      SerializationUtilities.UnescapeXmlString(queryType), out value))
                    {
                        standardMethod.QueryType = value;
                    }
                    else
                    {
                        SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "queryType", typeof(QueryType), queryType);
                    }
                }
            }

            if (!serializationContext.Result.Failed)
            {
                string sPName = reader.GetAttribute("sPName");
                if (sPName != null)
                {
                    string value;
                    if (SerializationUtilities.TryGetValue<string>(
                      SerializationUtilities.UnescapeXmlString(sPName), out value))
                    {
                        standardMethod.SPName = value;
                    }
                    else
                    {
                        SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "sPName", typeof(string), sPName);
                    }
                }
            }

            if (!serializationContext.Result.Failed)
            {
                string sPParameters = reader.GetAttribute("sPParameters");
                if (sPParameters != null)
                {
                    string value;
                    if (SerializationUtilities.TryGetValue<string>(
                      SerializationUtilities.UnescapeXmlString(sPParameters), out value))
                    {
                        standardMethod.SPParameters = value;
                    }
                    else
                    {
                        SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "sPParameters", typeof(string), sPParameters);
                    }
                }
            }
        }

        /// <summary>
        /// Try to create an instance from the reader. The creation
        /// should examine the currently named XML element to determine
        /// the type of object to create. The creation should happen in
        /// the specified Partition.
        /// </summary>
        /// <param name="serializationContext">Serialization or deserialization in progress.</param>
        /// <param name="reader">Reader that is being dereferenced.</param>
        /// <param name="partition">Partition in which the new element should be created.</param>
        /// <returns>Instance of the new element in the indicated partition, or null if the instance cannot be created.</returns>
        public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");

            Debug.Assert(reader != null);
            if (reader == null) throw new ArgumentNullException("reader");

            Debug.Assert(partition != null);
            if (partition == null) throw new ArgumentNullException("partition");

            ModelElement element = null;
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                string name = reader.LocalName;
                // An exact tag match creates this class. Any other tag is looked up among derived
                // classes, and an unknown tag yields null without moving the reader.
                if (string.Compare(name, this.XmlTagName, StringComparison.CurrentCulture) == 0)
                {
                    element = this.CreateInstance(serializationContext, reader, partition);
                }
                else
                {
                    // The table is built on first use and then kept for the life of this
                    // serializer instance, so it reflects the domain directory of the first
                    // partition seen.
                    if (this.derivedClasses == null)
                    this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);

                    Debug.Assert(this.derivedClasses != null);

                    DomainClassInfo domainClassInfo = null;
                    if (this.derivedClasses.TryGetValue(name, out domainClassInfo)
                     && domainClassInfo != null)
                    {
                        StandardMethodSerializer serializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id)
                          as StandardMethodSerializer;
                        Debug.Assert(serializer != null, "Cannot find serializer for " + domainClassInfo.Name + "!");

                        // The derived class's own serializer creates the instance, so its
                        // overridden CreateInstance is the one used.
                        element = serializer.CreateInstance(serializationContext, reader, partition);
                    }
                }
            }

            return element;
        }

        /// <summary>
        /// Create an instance of the implementation class this XmlSerailizer supports.
        /// </summary>
        /// <param name="serializationContext">Serialization or deserialization in progress.</param>
        /// <param name="reader">The reader to read the information.</param>
        /// <param name="partition">The partition to create the instance in.</param>
        /// <returns>A newly created instance of the implementation class.</returns>
        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            return new StandardMethod(partition);
        }

        /// <summary>
        /// Lookup table to find a derived class to a qualified name.
        /// </summary>
        private Dictionary<string, DomainClassInfo> derivedClasses;

        /// <summary>
        /// Constructs a lookup table for deriving implementation classes.
        /// </summary>
        /// <param name="serializationContext">Serialization or deserialization in progress.</param>
        /// <param name="domainDataDirectory">Directory describing the underlying domain model for a Store.</param>
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            Debug.Assert(this.derivedClasses == null);
            this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

            DomainClassInfo baseDomainClassInfo = domainDataDirectory.GetDomainClass(StandardMethod.DomainClassId);
            Debug.Assert(baseDomainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

            System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDerivedClasses = baseDomainClassInfo.AllDescendants;
            if (allDerivedClasses != null)
            {
                foreach (DomainClassInfo derivedDomainClassInfo in allDerivedClasses)
                {
                    Type derivedClassImplementatation = derivedDomainClassInfo.ImplementationClass;
                    // Abstract classes are left out because an element tag must lead to something
                    // that can be created. The moniker table keeps them, since a reference creates
                    // no instance.
                    if (!derivedClassImplementatation.IsAbstract)
                    {
                        // A derived class whose serializer is not registered is left out, and its
                        // tag then yields null on reading.
                        DomainClassXmlSerializer xmlSerializer = serializationContext.Directory.GetSerializer(derivedDomainClassInfo.Id);
                        if (xmlSerializer != null)
                        {
                            string xmlTagName = xmlSerializer.XmlTagName;
                            // Serializers with no tag name cannot appear in a file and are not
                            // registered.
                            if (!string.IsNullOrEmpty(xmlTagName))
                            {
                                // Dictionary.Add throws ArgumentException on a duplicate key, so
                                // two derived classes sharing a tag name fail here at load time.
                                Debug.Assert(!this.derivedClasses.ContainsKey(xmlTagName));
                                this.derivedClasses.Add(xmlTagName, derivedDomainClassInfo);
                         }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Try to create the indicated Moniker from the reader.
        /// </summary>
        /// <param name="serializationContext">Serialization or deserialization in progress.</param>
        /// <param name="reader">Reader set on a moniker.</param>
        /// <param name="sourceRolePlayer">Source of the relationship.</param>
        /// <param name="relDomainClassId">Identifier of the relationship the moniker targets.</param>
        /// <param name="partition">Partition in which the moniker is deserialized.</param>
        /// <returns>Instance of the moniker, or null.</returns>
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

            Moniker element = null;
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                string name = reader.LocalName;
                if (string.Compare(name, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
                {
                    element = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                }
                else
                {
                    // This is built lazily and once, like the element table, but it is keyed by
                    // moniker tag rather than element tag.
                    if (this.derivedClassMonikers == null)
                        this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);

                    Debug.Assert(this.derivedClassMonikers != null);

                    DomainClassInfo domainClassInfo = null;
                    if (this.derivedClassMonikers.TryGetValue(name, out domainClassInfo)
                     && domainClassInfo != null)
                    {
                        StandardMethodSerializer serializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id)
                          as StandardMethodSerializer;
                        Debug.Assert(serializer != null, "Cannot find serializer for " + domainClassInfo.Name + "!");

                        // The derived serializer creates the moniker, so any override it has
                        // applies.
                        element = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                    }
                }
            }

            return element;
        }

        /// <summary>
        /// Create an instance of the implementation class this XmlSerailizer supports.
        /// </summary>
        /// <param name="serializationContext">Serialization or deserialization in progress.</param>
        /// <param name="reader">The reader to read the information.</param>
        /// <param name="sourceRolePlayer">Source of the relationship.</param>
        /// <param name="relDomainClassId">Identifier of the relationship the moniker targets.</param>
        /// <param name="partition">The partition in which the moniker is deserialized.</param>
        /// <returns>A newly created instance of the implementation class.</returns>
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            string monikerName = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
            // A moniker without its name attribute is reported and yields null, so no reference is
            // created for it.
            if (monikerName == null)
            {
                SculptureSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);

                return null;
            }

            DomainRelationshipXmlSerializer monikerRelSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
            Debug.Assert(monikerRelSerializer != null, "Cannot find serializer for DomainRelationship with Id " + relDomainClassId + "!");

            // The name is kept as a reference that is resolved later against the store, not looked
            // up here.
            Moniker element = monikerRelSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, StandardMethod.DomainClassId, monikerName, partition.Store);
            // The file location and, when the reader supplies it, line and column are stored on
            // the moniker so a reference that later fails to resolve can be reported at its source
            // position.
            element.Location = serializationContext.Location;

            IXmlLineInfo lineInfo = reader as IXmlLineInfo;
            // Only readers that implement IXmlLineInfo give positions. Otherwise line and column
            // keep their defaults.
            if (lineInfo != null)
            {
                element.Line = lineInfo.LineNumber;
                element.Column = lineInfo.LinePosition;
            }

            return element;
        }

        /// <summary>
        /// Lookup table to find a derived class to a qualified name.
        /// </summary>
        private Dictionary<string, DomainClassInfo> derivedClassMonikers;

        /// <summary>
        /// Constructs a lookup table for deriving implementation classes.
        /// </summary>
        /// <param name="serializationContext">Serialization or deserialization in progress.</param>
        /// <param name="domainDataDirectory">Directory describing the underlying domain model for a Store.</param>
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            Debug.Assert(this.derivedClassMonikers == null);
            this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

            DomainClassInfo baseDomainClassInfo = domainDataDirectory.GetDomainClass(StandardMethod.DomainClassId);
            Debug.Assert(baseDomainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

            System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDerivedClasses = baseDomainClassInfo.AllDescendants;
            if (allDerivedClasses != null)
            {
                foreach (DomainClassInfo derivedDomainClassInfo in allDerivedClasses)
                {
                    DomainClassXmlSerializer xmlSerializer = serializationContext.Directory.GetSerializer(derivedDomainClassInfo.Id);
                    if (xmlSerializer != null)
                    {
                        string monikerXmlTagName = xmlSerializer.MonikerTagName;
                        if (!string.IsNullOrEmpty(monikerXmlTagName))
                        {
                            Debug.Assert(!this.derivedClassMonikers.ContainsKey(monikerXmlTagName));
                            this.derivedClassMonikers.Add(monikerXmlTagName, derivedDomainClassInfo);
                     }
                    }
                }
            }
        }

        #endregion

        #region Write Methods

        /// <summary>
        /// Write the specified element to the writer.
        /// </summary>
        /// <param name="serializationContext">Serialization or deserialization in progress.</param>
        /// <param name="element">Object being written.</param>
        /// <param name="writer">The writer to write the xml information.</param>
        /// <param name="sourceRolePlayer">The source of the relationship.</param>
        /// <param name="relSerializer">Serializer for the current relationship.</param>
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

            // The relationship serializer decides the text of the reference; it is written as an
            // empty element carrying just the name attribute.
            string monikerName = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
            Debug.Assert(!string.IsNullOrEmpty(monikerName));

            writer.WriteStartElement(this.MonikerTagName);
            // The attribute name here must match MonikerAttributeName as read in
            // CreateMonikerInstance, or references will not load back.
            writer.WriteAttributeString(this.MonikerAttributeName, monikerName);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Write the specified element to the writer.
        /// </summary>
        /// <param name="serializationContext">Serialization or deserialization in progress.</param>
        /// <param name="element">Object being written.</param>
        /// <param name="writer">The Writer to write the Xml information.</param>
        /// <param name="rootElementSettings">Settings for the containing XML element when the serializer is a root element.</param>
        public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");

            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");

            Debug.Assert(writer != null);
            if (writer == null) throw new ArgumentNullException("writer");

            // The namespace is only used when writing as a root element with a target namespace;
            // nested elements inherit the surrounding one.
            if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
                writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
            else
                writer.WriteStartElement(this.XmlTagName);

            if (rootElementSettings != null && rootElementSettings.Version != null)
                writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

            // Attributes must be written before any child element, because XmlWriter cannot add
            // attributes once content has started.
            this.WritePropertiesAsAttributes(serializationContext, element, writer);
            if (!serializationContext.Result.Failed)
            {
                // Children are skipped after a failure, but the end tag below is always written so
                // the output stays balanced.
                base.WriteElements(serializationContext, element, writer);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Write the properties as attributes in the current xml element.
        /// </summary>
        /// <param name="serializationContext">Serialization or deserialization in progress.</param>
        /// <param name="element">Object being written.</param>
        /// <param name="writer">The writer to write the xml information.</param>
        protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            // Base attributes are written first, and a failure there suppresses all attributes
            // written below.
            base.WritePropertiesAsAttributes(serializationContext, element, writer);

            StandardMethod standardMethod = element as StandardMethod;
            Debug.Assert(standardMethod != null, "Expecting an instance of StandardMethod");

            string string_value;
            if (!serializationContext.Result.Failed)
            {
                string_value = standardMethod.Type;
                if (!serializationContext.Result.Failed)
                    if (!string.IsNullOrEmpty(string_value))
                        writer.WriteAttributeString("type", string_value);
            }

            if (!serializationContext.Result.Failed)
            {
                bool bool_value = standardMethod.Generate;
                string_value = SerializationUtilities.GetString<bool>(serializationContext, bool_value);
                if (!serializationContext.Result.Failed)
                {

                    // The "true" value is left out unless the context asks for defaults to be
                    // written. This only round-trips because reading leaves Generate untouched
                    // when the attribute is absent, so this string must stay in step with the
                    // property's default.
                    if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(string_value, "true") != 0)
                    {
                        writer.WriteAttributeString("generate", string_value);
                    }
                }
            }

            if (!serializationContext.Result.Failed)
            {
                QueryType enum_value = standardMethod.QueryType;
                string_value = SerializationUtilities.GetString<QueryType>(serializationContext, enum_value);
                if (!serializationContext.Result.Failed)
                {

                    // The "InlineQueries" value is omitted on the same terms as generate. Reading
                    // an element without queryType keeps the property's current value, so this
                    // string and the property default must agree.
                    if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(string_value, "InlineQueries") != 0)
                    {
                        writer.WriteAttributeString("queryType", string_value);
                    }
                }
            }

            if (!serializationContext.Result.Failed)
            {
                string_value = standardMethod.SPName;
                if (!serializationContext.Result.Failed)
                    if (!string.IsNullOrEmpty(string_value))
                        writer.WriteAttributeString("sPName", string_value);
            }

            if (!serializationContext.Result.Failed)
            {
                string_value = standardMethod.SPParameters;
                if (!serializationContext.Result.Failed)
                    if (!string.IsNullOrEmpty(string_value))
                        writer.WriteAttributeString("sPParameters", string_value);
            }
        }

        #endregion

        #region Other Methods

        /// <summary>
        /// Calculate the fully qualified name of the element.
        /// </summary>
        /// <param name="directory">Serializer directory.</param>
        /// <param name="element">Model element.</param>
        /// <returns>Fully qualified name of the specified element.</returns>
        public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            Debug.Assert(directory != null);
            if (directory == null) throw new ArgumentNullException("directory");

            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");

            // The cast is only asserted. A non-StandardMethod element fails at the first member
            // access below.
            StandardMethod standardMethod = element as StandardMethod;
            Debug.Assert(standardMethod != null, "Expecting an instance of StandardMethod!");


            // An empty name still yields a trailing slash, for example "/Customer/".
            string name = standardMethod.Name;

            string managedEntityQualifier = null;

            // The owning entity's own serializer supplies its qualified name, so a method's name
            // nests under its owner's.
            ModelElement managedEntity = standardMethod.ManagedEntity;
            if (managedEntity != null)
            {
                DomainClassXmlSerializer serializer = directory.GetSerializer(managedEntity.GetDomainClass().Id);
                Debug.Assert(serializer != null, "Cannot find serializer for " + managedEntity.GetDomainClass().Name + "!");

                managedEntityQualifier = serializer.CalculateQualifiedName(directory, managedEntity);
            }

            // Without an owning entity qualifier the name is rooted directly, as "/GetAll".
            if (string.IsNullOrEmpty(managedEntityQualifier))
            {
                return string.Format(
                  CultureInfo.CurrentCulture,
                  "/{0}",
                  name);
            }
            else if (SimpleMonikerResolver.IsFullyQualified(managedEntityQualifier))
            {
                return string.Format(
                  CultureInfo.CurrentCulture,
                  "{0}/{1}",
                  managedEntityQualifier,
                  name);
            }
            else
            {
                return string.Format(
                  CultureInfo.CurrentCulture,
                  "/{0}/{1}",
                  managedEntityQualifier,
                  name);
            }
        }
        /// <summary>
        /// Get the moniker qualifier.
        /// </summary>
        /// <param name="directory">Serializer directory.</param>
        /// <param name="element">Model element.</param>
        /// <returns>Portion of the moniker scheme that qualifies the name.</returns>
        public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            Debug.Assert(directory != null);
            if (directory == null) throw new ArgumentNullException("directory");

            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");

            StandardMethod standardMethod = element as StandardMethod;
            Debug.Assert(standardMethod != null, "Expecting an instance of StandardMethod!");



            // The qualifier comes from the owning entity, so methods share their owner's moniker
            // scope.
            ModelElement managedEntity = standardMethod.ManagedEntity;
            if (managedEntity != null)
            {
                DomainClassXmlSerializer serializer = directory.GetSerializer(managedEntity.GetDomainClass().Id);
                Debug.Assert(serializer != null, "Cannot find serializer for " + managedEntity.GetDomainClass().Name + "!");

                return serializer.GetMonikerQualifier(directory, managedEntity);
            }

            // A method with no owning entity has an empty qualifier.
            return string.Empty;
        }

        #endregion

    }
}
