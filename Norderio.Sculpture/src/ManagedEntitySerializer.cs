namespace Norderio.Sculpture
{
    #region using directives
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.Xml;
    using Microsoft.VisualStudio.Modeling;
    using Microsoft.VisualStudio.Modeling.Diagrams;
    #endregion

    /// <summary>
    /// Reads and writes ManagedEntity elements. It covers the table name, read-only flag, default
    /// query type and entity type as attributes, and the members, standardMethods and customMethods
    /// children as wrapper elements. It also resolves and writes name-based references to the
    /// entity.
    /// </summary>
    public class ManagedEntitySerializer : EntitySerializer
    {
        #region XmlTagName constant
        /// <summary>
        /// Returns the value of <see cref="XmlClassData.XmlTagName"/> that marks the start of
        /// the XML serialization of a <see cref="ManagedEntity"/> instance.
        /// </summary>
        public override string XmlTagName
        {
            [DebuggerStepThrough]
            get { return "managedEntity"; }
        }
        #endregion

        public override String MonikerTagName
        {
            [DebuggerStepThrough]
            get { return "managedEntityMoniker"; }
        }

        public override String MonikerAttributeName
        {
            [DebuggerStepThrough]
            get { return "name"; }
        }


        #region IXmlClassSerializer implementation
        /// <summary>
        /// Reads the serialized XML data from the supplied <paramref name="reader"/> and populates the instance of the
        /// ManagedEntity domain class represented by the supplied <paramref name="element"/> with the data.
        /// </summary>
        /// <param name="serializationContext">The serialization context.</param>
        /// <param name="element">The instance of <see cref="ManagedEntity"/> to be populated.</param>
        /// <param name="reader">An <see cref="XmlReader"/> positioned on the XML element which represents
        /// the instance of the <see cref="ManagedEntity"/> domain class which is to be poupulated.</param>
        public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
            Debug.Assert(element != null);
            if (element == null) throw new System.ArgumentNullException("element");
            Debug.Assert(reader != null);
            if (reader == null) throw new System.ArgumentNullException("reader");

            ReadPropertiesFromAttributes(serializationContext, element, reader);

            if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
            {
                SerializationUtilities.SkipToFirstChild(reader);
                while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                {
                    ReadElements(serializationContext, element, reader);
                    // ReadElements returns when it meets a child tag that neither it nor the base
                    // recognises. The tag is reported and skipped here; without the Skip the
                    // reader would not advance and this loop would never end.
                    if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                    {
                        SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                        SerializationUtilities.Skip(reader);
                    }
                }
            }
            // This Skip runs in every case, including an empty element and a failed read. It moves
            // the reader past this element's end tag, or past the empty element itself, so the
            // caller's loop resumes at the next sibling.
            SerializationUtilities.Skip(reader);
        }

        /// <summary>
        /// Read the values of any DomainProperties which have been serialized as XML attributes.
        /// </summary>
        /// <param name="serializationContext">The serialization context.</param>
        /// <param name="element">The instance of the ManagedEntity which will be populated with the data</param>
        /// <param name="reader">An XmlReader positioned on the XML element which represents the instance of the domain class being deserailized.</param>
        protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            // The base attributes are read first. Each step below is skipped once the context has
            // failed.
            base.ReadPropertiesFromAttributes(serializationContext, element, reader);

            ManagedEntity instance = element as ManagedEntity;
            Debug.Assert(instance != null, "Expecting an instance of ManagedEntity");
            string attrStr_TableName;
            string valStr_TableName;
            string attrStr_IsReadOnly;
            bool valBool_IsReadOnly;
            string attrStr_DefaultQueryType;
            QueryType valEnum_DefaultQueryType;
            string attrStr_EntityType;
            ManagedEntityType valEnum_EntityType;

            if (!serializationContext.Result.Failed)
            {
                attrStr_TableName = reader.GetAttribute("tableName");
                if (attrStr_TableName != null)
                {
                    // A value that cannot be converted is reported as ignored, and TableName keeps
                    // its current value.
                    if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(attrStr_TableName), out valStr_TableName))
                    {
                        instance.TableName = valStr_TableName;
                    }
                    else
                    {
                        SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "tableName", typeof(string), attrStr_TableName);
                    }
                }
            }

            if (!serializationContext.Result.Failed)
            {
                attrStr_IsReadOnly = reader.GetAttribute("isReadOnly");
                if (attrStr_IsReadOnly != null)
                {
                    // A value that cannot be parsed as a bool is reported as ignored, and
                    // IsReadOnly keeps its current value.
                    if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(attrStr_IsReadOnly), out valBool_IsReadOnly))
                    {
                        instance.IsReadOnly = valBool_IsReadOnly;
                    }
                    else
                    {
                        SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "isReadOnly", typeof(bool), attrStr_IsReadOnly);
                    }
                }
            }

            if (!serializationContext.Result.Failed)
            {
                attrStr_DefaultQueryType = reader.GetAttribute("defaultQueryType");
                if (attrStr_DefaultQueryType != null)
                {
                    // A value that is not a QueryType name is reported as ignored, and the
                    // property keeps its current value.
                    if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(attrStr_DefaultQueryType), out valEnum_DefaultQueryType))
                    {
                        instance.DefaultQueryType = valEnum_DefaultQueryType;
                    }
                    else
                    {
                        SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "defaultQueryType", typeof(QueryType), attrStr_DefaultQueryType);
                    }
                }
            }

            if (!serializationContext.Result.Failed)
            {
                attrStr_EntityType = reader.GetAttribute("entityType");
                if (attrStr_EntityType != null)
                {
                    // A value that is not a ManagedEntityType name is reported as ignored, and the
                    // property keeps its current value.
                    if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(attrStr_EntityType), out valEnum_EntityType))
                    {
                        instance.EntityType = valEnum_EntityType;
                    }
                    else
                    {
                        SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "entityType", typeof(ManagedEntityType), attrStr_EntityType);
                    }
                }
            }
        }
        /// <summary>
        /// Recurses to deserialize any embedded elements.
        /// </summary>
        /// <param name="serializationContext">The serialization context.</param>
        /// <param name="element">The instance of ManagedEntity which will be populated with the data</param>
        /// <param name="reader">An XmlReader positioned on the XML element which represents the instance of the domain class being deserailized.</param>
        protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            // The base child elements are read first. The reader must still be on an element for
            // this class's children to be read.
            base.ReadElements(serializationContext, element, reader);

            ManagedEntity instance = element as ManagedEntity;
            Debug.Assert(instance != null, "Expecting an instance of ManagedEntity!");

            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                ReadChildElements(serializationContext, instance, reader);
        }
        /// <summary>
        /// Helper method to read and deserialize a child element
        /// </summary>
        /// <param name="serializationContext">The serialization context.</param>
        /// <param name="element">The instance of ManagedEntity which will be populated with the data</param>
        /// <param name="reader">An XmlReader positioned on the XML element which represents the instance of the domain class being deserailized.</param>
        private static void ReadChildElements(SerializationContext serializationContext, ManagedEntity element, XmlReader reader)
        {
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                switch (reader.LocalName)
                {
                    case "members":
                        if (!reader.IsEmptyElement)
                        {
                            SerializationUtilities.SkipToFirstChild(reader);
                            ReadManagedEntityHasMembersInstances(serializationContext, element, reader);
                            // After the instance loop, the reader sits on the wrapper's closing
                            // tag, or has stopped early on failure. Skip moves it past that tag so
                            // the next wrapper can be matched.
                            SerializationUtilities.Skip(reader);
                        }
                        else { SerializationUtilities.Skip(reader); }
                        break;
                    case "standardMethods":
                        if (!reader.IsEmptyElement)
                        {
                            SerializationUtilities.SkipToFirstChild(reader);
                            ReadManagedEntityHasStandardMethodsInstances(serializationContext, element, reader);
                            SerializationUtilities.Skip(reader);
                        }
                        else { SerializationUtilities.Skip(reader); }
                        break;
                    case "customMethods":
                        if (!reader.IsEmptyElement)
                        {
                            SerializationUtilities.SkipToFirstChild(reader);
                            ReadManagedEntityHasCustomMethodsInstances(serializationContext, element, reader);
                            SerializationUtilities.Skip(reader);
                        }
                        else { SerializationUtilities.Skip(reader); }
                        break;
                    default:
                        // An unrecognised tag is left unread so that ReadElements returns and Read
                        // can report and skip it.
                        return;
                }
            }
        }


        /// <summary>
        /// Helper method to read and deserialize the ManagedEntityHasMembers relationship instances and create instances of the target domain
        ///  classes of the relationship instances.
        /// </summary>
        /// <param name="serializationContext">The serialization context.</param>
        /// <param name="element">The instance of ManagedEntity which will be populated with the data</param>
        /// <param name="reader">An XmlReader positioned on the XML element which represents the instance of the domain class being deserailized.</param>
        private static void ReadManagedEntityHasMembersInstances(SerializationContext serializationContext, ManagedEntity element, XmlReader reader)
        {
            // The read pointer should be at the start of the next instance or at the </...> closing tag when the following loop exits.
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {

                DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(ManagedMember.DomainClassId);
                Debug.Assert(serializer != null, "Cannot find serializer for ManagedMember!");

                // Create the instance of the target domain class while embedded in the source domain class instance
                ManagedMember instance = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as ManagedMember;
                if (instance != null)
                {
                    // The member is added to the entity before its own Read runs, so it is already
                    // embedded while its properties and children are read.
                    element.Members.Add(instance);

                    // The serializer is looked up again by the created instance's actual domain
                    // class, because TryCreateInstance may have created a descendant of
                    // ManagedMember.
                    serializer = serializationContext.Directory.GetSerializer((instance.GetDomainClass() as DomainObjectInfo).Id);
                    Debug.Assert(serializer != null, "Cannot find serializer for " + (instance.GetDomainClass() as DomainObjectInfo).Name + "!");
                    serializer.Read(serializationContext, instance, reader);
                }
                else
                {
                    // The target domain class instance hasn't been created so try reading the relationship instance instead
                    Type relClass = typeof(ManagedEntityHasMembers);

                    DomainRelationshipXmlSerializer relationshipSerializer = serializationContext.Directory.GetSerializer(ManagedEntityHasMembers.DomainClassId)
                        as DomainRelationshipXmlSerializer;
                    Debug.Assert(relationshipSerializer != null, "Cannot find serializer for ManagedEntityHasMembers!");

                    ManagedEntityHasMembers relationship = relationshipSerializer.TryCreateInstance(serializationContext, reader, element.Partition)
                        as ManagedEntityHasMembers;
                    if (relationship != null)
                    {
                        // The relationship itself was serialized where its short form is expected
                        if (relationship.GetType() == relClass)
                        {
                            SculptureSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(ManagedEntityHasMembers));
                        }
                        // The source role is set to this entity before Read, so the relationship
                        // is attached to it while the rest of the link is read.
                        DomainRoleInfo.SetRolePlayer(relationship, ManagedEntityHasMembers.ManagedEntityDomainRoleId, element);

                        serializer = serializationContext.Directory.GetSerializer((relationship.GetDomainClass() as DomainObjectInfo).Id);
                        Debug.Assert(serializer != null, "Cannot find serializer for " + (relationship.GetDomainClass() as DomainObjectInfo).Name + "!");
                        serializer.Read(serializationContext, relationship, reader);
                    }
                    else SerializationUtilities.Skip(reader); // We can't deserialize this instance so skip its element and move on
                }
            }
        }

        /// <summary>
        /// Helper method to read and deserialize the ManagedEntityHasStandardMethods relationship instances and create instances of the target domain
        ///  classes of the relationship instances.
        /// </summary>
        /// <param name="serializationContext">The serialization context.</param>
        /// <param name="element">The instance of ManagedEntity which will be populated with the data</param>
        /// <param name="reader">An XmlReader positioned on the XML element which represents the instance of the domain class being deserailized.</param>
        private static void ReadManagedEntityHasStandardMethodsInstances(SerializationContext serializationContext, ManagedEntity element, XmlReader reader)
        {
            // The read pointer should be at the start of the next instance or at the </...> closing tag when the following loop exits.
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {

                DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(StandardMethod.DomainClassId);
                Debug.Assert(serializer != null, "Cannot find serializer for StandardMethod!");

                // Create the instance of the target domain class while embedded in the source domain class instance
                StandardMethod instance = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as StandardMethod;
                if (instance != null)
                {
                    // The standard method is added to the entity before its own Read runs, so it
                    // is embedded while its contents are read.
                    element.StandardMethods.Add(instance);

                    // The serializer is looked up again by the actual domain class, because a
                    // descendant of StandardMethod may have been created.
                    serializer = serializationContext.Directory.GetSerializer((instance.GetDomainClass() as DomainObjectInfo).Id);
                    Debug.Assert(serializer != null, "Cannot find serializer for " + (instance.GetDomainClass() as DomainObjectInfo).Name + "!");
                    serializer.Read(serializationContext, instance, reader);
                }
                else
                {
                    // The target domain class instance hasn't been created so try reading the relationship instance instead
                    Type relClass = typeof(ManagedEntityHasStandardMethods);

                    DomainRelationshipXmlSerializer relationshipSerializer = serializationContext.Directory.GetSerializer(ManagedEntityHasStandardMethods.DomainClassId)
                        as DomainRelationshipXmlSerializer;
                    Debug.Assert(relationshipSerializer != null, "Cannot find serializer for ManagedEntityHasStandardMethods!");

                    ManagedEntityHasStandardMethods relationship = relationshipSerializer.TryCreateInstance(serializationContext, reader, element.Partition)
                        as ManagedEntityHasStandardMethods;
                    if (relationship != null)
                    {
                        // The relationship itself was serialized where its short form is expected
                        if (relationship.GetType() == relClass)
                        {
                            SculptureSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(ManagedEntityHasStandardMethods));
                        }
                        // The source role is set to this entity before Read, so the link is
                        // attached while the rest of it is read.
                        DomainRoleInfo.SetRolePlayer(relationship, ManagedEntityHasStandardMethods.ManagedEntityDomainRoleId, element);

                        serializer = serializationContext.Directory.GetSerializer((relationship.GetDomainClass() as DomainObjectInfo).Id);
                        Debug.Assert(serializer != null, "Cannot find serializer for " + (relationship.GetDomainClass() as DomainObjectInfo).Name + "!");
                        serializer.Read(serializationContext, relationship, reader);
                    }
                    else SerializationUtilities.Skip(reader); // We can't deserialize this instance so skip its element and move on
                }
            }
        }

        /// <summary>
        /// Helper method to read and deserialize the ManagedEntityHasCustomMethods relationship instances and create instances of the target domain
        ///  classes of the relationship instances.
        /// </summary>
        /// <param name="serializationContext">The serialization context.</param>
        /// <param name="element">The instance of ManagedEntity which will be populated with the data</param>
        /// <param name="reader">An XmlReader positioned on the XML element which represents the instance of the domain class being deserailized.</param>
        private static void ReadManagedEntityHasCustomMethodsInstances(SerializationContext serializationContext, ManagedEntity element, XmlReader reader)
        {
            // The read pointer should be at the start of the next instance or at the </...> closing tag when the following loop exits.
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {

                DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Method.DomainClassId);
                Debug.Assert(serializer != null, "Cannot find serializer for Method!");

                // Create the instance of the target domain class while embedded in the source domain class instance
                Method instance = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as Method;
                if (instance != null)
                {
                    // The custom method is added to the entity before its own Read runs, so it is
                    // embedded while its contents are read.
                    element.CustomMethods.Add(instance);

                    // The serializer is looked up again by the actual domain class, because a
                    // descendant of Method may have been created.
                    serializer = serializationContext.Directory.GetSerializer((instance.GetDomainClass() as DomainObjectInfo).Id);
                    Debug.Assert(serializer != null, "Cannot find serializer for " + (instance.GetDomainClass() as DomainObjectInfo).Name + "!");
                    serializer.Read(serializationContext, instance, reader);
                }
                else
                {
                    // The target domain class instance hasn't been created so try reading the relationship instance instead
                    Type relClass = typeof(ManagedEntityHasCustomMethods);

                    DomainRelationshipXmlSerializer relationshipSerializer = serializationContext.Directory.GetSerializer(ManagedEntityHasCustomMethods.DomainClassId)
                        as DomainRelationshipXmlSerializer;
                    Debug.Assert(relationshipSerializer != null, "Cannot find serializer for ManagedEntityHasCustomMethods!");

                    ManagedEntityHasCustomMethods relationship = relationshipSerializer.TryCreateInstance(serializationContext, reader, element.Partition)
                        as ManagedEntityHasCustomMethods;
                    if (relationship != null)
                    {
                        // The relationship itself was serialized where its short form is expected
                        if (relationship.GetType() == relClass)
                        {
                            SculptureSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(ManagedEntityHasCustomMethods));
                        }
                        // The source role is set to this entity before Read, so the link is
                        // attached while the rest of it is read.
                        DomainRoleInfo.SetRolePlayer(relationship, ManagedEntityHasCustomMethods.ManagedEntityDomainRoleId, element);

                        serializer = serializationContext.Directory.GetSerializer((relationship.GetDomainClass() as DomainObjectInfo).Id);
                        Debug.Assert(serializer != null, "Cannot find serializer for " + (relationship.GetDomainClass() as DomainObjectInfo).Name + "!");
                        serializer.Read(serializationContext, relationship, reader);
                    }
                    else SerializationUtilities.Skip(reader); // We can't deserialize this instance so skip its element and move on
                }
            }
        }



        /// <summary>
        /// Ask the serialization framework if it can handover the XML instance of this class to us.
        /// This happens when this class is restricted for a given domain relationship.
        /// If this serializer controls the provided XmlReader it returns a new domain model element instance of
        /// this class' implementation class for further processing.
        /// If it doesn't control the provided XmlReader it returns null.
        /// </summary>
        /// <param name="serializationContext">The serialization context.</param>
        /// <param name="reader">An XmlReader positioned on the XML element which represents the instance of the domain class being deserailized.</param>
        /// <param name="partition">The domain model instance will be created in</param>
        public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
            Debug.Assert(reader != null);
            if (reader == null) throw new System.ArgumentNullException("reader");
            Debug.Assert(partition != null);
            if (partition == null) throw new System.ArgumentNullException("partition");

            ModelElement element = null;

            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                string name = reader.LocalName;
                // Only the exact "managedEntity" tag creates a ManagedEntity here. Any other tag
                // is matched against the tags of descendant classes, and a tag with no match
                // yields null.
                if (String.Compare(name, XmlTagName, StringComparison.CurrentCulture) == 0)
                {
                    element = CreateInstance(serializationContext, reader, partition);
                }
                else
                {
                    // Try looking it up in the cache of Xml tags for this class and its descendants
                    if (derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                    Debug.Assert(derivedClasses != null);
                    DomainClassInfo domainclass = null;
                    if (derivedClasses.TryGetValue(name, out domainclass) && domainclass != null)
                    {
                        // Creation is handed to the descendant's own serializer. The cast means
                        // that serializer must derive from ManagedEntitySerializer.
                        ManagedEntitySerializer serializer = serializationContext.Directory.GetSerializer(domainclass.Id) as ManagedEntitySerializer;
                        Debug.Assert(serializer != null, "Cannot find serializer for " + domainclass.Name + "!");
                        element = serializer.CreateInstance(serializationContext, reader, partition);
                    }
                }
            }
            return element;
        }

        /// <summary>
        /// Creates an instance of the ManagedEntity domain class represented by the XmlReader.
        /// </summary>
        /// <param name="serializationContext">The serialization context.</param>
        /// <param name="reader">An XmlReader positioned on the XML element which represents the instance of the domain class being deserailized.</param>
        /// <param name="partition">The domain model instance will be created in</param>
        /// <returns>An instance of the <see cref="ManagedEntity"/> domain class which is represented by the XML stream
        /// that the <paramref name="reader"/> is wrapping.</returns>
        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            // This creates only the exact ManagedEntity class. Descendants are created through
            // their own serializers.
            return new ManagedEntity(partition);
        }
        #endregion IXmlClassSerializer implementation


        /// <summary>
        /// Creates a lookup table in which each instantiable descendant class is a value and its Xml tag name is the
        /// key for each lookup.
        /// </summary>
        /// <param name="serializationContext">The serialization context.</param>
        /// <param name="domainDataDirectory">The DomainDataDirectory of a Partition.</param>
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            Debug.Assert(derivedClasses == null);

            // Create a Lookup table for the Xml tags of derived domain classes and their names.
            derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture /* We are Xml so we want a culture sensitive case-sensitive lookup */);
            DomainClassInfo domainclass = domainDataDirectory.GetDomainClass(ManagedEntity.DomainClassId);
            Debug.Assert(domainclass != null, "Cannot find DomainClassInfo for ModelRoot!");
            System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> AllDescendants = domainclass.AllDescendants;
            if (AllDescendants != null)
            {
                foreach (DomainClassInfo descendant in AllDescendants)
                {
                    Type implementationClass = descendant.ImplementationClass;
                    // Abstract descendants cannot be created, so their tags are left out of the
                    // table.
                    if (implementationClass.IsAbstract) continue; // It's not instantiatable so it doesn't have a serializer
                    DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);
                    if (serializer != null)
                    {
                        string Tag = serializer.XmlTagName;
                        if (!String.IsNullOrEmpty(Tag))
                        {
                            // Tags must be unique across descendants. In a release build the
                            // assert is absent, and a duplicate tag makes Add throw.
                            Debug.Assert(!derivedClasses.ContainsKey(Tag));
                            derivedClasses.Add(Tag, descendant);
                        }
                    }
                }
            }
        }

        public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId,
            Partition partition)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
            Debug.Assert(reader != null);
            if (reader == null) throw new System.ArgumentNullException("reader");
            Debug.Assert(sourceRolePlayer != null);
            if (sourceRolePlayer == null) throw new System.ArgumentNullException("sourceRolePlayer");
            Debug.Assert(partition != null);
            if (partition == null) throw new System.ArgumentNullException("partition");

            Moniker moniker = null;

            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                string name = reader.LocalName;
                if (String.Compare(name, MonikerTagName, StringComparison.CurrentCulture) == 0)
                {
                    moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                }
                else
                {
                    // Try looking it up in the cache of Xml tags for this class and its descendants
                    if (derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
                    Debug.Assert(derivedClassMonikers != null);
                    DomainClassInfo domainclass = null;
                    if (derivedClassMonikers.TryGetValue(name, out domainclass) && domainclass != null)
                    {
                        // Moniker creation is handed to the descendant's serializer, which must
                        // derive from ManagedEntitySerializer.
                        ManagedEntitySerializer serializer = serializationContext.Directory.GetSerializer(domainclass.Id) as ManagedEntitySerializer;
                        Debug.Assert(serializer != null, "Cannot find serializer for " + domainclass.Name + "!");
                        moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                    }
                }
            }

            return moniker;
        }

        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId,
            Partition partition)
        {
            // When the "name" attribute is absent, a missing-moniker message is recorded and null
            // is returned, so the caller gets no moniker.
            string elementMonikerString = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
            if (elementMonikerString == null)
            {
                SculptureSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
                return null;
            }
            DomainRelationshipXmlSerializer relationshipSerializer = serializationContext.Directory.GetSerializer(relDomainClassId)
                as DomainRelationshipXmlSerializer;
            Debug.Assert(relationshipSerializer != null, "Cannot find serializer for DomainRelationship with Id " + relDomainClassId + "!");
            // The relationship serializer turns the name into a moniker scoped to the source role
            // player. The name is resolved against the store later, not here.
            Moniker moniker = relationshipSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, ManagedEntity.DomainClassId, elementMonikerString, partition.Store);
            // The file, line and column are recorded so that a reference which later fails to
            // resolve can be reported where it appears.
            moniker.Location = serializationContext.Location;
            IXmlLineInfo lineInfo = reader as IXmlLineInfo;
            if (lineInfo != null)
            {
                moniker.Line = lineInfo.LineNumber;
                moniker.Column = lineInfo.LinePosition;
            }
            return moniker;
        }

        private Dictionary<string, DomainClassInfo> derivedClasses;

        /// <summary>
        /// Creates a lookup table in which each instantiable descendant class is a value and their corresponding Moniker MonikerTags are the
        /// key for each lookup.
        /// </summary>
        /// <param name="serializationContext">The serialization context.</param>
        /// <param name="domainDataDirectory">The DomainDataDirectory of a Partition.</param>
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            Debug.Assert(derivedClassMonikers == null);

            // Create a Lookup table for the Xml tags of derived domain classes and their names.
            derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture /* We are Xml so we want a culture sensitive case-sensitive lookup */);
            DomainClassInfo domainclass = domainDataDirectory.GetDomainClass(ManagedEntity.DomainClassId);
            Debug.Assert(domainclass != null, "Cannot find DomainClassInfo for ModelRoot!");
            System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> AllDescendants = domainclass.AllDescendants;
            if (AllDescendants != null)
            {
                // Unlike the tag table, this one keeps abstract descendants, since only the
                // moniker tag is needed and nothing is created from it.
                foreach (DomainClassInfo descendant in AllDescendants)
                {
                    DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);
                    if (serializer != null)
                    {
                        string moniker = serializer.MonikerTagName;
                        if (!String.IsNullOrEmpty(moniker))
                        {
                            // Moniker tags must be unique across descendants. In a release build a
                            // duplicate makes Add throw.
                            Debug.Assert(!derivedClassMonikers.ContainsKey(moniker));
                            derivedClassMonikers.Add(moniker, descendant);
                        }
                    }
                }
            }
        }

        private Dictionary<string, DomainClassInfo> derivedClassMonikers;

        public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
            Debug.Assert(element != null);
            if (element == null) throw new System.ArgumentNullException("element");
            Debug.Assert(writer != null);
            if (writer == null) throw new System.ArgumentNullException("writer");
            Debug.Assert(sourceRolePlayer != null);
            if (sourceRolePlayer == null) throw new System.ArgumentNullException("sourceRolePlayer");
            Debug.Assert(relSerializer != null);
            if (relSerializer == null) throw new System.ArgumentNullException("relSerializer");

            #region  Serialize the element moniker
            // The reference text comes from the relationship serializer, so the form of the name
            // is decided there. It is written as the "name" attribute that CreateMonikerInstance
            // reads back.
            string elementMoniker = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
            Debug.Assert(!String.IsNullOrEmpty(elementMoniker));
            #endregion

            writer.WriteStartElement(MonikerTagName);
            writer.WriteAttributeString(MonikerAttributeName, elementMoniker);
            writer.WriteEndElement();
        }

        #region Serialize(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        /// <summary>
        /// Writes the xml attribute/elements for the data stored in the instance of the ManagedEntity
        /// that is represented by the supplied ModelElement.
        /// </summary>
        /// <param name="serializationContext">The serialization context.</param>
        /// <param name="element">The instance of the ManagedEntity which will be serialized.</param>
        /// <param name="writer">The <see cref="XmlWriter"/> that the instance of the domain class is being
        /// serialized to.</param>
        /// <param name="rootElementSettings">
        /// A value containing information about the schema target namespace, the DSL's version, etc.. for the root element,
        /// or <see langword="null"/> for a non root element. 
        /// </param>
        public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
            Debug.Assert(element != null);
            if (element == null) throw new System.ArgumentNullException("element");
            Debug.Assert(writer != null);
            if (writer == null) throw new System.ArgumentNullException("writer");

            // The schema namespace is applied only to the root element. Nested entities are
            // written without one.
            if (rootElementSettings != null && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace)) writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
            else writer.WriteStartElement(XmlTagName);

            if (rootElementSettings != null && rootElementSettings.Version != null) writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

            // Attributes must be written before WriteElements, because an XmlWriter cannot add
            // attributes once child content has begun.
            WritePropertiesAsAttributes(serializationContext, element, writer);

            if (!serializationContext.Result.Failed)
            {
                WriteElements(serializationContext, element, writer);
            }

            writer.WriteEndElement();

        }
        #endregion

        /// <summary>
        /// Serializes the properties of the supplied <paramref name="element"/> as <see cref="DomainProperty">DomainProperties</see>
        /// as Xml attributes provided those properties haven't been stored as Xml elements.
        /// </summary>
        /// <param name="serializationContext">The serialization context.</param>
        /// <param name="element">An instance of the <see cref="ManagedEntity"/> domain class that is being serialized.</param>
        /// <param name="writer">The <see cref="XmlWriter"/> that the instance of the domain class is being
        /// serialized to.</param>
        protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            base.WritePropertiesAsAttributes(serializationContext, element, writer);

            ManagedEntity instance = element as ManagedEntity;
            Debug.Assert(instance != null, "Expecting an instance of ManagedEntity");
            string value_TableName;
            bool value_IsReadOnly;
            string valAs_IsReadOnly;
            QueryType value_DefaultQueryType;
            ManagedEntityType value_EntityType;

            if (!serializationContext.Result.Failed)
            {
                value_TableName = instance.TableName;
                if (!serializationContext.Result.Failed)
                {
                    // A null or empty table name writes no attribute. When reading, an absent
                    // attribute leaves TableName as it is.
                    if (!String.IsNullOrEmpty(value_TableName))
                        writer.WriteAttributeString("tableName", value_TableName);
                }
            }

            if (!serializationContext.Result.Failed)
            {
                value_IsReadOnly = instance.IsReadOnly;
                valAs_IsReadOnly = SerializationUtilities.GetString<bool>(serializationContext, value_IsReadOnly);
                if (!serializationContext.Result.Failed)
                {
                    // "false" is taken as the default and is omitted unless the context asks for
                    // default values. A round trip depends on a new entity's IsReadOnly also
                    // starting at false.
                    if (serializationContext.WriteOptionalPropertiesWithDefaultValue // Write all properties regardless of the default value
                        || string.CompareOrdinal(valAs_IsReadOnly, "false") != 0) // Only write the property if its serialized value is different from its default value
                    {
                        writer.WriteAttributeString("isReadOnly", valAs_IsReadOnly);
                    }
                }
            }

            if (!serializationContext.Result.Failed)
            {
                value_DefaultQueryType = instance.DefaultQueryType;
                valAs_IsReadOnly = SerializationUtilities.GetString<QueryType>(serializationContext, value_DefaultQueryType);
                if (!serializationContext.Result.Failed)
                {
                    // "InlineQueries" is omitted as the default unless the context asks for
                    // default values. The variable reused here holds the QueryType string.
                    if (serializationContext.WriteOptionalPropertiesWithDefaultValue // Write all properties regardless of the default value
                        || string.CompareOrdinal(valAs_IsReadOnly, "InlineQueries") != 0) // Only write the property if its serialized value is different from its default value
                    {
                        writer.WriteAttributeString("defaultQueryType", valAs_IsReadOnly);
                    }
                }
            }

            if (!serializationContext.Result.Failed)
            {
                value_EntityType = instance.EntityType;
                valAs_IsReadOnly = SerializationUtilities.GetString<ManagedEntityType>(serializationContext, value_EntityType);
                if (!serializationContext.Result.Failed)
                {
                    // "Table" is omitted as the default unless the context asks for default
                    // values. The variable here holds the ManagedEntityType string.
                    if (serializationContext.WriteOptionalPropertiesWithDefaultValue // Write all properties regardless of the default value
                        || string.CompareOrdinal(valAs_IsReadOnly, "Table") != 0) // Only write the property if its serialized value is different from its default value
                    {
                        writer.WriteAttributeString("entityType", valAs_IsReadOnly);
                    }
                }
            }

        }

        /// <summary>
        /// Serializes the embedded element <see cref="DomainRole">DomainRoles</see> which are playedBy a
        /// <see cref="ManagedEntity"/> that is currently being serialized.
        /// </summary>
        /// <param name="serializationContext">The serialization context.</param>
        /// <param name="element">An instance of the <see cref="ManagedEntity"/> domain class that is being serialized.</param>
        /// <param name="writer">The <see cref="XmlWriter"/> that the instance of the domain class is being
        /// serialized to.</param>
        protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            base.WriteElements(serializationContext, element, writer);

            ManagedEntity instance = element as ManagedEntity;
            Debug.Assert(instance != null, "Expecting an instance of ManagedEntity!");

            if (!serializationContext.Result.Failed)
                WriteChildElements(serializationContext, instance, writer);
        }
        private static void WriteChildElements(SerializationContext serializationContext, ManagedEntity element, XmlWriter writer)
        {
            #region Serialize each instance of the ManagedEntityHasMembers relationship which is directed towards ManagedMember and it's target model object as an embedded element
            System.Collections.ObjectModel.ReadOnlyCollection<ManagedEntityHasMembers> links = ManagedEntityHasMembers.GetLinksToMembers(element);
            // A wrapper element is written only when links exist. When reading, a missing wrapper
            // simply adds nothing.
            if (!serializationContext.Result.Failed && links.Count > 0)
            {
                writer.WriteStartElement("members");
                Type relClass = typeof(ManagedEntityHasMembers);
                foreach (ManagedEntityHasMembers link in links)
                {
                    if (serializationContext.Result.Failed) break;
                    // A link of a derived relationship type is written in full through its own
                    // serializer, so its extra data is kept. An exact ManagedEntityHasMembers link
                    // is written as its target element alone, which is the short form the reader
                    // expects.
                    if (link.GetType() != relClass)
                    {
                        DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer((link.GetDomainClass() as DomainObjectInfo).Id);
                        Debug.Assert(serializer != null, "Cannot find serializer for " + (link.GetDomainClass() as DomainObjectInfo).Name + "!");
                        serializer.Write(serializationContext, link, writer);
                    }
                    else
                    {
                        ManagedMember target = link.ManagedMember;
                        DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer((target.GetDomainClass() as DomainObjectInfo).Id);
                        Debug.Assert(targetSerializer != null, "Cannot find serializer for " + (target.GetDomainClass() as DomainObjectInfo).Name + "!");
                        targetSerializer.Write(serializationContext, target, writer);
                    }
                }
                writer.WriteEndElement();
            }
            #endregion

            #region Serialize each instance of the ManagedEntityHasStandardMethods relationship which is directed towards StandardMethod and it's target model object as an embedded element
            System.Collections.ObjectModel.ReadOnlyCollection<ManagedEntityHasStandardMethods> links2 = ManagedEntityHasStandardMethods.GetLinksToStandardMethods(element);
            if (!serializationContext.Result.Failed && links2.Count > 0)
            {
                writer.WriteStartElement("standardMethods");
                Type relClass = typeof(ManagedEntityHasStandardMethods);
                foreach (ManagedEntityHasStandardMethods link in links2)
                {
                    if (serializationContext.Result.Failed) break;
                    // As with members, derived links are written in full and exact links as their
                    // target only.
                    if (link.GetType() != relClass)
                    {
                        DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer((link.GetDomainClass() as DomainObjectInfo).Id);
                        Debug.Assert(serializer != null, "Cannot find serializer for " + (link.GetDomainClass() as DomainObjectInfo).Name + "!");
                        serializer.Write(serializationContext, link, writer);
                    }
                    else
                    {
                        StandardMethod target = link.StandardMethod;
                        DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer((target.GetDomainClass() as DomainObjectInfo).Id);
                        Debug.Assert(targetSerializer != null, "Cannot find serializer for " + (target.GetDomainClass() as DomainObjectInfo).Name + "!");
                        targetSerializer.Write(serializationContext, target, writer);
                    }
                }
                writer.WriteEndElement();
            }
            #endregion

            #region Serialize each instance of the ManagedEntityHasCustomMethods relationship which is directed towards Method and it's target model object as an embedded element
            System.Collections.ObjectModel.ReadOnlyCollection<ManagedEntityHasCustomMethods> links3 = ManagedEntityHasCustomMethods.GetLinksToCustomMethods(element);
            if (!serializationContext.Result.Failed && links3.Count > 0)
            {
                writer.WriteStartElement("customMethods");
                Type relClass = typeof(ManagedEntityHasCustomMethods);
                foreach (ManagedEntityHasCustomMethods link in links3)
                {
                    if (serializationContext.Result.Failed) break;
                    // As with members, derived links are written in full and exact links as their
                    // target only.
                    if (link.GetType() != relClass)
                    {
                        DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer((link.GetDomainClass() as DomainObjectInfo).Id);
                        Debug.Assert(serializer != null, "Cannot find serializer for " + (link.GetDomainClass() as DomainObjectInfo).Name + "!");
                        serializer.Write(serializationContext, link, writer);
                    }
                    else
                    {
                        Method target = link.Method;
                        DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer((target.GetDomainClass() as DomainObjectInfo).Id);
                        Debug.Assert(targetSerializer != null, "Cannot find serializer for " + (target.GetDomainClass() as DomainObjectInfo).Name + "!");
                        targetSerializer.Write(serializationContext, target, writer);
                    }
                }
                writer.WriteEndElement();
            }
            #endregion
        }

        #region CalculateQualifiedName Support Method
        /// <summary>
        /// If possible calculates a fully qualified name for this element in this file based on the element's containing link as found in the
        /// deserialization data directory
        /// </summary>
        /// <param name="directory">The Xml serializer directory.</param>
        /// <param name="element">The instance of the <see cref="ManagedEntity"/> domain class whose qualified name is being calculated.</param>
        /// <returns>The qualified name of this element (if it has one), or <see langword="null"/> if the element is the root element
        /// and hence doesn't have a container.</returns>
        public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            Debug.Assert(directory != null);
            if (directory == null) throw new System.ArgumentNullException("directory");
            Debug.Assert(element != null);
            if (element == null) throw new System.ArgumentNullException("element");
            ManagedEntity instance = element as ManagedEntity;
            Debug.Assert(instance != null, "Expecting an instance of ManagedEntity!");
            string name = instance.Name;
            string containerQualifier = null;
            // Find the container of the model element if it hasn't been assigned yet
            ModelElement container = DomainClassInfo.FindEmbeddingElement(instance);
            if (container != null)
            {
                DomainClassXmlSerializer containerSerializer = directory.GetSerializer((container.GetDomainClass() as DomainObjectInfo).Id);
                Debug.Assert(containerSerializer != null, "Cannot find serializer for " + (container.GetDomainClass() as DomainObjectInfo).Name + "!");
                containerQualifier = containerSerializer.CalculateQualifiedName(directory, container);
            }

            // An element with no container, or whose container has no qualifier, gets a leading
            // slash. For example, the name "Orders" gives "/Orders".
            if (String.IsNullOrEmpty(containerQualifier)) return String.Format(CultureInfo.CurrentCulture, "/{0}", name);

            // If the container qualifier is already fully qualified, the name is appended to it.
            // For example, "x/Model" gives "x/Model/Orders". Otherwise a slash is prefixed, so
            // "Model" gives "/Model/Orders".
            if (SimpleMonikerResolver.IsFullyQualified(containerQualifier)) // is the container's name qualified by a filename
                return string.Format(CultureInfo.CurrentCulture, "{0}/{1}", containerQualifier, name); // just append the element's name

            return string.Format(CultureInfo.CurrentCulture, "/{0}/{1}", containerQualifier, name); // add a leading slash and then the element's name
        }
        #endregion

        #region GetMonikerQualifier Support Methods
        /// <summary>
        /// If possible, calculates a partial qualified name for this element in this file based on the element's containing link as found in the
        /// deserialization data directory.
        /// </summary>
        /// <param name="directory">The Xml serializer directory.</param>
        /// <param name="element">The instance of the <see cref="ManagedEntity"/> domain class whose qualified name is being calculated.</param>
        /// <returns>The qualified name of this element's container, or an empty string if the element is the root element
        /// and hence doesn't have a container.</returns>
        public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            Debug.Assert(directory != null);
            if (directory == null) throw new System.ArgumentNullException("directory");
            Debug.Assert(element != null);
            if (element == null) throw new System.ArgumentNullException("element");
            ManagedEntity instance = element as ManagedEntity;
            Debug.Assert(instance != null, "Expecting an instance of ManagedEntity!");
            // Find the container of the model element if it hasn't been assigned yet
            ModelElement container = DomainClassInfo.FindEmbeddingElement(instance);
            // The qualifier is the container's own qualifier, so it is inherited up the embedding
            // chain.
            if (container != null)
            {
                DomainClassXmlSerializer containerSerializer = directory.GetSerializer((container.GetDomainClass() as DomainObjectInfo).Id);
                Debug.Assert(containerSerializer != null, "Cannot find serializer for " + (container.GetDomainClass() as DomainObjectInfo).Name + "!");
                return containerSerializer.GetMonikerQualifier(directory, container);
            }

            // A root element has no container and gets an empty qualifier rather than null.
            return String.Empty;
        }
        #endregion
    }
}
