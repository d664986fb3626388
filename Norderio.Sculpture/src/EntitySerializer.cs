/*
 * Reads and writes an entity's state as XML and turns references to entities into monikers. On
 * reading, Read takes the entity's attributes and then loops over child elements, dispatching the
 * "members", "customMethods", "targetEntities" and "defaultMethods" groups to one reader each;
 * each reader hands every child to the serializer of its most derived domain class, found through
 * the context's directory. On writing, Write and WriteChildElements emit those groups in the same
 * order, using a short form for plain embedding links and a full form for derived link types,
 * which is the form the readers expect back. Element and moniker tags of concrete descendants are
 * resolved through two lookup tables that are built on first use and then cached per serializer
 * instance. Every loop stops as soon as the serialization result is marked failed.
 */
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Diagnostics;
using System.Drawing.Design;

namespace Norderio.Sculpture
{
	/// <summary>
	/// Serializes Entity elements with tag "entity" and refers to them by "entityMoniker" elements
	/// that carry a "name" attribute; descendants are reached through their own serializers from
	/// the directory.
	/// </summary>
	public class EntitySerializer : CommentConnectableElementSerializer 
	{
		#region Constructors
		/// <summary>
		/// Constructors
		/// </summary>
		public EntitySerializer()
		{
		}

		#endregion // Constructors
		
		#region Member Variables

		/// <summary>
		/// xml tagname -> DomainClassInfo of a concrete derived class
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// moniker tagname -> DomainClassInfo of a derived class
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#endregion // Member Variables

		#region Abstract members
        /// <summary>
        /// Element name read and written for an entity; TryCreateInstance compares it against the
        /// reader's local name using the current culture.
        /// </summary>
        public override string XmlTagName
        {
            [DebuggerStepThrough]
            get { return "entity"; }
        }

        /// <summary>
        /// Element name used when another element refers to an entity instead of embedding it;
        /// TryCreateMonikerInstance matches it and WriteMoniker emits it.
        /// </summary>
        public override string MonikerTagName
        {
            [DebuggerStepThrough]
            get { return "entityMoniker"; }
        }

        /// <summary>
        /// Attribute holding the reference text; WriteMoniker writes it and CreateMonikerInstance
        /// reads it back, so both must keep using the same name.
        /// </summary>
        public override string MonikerAttributeName
        {
            [DebuggerStepThrough]
            get { return "name"; }
        }

        /// <summary>
        /// Expects the reader positioned on the entity's start element and leaves it past that
        /// element, so a caller looping over siblings can go on with the next node.
        /// </summary>
        public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");
            Debug.Assert(reader != null);
            if (reader == null) throw new ArgumentNullException("reader");

            // Attributes must be read while the reader is still on the start tag, before it moves
            // into the children.
            ReadPropertiesFromAttributes(serializationContext, element, reader);

            if (!serializationContext.Result.Failed)
            {
                // An empty element such as <entity name="x"/> has no children, so the child loop
                // is skipped and only the final skip runs.
                if (!reader.IsEmptyElement)
                {
                    SerializationUtilities.SkipToFirstChild(reader);
                    // ReadElements returns either at the end of the children or at an element name
                    // it does not handle; the loop then reports that element, skips it and
                    // retries, so unknown content is passed over rather than ending the read.
                    while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                    {
                        ReadElements(serializationContext, element, reader);
                        if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                        {
                            SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                            SerializationUtilities.Skip(reader);
                        }
                    }
                }
            }
            // Consumes the rest of this element, either the end tag or the empty element itself,
            // so the reader is positioned for the caller whatever happened above.
            SerializationUtilities.Skip(reader);
        }

        /// <summary>
        /// Base class children are read first, then this class's own groups; any element left
        /// unread returns control to Read.
        /// </summary>
        protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            base.ReadElements(serializationContext, element, reader);
            Entity elementInstance = element as Entity;
            Debug.Assert(elementInstance != null, "Expecting an instance of Entity!");
            // After the base elements the reader may sit on an end tag or at EOF, in which case
            // there are no entity groups left to read.
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                ReadChildElements(serializationContext, elementInstance, reader);
        }

        /// <summary>
        /// Handles the four group elements in any order and any number of times; each non-empty
        /// group is entered, its items are read, and the group's end is consumed, while an empty
        /// group is just skipped.
        /// </summary>
        private static void ReadChildElements(SerializationContext serializationContext, Entity element, XmlReader reader)
        {
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                // Tag names are matched exactly and case-sensitively; a misspelled group name
                // falls to the default branch.
                switch (reader.LocalName)
                {
                    case "members":
                        if (!reader.IsEmptyElement)
                        {
                            SerializationUtilities.SkipToFirstChild(reader);
                            ReadEntityHasMembersInstances(serializationContext, element, reader);
                            SerializationUtilities.Skip(reader);
                        }
                        else SerializationUtilities.Skip(reader);
                        break;
                    case "customMethods":
                        if (!reader.IsEmptyElement)
                        {
                            SerializationUtilities.SkipToFirstChild(reader);
                            ReadEntityHasCustomMethodsInstances(serializationContext, element, reader);
                            SerializationUtilities.Skip(reader);
                        }
                        else SerializationUtilities.Skip(reader);
                        break;
                    case "targetEntities":
                        if (!reader.IsEmptyElement)
                        {
                            SerializationUtilities.SkipToFirstChild(reader);
                            ReadAssociationInstances(serializationContext, element, reader);
                            SerializationUtilities.Skip(reader);
                        }
                        else SerializationUtilities.Skip(reader);
                        break;
                    case "defaultMethods":
                        if (!reader.IsEmptyElement)
                        {
                            SerializationUtilities.SkipToFirstChild(reader);
                            ReadEntityHasDefaultMethodsInstances(serializationContext, element, reader);
                            SerializationUtilities.Skip(reader);
                        }
                        else SerializationUtilities.Skip(reader);
                        break;
                    // Returning leaves the reader on the unrecognised element, where Read reports
                    // it as unexpected and skips it.
                    default:
                        // Not much more we can do if we do not understand the reader
                        return;
                }
            }
        }

        /// <summary>
        /// Reads the children of a "members" group until its end. A child is first tried as a
        /// Member in short form, which creates the embedding link through the Members collection;
        /// failing that it is tried as a full-form EntityHasMembers element whose Entity role is
        /// set to this entity; anything else is skipped.
        /// </summary>
        private static void ReadEntityHasMembersInstances(SerializationContext serializationContext, Entity element, XmlReader reader)
        {

            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                // The base Member serializer's TryCreateInstance also recognises tags of concrete
                // Member descendants, so one lookup covers the whole hierarchy.
                DomainClassXmlSerializer elementSerializer = serializationContext.Directory.GetSerializer(Member.DomainClassId);
                Debug.Assert(elementSerializer != null, "Cannot find serializer for Member!");
                Member member = elementSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as Member;
                if (member != null)
                {
                    // Adding to Members creates the link; it is done before the element's own data
                    // is read so the new member is already attached while its children are read.
                    element.Members.Add(member);
                    // The serializer is fetched again by the created instance's actual class, so a
                    // derived member is read with its own serializer rather than the base one.
                    elementSerializer = serializationContext.Directory.GetSerializer(member.GetDomainClass().Id);
                    Debug.Assert(elementSerializer != null, "Cannot find serializer for " + member.GetDomainClass().Name + "!");
                    elementSerializer.Read(serializationContext, member, reader);
                }
                else
                {
					Type relType = typeof(EntityHasMembers);
					DomainRelationshipXmlSerializer relationshipSerializer = serializationContext.Directory.GetSerializer(EntityHasMembers.DomainClassId) as DomainRelationshipXmlSerializer;
					Debug.Assert(relationshipSerializer != null, "Cannot find serializer for EntityHasMembers!");
					// Reached only when the child is not a member element; this tries it as a
					// relationship element written in full form.
					EntityHasMembers relationship = relationshipSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as EntityHasMembers;

					if (relationship != null)
					{
						// WriteChildElements writes links of exactly this type in short form, so a
						// full-form one of the base type is reported as unexpected form but is
						// still read in; derived link types are expected in full form and pass
						// without a message.
						if (relationship.GetType() == relType)
						{
							SculptureSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(EntityHasMembers));
						}
						// The entity end of a full-form link is the containing element, so it is
						// set here rather than read from the XML; the embedded end comes from the
						// link's own content.
						DomainRoleInfo.SetRolePlayer(relationship, EntityHasMembers.EntityDomainRoleId, element);
						elementSerializer = serializationContext.Directory.GetSerializer(relationship.GetDomainClass().Id);
						Debug.Assert(elementSerializer != null, "Cannot find serializer for " + relationship.GetDomainClass().Name + "!");
						elementSerializer.Read(serializationContext, relationship, reader);
					}
                    else
                    {
						// Didn't understand the element, try as far as we can by skipping it
						SerializationUtilities.Skip(reader);
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as the members reader, applied to "customMethods": short-form CustomMethod
        /// elements are added through CustomMethods, full-form EntityHasCustomMethods elements are
        /// attached by their Entity role, and other children are skipped.
        /// </summary>
        private static void ReadEntityHasCustomMethodsInstances(SerializationContext serializationContext, Entity element, XmlReader reader)
        {

            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                DomainClassXmlSerializer elementSerializer = serializationContext.Directory.GetSerializer(CustomMethod.DomainClassId);
                Debug.Assert(elementSerializer != null, "Cannot find serializer for CustomMethod!");
                CustomMethod customMethod = elementSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as CustomMethod;
                if (customMethod != null)
                {
                    element.CustomMethods.Add(customMethod);
                    elementSerializer = serializationContext.Directory.GetSerializer(customMethod.GetDomainClass().Id);
                    Debug.Assert(elementSerializer != null, "Cannot find serializer for " + customMethod.GetDomainClass().Name + "!");
                    elementSerializer.Read(serializationContext, customMethod, reader);
                }
                else
                {
					Type relType = typeof(EntityHasCustomMethods);
					DomainRelationshipXmlSerializer relationshipSerializer = serializationContext.Directory.GetSerializer(EntityHasCustomMethods.DomainClassId) as DomainRelationshipXmlSerializer;
					Debug.Assert(relationshipSerializer != null, "Cannot find serializer for EntityHasCustomMethods!");
					EntityHasCustomMethods relationship = relationshipSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as EntityHasCustomMethods;

					if (relationship != null)
					{
						// A full-form link of exactly EntityHasCustomMethods is reported as
						// expected in short form, matching how WriteChildElements writes such
						// links, yet still loaded.
						if (relationship.GetType() == relType)
						{
							SculptureSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(EntityHasCustomMethods));
						}
						DomainRoleInfo.SetRolePlayer(relationship, EntityHasCustomMethods.EntityDomainRoleId, element);
						elementSerializer = serializationContext.Directory.GetSerializer(relationship.GetDomainClass().Id);
						Debug.Assert(elementSerializer != null, "Cannot find serializer for " + relationship.GetDomainClass().Name + "!");
						elementSerializer.Read(serializationContext, relationship, reader);
					}
                    else
                    {
						// Didn't understand the element, try as far as we can by skipping it
						SerializationUtilities.Skip(reader);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the "targetEntities" group, where each child is an Association element whose
        /// source is this entity. The full form is read directly; a bare entity moniker is also
        /// accepted, reported, and turned into an Association whose target is resolved later
        /// through the moniker.
        /// </summary>
        private static void ReadAssociationInstances(SerializationContext serializationContext, Entity element, XmlReader reader)
        {

            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
				DomainClassXmlSerializer elementSerializer = serializationContext.Directory.GetSerializer(Association.DomainClassId);
				Debug.Assert(elementSerializer != null, "Cannot find serializer for Association!");
				// TryCreateInstance returns null for a moniker tag such as "entityMoniker", which
				// sends that child into the reference branch below.
				Association association = elementSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as Association;
				if (association != null)
				{
					// The source end is fixed to the entity being read before the association's
					// own content is read.
					DomainRoleInfo.SetRolePlayer(association, Association.SourceEntityDomainRoleId, element);
					elementSerializer = serializationContext.Directory.GetSerializer(association.GetDomainClass().Id);
					Debug.Assert(elementSerializer != null, "Cannot find serializer for " + association.GetDomainClass().Name + "!");
					elementSerializer.Read(serializationContext, association, reader);
				}
				else
				{
					// We didn't understand this element, so this should be a reference, let the moniker resolver deal with that
					DomainClassXmlSerializer classSerializer = serializationContext.Directory.GetSerializer(Entity.DomainClassId);
					Debug.Assert(classSerializer != null, "Cannot find serializer for Entity!");
					// Uses the Entity serializer since the referenced end is an entity; passing
					// Association's id lets the moniker be resolved relative to this association's
					// source.
					Moniker target = classSerializer.TryCreateMonikerInstance(serializationContext, reader, element, Association.DomainClassId, element.Partition);

					// A null moniker means the tag was neither a known moniker tag nor one with a
					// usable name attribute, so the child is skipped.
					if (target != null)
					{
						// The writer always emits associations in full form, so a bare reference
						// is reported, but it is still turned into a link.
						SculptureSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(Association));
						// Referenced form, need to fix up manually (this is an
						// abbreviated form for the embedded usage, put the nodes into the store)
						DomainRoleInfo.SetRolePlayerMoniker(new Association(
							element.Partition,
							new RoleAssignment[] { 
								new RoleAssignment(Association.SourceEntityDomainRoleId, element),
								RoleAssignment.CreatePlaceholderRoleAssignment(Association.TargetEntityDomainRoleId),
							}
						), Association.TargetEntityDomainRoleId, target);
						// Absorb the node
						SerializationUtilities.Skip(reader);
					}
					else
					{
						// We didn't understand the element and didn't succeed at resolving a reference, so skip it
						SerializationUtilities.Skip(reader);
					}
				}
            }
        }

        /// <summary>
        /// Same pattern for the "defaultMethods" group: DefaultMethod elements in short form go
        /// through DefaultMethods, full-form EntityHasDefaultMethods elements are attached by their
        /// Entity role, and the rest is skipped.
        /// </summary>
        private static void ReadEntityHasDefaultMethodsInstances(SerializationContext serializationContext, Entity element, XmlReader reader)
        {

            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                DomainClassXmlSerializer elementSerializer = serializationContext.Directory.GetSerializer(DefaultMethod.DomainClassId);
                Debug.Assert(elementSerializer != null, "Cannot find serializer for DefaultMethod!");
                DefaultMethod defaultMethod = elementSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as DefaultMethod;
                if (defaultMethod != null)
                {
                    element.DefaultMethods.Add(defaultMethod);
                    elementSerializer = serializationContext.Directory.GetSerializer(defaultMethod.GetDomainClass().Id);
                    Debug.Assert(elementSerializer != null, "Cannot find serializer for " + defaultMethod.GetDomainClass().Name + "!");
                    elementSerializer.Read(serializationContext, defaultMethod, reader);
                }
                else
                {
					Type relType = typeof(EntityHasDefaultMethods);
					DomainRelationshipXmlSerializer relationshipSerializer = serializationContext.Directory.GetSerializer(EntityHasDefaultMethods.DomainClassId) as DomainRelationshipXmlSerializer;
					Debug.Assert(relationshipSerializer != null, "Cannot find serializer for EntityHasDefaultMethods!");
					EntityHasDefaultMethods relationship = relationshipSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as EntityHasDefaultMethods;

					if (relationship != null)
					{
						// Only the exact base link type is flagged, since WriteChildElements
						// writes exactly that type in short form.
						if (relationship.GetType() == relType)
						{
							SculptureSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(EntityHasDefaultMethods));
						}
						DomainRoleInfo.SetRolePlayer(relationship, EntityHasDefaultMethods.EntityDomainRoleId, element);
						elementSerializer = serializationContext.Directory.GetSerializer(relationship.GetDomainClass().Id);
						Debug.Assert(elementSerializer != null, "Cannot find serializer for " + relationship.GetDomainClass().Name + "!");
						elementSerializer.Read(serializationContext, relationship, reader);
					}
                    else
                    {
						// Didn't understand the element, try as far as we can by skipping it
						SerializationUtilities.Skip(reader);
                    }
                }
            }
        }

        /// <summary>
		/// Create an instance for our Entity or any of the entity's concrete subclasses.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="reader">XmlReader</param>
		/// <param name="partition">Partition into which new instance will be added</param>
		/// <returns>ModelElement instance</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Returns null, without consuming input, when the result has failed, the reader is not
			// on an element, or the tag is neither "entity" nor a known descendant tag; callers
			// rely on that null to try another reading of the same element.
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");
			ModelElement personInstance = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// Case-sensitive comparison under the current culture: "entity" matches and
				// creates a plain Entity, while "Entity" falls through to the derived-class table.
				if (string.Compare(localName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					// No need to deserialize a class attribute since we are not an embedding deserializer
					personInstance = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built once per serializer instance, from the domain data
					// directory of the partition passed on that first call.
					if (derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClasses != null);
					DomainClassInfo derivedClassInfo = null;
					if (derivedClasses.TryGetValue(localName, out derivedClassInfo) && derivedClassInfo != null)
					{
						// The descendant's serializer is reached through the as-cast to
						// EntitySerializer, since CreateInstance is protected on this class.
						EntitySerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as EntitySerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + derivedClassInfo.Name + "!");
						personInstance = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			// Null here tells the caller the element is not an entity of any known class.
			return personInstance;
		}

        /// <summary>
        /// Creates a bare Entity with no property values; its attributes and children are filled in
        /// later by Read.
        /// </summary>
        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            return new Entity(partition, new PropertyAssignment[] { });
        }

		/// <summary>
		/// Construct the derivedClasses lookup table of DomainClassInfos where the export tag
		/// name can be used to find the derived DomainClassInfo. Abstract classes and
		/// classes without a tag name are not added to the list.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Expects to run only once, while the table is still unset.
			Debug.Assert(derivedClasses == null );
			// Same comparer as the tag comparison in TryCreateInstance, so lookups stay
			// case-sensitive.
			derivedClasses = new Dictionary<string, DomainClassInfo>( StringComparer.CurrentCulture );
			// Do not search derived class information directly since this will connect
			// all classes that depend upon this class with the file format.
			DomainClassInfo baseClassInfo = domainDataDirectory.GetDomainClass(Entity.DomainClassId);
			Debug.Assert(baseClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = baseClassInfo.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo descendant in allDescendants)
				{
					Debug.Assert(descendant != null);
					Type instanceType = descendant.ImplementationClass;
					// Abstract classes cannot be instantiated, so they get no entry; their
					// concrete descendants are still visited, since AllDescendants reaches them
					// directly.
					if (!instanceType.IsAbstract)
					{
						// Get an instance of the correct serializer so we can appropriately set the attributes
                        DomainClassXmlSerializer descendantSerializer = serializationContext.Directory.GetSerializer(descendant.Id);
						if (descendantSerializer != null)
						{
							string descendantTag = descendantSerializer.XmlTagName;
							// A descendant whose serializer has no tag name cannot be recognised
							// by tag, so it is left out.
							if (!string.IsNullOrEmpty(descendantTag))
							{
								// Dictionary.Add throws on a duplicate key, so two descendants
								// sharing a tag would stop the table from being built.
								Debug.Assert(!derivedClasses.ContainsKey(descendantTag));
								derivedClasses.Add(descendantTag, descendant);
							}
						}
					}
					else
					{
						// If the concrete class is abstract, then there is a possiblity it could
						// expose concrete children in the Xml format (e.g. embedded in its role players)
					}
				}
			}
		}

        /// <summary>
        /// Mirrors TryCreateInstance for references: matches "entityMoniker" or a descendant's
        /// moniker tag and returns null for anything else, including when the result has failed or
        /// the reader is not on an element.
        /// </summary>
        public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			Moniker monikerInstance = null;
			// Moniker elements should have been normalized by the caller CreateMonikerInstance
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// For example <entityMoniker name="Order"/> matches here and is handled by this
				// serializer's own CreateMonikerInstance.
				if (string.Compare(localName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					monikerInstance = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Built lazily and cached per instance like derivedClasses, but from a
					// different table keyed by moniker tag.
					if (derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);
					DomainClassInfo derivedClassInfo = null;
					// Null or unknown tags leave monikerInstance null, which
					// ReadAssociationInstances answers by skipping the element.
					if (derivedClassMonikers.TryGetValue(localName, out derivedClassInfo) && derivedClassInfo != null)
					{
						EntitySerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as EntitySerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + derivedClassInfo.Name + "!");
						monikerInstance = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return monikerInstance;
		}

        /// <summary>
        /// Builds the moniker from the "name" attribute, after undoing XML character escapes. A
        /// missing or empty name is reported and yields null; otherwise the relationship serializer
        /// turns the name into a qualified reference.
        /// </summary>
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
			// Apply Xml string character escapes
            string name = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
            // GetAttribute returns null when the attribute is absent, which is handled like an
            // empty name.
            if (string.IsNullOrEmpty(name))
            {
                SculptureSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
            }

			// Resolve as a relationship MonikerReference so that we can
			// get the appropriate 'definitive' qualfified name.
			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			// Assumes relDomainClassId names a relationship that has a
			// DomainRelationshipXmlSerializer in the directory; ReadAssociationInstances passes
			// Association's id.
			Debug.Assert(relSerializer != null, "Cannot find serializer for DomainRelationship with Id " + relDomainClassId + "!");
			// The relationship serializer qualifies the name relative to the source role player,
			// so the same text can refer to different entities depending on where it appears.
			Moniker monikerInstance = relSerializer.MonikerizeReference(
				serializationContext,
				sourceRolePlayer,
				Entity.DomainClassId, // This is the class that we are resolving
				name,
				partition.Store);

			// Stores the file location and, when the reader supplies line information, the line
			// and column, so the moniker carries where it was read from.
			monikerInstance.Location = serializationContext.Location;
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			if (lineInfo != null) 
			{
				monikerInstance.Line = lineInfo.LineNumber;
				monikerInstance.Column = lineInfo.LinePosition;
			}

			return monikerInstance;
		}

		/// <summary>
		/// Construct the derivedClassMonikers lookup table of DomainClassInfos where the moniker tag
		/// name can be used to find the derived DomainClassInfo. Classes without a
		/// moniker tag name are not added to the list.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Runs once; unlike the element table, abstract descendants are not filtered out here.
			Debug.Assert(derivedClassMonikers == null );
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>( StringComparer.CurrentCulture );
			// Do not search derived class information directly since this will connect
			// all classes that depend upon this class with the file format.
			DomainClassInfo baseClassInfo = domainDataDirectory.GetDomainClass(Entity.DomainClassId);
			Debug.Assert(baseClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = baseClassInfo.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo descendant in allDescendants)
				{
					Debug.Assert(descendant != null);
					// Only descendants with a serializer and a non-empty moniker tag are entered;
					// Dictionary.Add throws if two share a tag.
					DomainClassXmlSerializer descendantSerializer = serializationContext.Directory.GetSerializer(descendant.Id);
					if (descendantSerializer != null)
					{
						string descendantTag = descendantSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(descendantTag))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(descendantTag));
							derivedClassMonikers.Add(descendantTag, descendant);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes a reference as an empty moniker element whose attribute holds the text the
		/// relationship serializer produces, which CreateMonikerInstance can read back.
		/// </summary>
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
			// The text is computed by the relationship serializer relative to the source role
			// player, so it is only meaningful together with that relationship.
			string name = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			Debug.Assert(!string.IsNullOrEmpty(name));
			writer.WriteStartElement(MonikerTagName);
			writer.WriteAttributeString(MonikerAttributeName, name);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes the entity as one element: tag, optional namespace and version, properties as
		/// attributes, then base and entity child groups. The element is always closed, even when
		/// writing children is skipped after a failure, so the XML stays well formed.
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");
            Debug.Assert(writer != null);
            if (writer == null) throw new ArgumentNullException("writer");

			// The target namespace is applied only when settings are given and the namespace is
			// non-empty; otherwise the element is written without one.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace)) writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else writer.WriteStartElement(XmlTagName);
			// Version.ToString(4) throws unless the version defines all four components, for
			// example 1.0.0.0.
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			// Attributes must be written right after the start tag, before any child element.
			WritePropertiesAsAttributes(serializationContext, element, writer);
            if (!serializationContext.Result.Failed)
            {
                WriteElements(serializationContext, element, writer);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes base class children first and then the entity groups, matching the order
        /// ReadElements reads them.
        /// </summary>
        protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
            base.WriteElements(serializationContext, element, writer);
			Entity elementInstance = element as Entity;
			Debug.Assert(elementInstance != null, "Expecting an instance of Entity!");
			if (!serializationContext.Result.Failed)
				WriteChildElements(serializationContext, elementInstance, writer);
        }

        /// <summary>
        /// Writes up to four group elements in the order members, customMethods, targetEntities,
        /// defaultMethods; a group with no links is left out entirely. For the three embedding
        /// groups, a link of exactly the base link type is written in short form as its embedded
        /// element, and a derived link type in full form so its own data survives.
        /// </summary>
        private static void WriteChildElements(SerializationContext serializationContext, Entity element, XmlWriter writer)
        {
            DomainClassXmlSerializer elementSerializer;

            // Taking the links rather than the embedded elements lets the link's actual type pick
            // between short and full form.
            System.Collections.ObjectModel.ReadOnlyCollection<EntityHasMembers> linksToMemberInstances = EntityHasMembers.GetLinksToMembers(element);
            if (!serializationContext.Result.Failed && linksToMemberInstances.Count > 0)
            {
                writer.WriteStartElement("members");
				Type implementationType = typeof(EntityHasMembers);
                foreach (EntityHasMembers relInst in linksToMemberInstances)
                {
                    if (serializationContext.Result.Failed)
                    {
                        break;
                    }
					// For example a plain EntityHasMembers link writes only its member element,
					// while a subclass link writes the link element with the member inside it.
					if (relInst.GetType() != implementationType)
					{
						elementSerializer = serializationContext.Directory.GetSerializer(relInst.GetDomainClass().Id);
						Debug.Assert(elementSerializer != null, "Cannot find serializer for " + relInst.GetDomainClass().Name + "!");
						elementSerializer.Write(serializationContext, relInst, writer);
					}
					else
					{
						// Short form, write the embedded role player
						ModelElement rolePlayer = relInst.Attribute;
						// The embedded element is written by the serializer of its own class, so
						// derived members keep their tag.
						elementSerializer = serializationContext.Directory.GetSerializer(rolePlayer.GetDomainClass().Id);
						Debug.Assert(elementSerializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
						elementSerializer.Write(serializationContext, rolePlayer, writer);
					}
                }
                writer.WriteEndElement();
            }

            // Same short and full form rule as the members group, applied to custom method links.
            System.Collections.ObjectModel.ReadOnlyCollection<EntityHasCustomMethods> linksToCustomMethodInstances = EntityHasCustomMethods.GetLinksToCustomMethods(element);
            if (!serializationContext.Result.Failed && linksToCustomMethodInstances.Count > 0)
            {
                writer.WriteStartElement("customMethods");
				Type implementationType = typeof(EntityHasCustomMethods);
                foreach (EntityHasCustomMethods relInst in linksToCustomMethodInstances)
                {
                    if (serializationContext.Result.Failed)
                    {
                        break;
                    }
					if (relInst.GetType() != implementationType)
					{
						elementSerializer = serializationContext.Directory.GetSerializer(relInst.GetDomainClass().Id);
						Debug.Assert(elementSerializer != null, "Cannot find serializer for " + relInst.GetDomainClass().Name + "!");
						elementSerializer.Write(serializationContext, relInst, writer);
					}
					else
					{
						// Short form, write the embedded role player
						ModelElement rolePlayer = relInst.CustomMethod;
						elementSerializer = serializationContext.Directory.GetSerializer(rolePlayer.GetDomainClass().Id);
						Debug.Assert(elementSerializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
						elementSerializer.Write(serializationContext, rolePlayer, writer);
					}
                }
                writer.WriteEndElement();
            }

			// Associations are always written in full form, with the link's own serializer writing
			// the target end, which is the form ReadAssociationInstances expects.
			System.Collections.ObjectModel.ReadOnlyCollection<Association> linksToTargetEntityInstances = Association.GetLinksToTargetEntities(element);
            if (!serializationContext.Result.Failed && linksToTargetEntityInstances.Count > 0)
            {
                writer.WriteStartElement("targetEntities");
                foreach (Association relInst in linksToTargetEntityInstances)
                {
                    if (serializationContext.Result.Failed)
                    {
                        break;
                    }
					// The serializer is found by the link's actual domain class, so derived
					// association types keep their own tag.
					elementSerializer = serializationContext.Directory.GetSerializer(relInst.GetDomainClass().Id);
					Debug.Assert(elementSerializer != null, "Cannot find serializer for " + relInst.GetDomainClass().Name + "!");
					elementSerializer.Write(serializationContext, relInst, writer);
				}
                writer.WriteEndElement();
            }

            // Same short and full form rule, applied to default method links.
            System.Collections.ObjectModel.ReadOnlyCollection<EntityHasDefaultMethods> linksToDefaultMethodsInstances = EntityHasDefaultMethods.GetLinksToDefaultMethods(element);
            if (!serializationContext.Result.Failed && linksToDefaultMethodsInstances.Count > 0)
            {
                writer.WriteStartElement("defaultMethods");
				Type implementationType = typeof(EntityHasDefaultMethods);
                foreach (EntityHasDefaultMethods relInst in linksToDefaultMethodsInstances)
                {
                    if (serializationContext.Result.Failed)
                    {
                        break;
                    }
					if (relInst.GetType() != implementationType)
					{
						elementSerializer = serializationContext.Directory.GetSerializer(relInst.GetDomainClass().Id);
						Debug.Assert(elementSerializer != null, "Cannot find serializer for " + relInst.GetDomainClass().Name + "!");
						elementSerializer.Write(serializationContext, relInst, writer);
					}
					else
					{
						// Short form, write the embedded role player
						ModelElement rolePlayer = relInst.DefaultMethod;
						elementSerializer = serializationContext.Directory.GetSerializer(rolePlayer.GetDomainClass().Id);
						Debug.Assert(elementSerializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
						elementSerializer.Write(serializationContext, rolePlayer, writer);
					}
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Builds the entity's qualified name from its Name and the qualified name of its
        /// containing SculptureModel. With no model or an empty model name the result is "/Order"
        /// for an entity named Order. With a model name "Model" that IsFullyQualified rejects it is
        /// "/Model/Order", and a fully qualified model name is used as it is, followed by "/Order".
        /// </summary>
        public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            Debug.Assert(directory != null);
            if (directory == null) throw new ArgumentNullException("directory");
            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");
            Entity entityInstance = element as Entity;
            Debug.Assert(entityInstance != null, "Expecting an instance of Entity!");
            string name = entityInstance.Name;
            string rootQualifiedName = null;
			// The containing model's serializer supplies the prefix, so a change in how models are
			// named changes every entity's qualified name.
			ModelElement rootElement = entityInstance.SculptureModel; 
            if (rootElement != null)
            {
                DomainClassXmlSerializer rootElementSerializer = directory.GetSerializer(rootElement.GetDomainClass().Id);
                Debug.Assert(rootElementSerializer != null, "Cannot find serializer for " + rootElement.GetDomainClass().Name + "!");
                rootQualifiedName = rootElementSerializer.CalculateQualifiedName(directory, rootElement);
            }

            if (string.IsNullOrEmpty(rootQualifiedName))
            {
                return string.Format(CultureInfo.CurrentCulture, "/{0}", name);
            }
            // The check decides whether a leading slash is still needed, so the result always
            // starts from a single rooted prefix.
            if (SimpleMonikerResolver.IsFullyQualified(rootQualifiedName))
            {
                return string.Format(CultureInfo.CurrentCulture, "{0}/{1}", rootQualifiedName, name);
            }
            return string.Format(CultureInfo.CurrentCulture, "/{0}/{1}", rootQualifiedName, name);
        }

        /// <summary>
        /// An entity's moniker qualifier is whatever its containing SculptureModel's serializer
        /// returns, so entities in the same model share a qualifier.
        /// </summary>
        public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            Debug.Assert(directory != null);
            if (directory == null) throw new ArgumentNullException("directory");
            Debug.Assert(element != null);
            if (element == null) throw new ArgumentNullException("element");
            Entity entityInstance = element as Entity;
            Debug.Assert(entityInstance != null, "Expecting an instance of Entity!");
			ModelElement rootElement = entityInstance.SculptureModel; 
            if (rootElement != null)
            {
                DomainClassXmlSerializer rootElementSerializer = directory.GetSerializer(rootElement.GetDomainClass().Id);
                Debug.Assert(rootElementSerializer != null, "Cannot find serializer for " + rootElement.GetDomainClass().Name + "!");
                return rootElementSerializer.GetMonikerQualifier(directory, rootElement);
            }
			// An entity outside any model gets an empty qualifier.
			return string.Empty;
        }

		#endregion // Abstract members
	}
}
