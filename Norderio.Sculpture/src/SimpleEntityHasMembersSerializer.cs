namespace Norderio.Sculpture
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Xml;
    using Microsoft.VisualStudio.Modeling;

    /// <summary>
    /// Provides serialization support for the SimpleEntityHasMembers domain relationship.
    /// </summary>
    public class SimpleEntityHasMembersSerializer : DomainRelationshipXmlSerializer
    {
        #region Fields

        /// <summary>
        /// A lookup table for derived class xml serialization. It maps the XML tag name to the domain class id.
        /// </summary>
        private Dictionary<string, DomainClassInfo> derivedClasses;

        /// <summary>
        /// A lookup table for derived class moniker serialization. It maps the moniker tag name to the domain class id.
        /// </summary>
        private Dictionary<string, DomainClassInfo> derivedClassMonikers;
        #endregion

        /// <summary>
        /// Default constructor.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "This method should be left as an instance method in case a derived serializer overrides it.")]
        public SimpleEntityHasMembersSerializer()
        {
        }

        #region Read

        /// <summary>
        /// XML tag associated with this domain class.
        /// </summary>
        public override string XmlTagName
        {
            [DebuggerStepThrough]
            get { return "simpleEntityHasMembers"; }
        }

        /// <summary>
        /// XML tag that gets generated when you serialize a reference to this domain class.
        /// </summary>
        public override string MonikerTagName
        {
            [DebuggerStepThrough]
            get { return string.Empty; }
        }

        /// <summary>
        /// The name of the attribute used to store a reference to the element. Note: This attribute should be marked with the [Optional] attribute.
        /// </summary>
        public override string MonikerAttributeName
        {
            [DebuggerStepThrough]
            get { return string.Empty; }
        }

        /// <summary>
        /// Deserializes an element using the specified serialization context.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">The target element instance associated with the serialized data.</param>
        /// <param name="reader">XmlReader to read data from.</param>
        public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");
            Debug.Assert(reader != null);
            if (reader == null) throw new ArgumentNullException("reader");

            // Read properties from the XML element's attributes.
            ReadPropertiesFromAttributes(serializationContext, element, reader);

            // If reading the attributes failed, the child elements are not read, but the element
            // is still skipped below.
            if (!serializationContext.Result.Failed)
            {
                // Read properties and embedded relationships from XML child elements
                if (!reader.IsEmptyElement)
                {
                    // This moves the reader onto the first child, because the target role player
                    // must be read there before anything else.
                    SerializationUtilities.SkipToFirstChild(reader);

                    // According to the schema, the target role player must be the first child.
                    // No need to do a while (not failed and not eof) loop.
                    ReadTargetRolePlayer(serializationContext, element, reader);

                    // After the member element, each remaining child goes to ReadElements. The
                    // loop stops on failure, at end of file, or on a non-element node such as the
                    // closing tag.
                    while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                    {
                        ReadElements(serializationContext, element, reader);

                        // An element still here after ReadElements was not consumed by it. The
                        // base ReadElements reads nothing, so here every child after the member is
                        // reported and skipped.
                        if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                        {
                            SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                            // Skip until we reach the next child element.
                            SerializationUtilities.Skip(reader);
                        }
                    }
                }
                else
                {
                    // Dangling element link, log the issue.
                    SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "SimpleEntityHasMembers");
                }
            }

            // This runs on every path, failed or not, so the reader always moves past this link's
            // element and the caller resumes at the next sibling.
            SerializationUtilities.Skip(reader);
        }

        /// <summary>
        /// Deserializes target references using the specified serialization context.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">The target element instance associated with the serialized data.</param>
        /// <param name="reader">XmlReader to read data from.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Description: This routine needs to handle each of the role payers in the order that they appeared in the XML. As such, the if statements that check the element name need to appear sequentially. This does replicate code but in a correct and understandable fashion. Mitigation: None. Justification: This routine is non-trivial but the complexity is expected.")]
        protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");
            Debug.Assert(reader != null);
            if (reader == null) throw new ArgumentNullException("reader");

            // Deserialize SimpleMember
            ModelElement targetRolePlayer = null;
            // The assert only fires in debug builds. This lookup is done once, before the loop
            // over child elements.
            DomainClassXmlSerializer simpleMemberSerializer = serializationContext.Directory.GetSerializer(SimpleMember.DomainClassId);
            Debug.Assert(simpleMemberSerializer != null, "Cannot find serializer for SimpleMember!");
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                // This returns null when the current element's tag is not one the SimpleMember
                // serializer can create. The loop then reports and skips that element, so stray
                // elements before the member do not stop the read.
                targetRolePlayer = simpleMemberSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
                if (targetRolePlayer != null)
                {
                    // Attach the TargetRolePlayer to the relationship instance "element" using the specific role.
                    DomainRoleInfo.SetRolePlayer(element as ElementLink, SimpleEntityHasMembers.SimpleMemberDomainRoleId, targetRolePlayer);
                    // The serializer is looked up by the created element's actual class, so a
                    // class derived from SimpleMember is read by its own serializer.
                    DomainClassXmlSerializer targetRolePlayerSerializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
                    Debug.Assert(targetRolePlayerSerializer != null, "Cannot find serializer for " + targetRolePlayer.GetDomainClass().Name + "!");
                    // Deserialize the TargetRolePlayer since we now have assigned the relationship to it.
                    targetRolePlayerSerializer.Read(serializationContext, targetRolePlayer, reader);
                    // Only the first matching child becomes the target. Any later children are
                    // left for the loop in Read.
                    break;
                }
                else
                {
                    SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                    // Skip until we reach the next child element.
                    SerializationUtilities.Skip(reader);
                }
            }

            // This is still null when no child matched, when reading failed, or when the children
            // ran out before a member was found.
            if (targetRolePlayer == null)
            {
                // Dangling element link, log the issue.
                SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "SimpleEntityHasMembers");
            }
        }

        /// <summary>
        /// Reads all properties that are serialized as XML attributes.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">The target element instance associated with the serialized data.</param>
        /// <param name="reader">XmlReader to read data from.</param>
        protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
        }

        /// <summary>
        /// Reads all properties and relationships that are serialized as XML elements.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">The target element instance associated with the serialized data.</param>
        /// <param name="reader">XmlReader to read data from.</param>
        protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
        }

        /// <summary>
        /// When overridden in a derived class, creates a new element link (i.e. instance of a relationship).
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="reader">XmlReader to read the serialized data from.</param>
        /// <param name="partition">The partition where the instance must be created.</param>
        /// <returns>A new ElementLink instance.</returns>
        public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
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
        /// When overridden in a derived class, creates a new element link (i.e. instance of a relationship) whose type is a derived type.  That is, the serialized xml element name is not this domain class's XmlTagName and therefor we must find some other relationship's XmlTagName and hence instance to instantiate.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="reader">XmlReader to read the serialized data from.</param>
        /// <param name="partition">The partition where the instance must be created.</param>
        /// <returns>A new ElementLink instance.</returns>
        public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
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
        /// Creates a new DomainRelationship instance in the specified partition.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="reader">XmlReader to read the data from.</param>
        /// <param name="partition">The partition in which to create the instance.</param>
        /// <param name="derivedTypesOnly">True if only the XmlTagName should be used to create a new instance. False if derived relationship XmlTagNames should be expected; in this case, use the derived relationship's serializer to create the instance.</param>
        /// <returns>The newly created instance.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Description: This routine needs to examine the node and determine if we know how to instantiate the element or if we want to defining the element since it represents a relationship. As such, the if statements that check the node need to appear sequentially. This is understandable and correct. Mitigation: None. Justification: This routine is non-trivial but the complexity is expected.")]
        private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
        {
            ModelElement element = null;

            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                string elementName = reader.LocalName;

                // When derivedTypesOnly is true, this class's own tag is never matched, so only a
                // tag from a descendant relationship can create a link.
                if (!derivedTypesOnly && string.Compare(elementName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
                {
                    element = this.CreateInstance(serializationContext, reader, partition);
                }
                else
                {
                    // The table is built on first use and then cached on this serializer instance
                    // for all later reads.
                    if (this.derivedClasses == null)
                    {
                        this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                    }

                    Debug.Assert(this.derivedClasses != null);
                    DomainClassInfo derivedClass = null;
                    // The keys are the XmlTagName values of non-abstract descendants. An unknown
                    // tag leaves element null, which tells the caller that this reader does not
                    // handle the element.
                    if (this.derivedClasses.TryGetValue(elementName, out derivedClass) && derivedClass != null)
                    {
                        // The descendant's own serializer creates the instance, so the link gets
                        // the descendant's type. The cast assumes that serializer derives from
                        // this one.
                        SimpleEntityHasMembersSerializer relSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as SimpleEntityHasMembersSerializer;
                        Debug.Assert(relSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
                        element = relSerializer.CreateInstance(serializationContext, reader, partition);
                    }
                }
            }

            return element;
        }

        /// <summary>
        /// Creates a new SimpleEntityHasMembers instance with placeholder role players in the specified partition.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="reader">XmlReader to read the data from.</param>
        /// <param name="partition">The partition in which to create the instance.</param>
        /// <returns>The newly created instance.</returns>
        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            // The role players are attached later, while the link is read.
            RoleAssignment[] roleAssignments = new RoleAssignment[2];
            // Placeholders let the link exist before its role players have been read from the XML.
            roleAssignments[0] = RoleAssignment.CreatePlaceholderRoleAssignment(SimpleEntityHasMembers.SimpleEntityDomainRoleId);
            roleAssignments[1] = RoleAssignment.CreatePlaceholderRoleAssignment(SimpleEntityHasMembers.SimpleMemberDomainRoleId);
            return new SimpleEntityHasMembers(partition, roleAssignments);
        }

        /// <summary>
        /// Constructs the derived classes lookup table.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="domainDataDirectory">Domain data directory.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", MessageId = "System.String.ToUpper", Justification = "Unfortunately, the xsd.exe tool can't generate this for us.")]
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            Debug.Assert(this.derivedClasses == null);
            // The current-culture comparer matches the culture-sensitive Compare used for this
            // class's own tag in InternalTryCreateInstance.
            this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(SimpleEntityHasMembers.DomainClassId);
            Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
            System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;
            if (allDescendants != null)
            {
                foreach (DomainClassInfo descendantInfo in allDescendants)
                {
                    Type descendantClass = descendantInfo.ImplementationClass;
                    // Abstract classes cannot be instantiated, so their tags are never added as
                    // keys.
                    if (!descendantClass.IsAbstract)
                    {
                        DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendantInfo.Id);
                        if (serializer != null)
                        {
                            // If a serializer has no tag name, its class cannot be chosen by tag,
                            // and the class is left out of the table.
                            string lookupKey = serializer.XmlTagName;
                            // Serializer methods can return null, so make sure that we have a non-blank domain name.
                            if (!string.IsNullOrEmpty(lookupKey))
                            {
                                // A duplicate tag fires this assert in debug builds. In any build,
                                // Add then throws ArgumentException.
                                Debug.Assert(!this.derivedClasses.ContainsKey(lookupKey));
                                // Add the domain name to the lookup table, along with the matching DomainClassInfo instance
                                this.derivedClasses.Add(lookupKey, descendantInfo);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When overridden in a derived class, attempts to instantiate a Moniker object.  This method can return null, which indicates that the type of data being deserialized is not the expected type.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="reader">XmlReader to read the serialized data from.</param>
        /// <param name="sourceRolePlayer">Relationship source role player instance.</param>
        /// <param name="relDomainClassId">This relationship's class id.</param>
        /// <param name="partition">The partition in which to create the instance.</param>
        /// <returns>An instance of a Moniker.</returns>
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

            Moniker moniker = null;

            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                string elementName = reader.LocalName;

                if (string.Compare(elementName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
                {
                    // CreateMonikerInstance in this class always throws NotSupportedException, so
                    // matching this tag ends in that exception.
                    moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                }
                else
                {
                    // This table is also built lazily and cached on the instance, like the one for
                    // derived classes.
                    if (this.derivedClassMonikers == null)
                    {
                        this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
                    }

                    Debug.Assert(this.derivedClassMonikers != null);
                    DomainClassInfo derivedClass = null;
                    if (this.derivedClassMonikers.TryGetValue(elementName, out derivedClass) && derivedClass != null)
                    {
                        SimpleEntityHasMembersSerializer relSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as SimpleEntityHasMembersSerializer;
                        Debug.Assert(relSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
                        // A descendant serializer that does not override CreateMonikerInstance
                        // also throws here.
                        moniker = relSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                    }
                }
            }

            return moniker;
        }

        /// <summary>
        /// When overridden in a derived class, creates a new Moniker instance.  The base implementation of this method always throws a NotSupportedException exception.  You should only override this method if your domain model uses Monikers.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="reader">XmlReader to read the data from.</param>
        /// <param name="sourceRolePlayer">Relationship source role player instance.</param>
        /// <param name="relDomainClassId">This relationship's class id.</param>
        /// <param name="partition">The partition in which to create the instance.</param>
        /// <returns>An instance of a Moniker.</returns>
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            // Verify that the relationship's roleplayers do not serialize into monikers.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Constructs the derived class monikers lookup table.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="domainDataDirectory">Domain data directory.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", MessageId = "System.String.ToUpper", Justification = "Unfortunately, the xsd.exe tool can't generate this for us.")]
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            Debug.Assert(this.derivedClassMonikers == null);
            this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(SimpleEntityHasMembers.DomainClassId);
            Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
            System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;
            if (allDescendants != null)
            {
                foreach (DomainClassInfo descendantInfo in allDescendants)
                {
                    // Unlike the derived class table, this one does not filter out abstract
                    // classes. It keys on MonikerTagName instead.
                    DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendantInfo.Id);
                    if (serializer != null)
                    {
                        string lookupKey = serializer.MonikerTagName;
                        // Serializer methods can return null, so make sure that we have a non-blank domain name.
                        if (!string.IsNullOrEmpty(lookupKey))
                        {
                            Debug.Assert(!this.derivedClassMonikers.ContainsKey(lookupKey));
                            // Add the domain name to the lookup table, along with the matching DomainClassInfo instance
                            this.derivedClassMonikers.Add(lookupKey, descendantInfo);
                        }
                    }
                }
            }
        }
        #endregion

        #region Write

        /// <summary>
        /// When overridden in a derived class, writes a Moniker to the serialized data (this should only be called when the moniker is embedded data).
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">The target element instance associated with the serialized data.</param>
        /// <param name="writer">Instance of XmlWriter to write data with.</param>
        /// <param name="sourceRolePlayer">Relationship source role player instance.</param>
        /// <param name="relSerializer">The serializer for the owning ElementLink type.</param>
        public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
        {
            // Writing a reference logs a serialization message instead of throwing, so saving can
            // continue and report the problem.
            SculptureSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "SimpleEntityHasMembers");
        }

        /// <summary>
        /// When overridden in a derived class, writes the ModelElement to the serialized data.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">The target element instance associated with the serialized data.</param>
        /// <param name="writer">Instance of XmlWriter to write data with.</param>
        /// <param name="rootElementSettings">Root element settings.</param>
        public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            // Write always throws, so this serializer cannot save links of this relationship in
            // their full form.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Writes all properties that are serialized as XML attributes.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">The target element instance associated with the serialized data.</param>
        /// <param name="writer">Instance of XmlWriter to write data with.</param>
        protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
        }

        /// <summary>
        /// Writes all properties and relationships that are serialized as XML elements.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">The target element instance associated with the serialized data.</param>
        /// <param name="writer">Instance of XmlWriter to write data with.</param>
        protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
        }

        /// <summary>
        /// Calculates the qualified name of this element.
        /// </summary>
        /// <param name="directory">Xml serializer directory.</param>
        /// <param name="element">The model element whose qualified name needs to be calculated.</param>
        /// <returns>The qualified name of the specified element.</returns>
        public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            Debug.Assert(directory != null);
            if (directory == null) throw new ArgumentNullException("directory");
            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");

            SimpleEntityHasMembers relElement = element as SimpleEntityHasMembers;
            Debug.Assert(relElement != null, "Expecting an instance of SimpleEntityHasMembers!");
            // The link's qualified name is the qualified name of its owning SimpleEntity, computed
            // by that entity's serializer.
            ModelElement rolePlayer = relElement.SimpleEntity;
            if (rolePlayer != null)
            {
                DomainClassXmlSerializer rolePlayerSerializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
                Debug.Assert(rolePlayerSerializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
                return rolePlayerSerializer.CalculateQualifiedName(directory, rolePlayer);
            }
            else
            {
                // A link with no SimpleEntity attached gets an empty qualified name.
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the qualifier for this relationship's monikers (without the '@').
        /// </summary>
        /// <param name="directory">Xml serializer directory.</param>
        /// <param name="element">The model element whose qualified name needs to be calculated.</param>
        /// <returns>The qualifier for the specified element's monikers. Normally this is the Qualified Name of the element, excluding the NamespaceUri, Prefix and position of this element among its siblings (indexed monikers) if appropriate.</returns>
        public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            Debug.Assert(directory != null);
            if (directory == null) throw new ArgumentNullException("directory");
            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");

            SimpleEntityHasMembers relElement = element as SimpleEntityHasMembers;
            Debug.Assert(relElement != null, "Expecting an instance of SimpleEntityHasMembers!");
            // The moniker qualifier is taken from the owning SimpleEntity in the same way as the
            // qualified name.
            ModelElement rolePlayer = relElement.SimpleEntity;
            if (rolePlayer != null)
            {
                DomainClassXmlSerializer rolePlayerSerializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
                Debug.Assert(rolePlayerSerializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
                return rolePlayerSerializer.GetMonikerQualifier(directory, rolePlayer);
            }
            else
            {
                // A link with no SimpleEntity attached gets an empty qualifier.
                return string.Empty;
            }
        }
        #endregion
        /// <summary>
        /// Determines whether this domain model element uses Id.
        /// </summary>
        public override bool SerializesId
        {
            // Returning false means this serializer neither reads nor writes an Id for the link.
            get { return false; }
        }

        /// <summary>
        /// Determines whether references to this element should be serialized using its full serialization xml form.  This property is only used if the reference is being written as the child of an indexed element and the child is either the root element or is itself an indexed element.  In such a situation, the element needs to be written using its full serialization XML form even though it's being referenced.  This issue can only happen for model elements that also serialize their id.  The generated DomainXmlSerializer classes are set to automatically return true when SerializesId is true.
        /// </summary>
        public override bool UsesFullForm
        {
            // UsesFullForm is false, in line with SerializesId being false.
            get { return false; }
        }
    }
}
