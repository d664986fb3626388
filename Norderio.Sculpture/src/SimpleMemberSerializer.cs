#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Xml;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

#endregion // Using Directives

namespace Norderio.Sculpture
{
    /// <summary>
    /// Concrete class implementing <see cref="T:Microsoft.VisualStudio.Modeling.CustomSerializedDomainClassXmlSerializer"/> to handle reading 
    /// and writing serialized instances of <see cref="T:Norderio.Sculpture.SimpleMember"/>.
    /// <para>
    /// When Custom Tool is run on the domain model, it will generate an abstract base class of
    /// this class. This concrete class must be derived from that base class.
    /// </para>
    /// </summary>
    public class SimpleMemberSerializer : MemberSerializer
    {
        /// <summary>
        /// Maps the XML tag of each concrete descendant of SimpleMember to its domain class; null
        /// until the first read meets a tag other than this class's own.
        /// </summary>
        private Dictionary<string, DomainClassInfo> derivedClasses;
        /// <summary>
        /// Maps the moniker tag of each descendant, abstract ones included, to its domain class;
        /// null until first needed.
        /// </summary>
        private Dictionary<string, DomainClassInfo> derivedClassMonikers;
        
        #region Constructor

        /// <summary>
        /// SimpleMemberSerializer Constructor
        /// </summary>
        public SimpleMemberSerializer() : base()
        {
        }

        #endregion // Constructor

        #region Members

        /// <summary>
        /// Xml tag for the serialized form of <see cref="T:Norderio.Sculpture.SimpleMember"/>.
        /// </summary>
        public override string XmlTagName
        {
            [DebuggerStepThrough]
            get 
            {
                // This tag is both written and matched on read, so changing it stops saved files
                // from loading.
                return "simpleMember";
            }
        }

        /// <summary>
        /// Xml tag for the serialized form of the moniker for <see cref="T:Norderio.Sculpture.SimpleMember"/>.
        /// </summary>
        public override string MonikerTagName
        {
            [DebuggerStepThrough]
            get 
            {
                // Moniker elements written under this tag are matched by it on read, so it must
                // stay stable across saved files.
                return "simpleMemberMoniker";
            }
        }

        /// <summary>
        /// Xml attribute name for serializing the moniker's name.
        /// </summary>
        public override string MonikerAttributeName
        {
            [DebuggerStepThrough]
            get 
            {
                // The attribute that holds the referenced member's name in a moniker element, read
                // and written with this name.
                return "name";
            }
        }

        /// <summary>
        /// Reads the XML right after <see cref="P:XmlTagName"/>,
        /// the reader is positioned at the beginning of the optional element data (e.g.,
        /// child elements, CustomSerialized relationship elements). After <see cref="M:Read"/> finishes, 
        /// the reader must be positioned after the corresponding end tag. After a skip 
        /// the reader position is at the end tag. 
        /// <para>
        /// This method is intended to be called by <see cref="M:TryCreateInstance"/>, another
        /// overload of <see cref="M:Read"/>, or a custom deserializer for a different class in the 
        /// model, as part of the normal deserialization process.
        /// </para>
        /// </summary>
        /// <param name="serializationContext">Serialization context for this deserialization.</param>
        /// <param name="element">The model element being deserialized. The caller must instantiate the element before calling Read.</param>
        /// <param name="reader">The XmlReader to read from. See exceptions for restrictions on the state of the reader before and after.</param>
        public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			// Attributes are read first, and a failure there stops reading of child elements,
			// though the element is still skipped below so the reader ends past its end tag.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				// An empty element such as <simpleMember ... /> has no children to read.
				if (!reader.IsEmptyElement) // else no data, do nothing
				{
					SerializationUtilities.SkipToFirstChild(reader);
                    // Reading stops on failure, at end of file, or at the first node that is not
                    // an element, which is normally the closing tag of this element.
                    while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
                        // ReadElements consumes the child elements it knows; any element still
                        // under the reader afterwards is one it did not recognise.
                        ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                        {
							// unexpected tag so log warning and skip it
							SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							// Skipping the unknown element lets the rest of the children still be
							// read instead of failing the whole load.
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}
			// either failed, EOF, or reader already positioned at correct node
			SerializationUtilities.Skip(reader);
 		}

        /// <summary>
        /// Attempts to create an instance of the class this serializer handles beginning at the current
        /// position of <paramref name="reader"/>, returns null if it isn't one of
        /// its associated Xml tag(s).
        /// <para>
        /// Caller should use this typically when <paramref name="reader"/> is
        /// positioned at an Xml element for a direct child of a CustomSerialized relationship, 
        /// instead of using the CustomSerialized relationship tag and explicitly calling
        /// <see cref="M:CreateInstance"/>.
        /// </para>
        /// </summary>
        /// <param name="serializationContext">Serialization context for this deserialization.</param>
		/// <param name="reader">
		/// the reader to read from. reader should be positioned at the beginning of
		/// an Xml element that represents an instance of the domain class this serializer
		/// handles. After this method finishes the reader position will be left at the end
		/// tag if the instance was created, or the same position if
		/// this serializer couldn’t handle the element in <paramref name="reader"/>.</param>
		/// <param name="partition">Partition to create instance in.</param>
        /// <returns>Instance, or null if the class of instance derived from reader contents isn't handled by this serializer</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
            ModelElement element = null;
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
    		{
                string tagName = reader.LocalName;
                // Tags are compared with the current culture, as is done for the lookup tables, so
                // both paths match names the same way.
                if (string.Compare(tagName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
                else
                {
					// The tag-to-class table is built on first use and then kept on this instance,
					// because it needs the partition's domain data directory and the serializer
					// directory, which are only at hand during a read.
					if (derivedClasses == null) 
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClasses != null);
					DomainClassInfo derivedClass = null;
					// A tag that matches neither this class nor any concrete descendant leaves the
					// result null and the reader where it was, which tells the caller this
					// serializer cannot handle the element.
					if (derivedClasses.TryGetValue(tagName, out derivedClass) && derivedClass != null)
					{
						// The derived class's own serializer creates the instance, so the
						// subclass's concrete type is built; the cast assumes every descendant's
						// serializer derives from this one.
						SimpleMemberSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as SimpleMemberSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						element = derivedSerializer.CreateInstance(serializationContext, reader, partition);                        
					}

				}
			}
			return element;
		}
        
        /// <summary>
        /// Creates an in-memory instance of the class this serializer handles.
        /// <para>
        /// The caller must ensure that reader is positioned at the beginning
        /// of a start tag whose local name matches <see cref="P:XmlTagName"/>.
        /// </para>
        /// </summary>
		/// <param name="serializationContext">Serialization context for this deserialization.</param>
        /// <param name="reader">the reader to read from, positioned at the beginning of a
        /// start tag whose local name matches <see cref="P:XmlTagName"/></param>
        /// <param name="partition">Partition to create instance in.</param>
        /// <returns>New instance of the class handled by this serializer.</returns>
        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
			// No attributes are read here; the caller reads the properties through Read
			// afterwards.
			ModelElement element = new SimpleMember(partition);
			return element;
        }
         
		/// <summary>
		/// Builds the element tag table once; it asserts it has not been built already.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo thisClass = domainDataDirectory.GetDomainClass(SimpleMember.DomainClassId);
			Debug.Assert(thisClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDescendants = thisClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo descendant in allDescendants)
				{
					Type descendantImplementationClass = descendant.ImplementationClass;
					// Abstract descendants are left out because no instance of them can be created
					// and they have no tag of their own to read.
					if (!descendantImplementationClass.IsAbstract)
					{
						DomainClassXmlSerializer descendantClassSerializer = serializationContext.Directory.GetSerializer(descendant.Id);
						if (descendantClassSerializer != null)
						{
							string tagName = descendantClassSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(tagName))
							{
								// Two descendants with the same tag would make Add throw, so tag
								// names must be unique among the concrete descendants.
								Debug.Assert(!derivedClasses.ContainsKey(tagName));
								derivedClasses.Add(tagName, descendant);
							}
						}
					}
				}
			}
		}

	    #endregion // Members
        
        #region DomainRelationshipXmlSerializer overrides

        /// <summary>
        /// Try to create a moniker from Xml, beginning at the current position of <paramref name="reader"/>.
        /// </summary>
        /// <param name="serializationContext">Serialization context for this deserialization.</param>
		/// <param name="reader">
		/// The reader to read from. <paramref name="reader"/> should be positioned at the beginning of a
        /// moniker element that contains a moniker that is a trailing substring of the overall scope of 
		/// <paramref name="sourceRolePlayer"/> and relDomainClassId. This moniker must refer to a domain class
		/// handled by this serializer. After this method finishes the reader position will be left at the end
		/// tag if the moniker was created, or the same position if
		/// this serializer couldn’t handle the element in <paramref name="reader"/>.
		/// </param>
        /// <param name="sourceRolePlayer">The model element playing the source role in the relationship this model element is reference.</param>
		/// <param name="relDomainClassId">The domain class Id for the relationship seeking the instance this is returning a moniker for.</param>
		/// <param name="partition">The partition to resolve the moniker from.</param>
		/// <returns>Created moniker, or null if the Xml <paramref name="reader"/> is positioned at wasn't a moniker element this serializer can handle</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			Debug.Assert(serializationContext != null);
            Moniker element = null;
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string tagName = reader.LocalName;
				if (string.Compare(tagName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					element = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Unlike the element table, the moniker table includes abstract descendants,
					// since a reference may name an element through an abstract class's moniker
					// tag.
					if (derivedClassMonikers == null) 
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);
					DomainClassInfo derivedClass = null;
					if (derivedClassMonikers.TryGetValue(tagName, out derivedClass) && derivedClass != null)
					{
						SimpleMemberSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as SimpleMemberSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						element = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);                        
					}
				}
			}
            return element;
		}

        /// <summary>
        /// Creates a moniker for a reference to an instance of the domain class
        /// this serializer handles. <paramref name="reader"/> should be positioned at
        /// the beginning of the element containing the serialized moniker.
        /// </summary>
        /// <param name="serializationContext">Serialization context for this deserialization.</param>
        /// <param name="reader">the reader to read from, positioned at the beginning of a
        /// start tag whose local name matches <see cref="M:MonikerTagName"/></param>
        /// <param name="sourceRolePlayer">The model element playing the source role in the relationship this model element is reference.</param>
        /// <param name="relDomainClassId">The domain class Id for the relationship seeking the instance this is returning a moniker for.</param>
        /// <param name="partition">The partition to resolve the moniker from.</param>
        /// <returns>Moniker read from <paramref name="reader"/></returns>
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            // A missing name attribute logs a message and returns null rather than throwing, so
            // loading carries on and the caller only sees that no moniker was made.
            string nameAttr = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
            if (nameAttr == null)
            {
                SculptureSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
                return null;
            }
            // Get the serializer based on the relationship type
            DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
            Debug.Assert(relSerializer != null, "Cannot find serializer for DomainRelationship with Id " + relDomainClassId + "!");
            // The relationship serializer, not this class, turns the name into a moniker, so the
            // name is resolved under the rules of the relationship that refers to the member,
            // scoped by the source role player.
            Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, SimpleMember.DomainClassId, nameAttr, partition.Store);
            // The file location and, when the reader can report it, the line and column are kept
            // on the moniker so an unresolved reference can be reported at its place in the file.
            moniker.Location = serializationContext.Location;
            IXmlLineInfo lineInfo = reader as IXmlLineInfo;
            if (lineInfo != null)
            {
                moniker.Line = lineInfo.LineNumber;
                moniker.Column = lineInfo.LinePosition;
            }
            return moniker;
        }

		/// <summary>
		/// Builds the moniker tag table once; it asserts it has not been built already.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo thisClass = domainDataDirectory.GetDomainClass(SimpleMember.DomainClassId);
			Debug.Assert(thisClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDescendants = thisClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo descendant in allDescendants)
				{
					DomainClassXmlSerializer descendantClassSerializer = serializationContext.Directory.GetSerializer(descendant.Id);
					if (descendantClassSerializer != null)
					{
						string tagName = descendantClassSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tagName))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(tagName));
							derivedClassMonikers.Add(tagName, descendant);
						}
					}
				}
			}
		}

        /// <summary>
        /// Writes out the Xml for a moniker that refers to <paramref name="element"/>. <paramref name="writer"/>
        /// should be positioned at the location in a parent Xml element where a new child element should be added. This method
        /// should leave the <paramref name="writer"/> in the same state.
        /// </summary>
        /// <param name="serializationContext">Serialization context for this serialization.</param>
        /// <param name="element">the element to monikerize</param>
        /// <param name="writer">the writer to write to.</param>
        /// <param name="sourceRolePlayer">the model element playing the source role in the relationship induced by this reference feature.</param>
        /// <param name="relSerializer">the serializer for the relationship that is seeking the instance this is returning a serialized moniker for.</param>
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
            // The moniker text comes from the relationship serializer so that writing uses the
            // same naming scheme that reading resolves through MonikerizeReference.
            string monikerString = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
            Debug.Assert(!string.IsNullOrEmpty(monikerString));
            writer.WriteStartElement(MonikerTagName);
            writer.WriteAttributeString(MonikerAttributeName, monikerString);
			writer.WriteEndElement();
        }

		/// <summary>
		/// Write method. Override base behavior and use an element tag name as
		/// well as for the Xml namespace based on the schema.
		/// </summary>
		/// <param name="serializationContext">Serialization context for this serialization.</param>
		/// <param name="element">the element being serialized</param>
		/// <param name="writer">the writer to write to. Do not dispose it.</param>
		/// <param name="rootElementSettings">Explicit schema information, may be null.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null) throw new ArgumentNullException("writer");
			// The element is put in the schema namespace only when root settings give one;
			// otherwise it is written without a namespace.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(this.XmlTagName);
			if (rootElementSettings != null && rootElementSettings.Version != null) writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			WritePropertiesAsAttributes(serializationContext, element, writer);
			// Child elements are skipped after a failure while writing attributes, but the end
			// element is still written so the XML stays well formed.
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}
        
        /// <summary>
        /// Calculate the fully qualified name for the model element.
        /// </summary>
		/// <param name="directory">Serializer specified to calculate the fully qualified name</param>
		/// <param name="element">Model element to get the qualified name for</param>
        /// <returns>Qualified name (empty string when there is no known qualified name)</returns>
        public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
        {
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			SimpleMember typedElement = element as SimpleMember;
			Debug.Assert(typedElement != null, "Expecting an instance of SimpleMember!");
			string thisName = typedElement.Name;
			string entityMoniker = null;
			SimpleEntity entity = typedElement.SimpleEntity;
			if (entity != null)
			{
				DomainClassXmlSerializer entitySerializer = directory.GetSerializer(entity.GetDomainClass().Id);
				Debug.Assert(entitySerializer != null, "Cannot find serializer for " + entity.GetDomainClass().Name + "!");
				entityMoniker = entitySerializer.CalculateQualifiedName(directory, entity);
			}
			// A member with no owning entity, or whose entity yields no name, gets a rooted path
			// such as "/Price". When the entity's name is already fully qualified it is used as
			// is, giving "/Shop/Order/Price"; otherwise a leading slash is added, so "Order"
			// becomes "/Order/Price".
			if (string.IsNullOrEmpty(entityMoniker))
				return string.Format(CultureInfo.CurrentCulture, "/{0}", thisName);
			else
				if (SimpleMonikerResolver.IsFullyQualified(entityMoniker))
					return string.Format(CultureInfo.CurrentCulture, "{0}/{1}", entityMoniker, thisName);
				else
                    return string.Format(CultureInfo.CurrentCulture, "/{0}/{1}", entityMoniker, thisName);
        }

		/// <summary>
		/// Gets the moniker qualifier for the specified model element.
		/// </summary>
		/// <param name="directory">Serializer specified to calculate the moniker qualifier.</param>
		/// <param name="element">Model element to get the qualifier for.</param>
		/// <returns>String</returns>
        public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
        {
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
            SimpleMember typedElement = element as SimpleMember;
            Debug.Assert(typedElement != null, "Expecting an instance of SimpleMember!");

            // The qualifier comes wholly from the owning entity; a member with no entity has an
            // empty qualifier.
            SimpleEntity entity = typedElement.SimpleEntity;
            if (entity != null)
            {
                DomainClassXmlSerializer entitySerializer = directory.GetSerializer(entity.GetDomainClass().Id);
                Debug.Assert(entitySerializer != null, "Cannot find serializer for " + entity.GetDomainClass().Name + "!");
                return entitySerializer.GetMonikerQualifier(directory, entity);
            }
            else
                return string.Empty;
        }
        #endregion //DomainRelationshipXmlSerializer overrides
    }
}
