using Microsoft.VisualStudio.Modeling;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Xml;

namespace Norderio.Sculpture
{
    /// <summary>
    /// Reads an EntityHasMembers link from its XML element, whose first recognised child is the
    /// linked member. Writing the link, or referring to it by moniker, is not supported and either
    /// throws or only reports a message.
    /// </summary>
    public class EntityHasMembersSerializer : DomainRelationshipXmlSerializer
    {
        #region Member variables
        /// <summary>
        /// Built on first use by InternalTryCreateInstance. It maps an XML tag name to the
        /// non-abstract domain class below EntityHasMembers that the tag creates.
        /// </summary>
        private Dictionary<string, DomainClassInfo> derivedClasses;
        /// <summary>
        /// Built on first use by TryCreateMonikerInstance. It maps a moniker tag name to a domain
        /// class below EntityHasMembers. Classes whose moniker tag is empty are left out.
        /// </summary>
        private Dictionary<string, DomainClassInfo> derivedClassMonikers;
        #endregion // Member variables

        #region Constructor
        public EntityHasMembersSerializer() : base() {}
        #endregion // Constructor

        #region Overriden Properties
        /// <summary>
        /// Gets the name of the xml tag for this element.
        /// </summary>
        /// <value>The xml element tag name.</value>
        public override string XmlTagName 
        {
            [DebuggerStepThrough]
            get 
            {
                // InternalTryCreateInstance compares element names against this value with a
                // case-sensitive, culture-aware comparison, so it must match the saved element
                // name exactly.
                return "entityHasMembers";
            }
        }
        /// <summary>
        /// Gets the name of the xml tag for serializing a moniker to this element.
        /// </summary>
        /// <value>The moniker element tag name.</value>
        public override string MonikerTagName 
        { 
            [DebuggerStepThrough]
            get 
            {
                // An empty moniker tag means this class never adds itself to a moniker lookup
                // table, because empty tags are skipped when that table is built.
                return string.Empty;
            }
        }
        /// <summary>
        /// Gets the auxiliary attribute used for serializing a moniker.
        /// </summary>
        /// <value>The moniker xml attribute tag name.</value>
        public override string MonikerAttributeName 
        {
            [DebuggerStepThrough]
            get 
            {
                return string.Empty;
            }
        }
        #endregion Overriden Properties

        #region Overriden Methods
        /// <summary>
        /// This method is given the opportunity to read serialized XML and construct a model element from
        /// the serialized data.
        /// </summary>
        /// <param name="serializationContext">Serialization context that gives access to information
        /// about the current serialization operation.</param>
        /// <param name="element">An instance representing the root of the XML to be processed.</param>
        /// <param name="reader">An XmlReader over the serialized XML that needs to be processed.</param>
        public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null)  throw new ArgumentNullException("serializationContext");
            Debug.Assert(element != null);
            if (element == null)  throw new ArgumentNullException("element");
            Debug.Assert(reader != null);
            if (reader == null) throw new ArgumentNullException("reader");

            // Attributes can only be read while the reader is still on the start tag, so this step
            // must come before moving to the children.
            this.ReadPropertiesFromAttributes(serializationContext, element, reader);
            if (!serializationContext.Result.Failed)
            {
                if (!reader.IsEmptyElement)
                {
                    // This positions the reader on the first child element so that
                    // ReadTargetRolePlayer starts at the member element.
                    SerializationUtilities.SkipToFirstChild(reader); // Move to first element child

                    this.ReadTargetRolePlayer(serializationContext, element, reader);

                    // The loop ends on failure, at end of input, or when the reader leaves element
                    // nodes, for example at the closing tag of the link.
                    while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                    {
                        /// Subclasses of this relationship can override this method to read in additional
                        /// elements.
                        this.ReadElements(serializationContext, element, reader);
                        // The base ReadElements consumes nothing. Any element still here is
                        // therefore reported and skipped, and the skip moves the reader forward so
                        // the loop cannot repeat on the same node.
                        if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                        {
                            SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                            SerializationUtilities.Skip(reader);
                        }
                    }
                }
                else
                {
                    // An empty element carries no member, so the link has no target role player.
                    SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "EntityHasMembers");
                }
            }
            // This consumes the rest of the link element even after a failure, so the caller
            // resumes at the next sibling.
            SerializationUtilities.Skip(reader);
        }
        /// <summary>
        /// Subclasses can override this method to read role players represented
        /// as one or more child XML nodes.
        /// </summary>
        /// <param name="serializationContext">The context of an active serialization operation.</param>
        /// <param name="element">The target element to add the target role-player to.</param>
        /// <param name="reader">XML reader to read from.</param>
        protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null)  throw new ArgumentNullException("serializationContext");
            Debug.Assert(element != null);
            if (element == null)  throw new ArgumentNullException("element");
            Debug.Assert(reader != null);
            if (reader == null) throw new ArgumentNullException("reader");

            ModelElement target = null;
            // The Member serializer acts as the factory for the target. Its TryCreateInstance may
            // return Member or a class derived from it, depending on the tag.
            DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(Member.DomainClassId);
            Debug.Assert(targetSerializer != null, "Cannot find serializer for Member!");
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {   //Need to create the role play element first, so we can use it as parameter to create the derived classes later.
                // TryCreateInstance does not advance the reader. The same element is then read in
                // full by the serializer of the class actually created.
                target = targetSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
                if (target != null)
                {
                    // The member is attached to the link before its contents are read, so the read
                    // happens with the link already in place.
                    DomainRoleInfo.SetRolePlayer((ElementLink)element, EntityHasMembers.AttributeDomainRoleId, target);
                    // This looks up the serializer for the created element's own class, which may
                    // be a subclass of Member, so that class's properties are read too.
                    DomainClassXmlSerializer instanceClassSerializer = serializationContext.Directory.GetSerializer(target.GetDomainClass().Id);
                    Debug.Assert(instanceClassSerializer != null, string.Format("Cannot find serializer for {0}!", target.GetDomainClass().Name));
                    instanceClassSerializer.Read(serializationContext, target, reader); // Deserialize the target.
                    // Only the first recognised element becomes the target. Later elements are
                    // left for the ReadElements loop in Read.
                    break;
                }
                else
                {
                    // Elements that cannot be created as a Member are reported and skipped, and
                    // the search goes on with the next sibling.
                    SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                    SerializationUtilities.Skip(reader);
                }
            }

            // The target stays null when no child was recognised, when the children ran out, or
            // when the context had already failed.
            if (target == null)
            {
                SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "EntityHasMembers");
            }
        }
        /// <summary>
        /// Subclasses can override this method to read any properties that
        /// are represented as XML attributes.
        /// </summary>
        /// <param name="serializationContext">The context of an active serialization operation.</param>
        /// <param name="element">The target element to read property values for.</param>
        /// <param name="reader">XML reader to read from.</param>
        protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
        }
        /// <summary>
        /// Subclasses can override this method to read additional child elements
        /// after the target role has been read but before the relationship has been
        /// closed.  For adding additional role players, we recommend overriding the
        /// ReadValueRolePlayer method as well.
        /// </summary>
        /// <param name="serializationContext">The context of an active serialization operation.</param>
        /// <param name="element">The target element to add the target role-player to.</param>
        /// <param name="reader">XML reader to read from.</param>
        protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
        }
        /// <summary>
        /// Attempts to create an element instance from the specified XML node. 
        /// This method will use the proper overload that creates either a new
        /// element or an element of a derived type. This method
        /// will not advance the reader in any way, before performing the create.
        /// </summary>
        /// <param name="serializationContext">The context of an active serialization operation.</param>
        /// <param name="reader">XML reader to read from.</param>
        /// <param name="partition">Partition to create the instance in.</param>
        /// <returns>Successfully created model element, or null if the serializer
        /// cannot create an element from the specified reader.</returns>
        public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            Debug.Assert(reader != null);
            if (reader == null) throw new ArgumentNullException("reader");
            Debug.Assert(partition != null);
            if (partition == null) throw new ArgumentNullException("partition");

            // Passing false lets the tag of this class itself match, as well as tags of derived
            // link classes.
            return this.InternalTryCreateInstance(serializationContext, reader, partition, false); //create an instance of this Relationship only
        }
        /// <summary>
        /// Attempts to create an element instance of a derived type from the
        /// specified XML node. This method will not advance the 
        /// reader in any way, before performing the create.
        /// </summary>
        /// <param name="serializationContext">The context of an active serialization operation.</param>
        /// <param name="reader">XML reader to read from.</param>
        /// <param name="partition">Partition to create the instance in.</param>
        /// <returns>Successfully created model element, or null if the serializer
        /// cannot create an element from the specified reader.</returns>
        public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            Debug.Assert(reader != null);
            if (reader == null) throw new ArgumentNullException("reader");
            Debug.Assert(partition != null);
            if (partition == null) throw new ArgumentNullException("partition");

            // Passing true skips the check against this class's own tag, so only tags of derived
            // classes can create an instance.
            return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink; //create an instance of the Relationship or its derived Relationship from Serialization
        }
        private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
        {
            ModelElement element = null;
            // Nothing is created unless the reader is on an element and no earlier step has
            // failed. In every other case the result is null.
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                string tagName = reader.LocalName;

                // Try to create an instance of this element type, if class is this class or a subclass of this class
                if (!derivedTypesOnly && string.Compare(tagName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
                {
                    element = this.CreateInstance(serializationContext, reader, partition);
                }
                else
                {
                    // The table is built once per serializer instance and then reused for later
                    // elements.
                    if (this.derivedClasses == null)
                    {
                        ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                    }
                    Debug.Assert(this.derivedClasses != null);

                    DomainClassInfo instanceClassInfo;
                    // The lookup uses the same current-culture comparer as the table, so tag
                    // matching stays consistent with the comparison above.
                    if (this.derivedClasses.TryGetValue(tagName, out instanceClassInfo) && instanceClassInfo != null)
                    {
                        EntityHasMembersSerializer serializer = serializationContext.Directory.GetSerializer(instanceClassInfo.Id) as EntityHasMembersSerializer;
                        Debug.Assert(serializer != null, string.Format("Cannot find serializer for {0}!", instanceClassInfo.Name));
                        // The derived class's serializer performs the creation, so the instance
                        // has that derived link type.
                        element = serializer.CreateInstance(serializationContext, reader, partition);
                    }
                }
            }
            return element;
        }
        /// <summary>
        /// Creates an instance of the serialized element in the given partition.
        /// </summary>
        /// <param name="serializationContext">The context of an active serialization operation.</param>
        /// <param name="reader">XML reader to read from.</param>
        /// <param name="partition">Partition to create the instance in.</param>
        /// <returns>Model element instance created.</returns>
        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            // Both roles start as placeholders. The member role is filled later by SetRolePlayer
            // in ReadTargetRolePlayer.
            RoleAssignment[] roleAssignments = new RoleAssignment[2];
            roleAssignments[0] = RoleAssignment.CreatePlaceholderRoleAssignment(EntityHasMembers.EntityDomainRoleId);
            roleAssignments[1] = RoleAssignment.CreatePlaceholderRoleAssignment(EntityHasMembers.AttributeDomainRoleId);
            return new EntityHasMembers(partition, roleAssignments);
        }
        // This method is called only when this relationship doesn't implement IModelContainmentRelationship, and doesn't have a CustomSerializer. 
        // In that case, an XmlReader holder this relationship will be passed in to cause creation of each serializable relationship type,
        // including class and its derived class. The creation is triggered by calling overloaded version of TryCreateInstance(), in which it 
        // will determine what type of relationship should be created and which serializer should be employed to create the relationship.
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            Debug.Assert(this.derivedClasses == null);

            // The current-culture comparer must agree with the tag comparison in
            // InternalTryCreateInstance.
            this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

            DomainClassInfo rootClass = domainDataDirectory.GetDomainClass(EntityHasMembers.DomainClassId);
            Debug.Assert(rootClass != null, "Cannot find DomainClassInfo for ModelRoot!");

            ReadOnlyCollection<DomainClassInfo> derivedClasses = rootClass.AllDescendants;
            if (derivedClasses != null)
            {
                foreach (DomainClassInfo derivedClass in derivedClasses)
                {
                    Type implementationClass = derivedClass.ImplementationClass;
                    // Abstract classes are left out because no instance of them can be created
                    // from a tag.
                    if (!implementationClass.IsAbstract)
                    {
                        DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
                        if (serializer != null)
                        {
                            string tagName = serializer.XmlTagName;
                            // Serializers with no tag name cannot be matched by element name, so
                            // they are not added.
                            if (!string.IsNullOrEmpty(tagName))
                            {
                                // A duplicate tag would make Add throw an ArgumentException. The
                                // assertion reports the clash earlier in debug builds.
                                Debug.Assert(!this.derivedClasses.ContainsKey(tagName));
                                this.derivedClasses.Add(tagName, derivedClass);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Attempts to create an element instance from the specified XML node. 
        /// This method will use the proper overload that creates either a new
        /// element or an element of a derived type. This method
        /// will not advance the reader in any way, before performing the create.
        /// </summary>
        /// <param name="serializationContext">The context of an active serialization operation.</param>
        /// <param name="reader">XML reader to read from.</param>
        /// <param name="sourceRolePlayer">The source of the relationship being serialized.</param>
        /// <param name="relDomainClassId">Moniker to serialize.</param>
        /// <param name="partition">Partition to create the instance in.</param>
        /// <returns>Successfully created model element, or null if the serializer
        /// cannot create an element from the specified reader.</returns>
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
                string tagName = reader.LocalName;

                // Try to create an instance of this element type, if this class is a subclass of the moniker's class
                if (string.Compare(tagName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
                {
                    moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                }
                else
                {
                    if (this.derivedClassMonikers == null)
                    {
                        ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
                    }
                    Debug.Assert(this.derivedClassMonikers != null);

                    DomainClassInfo instanceClassInfo;
                    if (this.derivedClassMonikers.TryGetValue(tagName, out instanceClassInfo) && instanceClassInfo != null)
                    {
                        EntityHasMembersSerializer serializer = serializationContext.Directory.GetSerializer(instanceClassInfo.Id) as EntityHasMembersSerializer;
                        Debug.Assert(serializer != null, string.Format("Cannot find serializer for {0}!", instanceClassInfo.Name));
                        moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                    }
                }
            }
            return moniker;
        }
        /// <summary>
        /// Creates a Moniker Model instance from the serialized element in the given partition.
        /// </summary>
        /// <param name="serializationContext">The context of an active serialization operation.</param>
        /// <param name="reader">XML reader to read from.</param>
        /// <param name="sourceRolePlayer">The source of the relationship being serialized.</param>
        /// <param name="relDomainClassId">Moniker to serialize.</param>
        /// <param name="partition">Partition to create the instance in.</param>
        /// <returns>Model element instance created.</returns>
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            // Every attempt to create a moniker for this link throws.
            throw new System.NotSupportedException();
        }
        // This method is called only when this relationship doesn't implement IModelContainmentRelationship, and doesn't have a CustomSerializer. 
        // In that case, an XmlReader holder this relationship will be passed in to cause creation of each serializable relationship type,
        // including class and its derived class. The creation is triggered by calling overloaded version of TryCreateMonikerInstance(), in which it 
        // will determine what type of relationship should be created and which serializer should be employed to create the relationship.
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            Debug.Assert(this.derivedClassMonikers == null);

            this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

            DomainClassInfo rootClass = domainDataDirectory.GetDomainClass(EntityHasMembers.DomainClassId);
            Debug.Assert(rootClass != null, "Cannot find DomainClassInfo for ModelRoot!");

            ReadOnlyCollection<DomainClassInfo> derivedClasses = rootClass.AllDescendants;
            if (derivedClasses != null)
            {
                foreach (DomainClassInfo derivedClass in derivedClasses)
                {
                    // Unlike the instance table, abstract classes are not filtered out here. Only
                    // the serializer and a non-empty moniker tag decide whether an entry is added.
                    DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
                    if (serializer != null)
                    {
                        string tagName = serializer.MonikerTagName;
                        if (!string.IsNullOrEmpty(tagName))
                        {
                            Debug.Assert(!this.derivedClassMonikers.ContainsKey(tagName));
                            // A duplicate moniker tag would make Add throw an ArgumentException.
                            this.derivedClassMonikers.Add(tagName, derivedClass);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Default implementation that is used for relationships without any serialized data.
        /// This behavior is to be avoided if the relationship is logically significant.
        /// </summary>
        /// <param name="serializationContext">The context of an active serialization operation.</param>
        /// <param name="element">The source of the relationship being serialized.</param>
        /// <param name="writer">XML writer to descend.</param>
        /// <param name="sourceRolePlayer">The source of the relationship being serialized.</param>
        /// <param name="relSerializer">Serializer for the outgoing relationship.</param>
        public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
        {
            // A message is reported instead of writing anything, so no moniker to this link
            // appears in the output.
            SculptureSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "EntityHasMembers");
        }
        /// <summary>
        /// Writes this relationship as serialized associated with it.
        /// </summary>
        /// <param name="serializationContext">The context of an active serialization operation.</param>
        /// <param name="element">The source of the relationship being serialized.</param>
        /// <param name="writer">XML writer to descend.</param>
        /// <param name="rootElementSettings">Root Element information to emit. Can be null if
        /// the element being serialized is not serialized as a root element.</param>
        public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            // Saving this link always throws NotSupportedException.
            throw new System.NotSupportedException();
        }
        /// <summary>
        /// Subclasses can override this method to provide additional properties
        /// to serialize as XML attributes.
        /// </summary>
        /// <param name="serializationContext">The context of an active serialization operation.</param>
        /// <param name="element">The source of the relationship being serialized.</param>
        /// <param name="writer">XML writer to descend.</param>
        protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
        }
        /// <summary>
        /// Subclasses can override this method to write child XML nodes.
        /// </summary>
        /// <remarks>
        /// This method writes out additional properties of the relationship. 
        /// These properties are written out after the first role player is written. 
        /// For reading in additional role players please see the <see cref="ReadTargetRolePlayer"/> 
        /// and <see cref="ReadElements"/> methods. 
        /// </remarks>
        /// <param name="serializationContext">The context of an active serialization operation.</param>
        /// <param name="element">The source of the relationship being serialized.</param>
        /// <param name="writer">XML writer to descend.</param>
        protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
        }
        public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            Debug.Assert(directory != null);
            if (directory == null) throw new ArgumentNullException("directory");
            Debug.Assert(element != null);
            if (element == null)  throw new ArgumentNullException("element");
            EntityHasMembers relationship = element as EntityHasMembers;
            Debug.Assert(relationship != null, "Expecting an instance of EntityHasMembers!");
            // The qualified name is taken from the owning entity. A link without an entity gives
            // an empty string.
            ModelElement source = relationship.Entity;
            if (source != null)
            {
                // The serializer is looked up by the entity's actual domain class, so a subclass's
                // naming rules apply.
                DomainClassXmlSerializer serializer = directory.GetSerializer(source.GetDomainClass().Id);
                Debug.Assert(serializer != null, string.Format("Cannot find serializer for {0}!", source.GetDomainClass().Name));
                return serializer.CalculateQualifiedName(directory, source);
            }
            else
            {
                return string.Empty;
            }
        }
        public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            Debug.Assert(directory != null);
            if (directory == null) throw new ArgumentNullException("directory");
            Debug.Assert(element != null);
            if (element == null)  throw new ArgumentNullException("element");
            EntityHasMembers relationship = element as EntityHasMembers;
            Debug.Assert(relationship != null, "Expecting an instance of EntityHasMembers!");
            // As with the qualified name, the qualifier comes from the entity and is empty when
            // there is none.
            ModelElement source = relationship.Entity;
            if (source != null)
            {
                DomainClassXmlSerializer serializer = directory.GetSerializer(source.GetDomainClass().Id);
                Debug.Assert(serializer != null, string.Format("Cannot find serializer for {0}!", source.GetDomainClass().Name));
                return serializer.GetMonikerQualifier(directory, source);
            }
            else
            {
                return string.Empty;
            }
        }
        public override bool SerializesId
        {
            get
            {
                // No identifier attribute is expected or produced for this link.
                return false;
            }
        }
        public override bool UsesFullForm
        {
            get
            {
                // The link is not read or written in the full form.
                return false;
            }
        }
        #endregion // Overriden Methods
    }
}
