/*
 * Converts a SculptureModel to and from XML. The root element carries two string attributes and up
 * to eight container elements of embedded children, and a reference to a model is written as a
 * small moniker element. Reading enters through ReadRootElement, which checks dslVersion and may
 * wrap the reader with schema validation before calling Read. Read takes the attributes first,
 * then passes each container to a per-relationship reader that creates children through
 * serializers found in the context's directory. Writing mirrors this path through
 * WriteRootElement, Write, WritePropertiesAsAttributes and WriteChildElements, and almost every
 * step stops early once serializationContext.Result.Failed is set.
 */
using System;
using System.CodeDom.Compiler;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace Norderio.Sculpture
{
	/// <summary>
	/// SculptureModelSerializer serializes/deserializes instances of SculptureModel.
	/// </summary>
	public class SculptureModelSerializer:CommentDisconnectableElementSerializer 
	{
        /// <summary>
        /// Maps the XML tags of non-abstract classes derived from SculptureModel to their class
        /// info. It stays null until TryCreateInstance first meets a tag other than XmlTagName. It
        /// is then filled once by ConstructDerivedClassesLookupTable and reused by every later call
        /// on this serializer instance.
        /// </summary>
        private Dictionary<string,DomainClassInfo> derivedClasses;
        /// <summary>
        /// Same idea for moniker tags. It stays null until TryCreateMonikerInstance first meets a
        /// tag other than MonikerTagName, is then built once by
        /// ConstructDerivedClassMonikersLookupTable, and is kept for the life of this instance.
        /// </summary>
        private Dictionary<string,DomainClassInfo> derivedClassMonikers;
		/// <summary>
		/// Sets up no state: both lookup tables start null and are only created when a non-matching
		/// tag first needs resolving.
		/// </summary>
		public SculptureModelSerializer()
		{
		}

        #region ModelElementSerializer

	    /// <summary>
        /// XmlTagName for ModelElement.
        /// </summary>
		public override string XmlTagName
		{
			// DebuggerStepThrough makes the debugger step over this constant getter instead of
			// stopping in it.
			[DebuggerStepThrough]
			get
			{
				// Root element name. Write emits it as the start tag, and TryCreateInstance
				// compares incoming tags with it to tell this exact class apart from a derived
				// one.
				return "sculptureModel";
			}
		}
        /// <summary>
        /// MonikerTagName for ModelElement.
        /// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				// Element name for a reference to a model. WriteMoniker emits it, and
				// TryCreateMonikerInstance checks incoming tags against it before looking at
				// derived classes.
				return "sculptureModelMoniker";
			}
		}

		/// <summary>
        /// MonikerAttributeName for ModelElement.
        /// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				// Name of the attribute inside a moniker element that holds the reference string.
				// CreateMonikerInstance reads it and WriteMoniker writes it.
				return "name";
			}
		}

		/// <summary>
		/// Read method for SculptureModel.
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Parameter checks.
			Debug.Assert(serializationContext != null);
			// Each argument is checked twice. The assertion stops a debug build at the faulty
			// call, and the exception still rejects null in release builds, where Debug.Assert
			// calls are compiled out.
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

            // Read:
            // 1. Attributes
            // 2. Child Elements
            ReadPropertiesFromAttributes(serializationContext, element, reader);
            // Children are read only if attribute reading left the result unfailed. Otherwise the
            // method falls through to the final Skip, which steps past this element without
            // creating any child.
            if (!serializationContext.Result.Failed)
            {
                // An empty element such as <sculptureModel/> has no children and no separate end
                // tag, so the child walk is left out and only the final Skip runs.
                if (!reader.IsEmptyElement)
                {
                    // Steps inside the element. The loop below then runs only while the reader
                    // sits on a child start tag.
                    SerializationUtilities.SkipToFirstChild(reader);
                    // The loop ends when the reader reaches the closing tag (no longer an Element
                    // node), when input runs out, or once the result has failed.
                    while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                    {
                        // ReadElements consumes every recognised container in a row. It returns as
                        // soon as it meets a tag it does not handle, leaving the reader on that
                        // tag.
                        ReadElements(serializationContext, element, reader);
                        // If the reader still sits on an element after ReadElements, that tag is
                        // not one of the known containers. It is reported and skipped, so each
                        // pass moves the reader forward and the loop cannot spin on the same node.
                        if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                        {
                            SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                            SerializationUtilities.Skip(reader);
                        }
                    }
                }
            }

            // Steps past this element's end tag, or past the whole empty element, so the caller
            // continues with whatever follows.
            SerializationUtilities.Skip(reader);
        }
		#region Custom Properties
		/// <summary>
		/// Reads properties from the XmlReader.
		/// </summary>
        protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
	    	// All calls to the base class should be done first.
            base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			// The assertion states the precondition that element is a SculptureModel or a derived
			// class. Attributes from the base class were read first by the call above.
			SculptureModel mappedElement = element as SculptureModel;
			Debug.Assert(mappedElement != null, "Expecting an instance of SculptureModel");

	    	// Read attributes for the moldReferences property, if specified.
	    	if (!serializationContext.Result.Failed)
	    	{
	    		// GetAttribute returns null when the attribute is absent, and then MoldReferences
	    		// keeps whatever value the element already had.
	    		string valueStr = reader.GetAttribute("moldReferences");
                if (valueStr != null)
                {
                    string value;
                    // The raw attribute text is unescaped first and then converted to string by
                    // TryGetValue. If conversion fails, the property stays unchanged and the
                    // original text is passed to IgnoredPropertyValue for reporting.
                    if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(valueStr), out value))
                    {
            		    // The value is assigned only after a successful conversion, replacing the
            		    // value the element was created with.
            		    mappedElement.MoldReferences = value;
                    }
                    else
                    {
                		// The raw attribute text is reported, not the unescaped form, together
                		// with the attribute name and the expected type.
                		SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "moldReferences", typeof(string), valueStr);
                    }
                }
	    	}

	    	// Read attributes for the moldXMLStore property, if specified.
	    	if (!serializationContext.Result.Failed)
	    	{
	    		// Same steps as moldReferences. The two attributes are handled independently, so
	    		// either may appear without the other, and their order in the start tag does not
	    		// matter.
	    		string valueStr = reader.GetAttribute("moldXMLStore");
                if (valueStr != null)
                {
                    string value;
                    if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(valueStr), out value))
                    {
            		    // The value is set only on successful conversion, after the failure check
            		    // above passed. A failed result by then leaves this attribute unread.
            		    mappedElement.MoldXMLStore = value;
                    }
                    else
                    {
                		// On a failed conversion the raw text is reported and MoldXMLStore keeps
                		// its previous value.
                		SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "moldXMLStore", typeof(string), valueStr);
                    }
                }
	    	}
        }
		#endregion
        /// <summary>
        /// Reads child elements from the XmlReader.
        /// </summary>
		/// <param name="serializationContext">The SerializationContext.</param>
		/// <param name="element">The Element to read.</param>
		/// <param name="reader">The XmlReader to deserialize from.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// All calls to the base class should be done first.
			base.ReadElements(serializationContext, element, reader);

			// Runs after base.ReadElements, so any child content the base class handles is read
			// first. The cast accepts SculptureModel and any derived class.
			SculptureModel mappedElement = element as SculptureModel;
			Debug.Assert(mappedElement != null, "Expecting an instance of SculptureModel!");

			// Dispatches only while the reader still sits on a start tag. If the base call left it
			// on the closing tag or at end of input, nothing remains for this class.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element )
				ReadChildElements(serializationContext, mappedElement, reader);
		}

		/// <summary>
		/// Reads the eight container elements in whatever order they appear. A container that
		/// appears twice adds its children to the same collection again. Any other tag makes the
		/// method return with the reader still on that tag, so Read can report it.
		/// </summary>
		private static void ReadChildElements(SerializationContext serializationContext, SculptureModel element, XmlReader reader)
		{
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                // Matching uses LocalName only, so a container is recognised whatever namespace
                // prefix it carries.
                switch (reader.LocalName)
                {
                    case "comments":
                        // <comments/> holds no children, so it is skipped as a whole; there is no
                        // inner content to step into.
                        if( reader.IsEmptyElement )
                        {
                            SerializationUtilities.Skip(reader);
                        }
                        else
                        {
                            // Steps into the container, reads children until the container's end
                            // tag, then steps past that end tag. The while loop then sees the next
                            // sibling container.
                            SerializationUtilities.SkipToFirstChild(reader);
                            ReadSculptureModelHasCommentsInstances( serializationContext, element, reader );
                            SerializationUtilities.Skip(reader);
                        }
            
                        // After the break, the while loop tests the reader again, so the next
                        // container is handled in the same call.
                        break;
                    // Entities use the same empty-or-descend handling as comments, with their own
                    // instance reader.
                    case "entities":
                        if( reader.IsEmptyElement )
                        {
                            SerializationUtilities.Skip(reader);
                        }
                        else
                        {
                            // The reader is moved inside <entities> before the instance reader
                            // runs, because that reader expects to start on the first child tag.
                            SerializationUtilities.SkipToFirstChild(reader);
                            ReadSculptureModelHasEntitiesInstances( serializationContext, element, reader );
                            SerializationUtilities.Skip(reader);
                        }
            
                        break;
                    // External types follow the same steps. An empty <externalTypes/> adds nothing
                    // to the model.
                    case "externalTypes":
                        if( reader.IsEmptyElement )
                        {
                            SerializationUtilities.Skip(reader);
                        }
                        else
                        {
                            SerializationUtilities.SkipToFirstChild(reader);
                            ReadSculptureModelHasExternalTypesInstances( serializationContext, element, reader );
                            SerializationUtilities.Skip(reader);
                        }
            
                        break;
                    // Data contracts: same steps, with the plural container tag dataContracts.
                    case "dataContracts":
                        if( reader.IsEmptyElement )
                        {
                            SerializationUtilities.Skip(reader);
                        }
                        else
                        {
                            SerializationUtilities.SkipToFirstChild(reader);
                            ReadSculptureModelHasDataContractsInstances( serializationContext, element, reader );
                            SerializationUtilities.Skip(reader);
                        }
            
                        break;
                    // This container tag is singular, dataContractEnum, matching what
                    // WriteChildElements emits. A plural spelling would fall through to default
                    // and end this method.
                    case "dataContractEnum":
                        if( reader.IsEmptyElement )
                        {
                            SerializationUtilities.Skip(reader);
                        }
                        else
                        {
                            SerializationUtilities.SkipToFirstChild(reader);
                            ReadSculptureModelHasDataContractEnumInstances( serializationContext, element, reader );
                            SerializationUtilities.Skip(reader);
                        }
            
                        break;
                    // Data collections use the same steps, reading through
                    // ReadSculptureModelHasDataCollectionsInstances.
                    case "dataCollections":
                        if( reader.IsEmptyElement )
                        {
                            SerializationUtilities.Skip(reader);
                        }
                        else
                        {
                            SerializationUtilities.SkipToFirstChild(reader);
                            ReadSculptureModelHasDataCollectionsInstances( serializationContext, element, reader );
                            SerializationUtilities.Skip(reader);
                        }
            
                        break;
                    // Fault contracts use the same steps.
                    case "faultContracts":
                        if( reader.IsEmptyElement )
                        {
                            SerializationUtilities.Skip(reader);
                        }
                        else
                        {
                            SerializationUtilities.SkipToFirstChild(reader);
                            ReadSculptureModelHasFaultContractsInstances( serializationContext, element, reader );
                            SerializationUtilities.Skip(reader);
                        }
            
                        break;
                    // Services are the last of the known containers; any tag not listed above
                    // reaches default.
                    case "services":
                        if( reader.IsEmptyElement )
                        {
                            SerializationUtilities.Skip(reader);
                        }
                        else
                        {
                            SerializationUtilities.SkipToFirstChild(reader);
                            ReadSculptureModelHasServicesInstances( serializationContext, element, reader );
                            SerializationUtilities.Skip(reader);
                        }
            
                        break;
                    // An unknown tag ends the method without consuming it. Read then reports that
                    // same tag as unexpected and skips it.
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// Reads the children of &lt;comments&gt;. Each child is first tried in short form as a
        /// Comment or a derived class. If that fails, it is tried as a full
        /// SculptureModelHasComments link element. If both fail, it is skipped with no message. The
        /// loop stops at the container's end tag.
        /// </summary>
        private static void ReadSculptureModelHasCommentsInstances(SerializationContext serializationContext, SculptureModel element, XmlReader reader)
        {
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                // The Comment serializer is looked up on each pass. Its TryCreateInstance returns
                // null when the current tag is not one it creates, which sends control to the
                // link-form branch.
                DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Comment.DomainClassId);
                Debug.Assert(serializer != null, "Cannot find serializer for Comment!");

                // The new element is created in the model's own partition, so it lives beside its
                // parent in the store.
                Comment target = serializer.TryCreateInstance( serializationContext, reader, element.Partition ) as Comment;

                if (target != null)
                {
                    // Adding to Comments creates the embedding link before the comment's own
                    // content is read, so the comment is already embedded in this model while its
                    // serializer runs.
                    element.Comments.Add(target);
                    // The serializer is looked up again by the created instance's actual class. A
                    // derived comment is therefore read by its own serializer rather than the base
                    // Comment one.
                    serializer = serializationContext.Directory.GetSerializer(target.GetDomainClass().Id);
                    Debug.Assert( serializer != null, "Cannot find serializer for " + target.GetDomainClass().Name + "!" );
                    serializer.Read(serializationContext, target, reader);
                }
                else
                {
                    // Fallback to full form: the child may be a link element that wraps the
                    // comment instead of the comment itself.
                    Type expected = typeof(SculptureModelHasComments);
                    DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(SculptureModelHasComments.DomainClassId) as DomainRelationshipXmlSerializer;
                    Debug.Assert(relSerializer != null, "Cannot find serializer for SculptureModelHasComments!");

                    SculptureModelHasComments relInstance = relSerializer.TryCreateInstance( serializationContext, reader, element.Partition ) as SculptureModelHasComments;
                    if (relInstance != null)
                    {
                        // A link of exactly the base relationship type is written in short form by
                        // WriteChildElements, so finding one here is reported. The link is still
                        // set up and read afterwards.
                        if (relInstance.GetType() == expected)
                        {
                            SculptureSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(SculptureModelHasComments));
                        }
                        // Only the model side of the link is set here, from this method's
                        // argument, because the link element sits inside this model. The link's
                        // own serializer then reads the remaining content in the call below.
                        DomainRoleInfo.SetRolePlayer(relInstance, SculptureModelHasComments.SculptureModelDomainRoleId, element);

                        serializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
                        Debug.Assert(serializer != null, "Cannot find serializer for " + relInstance.GetDomainClass().Name + "!");
                        // The link is read by the serializer of its actual class, so a derived
                        // relationship type keeps its extra data.
                        serializer.Read(serializationContext, relInstance, reader);
                    }
                    else
                    {
                        // Neither form matched, so the element is skipped without a message. An
                        // unknown container tag, by contrast, is reported by Read.
                        SerializationUtilities.Skip(reader);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the children of &lt;entities&gt; with the same three steps as the comment reader:
        /// first an Entity in short form, then a SculptureModelHasEntities link, then a silent
        /// skip.
        /// </summary>
        private static void ReadSculptureModelHasEntitiesInstances(SerializationContext serializationContext, SculptureModel element, XmlReader reader)
        {
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Entity.DomainClassId);
                Debug.Assert(serializer != null, "Cannot find serializer for Entity!");

                Entity target = serializer.TryCreateInstance( serializationContext, reader, element.Partition ) as Entity;

                if (target != null)
                {
                    // The entity joins the model before its content is read, the same order the
                    // comment reader uses.
                    element.Entities.Add(target);
                    // Looked up by the created entity's real class, so derived entity types are
                    // read by their own serializer.
                    serializer = serializationContext.Directory.GetSerializer(target.GetDomainClass().Id);
                    Debug.Assert( serializer != null, "Cannot find serializer for " + target.GetDomainClass().Name + "!" );
                    serializer.Read(serializationContext, target, reader);
                }
                else
                {
                    Type expected = typeof(SculptureModelHasEntities);
                    DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(SculptureModelHasEntities.DomainClassId) as DomainRelationshipXmlSerializer;
                    Debug.Assert(relSerializer != null, "Cannot find serializer for SculptureModelHasEntities!");

                    SculptureModelHasEntities relInstance = relSerializer.TryCreateInstance( serializationContext, reader, element.Partition ) as SculptureModelHasEntities;
                    if (relInstance != null)
                    {
                        // A base-type link found in full form here is reported, since the writer
                        // would have emitted it in short form.
                        if (relInstance.GetType() == expected)
                        {
                            SculptureSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(SculptureModelHasEntities));
                        }
                        // The model side comes from the enclosing model element, not from anything
                        // inside the link element.
                        DomainRoleInfo.SetRolePlayer(relInstance, SculptureModelHasEntities.SculptureModelDomainRoleId, element);

                        serializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
                        Debug.Assert(serializer != null, "Cannot find serializer for " + relInstance.GetDomainClass().Name + "!");
                        serializer.Read(serializationContext, relInstance, reader);
                    }
                    else
                    {
                        // An unrecognised child of <entities> is dropped quietly and the loop
                        // moves on to the next sibling.
                        SerializationUtilities.Skip(reader);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the children of &lt;externalTypes&gt; with the same three steps, using
        /// ExternalType for short form and SculptureModelHasExternalTypes for the link form.
        /// </summary>
        private static void ReadSculptureModelHasExternalTypesInstances(SerializationContext serializationContext, SculptureModel element, XmlReader reader)
        {
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(ExternalType.DomainClassId);
                Debug.Assert(serializer != null, "Cannot find serializer for ExternalType!");

                ExternalType target = serializer.TryCreateInstance( serializationContext, reader, element.Partition ) as ExternalType;

                if (target != null)
                {
                    // Added to ExternalTypes before its own Read, so the element is already
                    // embedded while its serializer runs.
                    element.ExternalTypes.Add(target);
                    serializer = serializationContext.Directory.GetSerializer(target.GetDomainClass().Id);
                    Debug.Assert( serializer != null, "Cannot find serializer for " + target.GetDomainClass().Name + "!" );
                    serializer.Read(serializationContext, target, reader);
                }
                else
                {
                    Type expected = typeof(SculptureModelHasExternalTypes);
                    DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(SculptureModelHasExternalTypes.DomainClassId) as DomainRelationshipXmlSerializer;
                    Debug.Assert(relSerializer != null, "Cannot find serializer for SculptureModelHasExternalTypes!");

                    SculptureModelHasExternalTypes relInstance = relSerializer.TryCreateInstance( serializationContext, reader, element.Partition ) as SculptureModelHasExternalTypes;
                    if (relInstance != null)
                    {
                        // A link whose runtime type is exactly the base relationship type is
                        // reported, but it is still attached and read.
                        if (relInstance.GetType() == expected)
                        {
                            SculptureSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(SculptureModelHasExternalTypes));
                        }
                        DomainRoleInfo.SetRolePlayer(relInstance, SculptureModelHasExternalTypes.SculptureModelDomainRoleId, element);

                        serializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
                        Debug.Assert(serializer != null, "Cannot find serializer for " + relInstance.GetDomainClass().Name + "!");
                        serializer.Read(serializationContext, relInstance, reader);
                    }
                    else
                    {
                        // Children that are neither an external type nor its link are skipped
                        // without a message.
                        SerializationUtilities.Skip(reader);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the children of &lt;dataContracts&gt; with the same three steps, using
        /// DataContract and SculptureModelHasDataContracts.
        /// </summary>
        private static void ReadSculptureModelHasDataContractsInstances(SerializationContext serializationContext, SculptureModel element, XmlReader reader)
        {
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(DataContract.DomainClassId);
                Debug.Assert(serializer != null, "Cannot find serializer for DataContract!");

                DataContract target = serializer.TryCreateInstance( serializationContext, reader, element.Partition ) as DataContract;

                if (target != null)
                {
                    // Embedding happens before reading, matching the other instance readers.
                    element.DataContracts.Add(target);
                    serializer = serializationContext.Directory.GetSerializer(target.GetDomainClass().Id);
                    Debug.Assert( serializer != null, "Cannot find serializer for " + target.GetDomainClass().Name + "!" );
                    serializer.Read(serializationContext, target, reader);
                }
                else
                {
                    Type expected = typeof(SculptureModelHasDataContracts);
                    DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(SculptureModelHasDataContracts.DomainClassId) as DomainRelationshipXmlSerializer;
                    Debug.Assert(relSerializer != null, "Cannot find serializer for SculptureModelHasDataContracts!");

                    SculptureModelHasDataContracts relInstance = relSerializer.TryCreateInstance( serializationContext, reader, element.Partition ) as SculptureModelHasDataContracts;
                    if (relInstance != null)
                    {
                        // A base-type link in full form is reported here, just as in the other
                        // containers.
                        if (relInstance.GetType() == expected)
                        {
                            SculptureSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(SculptureModelHasDataContracts));
                        }
                        // Sets the model as the source role player of the link read from inside
                        // this model's container.
                        DomainRoleInfo.SetRolePlayer(relInstance, SculptureModelHasDataContracts.SculptureModelDomainRoleId, element);

                        serializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
                        Debug.Assert(serializer != null, "Cannot find serializer for " + relInstance.GetDomainClass().Name + "!");
                        serializer.Read(serializationContext, relInstance, reader);
                    }
                    else
                    {
                        SerializationUtilities.Skip(reader);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the children of the singular &lt;dataContractEnum&gt; container. The collection
        /// property is also singular, but the loop adds one element for each child, so it can hold
        /// any number.
        /// </summary>
        private static void ReadSculptureModelHasDataContractEnumInstances(SerializationContext serializationContext, SculptureModel element, XmlReader reader)
        {
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(DataContractEnum.DomainClassId);
                Debug.Assert(serializer != null, "Cannot find serializer for DataContractEnum!");

                DataContractEnum target = serializer.TryCreateInstance( serializationContext, reader, element.Partition ) as DataContractEnum;

                if (target != null)
                {
                    // Each created enum element joins the DataContractEnum collection before its
                    // content is read.
                    element.DataContractEnum.Add(target);
                    serializer = serializationContext.Directory.GetSerializer(target.GetDomainClass().Id);
                    Debug.Assert( serializer != null, "Cannot find serializer for " + target.GetDomainClass().Name + "!" );
                    serializer.Read(serializationContext, target, reader);
                }
                else
                {
                    Type expected = typeof(SculptureModelHasDataContractEnum);
                    DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(SculptureModelHasDataContractEnum.DomainClassId) as DomainRelationshipXmlSerializer;
                    Debug.Assert(relSerializer != null, "Cannot find serializer for SculptureModelHasDataContractEnum!");

                    SculptureModelHasDataContractEnum relInstance = relSerializer.TryCreateInstance( serializationContext, reader, element.Partition ) as SculptureModelHasDataContractEnum;
                    if (relInstance != null)
                    {
                        // A base-type link in full form is reported, then attached and read like
                        // any other link.
                        if (relInstance.GetType() == expected)
                        {
                            SculptureSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(SculptureModelHasDataContractEnum));
                        }
                        DomainRoleInfo.SetRolePlayer(relInstance, SculptureModelHasDataContractEnum.SculptureModelDomainRoleId, element);

                        serializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
                        Debug.Assert(serializer != null, "Cannot find serializer for " + relInstance.GetDomainClass().Name + "!");
                        serializer.Read(serializationContext, relInstance, reader);
                    }
                    else
                    {
                        // Unmatched children of this container are skipped without a message.
                        SerializationUtilities.Skip(reader);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the children of &lt;dataCollections&gt; with the same three steps, using
        /// DataCollection and SculptureModelHasDataCollections.
        /// </summary>
        private static void ReadSculptureModelHasDataCollectionsInstances(SerializationContext serializationContext, SculptureModel element, XmlReader reader)
        {
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(DataCollection.DomainClassId);
                Debug.Assert(serializer != null, "Cannot find serializer for DataCollection!");

                DataCollection target = serializer.TryCreateInstance( serializationContext, reader, element.Partition ) as DataCollection;

                if (target != null)
                {
                    // Added before reading, so the element's serializer runs with the element
                    // already embedded in this model.
                    element.DataCollections.Add(target);
                    serializer = serializationContext.Directory.GetSerializer(target.GetDomainClass().Id);
                    Debug.Assert( serializer != null, "Cannot find serializer for " + target.GetDomainClass().Name + "!" );
                    serializer.Read(serializationContext, target, reader);
                }
                else
                {
                    Type expected = typeof(SculptureModelHasDataCollections);
                    DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(SculptureModelHasDataCollections.DomainClassId) as DomainRelationshipXmlSerializer;
                    Debug.Assert(relSerializer != null, "Cannot find serializer for SculptureModelHasDataCollections!");

                    SculptureModelHasDataCollections relInstance = relSerializer.TryCreateInstance( serializationContext, reader, element.Partition ) as SculptureModelHasDataCollections;
                    if (relInstance != null)
                    {
                        // A full-form link of the base type is reported, and reading then
                        // continues with that link.
                        if (relInstance.GetType() == expected)
                        {
                            SculptureSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(SculptureModelHasDataCollections));
                        }
                        DomainRoleInfo.SetRolePlayer(relInstance, SculptureModelHasDataCollections.SculptureModelDomainRoleId, element);

                        serializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
                        Debug.Assert(serializer != null, "Cannot find serializer for " + relInstance.GetDomainClass().Name + "!");
                        serializer.Read(serializationContext, relInstance, reader);
                    }
                    else
                    {
                        SerializationUtilities.Skip(reader);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the children of &lt;faultContracts&gt; with the same three steps, using
        /// FaultContract and SculptureModelHasFaultContracts.
        /// </summary>
        private static void ReadSculptureModelHasFaultContractsInstances(SerializationContext serializationContext, SculptureModel element, XmlReader reader)
        {
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(FaultContract.DomainClassId);
                Debug.Assert(serializer != null, "Cannot find serializer for FaultContract!");

                FaultContract target = serializer.TryCreateInstance( serializationContext, reader, element.Partition ) as FaultContract;

                if (target != null)
                {
                    // The fault contract is embedded before its own content is read.
                    element.FaultContracts.Add(target);
                    serializer = serializationContext.Directory.GetSerializer(target.GetDomainClass().Id);
                    Debug.Assert( serializer != null, "Cannot find serializer for " + target.GetDomainClass().Name + "!" );
                    serializer.Read(serializationContext, target, reader);
                }
                else
                {
                    Type expected = typeof(SculptureModelHasFaultContracts);
                    DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(SculptureModelHasFaultContracts.DomainClassId) as DomainRelationshipXmlSerializer;
                    Debug.Assert(relSerializer != null, "Cannot find serializer for SculptureModelHasFaultContracts!");

                    SculptureModelHasFaultContracts relInstance = relSerializer.TryCreateInstance( serializationContext, reader, element.Partition ) as SculptureModelHasFaultContracts;
                    if (relInstance != null)
                    {
                        // A full-form link of exactly the base type is reported, then read like
                        // any other link.
                        if (relInstance.GetType() == expected)
                        {
                            SculptureSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(SculptureModelHasFaultContracts));
                        }
                        DomainRoleInfo.SetRolePlayer(relInstance, SculptureModelHasFaultContracts.SculptureModelDomainRoleId, element);

                        serializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
                        Debug.Assert(serializer != null, "Cannot find serializer for " + relInstance.GetDomainClass().Name + "!");
                        serializer.Read(serializationContext, relInstance, reader);
                    }
                    else
                    {
                        SerializationUtilities.Skip(reader);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the children of &lt;services&gt; with the same three steps, using Service and
        /// SculptureModelHasServices.
        /// </summary>
        private static void ReadSculptureModelHasServicesInstances(SerializationContext serializationContext, SculptureModel element, XmlReader reader)
        {
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Service.DomainClassId);
                Debug.Assert(serializer != null, "Cannot find serializer for Service!");

                Service target = serializer.TryCreateInstance( serializationContext, reader, element.Partition ) as Service;

                if (target != null)
                {
                    // The service joins the model's Services collection before its serializer
                    // reads the rest of it.
                    element.Services.Add(target);
                    serializer = serializationContext.Directory.GetSerializer(target.GetDomainClass().Id);
                    Debug.Assert( serializer != null, "Cannot find serializer for " + target.GetDomainClass().Name + "!" );
                    serializer.Read(serializationContext, target, reader);
                }
                else
                {
                    Type expected = typeof(SculptureModelHasServices);
                    DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(SculptureModelHasServices.DomainClassId) as DomainRelationshipXmlSerializer;
                    Debug.Assert(relSerializer != null, "Cannot find serializer for SculptureModelHasServices!");

                    SculptureModelHasServices relInstance = relSerializer.TryCreateInstance( serializationContext, reader, element.Partition ) as SculptureModelHasServices;
                    if (relInstance != null)
                    {
                        // A base-type link in full form is reported here, as in every other
                        // container.
                        if (relInstance.GetType() == expected)
                        {
                            SculptureSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(SculptureModelHasServices));
                        }
                        DomainRoleInfo.SetRolePlayer(relInstance, SculptureModelHasServices.SculptureModelDomainRoleId, element);

                        serializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
                        Debug.Assert(serializer != null, "Cannot find serializer for " + relInstance.GetDomainClass().Name + "!");
                        serializer.Read(serializationContext, relInstance, reader);
                    }
                    else
                    {
                        // An unrecognised child of <services> is skipped without a message.
                        SerializationUtilities.Skip(reader);
                    }
                }
            }
        }

        /// <summary>
        /// TryCreateInstance method for SculptureModel.
        /// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            // Parameter checks.
            Debug.Assert(serializationContext != null);
            // Arguments are checked the same way as in Read: an assertion for debug builds and an
            // exception for release builds.
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            Debug.Assert(reader != null);
            if (reader == null) throw new ArgumentNullException("reader");
            Debug.Assert(partition != null);
            if (partition == null) throw new ArgumentNullException("partition");

            // Stays null in every case not handled below: a failed result, end of input, a node
            // that is not an element, or a tag that is neither XmlTagName nor a known derived tag.
            ModelElement element = null;
	    	if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                string elementName = reader.LocalName;
                // An exact tag creates a plain SculptureModel; for example, <sculptureModel ...>
                // takes this branch. A derived class's tag falls through to the table lookup
                // instead.
                if (string.Compare(elementName, XmlTagName, StringComparison.CurrentCulture) == 0)
                {
                    // Only the bare element is created here; its attributes and children are
                    // filled in later when Read is called on it.
                    element = CreateInstance(serializationContext, reader, partition);
                }
		        else
		        {
                    // this should be done only once
                    if (derivedClasses == null)
                        ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                    // By this point the table exists. It was built on the first non-matching tag
                    // this instance met, and later calls reuse it without rebuilding.
                    Debug.Assert(derivedClasses != null);

                    DomainClassInfo derivedClassInfo = null;
                    // A tag missing from the table leaves element null, so the calling instance
                    // reader can try the tag as a link element or skip it.
                    if (derivedClasses.TryGetValue(elementName, out derivedClassInfo) && derivedClassInfo != null)
                    {
                        // CreateInstance is called on the derived class's own serializer, so the
                        // derived type is constructed rather than SculptureModel.
                        SculptureModelSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as SculptureModelSerializer;
                        Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClassInfo.Name + "!");
                        element = derivedSerializer.CreateInstance(serializationContext, reader, partition);
                    }
		        }
            }

            return element;
        }

        /// <summary>
        /// CreateInstance for SculptureModel.
        /// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            // Creates an empty model with no property assignments in the given partition. Its
            // values come afterwards from Read.
            return new SculptureModel(partition, new PropertyAssignment[]{});
        }

        /// <summary>
        /// Walks every descendant of SculptureModel in the domain directory and records each one's
        /// XML tag. Abstract implementation classes are skipped because their serializers cannot
        /// report a tag. Classes without a serializer, or with an empty tag, are left out.
        /// </summary>
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            // Runs only once per instance; the caller tests for null before calling.
            Debug.Assert(derivedClasses == null);
            // Uses culture-sensitive comparison, the same rule as the direct tag check in
            // TryCreateInstance.
            derivedClasses = new Dictionary<string,DomainClassInfo>(StringComparer.CurrentCulture);

            DomainClassInfo root = domainDataDirectory.GetDomainClass(SculptureModel.DomainClassId);
            // The root's class info must exist in the directory, because the descendant walk
            // starts from it.
            Debug.Assert(root != null, "Cannot find DomainClassInfo for ModelRoot!");

            ReadOnlyCollection<DomainClassInfo> derivedTypes = root.AllDescendants;
            // If there is no descendant list, the table stays empty, and every non-matching tag
            // then resolves to null.
            if (derivedTypes != null)
            {
                foreach (DomainClassInfo derivedClassInfo in derivedTypes)
                {
                    // the serializers for abstract classes will throw an exception when the XmlTagName is called,
                    // so we need to ignore those types
                    Type implClass = derivedClassInfo.ImplementationClass;
                    // Checked on the implementation type before XmlTagName is touched, because
                    // reading the tag is what abstract serializers cannot do.
                    if (!implClass.IsAbstract)
                    {
                        DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
                        if (derivedSerializer != null)
                        {
                            string xmlTag = derivedSerializer.XmlTagName;
                            if (!string.IsNullOrEmpty(xmlTag))
                            {
                                // Two classes sharing a tag trip this assertion. In a release
                                // build, Dictionary.Add then throws ArgumentException for the
                                // duplicate key.
                                Debug.Assert(!derivedClasses.ContainsKey(xmlTag));
                                derivedClasses.Add(xmlTag, derivedClassInfo);
                            }
                        }
                    }
                }
            }
        }
        #endregion

		#region Monikers

        /// <summary>
        /// Moniker serialization is called to serialize a moniker which refers to a model root.
        /// </summary>
        public override Moniker TryCreateMonikerInstance( SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition )
        {
            // Parameter checks.
            Debug.Assert(serializationContext != null);
            // Parameter checks as elsewhere. sourceRolePlayer is required because the moniker is
            // built relative to the element that holds the reference.
            if (serializationContext == null) throw new ArgumentNullException("serializationContext");
            Debug.Assert(reader != null);
            if (reader == null) throw new ArgumentNullException("reader");
            Debug.Assert(sourceRolePlayer != null);
            if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
            Debug.Assert(partition != null);
            if (partition == null) throw new ArgumentNullException("partition");

	    	// Mirrors TryCreateInstance for moniker tags. It returns null on a failed result, at
	    	// end of input, on a node that is not an element, or on an unknown tag.
	    	Moniker moniker = null;
	    	if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
	    	{
                string elementName = reader.LocalName;
                // The base moniker tag goes straight to this class's CreateMonikerInstance. Other
                // tags are looked up among the derived classes.
                if (String.Compare(elementName, MonikerTagName, StringComparison.CurrentCulture) == 0)
                {
                    // if we are specifying the moniker directly
                    moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                }
                else
                {
                    // this should be done only once
                    if (derivedClassMonikers == null)
                        ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
                    // The moniker table is built on the first non-matching tag and reused after
                    // that.
                    Debug.Assert(derivedClassMonikers != null);

                    DomainClassInfo derivedClassInfo = null;
                    // A tag absent from the table leaves moniker null for the caller to deal with.
                    if (derivedClassMonikers.TryGetValue(elementName, out derivedClassInfo) && derivedClassInfo != null)
                    {
                        SculptureModelSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as SculptureModelSerializer;
                        Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClassInfo.Name + "!");
                        // The derived serializer builds the moniker, so a reference to a derived
                        // model uses that class's rules.
                        moniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                    }
                }
            }

            return moniker;
        }

        /// <summary>
        /// When serializing a moniker we need to find the target model and
        /// serialize it using the XmlNamespace and model name, creating whatever
        /// XmlReferenceParts are appropriate for creating navigable monikers.
        /// </summary>
        protected override Moniker CreateMonikerInstance( SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition )
        {
            // Reads and unescapes the name attribute. An empty reference string is reported
            // through MissingMoniker, and no moniker is produced.
            string referenceString = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
            if (string.IsNullOrEmpty(referenceString))
            {
                SculptureSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
                return (Moniker) null;
            }

            // The serializer of the relationship being read, chosen by relDomainClassId, is the
            // one that turns the reference string into a moniker.
            DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
            Debug.Assert(relSerializer != null, "Cannot find serializer for DomainRelationship with Id " + relDomainClassId + "!");

            // get the actual relationship serializer defined on our domain model serializer instance, it knows how to things monikerish
            Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, SculptureModel.DomainClassId, referenceString, partition.Store);
            // Records where the reference came from: the context's location and, if the reader
            // exposes line information, the line and column of the moniker element.
            moniker.Location = serializationContext.Location;
            IXmlLineInfo lineInfo = reader as IXmlLineInfo;
            // Not every XmlReader implements IXmlLineInfo. Without it, the moniker keeps no line
            // or column.
            if (lineInfo != null)
            {
                moniker.Line = lineInfo.LineNumber;
                moniker.Column = lineInfo.LinePosition;
            }

            return moniker;
        }

        /// <summary>
        /// Builds the moniker-tag table from every SculptureModel descendant that has a serializer
        /// and a non-empty moniker tag. Unlike the element-tag table, it does not filter classes by
        /// whether they are abstract.
        /// </summary>
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            Debug.Assert(derivedClassMonikers == null);
            // Culture-sensitive comparer, matching the String.Compare call in
            // TryCreateMonikerInstance.
            derivedClassMonikers = new Dictionary<string,DomainClassInfo>(StringComparer.CurrentCulture);

            DomainClassInfo root = domainDataDirectory.GetDomainClass(SculptureModel.DomainClassId);
            Debug.Assert(root != null, "Cannot find DomainClassInfo for ModelRoot!");

            ReadOnlyCollection<DomainClassInfo> derivedTypes = root.AllDescendants;
            if (derivedTypes != null)
            {
                foreach (DomainClassInfo derivedClassInfo in derivedTypes)
                {
                    // A descendant without a serializer in the directory is simply left out of the
                    // table.
                    DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
                    if (derivedSerializer != null)
                    {
                        string monikerTag = derivedSerializer.MonikerTagName;
                        if (!string.IsNullOrEmpty(monikerTag))
                        {
                            // A moniker tag shared by two classes trips this assertion. In a
                            // release build, Dictionary.Add throws for the duplicate key.
                            Debug.Assert(!derivedClassMonikers.ContainsKey(monikerTag));
                            derivedClassMonikers.Add(monikerTag, derivedClassInfo);
                        }
                    }
                }
            }
        }
		#endregion

		#region Writing 
        /// <summary>
        /// WriteMoniker method for SculptureModel.
        /// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Parameter checks.
			Debug.Assert(serializationContext != null);
			// All five arguments are required. relSerializer is needed because it produces the
			// reference string below.
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null) throw new ArgumentNullException("writer");
            Debug.Assert(sourceRolePlayer != null);
            if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
            Debug.Assert(relSerializer != null);
            if (relSerializer == null) throw new ArgumentNullException("relSerializer");

            // Ask the relSerializer to serialize the reference, this will call back to us using MonikerizeReference
            string monikerString = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);

	    	// Write the moniker element.
            Debug.Assert(!string.IsNullOrEmpty(monikerString));
            // For example, a reference string of /Orders produces <sculptureModelMoniker
            // name="/Orders"/>. WriteAttributeString escapes characters such as < and & in the
            // value.
            writer.WriteStartElement(MonikerTagName);
            writer.WriteAttributeString(MonikerAttributeName, monikerString);
            writer.WriteEndElement();
        }
		#endregion

		#region Root-level writing 
		/// <summary>
		/// Write method for SculptureModel.
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Parameter checks.
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null) throw new ArgumentNullException("writer");

	    	// Start the element.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
                writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
                writer.WriteStartElement(XmlTagName);

            // Write out dslVersion on root-element.
			if (rootElementSettings != null && rootElementSettings.Version != null)
                writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

            // First write all attributes out.
	    	WritePropertiesAsAttributes(serializationContext, element, writer);

            // Now write all child elements out.
			if (!serializationContext.Result.Failed)
			{
				// Children are written only after the attributes, because XML requires all of an
				// element's attributes before its content. They are also written only if attribute
				// writing did not fail.
				WriteElements(serializationContext, element, writer);
			}
            // Closes the root element even when writing failed, so the start tag opened above is
            // always matched.
            writer.WriteEndElement();
        }

        /// <summary>
		/// Write properties out as XmlWriter attributes. 
		/// </summary>
		/// <param name="serializationContext">The SerializationContext.</param>
		/// <param name="element">The Element to serialize.</param>
		/// <param name="writer">The XmlWriter to serialized to.</param>
        protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
	    	// All calls to the base class should be done first.
            base.WritePropertiesAsAttributes(serializationContext, element, writer);

			// Base-class attributes were written by the call above, before this class's own
			// attributes.
			SculptureModel mappedElement = element as SculptureModel;
			Debug.Assert(mappedElement != null, "Expecting an instance of SculptureModel");

	    	// Write the moldReferences Property   
	    	if (!serializationContext.Result.Failed)
	    	{
	    	// Null and empty values are both omitted. When the file is read back, the missing
	    	// attribute leaves the property at the value a newly created SculptureModel starts
	    	// with.
	    	string valueStr = mappedElement.MoldReferences;
	    	if (!serializationContext.Result.Failed)
	    	{
                // WriteAttributeString escapes the text for XML. ReadPropertiesFromAttributes
                // reads the attribute back by this same name.
                if (!string.IsNullOrEmpty(valueStr)) writer.WriteAttributeString("moldReferences", valueStr);
	    	}
	    	}

	    	// Write the moldXMLStore Property   
	    	if (!serializationContext.Result.Failed)
	    	{
	    	// moldXMLStore is written after moldReferences, but order does not matter when
	    	// reading, since each attribute is looked up by name.
	    	string valueStr = mappedElement.MoldXMLStore;
	    	if (!serializationContext.Result.Failed)
	    	{
                // Like moldReferences, it is written only when non-empty.
                if (!string.IsNullOrEmpty(valueStr)) writer.WriteAttributeString("moldXMLStore", valueStr);
	    	}
	    	}
        }

        /// <summary>
		/// Write child elements as XmlWriter child elements. 
		/// </summary>
		/// <param name="serializationContext">The SerializationContext.</param>
		/// <param name="element">The Element to serialize.</param>
		/// <param name="writer">The XmlWriter to serialized to.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// All calls to the base class should be done first.
			base.WriteElements(serializationContext, element, writer);

			// Runs after base.WriteElements, so any child content from the base class comes before
			// this class's containers.
			SculptureModel mappedElement = element as SculptureModel;
			Debug.Assert( mappedElement != null, "Expecting an instance of SculptureModel!" );

			// Skipped entirely if the base class's writing has already failed.
			if (!serializationContext.Result.Failed)
				WriteChildElements(serializationContext, mappedElement, writer);
		}

		/// <summary>
		/// Writes the eight containers in a fixed order: comments, entities, externalTypes,
		/// dataContracts, dataContractEnum, dataCollections, faultContracts, services. A container
		/// is left out completely when it has no links, and each block is skipped once the result
		/// has failed.
		/// </summary>
		private static void WriteChildElements(SerializationContext serializationContext, SculptureModel element, XmlWriter writer)
		{
      		if (!serializationContext.Result.Failed)
			{
                // The links are listed rather than the target elements, so each link's runtime
                // type can decide between short and full form.
                ReadOnlyCollection<SculptureModelHasComments> relationshipsToComments = SculptureModelHasComments.GetLinksToComments(element);
                    
                // With no comments there is no <comments> element at all. The reader accepts this,
                // since it only reacts to containers that are present.
                if (relationshipsToComments.Count > 0)
                {
                    writer.WriteStartElement("comments");

                    Type rootType = typeof(SculptureModelHasComments);
                    foreach (SculptureModelHasComments relInstance in relationshipsToComments)
                    {
                        // Stops in the middle of the container on failure, though the container's
                        // end tag is still written below.
                        if (serializationContext.Result.Failed)
                            break;

                        // Links of exactly SculptureModelHasComments use short form, where only
                        // the comment itself is written. A link of a derived relationship type is
                        // written whole by its own serializer, so its extra data survives. Reading
                        // reverses this: short form is tried first and the link form second.
                        if (relInstance.GetType() != rootType)
                        {
                            DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
                            Debug.Assert(relSerializer != null, "Cannot find serializer for " + relInstance.GetDomainClass().Name + "!");
                            // The link's serializer writes the link element together with its
                            // target.
                            relSerializer.Write(serializationContext, relInstance, writer);
                        }
                        else // directly serialize target
                        {
                            // The target's own class picks the serializer, so a derived comment is
                            // written with its own tag.
                            ModelElement target = relInstance.Comment;
                            DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(target.GetDomainClass().Id);
                            Debug.Assert(targetSerializer != null, "Cannot find serializer for " + target.GetDomainClass().Name + "!");
                            targetSerializer.Write(serializationContext, target, writer);
                        }
                    }

                    // Closes <comments> after all links, or after the loop broke on failure.
                    writer.WriteEndElement();
                }
			}

	    	if (!serializationContext.Result.Failed)
	    	{
                // Entities use the same steps, over the links returned by GetLinksToEntities.
                ReadOnlyCollection<SculptureModelHasEntities> relationshipsToEntities = SculptureModelHasEntities.GetLinksToEntities(element);
                    
                if (relationshipsToEntities.Count > 0)
                {
                    writer.WriteStartElement("entities");

                    Type rootType = typeof(SculptureModelHasEntities);
                    foreach (SculptureModelHasEntities relInstance in relationshipsToEntities)
                    {
                        if (serializationContext.Result.Failed)
                            break;

                        // A derived link type is written in full, and a base-type link in short
                        // form as just the entity.
                        if (relInstance.GetType() != rootType)
                        {
                            DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
                            Debug.Assert(relSerializer != null, "Cannot find serializer for " + relInstance.GetDomainClass().Name + "!");
                            relSerializer.Write(serializationContext, relInstance, writer);
                        }
                        else // directly serialize target
                        {
                            ModelElement target = relInstance.Entity;
                            DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(target.GetDomainClass().Id);
                            Debug.Assert(targetSerializer != null, "Cannot find serializer for " + target.GetDomainClass().Name + "!");
                            targetSerializer.Write(serializationContext, target, writer);
                        }
                    }

                    // Closes <entities>, keeping the container balanced even after an early break.
                    writer.WriteEndElement();
                }
			}

	    	if (!serializationContext.Result.Failed)
	    	{
                // External types: the same short-or-full choice, per link.
                ReadOnlyCollection<SculptureModelHasExternalTypes> relationshipsToExternalTypes = SculptureModelHasExternalTypes.GetLinksToExternalTypes(element);
                    
                if (relationshipsToExternalTypes.Count > 0)
                {
                    writer.WriteStartElement("externalTypes");

                    Type rootType = typeof(SculptureModelHasExternalTypes);
                    foreach (SculptureModelHasExternalTypes relInstance in relationshipsToExternalTypes)
                    {
                        if (serializationContext.Result.Failed)
                            break;

                        // Only an exact match with the base link type gives short form; any
                        // subclass of it is written in full.
                        if (relInstance.GetType() != rootType)
                        {
                            DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
                            Debug.Assert(relSerializer != null, "Cannot find serializer for " + relInstance.GetDomainClass().Name + "!");
                            relSerializer.Write(serializationContext, relInstance, writer);
                        }
                        else // directly serialize target
                        {
                            ModelElement target = relInstance.ExternalType;
                            DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(target.GetDomainClass().Id);
                            Debug.Assert(targetSerializer != null, "Cannot find serializer for " + target.GetDomainClass().Name + "!");
                            targetSerializer.Write(serializationContext, target, writer);
                        }
                    }

                    writer.WriteEndElement();
                }
			}

	    	if (!serializationContext.Result.Failed)
	    	{
                // Data contracts are written fourth, after externalTypes.
                ReadOnlyCollection<SculptureModelHasDataContracts> relationshipsToDataContracts = SculptureModelHasDataContracts.GetLinksToDataContracts(element);
                    
                if (relationshipsToDataContracts.Count > 0)
                {
                    writer.WriteStartElement("dataContracts");

                    Type rootType = typeof(SculptureModelHasDataContracts);
                    foreach (SculptureModelHasDataContracts relInstance in relationshipsToDataContracts)
                    {
                        if (serializationContext.Result.Failed)
                            break;

                        if (relInstance.GetType() != rootType)
                        {
                            DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
                            Debug.Assert(relSerializer != null, "Cannot find serializer for " + relInstance.GetDomainClass().Name + "!");
                            relSerializer.Write(serializationContext, relInstance, writer);
                        }
                        else // directly serialize target
                        {
                            // Short form writes just the DataContract, using the serializer for
                            // its runtime class.
                            ModelElement target = relInstance.DataContract;
                            DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(target.GetDomainClass().Id);
                            Debug.Assert(targetSerializer != null, "Cannot find serializer for " + target.GetDomainClass().Name + "!");
                            targetSerializer.Write(serializationContext, target, writer);
                        }
                    }

                    writer.WriteEndElement();
                }
			}

	    	if (!serializationContext.Result.Failed)
	    	{
                // The container tag is singular, dataContractEnum, matching the case label in
                // ReadChildElements.
                ReadOnlyCollection<SculptureModelHasDataContractEnum> relationshipsToDataContractEnum = SculptureModelHasDataContractEnum.GetLinksToDataContractEnum(element);
                    
                if (relationshipsToDataContractEnum.Count > 0)
                {
                    writer.WriteStartElement("dataContractEnum");

                    Type rootType = typeof(SculptureModelHasDataContractEnum);
                    foreach (SculptureModelHasDataContractEnum relInstance in relationshipsToDataContractEnum)
                    {
                        if (serializationContext.Result.Failed)
                            break;

                        // The same short-or-full rule as the other containers.
                        if (relInstance.GetType() != rootType)
                        {
                            DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
                            Debug.Assert(relSerializer != null, "Cannot find serializer for " + relInstance.GetDomainClass().Name + "!");
                            relSerializer.Write(serializationContext, relInstance, writer);
                        }
                        else // directly serialize target
                        {
                            ModelElement target = relInstance.DataContractEnum;
                            DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(target.GetDomainClass().Id);
                            Debug.Assert(targetSerializer != null, "Cannot find serializer for " + target.GetDomainClass().Name + "!");
                            targetSerializer.Write(serializationContext, target, writer);
                        }
                    }

                    writer.WriteEndElement();
                }
			}

	    	if (!serializationContext.Result.Failed)
	    	{
                // Data collections are written after the enum container.
                ReadOnlyCollection<SculptureModelHasDataCollections> relationshipsToDataCollections = SculptureModelHasDataCollections.GetLinksToDataCollections(element);
                    
                if (relationshipsToDataCollections.Count > 0)
                {
                    writer.WriteStartElement("dataCollections");

                    Type rootType = typeof(SculptureModelHasDataCollections);
                    foreach (SculptureModelHasDataCollections relInstance in relationshipsToDataCollections)
                    {
                        if (serializationContext.Result.Failed)
                            break;

                        if (relInstance.GetType() != rootType)
                        {
                            DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
                            Debug.Assert(relSerializer != null, "Cannot find serializer for " + relInstance.GetDomainClass().Name + "!");
                            relSerializer.Write(serializationContext, relInstance, writer);
                        }
                        else // directly serialize target
                        {
                            // In short form only the target DataCollection is written, so the
                            // reader recreates the link by adding to DataCollections.
                            ModelElement target = relInstance.DataCollection;
                            DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(target.GetDomainClass().Id);
                            Debug.Assert(targetSerializer != null, "Cannot find serializer for " + target.GetDomainClass().Name + "!");
                            targetSerializer.Write(serializationContext, target, writer);
                        }
                    }

                    writer.WriteEndElement();
                }
			}

	    	if (!serializationContext.Result.Failed)
	    	{
                // Fault contracts are written seventh.
                ReadOnlyCollection<SculptureModelHasFaultContracts> relationshipsToFaultContracts = SculptureModelHasFaultContracts.GetLinksToFaultContracts(element);
                    
                if (relationshipsToFaultContracts.Count > 0)
                {
                    writer.WriteStartElement("faultContracts");

                    Type rootType = typeof(SculptureModelHasFaultContracts);
                    foreach (SculptureModelHasFaultContracts relInstance in relationshipsToFaultContracts)
                    {
                        if (serializationContext.Result.Failed)
                            break;

                        // Derived link types are written in full by their own serializer, base
                        // links in short form.
                        if (relInstance.GetType() != rootType)
                        {
                            DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
                            Debug.Assert(relSerializer != null, "Cannot find serializer for " + relInstance.GetDomainClass().Name + "!");
                            relSerializer.Write(serializationContext, relInstance, writer);
                        }
                        else // directly serialize target
                        {
                            ModelElement target = relInstance.FaultContract;
                            DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(target.GetDomainClass().Id);
                            Debug.Assert(targetSerializer != null, "Cannot find serializer for " + target.GetDomainClass().Name + "!");
                            targetSerializer.Write(serializationContext, target, writer);
                        }
                    }

                    writer.WriteEndElement();
                }
			}

	    	if (!serializationContext.Result.Failed)
	    	{
                // Services are written last. Nothing follows this container inside the root
                // element.
                ReadOnlyCollection<SculptureModelHasServices> relationshipsToServices = SculptureModelHasServices.GetLinksToServices(element);
                    
                if (relationshipsToServices.Count > 0)
                {
                    writer.WriteStartElement("services");

                    Type rootType = typeof(SculptureModelHasServices);
                    foreach (SculptureModelHasServices relInstance in relationshipsToServices)
                    {
                        if (serializationContext.Result.Failed)
                            break;

                        // The same short-or-full rule as every other container.
                        if (relInstance.GetType() != rootType)
                        {
                            DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
                            Debug.Assert(relSerializer != null, "Cannot find serializer for " + relInstance.GetDomainClass().Name + "!");
                            relSerializer.Write(serializationContext, relInstance, writer);
                        }
                        else // directly serialize target
                        {
                            ModelElement target = relInstance.Service;
                            DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(target.GetDomainClass().Id);
                            Debug.Assert(targetSerializer != null, "Cannot find serializer for " + target.GetDomainClass().Name + "!");
                            targetSerializer.Write(serializationContext, target, writer);
                        }
                    }

                    // Closes <services>; the root's end tag is written afterwards by Write.
                    writer.WriteEndElement();
                }
			}
            
		}
		#endregion

		#region Qualified Name calculations

		/// <summary>
		/// This method calculates the reference string to use when looking up this instance of the object.
		/// This reference is hierarchical and includes the serializer name followed by the root element name.
		/// </summary>
		/// <param name="element">The object we're currently serializing</param>
		/// <param name="directory">The serializer directory.</param>
		/// <returns>A hierarchical reference string unique to this object.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			// Parameter checks.
			Debug.Assert(directory != null);
			// Both arguments are required, since the name is built from the element and, through
			// the directory, from its parents.
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			// The assertion states the precondition that the element is a SculptureModel or
			// derived. Its Name becomes the last segment of the result.
			SculptureModel mappedElement = element as SculptureModel;
			Debug.Assert(mappedElement != null, "Expecting an instance of SculptureModel!");

			// The moniker will include the serializer name in front of the element name.
			string elementName = mappedElement.Name;

			// Check to see if the element is embedded in a parent.  In this version of the DSL
            // we can only embed an element inside another one, not inside an ElementListField.
			string parentName = null;
			// FindEmbeddingElement returns the element that embeds this model, or null when the
			// model is a root.
			ModelElement parent = DomainClassInfo.FindEmbeddingElement(mappedElement);
			if (parent != null)
            {
                // If so, get the actual serializer we should be using to build the parent's string.
                DomainClassXmlSerializer parentSerializer = directory.GetSerializer(((DomainObjectInfo)(parent.GetDomainClass())).Id);
                Debug.Assert(parentSerializer != null, "Cannot find serializer for " + parent.GetDomainClass().Name + "!");

				// Recurses through the parent's own serializer, so the parent's segment is itself
				// built from that parent's ancestors.
				parentName = parentSerializer.CalculateQualifiedName(directory, parent);
			}

			// If there is no parent then the spliceString is just empty.  This happens when we're serializing a
			// root element in a model file and no part of this element has a parent; it can only have children.
			if (string.IsNullOrEmpty(parentName))
			{
				// Root case: a model named "Orders" gives "/Orders". An empty parent name is
				// treated the same as having no parent.
				return string.Format(CultureInfo.CurrentCulture, "/{0}", elementName);
			}
			// Otherwise, check for a name collision against the other elements we're serializing and then use
			// the string to build the opening/closing XML tags.
			else if (SimpleMonikerResolver.IsFullyQualified(parentName))
			{
				// We want to leave the front '/' on the fully qualified string, this signals
				// that we're using a real Uri where this string will eventually be used.
				return string.Format(CultureInfo.CurrentCulture, "{0}/{1}", parentName, elementName);
			}
			else
			{
				// The parent name is not fully qualified, so a leading slash is added in front of
				// both parts: parent "Root" and Name "Orders" give "/Root/Orders". A fully
				// qualified parent name, handled just above, is joined as-is as parentName +
				// "/Orders".
				return string.Format(CultureInfo.CurrentCulture, "/{0}/{1}", parentName, elementName);
			}
		}

		/// <summary>
		/// This method identifies and returns the portion of our moniker that should be assigned
		/// an alias name to shorten it in an XmlReference.  For example, if we're a root element
		/// for a model we want our alias to be empty since we're the base of the hierarchical moniker
		/// we calculated by calling CalculateQualifiedName.
		/// </summary>
		/// <param name="element">The object we're currently serializing</param>
		/// <param name="directory">The serializer directory.</param>
		/// <returns>The portion of the moniker to alias.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			// Parameter checks.
			Debug.Assert(directory != null);
			// Both arguments are required, since the qualifier may come from a parent's serializer
			// found through the directory.
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			// Unlike CalculateQualifiedName, the model's own Name is not used here; only its
			// position in the embedding tree matters.
			SculptureModel root = element as SculptureModel;
			Debug.Assert(root != null, "Expecting an instance of SculptureModel!");

			// Check to see if the element is embedded in a parent.  In this version of the DSL
            // we can only embed an element inside another one, not inside an ElementListField.
			ModelElement parent = DomainClassInfo.FindEmbeddingElement(root);
			// An embedded model defers to its parent's serializer, which may defer again. The
			// answer comes from the serializer that handles the topmost element reached.
			if (parent != null)
            {
                // If so, get the actual serializer we should be using to build the parent's string.
                DomainClassXmlSerializer parentSerializer = directory.GetSerializer(((DomainObjectInfo)(parent.GetDomainClass())).Id);
                Debug.Assert(parentSerializer != null, "Cannot find serializer for " + parent.GetDomainClass().Name + "!");

                // Recursion continues upward through each parent's serializer until one of them
                // returns without delegating.
                return parentSerializer.GetMonikerQualifier(directory, parent);
            }
			else
			{
				// No alias is needed since we are the root element so simply return an empty string.
				return string.Empty;
			}
		}

		#endregion
        #region Root Deserialization Hook

		/// <summary>
		/// This method is called to deserialize a root-level element for the root element of the xml model serialization format.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element to deserialize</param>
		/// <param name="reader">The XmlReader to deserialize from</param>
		/// <param name="schemaResolver">The resolver used to find the schema for validation.</param>
		public override void ReadRootElement(SerializationContext serializationContext, ModelElement element, XmlReader reader, ISchemaResolver schemaResolver)
		{
			// Parameter checks.
			Debug.Assert(serializationContext != null);
			// element is not checked here. Read, called below, rejects a null element with
			// ArgumentNullException.
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

		    // The version is checked while the reader is still on the root start tag, where the
		    // dslVersion attribute can be read.
		    CheckVersion(serializationContext, reader);
		    // If the result has failed by now, nothing is read at all.
		    if (!serializationContext.Result.Failed)
            {
                if (schemaResolver != null)
                {
                    // The root element's namespace selects the schema. A root without a namespace
                    // is read without validation.
                    string targetNamespace = reader.NamespaceURI;
                    if (!string.IsNullOrEmpty(targetNamespace))
                    {
                        IList<string> schemaLocations = schemaResolver.ResolveSchema(targetNamespace);
                        // Several candidate schemas are reported as ambiguous and the first one is
                        // used. Finding none gives a NoSchema message and then a read without
                        // validation.
                        if (schemaLocations != null && schemaLocations.Count > 0)
                        {
                            if (schemaLocations.Count > 1)
                            {
                                SculptureSerializationBehaviorSerializationMessages.AmbiguousSchema(serializationContext, reader, targetNamespace, schemaLocations[0]);
                            }

                            // The schema set shares the reader's name table, so names atomised by
                            // the reader and by the schema are the same string instances.
                            XmlSchemaSet schemaSet = new XmlSchemaSet(reader.NameTable);
                            schemaSet.Add(targetNamespace, schemaLocations[0]);
                            // A new reader is created here so validation is turned on for only the model file being loaded.
                            XmlReaderSettings xrs = new XmlReaderSettings();
                            xrs.ConformanceLevel = ConformanceLevel.Auto;
                            // Schema validation is switched on only for the wrapping reader
                            // created below; the caller's reader keeps its own settings.
                            xrs.ValidationType = ValidationType.Schema;
                            xrs.Schemas = schemaSet;

                            // The callback is created before the validating reader exists, because
                            // its handler must be attached to the settings passed to
                            // XmlReader.Create. Its Reader is filled in just after.
                            SculptureSerializationBehaviorSchemaValidationCallback callback = new SculptureSerializationBehaviorSchemaValidationCallback(serializationContext);
                            xrs.ValidationEventHandler += new ValidationEventHandler(callback.Handler);

                            // Disposing the wrapper at the end leaves the caller's reader open,
                            // because XmlReaderSettings.CloseInput defaults to false.
                            using (XmlReader validatingReader = XmlReader.Create(reader, xrs))
                            {
                                // Gives the handler the validating reader, so each message is
                                // reported against that reader's current position.
                                callback.Reader = validatingReader;
                                // The whole model, children included, is read through the
                                // validating reader, so every node passes through the schema
                                // check.
                                Read(serializationContext, element, validatingReader);
                            }
                            // Returns so the model is not read a second time along the unvalidated
                            // path below.
                            return;
                        }
                        else
                        {
                            SculptureSerializationBehaviorSerializationMessages.NoSchema(serializationContext, reader, targetNamespace);
                        }
                    }
                }
                // Reached when there is no resolver, the root has no namespace, or no schema was
                // found for it.
                Read(serializationContext, element, reader);
            }
		}

        private static void CheckVersion(SerializationContext serializationContext, XmlReader reader)
        {
            Version expected = new Version("1.0.0.0");
            string versionStr = reader.GetAttribute("dslVersion");
            if (versionStr != null)
            {
                // Check for mismatched versions.
                try
                {
                    // Version's constructor throws ArgumentException when there are fewer than two
                    // parts (e.g. "1") or a part is negative, FormatException when a part is not
                    // numeric, and OverflowException when a part exceeds Int32. Each of these is
                    // caught below and reported the same way.
                    Version value = new Version(versionStr);
                    if (value != expected)
                    {
                        SculptureSerializationBehaviorSerializationMessages.VersionMismatch(serializationContext, reader, expected, value);
                    }
                }
                catch (ArgumentException)
                {
                    SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(Version), versionStr);
                }
                catch (FormatException)
                {
                    SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(Version), versionStr);
                }
                catch (OverflowException)
                {
                    SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(Version), versionStr);
                }
            }
        }
		#endregion

        #region Root Serialization Hook

        /// <summary>
        /// This method is called to serialize a root-level element for this model serialization format.
        /// </summary>
        /// <param name="serializationContext">The serialization context.</param>
        /// <param name="element">The element to serialize.</param>
        /// <param name="writer">The XmlWriter to save to.</param>
        public override void WriteRootElement(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
			// Parameter checks.
			Debug.Assert(serializationContext != null);
			// All three arguments are required. The settings are built here rather than passed in.
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null) throw new ArgumentNullException("writer");

            RootElementSettings settings = new RootElementSettings();
            // A fixed namespace is written on every saved root element. On load, ReadRootElement
            // passes the root's namespace to the schema resolver.
            settings.SchemaTargetNamespace = "http://schemas.microsoft.com/dsltools/Sculpture";
            // Equal to the version CheckVersion expects, so a file written here reads back without
            // a mismatch message. It has all four parts, which ToString(4) in Write needs.
            settings.Version = new Version("1.0.0.0");

            // Write puts the namespace on the root start tag and the version into the dslVersion
            // attribute.
            Write(serializationContext, element, writer, settings);
        }
		#endregion
        #region Serialization Messages
        #region SculptureSerializationBehaviorSchemaValidationCallback class
        /// <summary>
        /// SculptureSerializationBehaviorSchemaValidationCallback class for Sculpture.
        /// </summary>
        private sealed class SculptureSerializationBehaviorSchemaValidationCallback
        {
            // private fields
            private SerializationContext serializationContext;
            /// <summary>
            /// Assigned through Reader after construction, because the validating reader is created
            /// only after this callback is attached to its settings.
            /// </summary>
            private XmlReader reader;

            // internal constructors

            /// <summary>
            /// SculptureSerializationBehaviorSchemaValidationCallback constructor.
            /// </summary>
            internal SculptureSerializationBehaviorSchemaValidationCallback(SerializationContext serializationContext)
            {
                Debug.Assert(serializationContext != null);
                // The context receives every validation message raised while the validating reader
                // is in use.
                this.serializationContext = serializationContext;
            }
            // internal properties
            internal XmlReader Reader { [DebuggerStepThrough] set { this.reader = value; } }

            /// <summary>
            /// Validation callback
            /// </summary>
            internal void Handler(object sender, ValidationEventArgs e)
            {
                Debug.Assert(serializationContext != null);
                // Every validation event is reported through SchemaValidationError with the
                // reader's current position, whatever its severity, because the severity is not
                // examined here.
                if (serializationContext != null)
	                SculptureSerializationBehaviorSerializationMessages.SchemaValidationError(serializationContext, this.reader, e.Message);
            }
        }
        #endregion
        #endregion
    }
}
