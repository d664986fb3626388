namespace Norderio.Sculpture
{
    /// <summary>
    /// ManagedEntityHasStandardMethodsSerializer serializes and deserializes ManagedEntityHasStandardMethods instances to and from XML.
    /// </summary>
    public class ManagedEntityHasStandardMethodsSerializer : global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer
    {
        #region Private Fields

        private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
        private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

        #endregion

        #region Constructor
        /// <summary>
        /// ManagedEntityHasStandardMethodsSerializer Constructor
        /// </summary>
        public ManagedEntityHasStandardMethodsSerializer()
        {
        }
        #endregion

        #region ISerializer Implementation

        /// <summary>
        /// Serializer specific implementation of DomainRelationshipXmlSerializer.XmlTagName
        /// </summary>
        /// <remarks>
        /// Used by the default deserializer (DomainRelationshipXmlSerializer.Read(...)) to read a relationship of this type from XML.
        /// </remarks>
        /// <value>managedEntityHasStandardMethods</value>
        public override global::System.String XmlTagName
        {
            [global::System.Diagnostics.DebuggerStepThrough]
            get
            {
                return "managedEntityHasStandardMethods";
            }
        }

        /// <summary>
        /// Serializer specific implementation of DomainRelationshipXmlSerializer.MonikerTagName
        /// </summary>
        /// <value>String.Empty</value>
        public override global::System.String MonikerTagName
        {
            [global::System.Diagnostics.DebuggerStepThrough]
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Serializer specific implementation of DomainRelationshipXmlSerializer.MonikerAttributeName
        /// </summary>
        /// <value>String.Empty</value>
        public override global::System.String MonikerAttributeName
        {
            [global::System.Diagnostics.DebuggerStepThrough]
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Defines all serialization behavior for managedEntityHasStandardMethods. The
        /// default Read() method simply calls all virtual read methods. Can be override by derived classes.
        /// </summary>
        /// <remarks>
        /// Reads the attributes of the relationship element, then the target role player, then any remaining child elements.
        /// An empty relationship element is reported as a dangling relationship.
        /// </remarks>
        public override void Read(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
        {
            global::System.Diagnostics.Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
            global::System.Diagnostics.Debug.Assert(element != null);
            if (element == null) throw new global::System.ArgumentNullException("element");
            global::System.Diagnostics.Debug.Assert(reader != null);
            if (reader == null) throw new global::System.ArgumentNullException("reader");
            ReadPropertiesFromAttributes(serializationContext, element, reader);
            if (!serializationContext.Result.Failed)
            {
                if (!reader.IsEmptyElement)
                {
                    //Go to the Child
                    global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
                    //Get the Role Players
                    ReadTargetRolePlayer(serializationContext, element, reader);
                    while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
                    {
                        ReadElements(serializationContext, element, reader);
                        if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
                        {
                            global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                            global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
                        }
                    }
                }
                else
                {
                    global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ManagedEntityHasStandardMethods");
                }
            }
            global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
        }
        #endregion

        #region Custom ISerializer Implementation

        /// <summary>
        /// Deserializes the target role player (StandardMethod) of the relationship from the child elements of the relationship element.
        /// Unexpected elements are reported and skipped; if no target role player is found, the relationship is reported as dangling.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="element">Relationship instance</param>
        /// <param name="reader">XmlReader</param>
        protected virtual void ReadTargetRolePlayer(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
        {
            global::System.Diagnostics.Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
            global::System.Diagnostics.Debug.Assert(element != null);
            if (element == null) throw new global::System.ArgumentNullException("element");
            global::System.Diagnostics.Debug.Assert(reader != null);
            if (reader == null) throw new global::System.ArgumentNullException("reader");
            global::Microsoft.VisualStudio.Modeling.ModelElement findDerivedType = null;
            // Need to find a suitable serializer for the actual type
            global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(global::Norderio.Sculpture.StandardMethod.DomainClassId);
            global::System.Diagnostics.Debug.Assert(derivedSerializer != null, "Cannot find serializer for StandardMethod!");
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
            {
                findDerivedType = derivedSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
                if (findDerivedType != null)
                {
                    global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(element as global::Microsoft.VisualStudio.Modeling.ElementLink, ManagedEntityHasStandardMethods.StandardMethodDomainRoleId, findDerivedType);
                    // Need to find a suitable serializer for the actual type
                    global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(findDerivedType.GetDomainClass().Id);
                    global::System.Diagnostics.Debug.Assert(targetSerializer != null, "Cannot find serializer for " + findDerivedType.GetDomainClass().Name + "!");
                    targetSerializer.Read(serializationContext, findDerivedType, reader);
                    break;
                }
                else
                {
                    global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                    global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
                }
            }
            if(findDerivedType == null)
            {
                global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ManagedEntityHasStandardMethods");
            }
        }

        /// <summary>
        /// This is the default, auto-generated implementation (No properties). Do not edit this snippet. Instead override this method.
        ///
        /// Template snippet: ReadCustomPropertyAttribute
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="element">Relationship instance</param>
        /// <param name="reader">XmlReader</param>
        protected virtual void ReadPropertiesFromAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
        {
        }


        /// <summary>
        /// This method is designed primarily for deserialzing embedded children (declared as "Array" in Diagram Explorer - Children node),
        /// or descendant elements of the relationship element that is not a child role player.
        ///
        /// Deserialize descendant element of the relationship. The whole XmlReader instance is passed to each custom serializer, but
        /// the caller guarantees that only the root node of this (sub)tree is visible to the custom serializer.
        ///
        /// If any of the current serializer assigns a child element to this relationship then this method needs to be overridden.
        ///
        /// This is the default, auto-generated implementation (no child element). Do not edit this snippet. Instead override this method.
        ///
        /// Template snippet: ReadCustomDescendant
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="element">Relationship instance</param>
        /// <param name="reader">XmlReader</param>
        protected virtual void ReadElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
        {
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Try to create an instance of ManagedEntityHasStandardMethods from the current reader. Does not move
        /// the reader if there is a match.
        /// </summary>
        /// <remarks>
        /// When setting the reader's position within the element tree, Element.Read() has already consumed the reader's root element.
        /// Now, the caller is attempting to match a child element in this element tree. So in TryCreateInstance(...), pass the reader to serializer if match found
        /// </remarks>
        /// <param name="serializationContext">The Serialization context to use.</param>
        /// <param name="reader">The XmlReader instance to use. Must not be null.</param>
        /// <param name="partition">The Partition to use. Must not be null.</param>
        /// <returns>The instance of ManagedEntityHasStandardMethods if success - or null if fail.</returns>
        public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
        {
            global::System.Diagnostics.Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
            global::System.Diagnostics.Debug.Assert(reader != null);
            if (reader == null) throw new global::System.ArgumentNullException("reader");
            global::System.Diagnostics.Debug.Assert(partition != null);
            if (partition == null) throw new global::System.ArgumentNullException("partition");
            return InternalTryCreateInstance(serializationContext, reader, partition, /*derivedTypesOnly =*/ false);
        }

        /// <summary>
        /// Tries to create an instance of a derived type of ManagedEntityHasStandardMethodsInstance.
        /// </summary>
        /// <param name="serializationContext">The serialization context to use. Must not be null.</param>
        /// <param name="reader">The XmlReader instance from which to deserialize. Must not be null.</param>
        /// <param name="partition">The Partition to use. Must not be null.</param>
        /// <returns>The instance of a derived type of managedEntityHasStandardMethods if success - or null if fail.</returns>
        public override global::Microsoft.VisualStudio.Modeling.ElementLink TryCreateDerivedInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
        {
            global::System.Diagnostics.Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
            global::System.Diagnostics.Debug.Assert(reader != null);
            if (reader == null) throw new global::System.ArgumentNullException("reader");
            global::System.Diagnostics.Debug.Assert(partition != null);
            if (partition == null) throw new global::System.ArgumentNullException("partition");
            return InternalTryCreateInstance(serializationContext, reader, partition, /*derivedTypesOnly =*/ true) as global::Microsoft.VisualStudio.Modeling.ElementLink;
        }

        /// <summary>
        /// Try to create an instance of managedEntityHasStandardMethods from the current reader. Does not move
        /// the reader if there is a match.
        /// </summary>
        /// <param name="serializationContext">The Serialization context to use.</param>
        /// <param name="reader">The XmlReader instance to use. Must not be null.</param>
        /// <param name="partition">The Partition to use. Must not be null.</param>
        /// <param name="derivedTypesOnly">True if serialization of a derived type is expected.</param>
        /// <returns>The instance of managedEntityHasStandardMethods if success - or null if fail.</returns>
        private global::Microsoft.VisualStudio.Modeling.ModelElement InternalTryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition, bool derivedTypesOnly)
        {
            global::Microsoft.VisualStudio.Modeling.ModelElement returnInstance = null;
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
            {
                string elementName = reader.LocalName;

                // Check to see if this is the XML element for this serializer.
                if (!derivedTypesOnly && string.Compare(elementName, XmlTagName, global::System.StringComparison.CurrentCulture) == 0)
                {
                    returnInstance = CreateInstance(serializationContext, reader, partition);
                    break;
                }
                else
                {
                    // Have to search for a derived type of managedEntityHasStandardMethods.
                    if (derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                    global::System.Diagnostics.Debug.Assert(derivedClasses != null);
                    global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
                    if (derivedClasses.TryGetValue(elementName, out derivedClass) && derivedClass != null)
                    {
                        ManagedEntityHasStandardMethodsSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ManagedEntityHasStandardMethodsSerializer;
                        global::System.Diagnostics.Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
                        returnInstance = derivedSerializer.CreateInstance(serializationContext, reader, partition);
                    }
                    break;
                }
            }
            return returnInstance;
        }

        /// <summary>
        /// Create an instance of managedEntityHasStandardMethods from a matching element in the current reader.
        /// </summary>
        /// <param name="serializationContext">The Serialization context to use.</param>
        /// <param name="reader">The XmlReader instance with current position on a start tag &lt;managedEntityHasStandardMethods&gt;    </param>
        /// <param name="partition">The Partition to use. Must not be null.</param>
        /// <returns>The instance of ManagedEntityHasStandardMethods.</returns>
        protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
        {
            // Placeholder role assignments are passed to the ElementLink constructor; the role players are set while reading.
            return new global::Norderio.Sculpture.ManagedEntityHasStandardMethods(partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(ManagedEntityHasStandardMethods.ManagedEntityDomainRoleId), global::Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(ManagedEntityHasStandardMethods.StandardMethodDomainRoleId));
        }

        /// <summary>
        /// Constructs a look up table of derived class serializers for this relationship.
        /// </summary>
        /// <param name="serializationContext">The Serialization context to use.</param>
        /// <param name="domainDataDirectory">The DomainDataDirectory used for the lookup.</param>
        private void ConstructDerivedClassesLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
        {
            global::System.Diagnostics.Debug.Assert(derivedClasses == null);
            derivedClasses = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
            global::Microsoft.VisualStudio.Modeling.DomainClassInfo manEntityHasStanMethodsDomainClass = domainDataDirectory.GetDomainClass(ManagedEntityHasStandardMethods.DomainClassId);
            global::System.Diagnostics.Debug.Assert(manEntityHasStanMethodsDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
            global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedDomainClasses = manEntityHasStanMethodsDomainClass.AllDescendants;
            if (derivedDomainClasses != null)
            {
                foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in derivedDomainClasses)
                {
                    global::System.Type implClass = derivedClass.ImplementationClass;
                    if (!implClass.IsAbstract)
                    {
                        global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
                        if (derivedSerializer != null)
                        {
                            string tagName = derivedSerializer.XmlTagName;
                            if (!string.IsNullOrEmpty(tagName))
                            {
                                System.Diagnostics.Debug.Assert(!derivedClasses.ContainsKey(tagName));
                                derivedClasses.Add(tagName, derivedClass);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Try to create an instance of ManagedEntityHasStandardMethodsMoniker from the current reader. Does not move
        /// the reader if there is a match. This method will delegate to a derived serializer if the element
        /// tag matches a derived class. 
        /// </summary>
        /// <remarks>
        /// When setting the reader's position within the element tree, Element.Read() has already consumed the reader's root element.
        /// Now, the caller is attempting to match a child element in this element tree. So in TryCreateInstance(...), pass the reader to serializer if match found
        /// </remarks>
        /// <param name="serializationContext">The Serialization context to use.</param>
        /// <param name="reader">The XmlReader instance to use. Must not be null.</param>
        /// <param name="sourceRolePlayer">Unused.</param>
        /// <param name="relDomainClassId">Unused.</param>
        /// <param name="partition">The Partition to use. Must not be null.</param>
        /// <returns>An instance of ManagedEntityHasStandardMethodsMoniker.</returns>
        public override global::Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
        {
            global::System.Diagnostics.Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
            global::System.Diagnostics.Debug.Assert(reader != null);
            if (reader == null) throw new global::System.ArgumentNullException("reader");
            global::System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
            if (sourceRolePlayer == null) throw new global::System.ArgumentNullException("sourceRolePlayer");
            global::System.Diagnostics.Debug.Assert(partition != null);
            if (partition == null) throw new global::System.ArgumentNullException("partition");

            global::Microsoft.VisualStudio.Modeling.Moniker returnInstance = null;
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
            {
                string elementName = reader.LocalName;

                // Check to see if this is the XML element for this serializer's moniker.
                if (string.Compare(elementName, MonikerTagName, global::System.StringComparison.CurrentCulture) == 0)
                {
                    returnInstance = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                    break;
                }
                else
                {
                    // Have to search for a derived type of ManagedEntityHasStandardMethodsMoniker.
                    if (derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
                    global::System.Diagnostics.Debug.Assert(derivedClassMonikers != null);
                    global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
                    if (derivedClassMonikers.TryGetValue(elementName, out derivedClass) && derivedClass != null)
                    {
                        ManagedEntityHasStandardMethodsSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ManagedEntityHasStandardMethodsSerializer;
                        global::System.Diagnostics.Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
                        returnInstance = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                    }
                    break;
                }
            }
            return returnInstance;
        }

        /// <summary>
        /// Create an instance of ManagedEntityHasStandardMethodsMoniker from a matching element in the current reader.
        /// </summary>
        /// <remarks>
        /// Moniker serialization is not applicable to relationships, and this method is not supported.
        /// </remarks>
        /// <param name="serializationContext">The Serialization context to use.</param>
        /// <param name="reader">The XmlReader instance with current position on a start tag &lt;managedEntityHasStandardMethodsMoniker&gt;    </param>
        /// <param name="sourceRolePlayer">Unused.</param>
        /// <param name="relDomainClassId">Unused.</param>
        /// <param name="partition">The Partition to use. Must not be null.</param>
        /// <returns>The instance of ManagedEntityHasStandardMethodsMoniker.</returns>
        protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
        {
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Constructs a look up table of derived class moniker serializers for this relationship.
        /// </summary>
        /// <param name="serializationContext">The Serialization context to use.</param>
        /// <param name="domainDataDirectory">The DomainDataDirectory used for the lookup.</param>
        private void ConstructDerivedClassMonikersLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
        {
            System.Diagnostics.Debug.Assert(derivedClassMonikers == null);
            derivedClassMonikers = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
            global::Microsoft.VisualStudio.Modeling.DomainClassInfo manEntityHasStandardMethodsDomainClass = domainDataDirectory.GetDomainClass(ManagedEntityHasStandardMethods.DomainClassId);
            global::System.Diagnostics.Debug.Assert(manEntityHasStandardMethodsDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
            global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedDomainClasses = manEntityHasStandardMethodsDomainClass.AllDescendants;
            if (derivedDomainClasses != null)
            {
                foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in derivedDomainClasses)
                {
                    global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
                    if (derivedSerializer != null)
                    {
                        string monikerTagName = derivedSerializer.MonikerTagName;
                        if (!string.IsNullOrEmpty(monikerTagName))
                        {
                            System.Diagnostics.Debug.Assert(!derivedClassMonikers.ContainsKey(monikerTagName));
                            derivedClassMonikers.Add(monikerTagName, derivedClass);
                        }
                    }
                }
            }
        }

        #endregion
        
        #region Serializers Methods

        /// <summary>
        /// ManagedEntityHasStandardMethods cannot be referenced through a moniker; this method reports that
        /// the element cannot be monikerized.
        /// </summary>
        /// <remarks>
        /// Association: ManagedEntityHasStandardMethods. No moniker used here.
        /// </remarks>
        /// <param name="serializationContext">The serialization context to use.</param>
        /// <param name="element">The element to serialize.</param>
        /// <param name="writer">The XmlWriter instance to serialize with. Must not be null.</param>
        /// <param name="sourceRolePlayer">The sourceRolePlayer of monikerized relationship.</param>
        /// <param name="relSerializer">DomainRelationshipSerializer used to wrap this moniker. null for root elements.</param>
        public override void WriteMoniker(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
        {
            Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ManagedEntityHasStandardMethods");
        }

        /// <summary>
        /// Writing ManagedEntityHasStandardMethods elements on their own is not supported.
        /// </summary>
        /// <param name="serializationContext">The serialization context to use. Must not be null.</param>
        /// <param name="element">The element to serialize.</param>
        /// <param name="writer">The XmlWriter instance to serialize with. Must not be null.</param>
        /// <param name="rootElementSettings">Optional RootElementSettings. May be null.</param>
        public override void Write(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
        {
            throw new global::System.NotSupportedException();
        }

        /// <summary>
        /// Write properties of the element as attributes.
        /// </summary>
        /// <param name="serializationContext">The serialization context to use. Must not be null.</param>
        /// <param name="element">The element to serialize.</param>
        /// <param name="writer">The XmlWriter instance to serialize with. Must not be null.</param>
        protected virtual void WritePropertiesAsAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer)
        {
        }

        /// <summary>
        /// Write properties of the element as elements.
        /// </summary>
        /// <param name="serializationContext">The serialization context to use. Must not be null.</param>
        /// <param name="element">The element to serialize.</param>
        /// <param name="writer">The XmlWriter instance to serialize with. Must not be null.</param>
        protected virtual void WriteElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer)
        {
        }
        #endregion

        #region CalculateQualifiedName

        /// <summary>
        /// Returns the qualified name of the element for storage in an XML file.
        /// </summary>
        /// <remarks>
        /// The qualified name is taken from the ManagedEntity role player of the relationship.
        /// </remarks>
        /// <param name="directory">DomainXmlSerializerDirectory instance.</param>
        /// <param name="element">Element to compute name from.</param>
        /// <returns>The qualified name of the ManagedEntity, or an empty string if there is none.</returns>
        public override global::System.String CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
        {
            global::System.Diagnostics.Debug.Assert(directory != null);
            if (directory == null) throw new global::System.ArgumentNullException("directory");
            global::System.Diagnostics.Debug.Assert(element != null);
            if (element == null) throw new global::System.ArgumentNullException("element");
            global::Norderio.Sculpture.ManagedEntityHasStandardMethods manEntityHasStanMethods = element as global::Norderio.Sculpture.ManagedEntityHasStandardMethods;
            global::System.Diagnostics.Debug.Assert(manEntityHasStanMethods != null, "Expecting an instance of ManagedEntityHasStandardMethods!");
            global::Microsoft.VisualStudio.Modeling.ModelElement managedEntity = manEntityHasStanMethods.ManagedEntity;
            if (managedEntity != null)
            {
                global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(managedEntity.GetDomainClass().Id);
                System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + managedEntity.GetDomainClass().Name + "!");
                return serializer.CalculateQualifiedName(directory, managedEntity as global::Microsoft.VisualStudio.Modeling.ModelElement);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Get a name that's qualified within the scope of the object's parent. 
        /// </summary>
        /// <param name="directory">DomainXmlSerializerDirectory instance. Must not be null.</param>
        /// <param name="element">The element that is being written.</param>
        /// <returns>The moniker qualifier of the ManagedEntity, or an empty string if there is none.</returns>
        public override global::System.String GetMonikerQualifier(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
        {
            global::System.Diagnostics.Debug.Assert(directory != null);
            if (directory == null) throw new global::System.ArgumentNullException("directory");
            global::System.Diagnostics.Debug.Assert(element != null);
            if (element == null) throw new global::System.ArgumentNullException("element");
            global::Norderio.Sculpture.ManagedEntityHasStandardMethods manEntityHasStanMethods = element as global::Norderio.Sculpture.ManagedEntityHasStandardMethods;
            global::System.Diagnostics.Debug.Assert(manEntityHasStanMethods != null, "Expecting an instance of ManagedEntityHasStandardMethods!");
            global::Microsoft.VisualStudio.Modeling.ModelElement managedEntity = manEntityHasStanMethods.ManagedEntity;
            if (managedEntity != null)
            {
                global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(managedEntity.GetDomainClass().Id);
                System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + managedEntity.GetDomainClass().Name + "!");
                return serializer.GetMonikerQualifier(directory, managedEntity as global::Microsoft.VisualStudio.Modeling.ModelElement);
            }
            else
            {
                return string.Empty;
            }
        }
        #endregion

        #region Serializer Properties

        /// <summary>
        /// If the class ManagedEntityHasStandardMethods has identifiers, then this property returns true.
        /// </summary>
        public override global::System.Boolean SerializesId
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// If the class ManagedEntityHasStandardMethods is embedded or if it is a root element that is usually written on its own section of file, then this property returns true.
        /// </summary>
        public override global::System.Boolean UsesFullForm
        {
            get
            {
                return false;
            }
        }
        #endregion
    }
}
