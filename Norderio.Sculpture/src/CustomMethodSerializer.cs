using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Xml;

using Microsoft.VisualStudio.Modeling;

namespace Norderio.Sculpture
{
	/// <summary>
	/// This XML serializer serializes and deserializes instances of 'CustomMethod'.
	/// </summary>
	public class CustomMethodSerializer : CommentDisconnectableElementSerializer
	{
		/// <summary>
		/// Lazily built on the first tag that is not this class's own tag, then reused for the
		/// lifetime of this serializer instance; keyed by element tag with culture-sensitive
		/// comparison.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Separate from derivedClasses because moniker tags differ from element tags; built lazily
		/// on the first unrecognised moniker tag.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// CustomMethodSerializer constructor
		/// </summary>
		public CustomMethodSerializer()
		{
		}

		/// <summary>
		/// The under-the-root XML tag name for the serialized domain class
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				return "customMethod";
			}
		}

		/// <summary>
		/// The under-the-root XML tag name for serialized monikers of this type
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				return "customMethodMoniker";
			}
		}

		/// <summary>
		/// The XML attribute name for serialized monikers of this type
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return "name";
			}
		}

		/// <summary>
		/// Reads the passed in XmlReader to deserialize the attributes, ends and embedded element information from
		/// the reader for the passed in 'element'
		/// </summary>
		/// <param name="serializationContext">Serialization context in which the serialization is being performed</param>
		/// <param name="element">The instance of CustomMethod that is
		/// being deserialized.</param>
		/// <param name="reader">The XmlReader that should be used to read the serialized information for the
		/// element</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(null != serializationContext);
			if (null == serializationContext) throw new ArgumentNullException("serializationContext");
			Debug.Assert(null != element);
			if (null == element) throw new ArgumentNullException("element");
			Debug.Assert(null != reader);
			if (null == reader) throw new ArgumentNullException("reader");

			// Attributes are read before any child element, so when attribute reading fails the
			// children are never visited and the reader is only skipped past the whole element.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			if (!serializationContext.Result.Failed)
			{
				// A self-closing tag has no children and no end tag, so SkipToFirstChild must not
				// be called on it; the final Skip alone moves past it.
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);

					// ReadElements consumes only the elements it recognises; the loop repeats so
					// that recognised elements appearing after an unexpected one are still read.
					while (!serializationContext.Result.Failed && !reader.EOF && XmlNodeType.Element == reader.NodeType)
					{
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && XmlNodeType.Element == reader.NodeType)
						{
							// If we get here, then we've finished reading all the member elements, but there are
							// still elements left to be read, so this must be an unexpected element.
							SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(
								serializationContext,
								reader);
							// Skipping the unexpected element is what lets the loop make progress;
							// without it the same element would be reported forever.
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}

			// advance past the closing CustomMethod tag
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Reads the elements for the specified 'element' from the 'reader' using the 'serializationContext'.
		/// </summary>
		/// <param name="serializationContext">The 'SerializationContext' to be used for the deserialization.</param>
		/// <param name="element">The 'CustomMethod' instance whose elements will be deserialized.</param>
		/// <param name="reader">The 'XmlReader' to be used to initialize 'element' from XML.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);

			CustomMethod instance = element as CustomMethod;
			Debug.Assert(null != instance, "Expecting an instance of CustomMethod!");

			if (!serializationContext.Result.Failed && !reader.EOF && XmlNodeType.Element == reader.NodeType)
				ReadChildElements(serializationContext, instance, reader);
		}

		/// <summary>
		/// Only a "parameters" child is recognised here; any other element is left unread so the
		/// caller's loop can report it as unexpected.
		/// </summary>
		private static void ReadChildElements(SerializationContext serializationContext, CustomMethod element, XmlReader reader)
		{

			if (!serializationContext.Result.Failed && !reader.EOF && XmlNodeType.Element == reader.NodeType)
			{
				// Tag matching is culture-sensitive and case-sensitive, so "Parameters" is not
				// accepted.
				if (0 == string.Compare("parameters", reader.LocalName, StringComparison.CurrentCulture))
				{
					if (reader.IsEmptyElement)
					{
						SerializationUtilities.Skip(reader);
					}
					else
					{
						SerializationUtilities.SkipToFirstChild(reader);
						ReadCustomMethodHasParametersInstances(serializationContext, element, reader);
						// Moves past the closing "parameters" tag once all its children have been
						// consumed.
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		private static void ReadCustomMethodHasParametersInstances(SerializationContext serializationContext, CustomMethod element, XmlReader reader)
		{
			// Each pass must consume exactly one child element, whether by reading it, reading it
			// as a relationship, or skipping it; otherwise the loop would not advance.
			while (!serializationContext.Result.Failed && !reader.EOF && XmlNodeType.Element == reader.NodeType)
			{
				// Read forward relationship instance.
				DomainClassXmlSerializer classSerializer = serializationContext.Directory.GetSerializer(Parameter.DomainClassId);
				Debug.Assert(null != classSerializer, "Cannot find serializer for Parameter!");
				// The Parameter serializer resolves derived parameter tags itself, so the instance
				// may be a subclass of Parameter.
				Parameter targetInstance = classSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as Parameter;
				if (null != targetInstance)
				{
					// The parameter is attached to the method before its content is read, so
					// reading it already sees its owner.
					element.Parameters.Add(targetInstance);
					// The serializer is looked up again for the actual created class, because a
					// derived parameter needs its own Read to handle its extra properties.
					classSerializer = serializationContext.Directory.GetSerializer(targetInstance.GetDomainClass().Id);
					Debug.Assert(null != classSerializer, "Cannot find serializer for " + targetInstance.GetDomainClass().Name + "!");
					classSerializer.Read(serializationContext, targetInstance, reader);
				}
				else
				{
					// Reached when the tag is not a parameter tag; the element may be the
					// relationship written in long form instead.
					Type relLinkType = typeof(CustomMethodHasParameters);
					// Consume the element that was found, but not created.
					DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(CustomMethodHasParameters.DomainClassId) as DomainRelationshipXmlSerializer;
					Debug.Assert(null != relSerializer, "Cannot find serializer for CustomMethodHasParameters!");
					CustomMethodHasParameters relationship = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as CustomMethodHasParameters;
					if (null != relationship)
					{
						// A derived link class is allowed in long form; only the exact base link
						// class is reported, although it is still read below.
						if (relationship.GetType() == relLinkType)
						{
							// The embedding relationship itself was written out in long form, although
							// the short form is expected for it; report this.
							SculptureSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(CustomMethodHasParameters));
						}
						// The relationship is created without its owning end, so the method is set
						// as its role player before the link content is read.
						DomainRoleInfo.SetRolePlayer(relationship, CustomMethodHasParameters.CustomMethodDomainRoleId, element);
						classSerializer = serializationContext.Directory.GetSerializer(relationship.GetDomainClass().Id);
						Debug.Assert(null != classSerializer, "Cannot find serializer for " + relationship.GetDomainClass().Name + "!");
						classSerializer.Read(serializationContext, relationship, reader);
					}
					else
					{
						// We found the XML for the relationship, but the domain model doesn't
						// understand. Simply skip over the XMLS for this element.
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		/// <summary>
		/// Attempts to create an instance of 'CustomMethod' or of a class derived from it,
		/// based on the XML tag the reader is positioned on.
		/// </summary>
		/// <param name="serializationContext">Serialization context for the operation</param>
		/// <param name="reader">reader that is loaded on the point to read</param>
		/// <param name="partition">the destination partition</param>
		/// <returns>the created element, or null if the tag is not recognized</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(null != serializationContext);
			if (null == serializationContext) throw new ArgumentNullException("serializationContext");
			Debug.Assert(null != reader);
			if (null == reader) throw new ArgumentNullException("reader");
			Debug.Assert(null != partition);
			if (null == partition) throw new ArgumentNullException("partition");

			ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && XmlNodeType.Element == reader.NodeType)
			{
				// Try if this is a root element.
				string xmlTag = reader.LocalName;
				// An exact match on this class's own tag creates this class directly without
				// building the derived lookup table.
				if (0 == string.Compare(xmlTag, XmlTagName, StringComparison.CurrentCulture))
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// try DomainDerivedClass under this class (including this class itself)
					if (null == derivedClasses)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);

					Debug.Assert(null != derivedClasses);
					DomainClassInfo classInfo = null;
					// The lookup may also return this class itself; a null entry or a missing key
					// leaves the result null so the caller can try other serializers.
					if (derivedClasses.TryGetValue(xmlTag, out classInfo) && null != classInfo)
					{
						// CreateInstance is called on the derived class's own serializer so that
						// the matching subclass is constructed.
						CustomMethodSerializer derivedSerializer = serializationContext.Directory.GetSerializer(classInfo.Id) as CustomMethodSerializer;
						Debug.Assert(null != derivedSerializer, "Cannot find serializer for " + classInfo.Name + "!");
						element = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}

		/// <summary>
		/// Create an instance of 'CustomMethod' from the parameters. This is called by the class's
		/// 'TryCreateInstance' implementation as needed.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The 'XmlReader' to be used to initialize the instance from XML.</param>
		/// <param name="partition">The 'Partition' to create the instance in.</param>
		/// <returns>A new instance of 'CustomMethod'.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new CustomMethod(
				partition);
		}

		/// <summary>
		/// Construct a table that indexes from XML tag to the DomainClassInfo that
		/// can be deserialized from that tag.
		/// </summary>
		/// <param name="serializationContext">Context for the look table creation</param>
		/// <param name="domainDataDirectory">Directory to search for custom Domain Classes.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(null == derivedClasses);
			// The table is filled once; with no derived classes it stays empty, and later unknown
			// tags then simply return null.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// GetDomainClass takes the domainClassId of the element related as tool
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(CustomMethod.DomainClassId);
			System.Diagnostics.Debug.Assert(null != domainClass, "Cannot find DomainClassInfo for ModelRoot!");

			// to get all derived class which could be of this element type
			IList<DomainClassInfo> derivedClassList = domainClass.AllDescendants;
			if (null != derivedClassList)
			{
				foreach (DomainClassInfo domainClassInfo in derivedClassList)
				{
					Type implClass = domainClassInfo.ImplementationClass;
					// Abstract classes cannot be instantiated, so their tags are never entered in
					// the table.
					if (!implClass.IsAbstract) //we should not create abstract class
					{
						DomainClassXmlSerializer domainSerializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id);
						if (null != domainSerializer)
						{
							string xmltag = domainSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmltag))
							{
								// Two classes sharing one tag would make Add throw, so tags are
								// expected to be unique across descendants.
								System.Diagnostics.Debug.Assert(!derivedClasses.ContainsKey(xmltag));
								// we should not override the default xml tag of this
								// element type
								derivedClasses.Add(xmltag, domainClassInfo);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Given the XML fragment contained in the reader, attempt to create an instance of the element or the
		/// derived element, or return null if this is not possible.
		/// 
		/// This method can be used during the deserialization of a auto property reference.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Reader specifying the XML to deserialize.</param>
		/// <param name="sourceRolePlayer">The ModelElement that is the target of the reference.</param>
		/// <param name="relDomainClassId">The Id of the relationship domain class.</param>
		/// <param name="partition">Target partition.</param>
		/// <returns>A Moniker or null if it cannot be created.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			Debug.Assert(null != serializationContext);
			if (null == serializationContext) throw new ArgumentNullException("serializationContext");
			Debug.Assert(null != reader);
			if (null == reader) throw new ArgumentNullException("reader");
			Debug.Assert(null != sourceRolePlayer);
			if (null == sourceRolePlayer) throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(null != partition);
			if (null == partition) throw new ArgumentNullException("partition");

			Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && XmlNodeType.Element == reader.NodeType)
			{
				// Try to create a Moniker of this type or a derived type.
				string xmlTag = reader.LocalName;
				// The moniker tag differs from the element tag; references are matched only
				// against moniker tags.
				if (0 == string.Compare(xmlTag, MonikerTagName, StringComparison.CurrentCulture))
				{
					// the case of this type
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// the case of derived class
					if (null == derivedClassMonikers)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);

					Debug.Assert(null != derivedClassMonikers);
					DomainClassInfo classInfo = null;
					// Unknown moniker tags give null rather than an error, so the caller can try
					// another serializer.
					if (derivedClassMonikers.TryGetValue(xmlTag, out classInfo) && null != classInfo)
					{
						CustomMethodSerializer derivedSerializer = serializationContext.Directory.GetSerializer(classInfo.Id) as CustomMethodSerializer;
						Debug.Assert(null != derivedSerializer, "Cannot find serializer for " + classInfo.Name + "!");
						moniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Create an instance of Moniker from the reader, relationship Id and the explicit partition
		/// </summary>
		/// <param name="serializationContext">Context</param>
		/// <param name="reader">Reader loaded on the moniker</param>
		/// <param name="sourceRolePlayer">the destination ModelElement</param>
		/// <param name="relDomainClassId">The Id of our auto relationship</param>
		/// <param name="partition">the destination Partition</param>
		/// <returns>Moniker to the destination of the connection</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Obtain the name value from the Xml
			string name = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));

			// A missing or empty name attribute is reported and null is returned, so no reference
			// is created for this element.
			if (string.IsNullOrEmpty(name))
			{
				// no name specified (which would be bad)
				SculptureSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				// Returning null here means the reference is dropped, not resolved later.
				return null;
			}
			else
			{
				// see if the relationship can do the job for us, be default it can
				DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
				// Name resolution is delegated to the relationship's serializer, which builds the
				// moniker for a CustomMethod with the given name.
				Debug.Assert(null != relSerializer, "Cannot find serializer for DomainRelationship with Id " + relDomainClassId + "!");

				// create a namespace based moniker for this element type and name (very simple case)
				Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, CustomMethod.DomainClassId, name, partition.Store);

				// set the location info just incase this becomes an error
				moniker.Location = serializationContext.Location;

				// only if reader is derived from IXmlLineInfo Interface is reader supposed to have
				// the access to the Line and the Column information
				IXmlLineInfo xmlLineInfo = reader as IXmlLineInfo;
				// Line and column are recorded only when the reader provides them; otherwise they
				// keep their defaults, leaving only the location for error reports.
				if (null != xmlLineInfo)
				{
					moniker.Line = xmlLineInfo.LineNumber;
					moniker.Column = xmlLineInfo.LinePosition;
				}

				return moniker;
			}
		}

		/// <summary>
		/// Unlike the element table, abstract descendants are not excluded here, since a reference
		/// can point at an instance of any descendant class.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(null == derivedClassMonikers);

			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// GetDomainClass takes the domainClassId of the element related as tool
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(CustomMethod.DomainClassId);
			System.Diagnostics.Debug.Assert(null != domainClass, "Cannot find DomainClassInfo for ModelRoot!");

			// to get all derived class which could be of type this element type
			IList<DomainClassInfo> derivedClassList = domainClass.AllDescendants;
			if (null != derivedClassList)
			{
				foreach (DomainClassInfo domainClassInfo in derivedClassList)
				{
					DomainClassXmlSerializer domainSerializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id);
					if (null != domainSerializer)
					{
						string monikerXmlTag = domainSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerXmlTag))
						{
							System.Diagnostics.Debug.Assert(!derivedClassMonikers.ContainsKey(monikerXmlTag));

							// we should not override the default xml tag of this element type
							derivedClassMonikers.Add(monikerXmlTag, domainClassInfo);
						}
					}
				}
			}
		}

		/// <summary>
		/// Write the moniker for this element (from the perspective of insertion by auto elements).
		/// Use the relationship to serialize the reference.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element being monikerized.</param>
		/// <param name="writer">Writer to write Xml to.</param>
		/// <param name="sourceRolePlayer">Role player being referenced (i.e. target of reference).</param>
		/// <param name="relSerializer">Relationship serializer performing the monikerization.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			Debug.Assert(null != serializationContext);
			if (null == serializationContext) throw new ArgumentNullException("serializationContext");
			Debug.Assert(null != element);
			if (null == element) throw new ArgumentNullException("element");
			Debug.Assert(null != writer);
			if (null == writer) throw new ArgumentNullException("writer");
			Debug.Assert(null != sourceRolePlayer);
			if (null == sourceRolePlayer) throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(null != relSerializer);
			if (null == relSerializer) throw new ArgumentNullException("relSerializer");

			// The written name comes from the relationship serializer, so it matches what
			// MonikerizeReference resolves when the file is read back.
			string name = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);

			Debug.Assert(!String.IsNullOrEmpty(name));

			writer.WriteStartElement(MonikerTagName);
			// The name is written under MonikerAttributeName, which CreateMonikerInstance reads
			// back with the same key.
			writer.WriteAttributeString(MonikerAttributeName, name);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Write the instance of 'CustomMethod' being serialized to the 'XmlWriter'.
		/// </summary>
		/// <param name="serializationContext">The 'SerializationContext' to be used for the serialization.</param>
		/// <param name="element">The 'CustomMethod' instance to be serialized.</param>
		/// <param name="writer">The 'XmlWriter' to be used during the serialization.</param>
		/// <param name="rootElementSettings">Settings from the root element.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			Debug.Assert(null != serializationContext);
			if (null == serializationContext) throw new ArgumentNullException("serializationContext");
			Debug.Assert(null != element);
			if (null == element) throw new ArgumentNullException("element");
			Debug.Assert(null != writer);
			if (null == writer) throw new ArgumentNullException("writer");

			// A namespace is written only when root settings supply a non-empty one; otherwise the
			// element has no explicit namespace.
			if (null != rootElementSettings && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(XmlTagName);

			if (null != rootElementSettings && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

			// Properties must be written as attributes before any child element, since attributes
			// cannot follow content in XmlWriter.
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}
			// Always called, even after a failure, so the start tag written above is always
			// balanced.
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes out the elements for the specified 'element'.
		/// </summary>
		/// <param name="serializationContext">The 'SerializationContext' to be used for the serialization.</param>
		/// <param name="element">The 'CustomMethod' instance to be serialized.</param>
		/// <param name="writer">The 'XmlWriter' to be used to write XML out to.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);

			CustomMethod instance = element as CustomMethod;
			Debug.Assert(null != instance, "Expecting an instance of CustomMethod!");

			if (!serializationContext.Result.Failed)
				WriteChildElements(serializationContext, instance, writer);
		}

		private static void WriteChildElements(SerializationContext serializationContext, CustomMethod element, XmlWriter writer)
		{

			// Write forward EmbeddedElements as elements if any exists
			ReadOnlyCollection<CustomMethodHasParameters> links = CustomMethodHasParameters.GetLinksToParameters(element);
			// The "parameters" wrapper is written only when at least one link exists; a method
			// without parameters writes no wrapper, which Read accepts as absent.
			if (!serializationContext.Result.Failed && 0 < links.Count)
			{
				writer.WriteStartElement("parameters");
				Type linkType = typeof(CustomMethodHasParameters);
				foreach (CustomMethodHasParameters link in links)
				{
					// Stopping at a failure still reaches the closing WriteEndElement below,
					// keeping the XML balanced.
					if (serializationContext.Result.Failed) break;
					// Links of a derived relationship class are written in long form as the link
					// itself, so their extra properties survive; plain links write only the target
					// Parameter.
					if (link.GetType() != linkType)
					{
						// We have a derived relationship class. If we are using short-form serialization elsewhere
						// then write this out as a subordinate class. If not, write it out as a relationship with
						// an element tag.
						DomainClassXmlSerializer classSerializer = serializationContext.Directory.GetSerializer(link.GetDomainClass().Id);
						Debug.Assert(null != classSerializer, "Cannot find serializer for " + link.GetDomainClass().Name + "!");
						classSerializer.Write(serializationContext, link, writer);
					}
					else
					{
						ModelElement target = link.Parameter;
						DomainClassXmlSerializer classSerializer = serializationContext.Directory.GetSerializer(target.GetDomainClass().Id);
						Debug.Assert(null != classSerializer, "Cannot find serializer for " + target.GetDomainClass().Name + "!");
						classSerializer.Write(serializationContext, target, writer);
					}
				}
				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// compute a qualified name of the passed in element in the format similar to
		/// '/Level1/Level2/Level3'
		/// </summary>
		/// <param name="directory">the serializer directory</param>
		/// <param name="element">element whose moniker name to be computed</param>
		/// <returns>the computed qualified name</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(null != directory);
			if (null == directory) throw new ArgumentNullException("directory");
			Debug.Assert(null != element);
			if (null == element) throw new ArgumentNullException("element");

			CustomMethod instance = element as CustomMethod;
			Debug.Assert(null != instance, "Expecting an instance of CustomMethod!");

			string name = instance.Name;
			string qualifierParent = null;
			ModelElement parent;

			// The qualified name is built from the owning entity; a method without an entity gets
			// only its own name.
			parent = instance.Entity;

			if (null != parent)
			{
				DomainClassXmlSerializer serializerParent = directory.GetSerializer(parent.GetDomainClass().Id);
				Debug.Assert(null != serializerParent, "Cannot find serializer for " + parent.GetDomainClass().Name + "!");
				qualifierParent = serializerParent.CalculateQualifiedName(directory, parent);
			}

			// With no parent qualifier the result is rooted, e.g. name "Save" gives "/Save".
			if (string.IsNullOrEmpty(qualifierParent))
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, @"/{0}", name);
			else
			{
				// A parent name that is already fully qualified is not prefixed again, e.g.
				// "/Order" gives "/Order/Save", while "Order" also gives "/Order/Save".
				if (SimpleMonikerResolver.IsFullyQualified(qualifierParent))
					return string.Format(System.Globalization.CultureInfo.CurrentCulture, @"{0}/{1}", qualifierParent, name);
				else
					return string.Format(System.Globalization.CultureInfo.CurrentCulture, @"/{0}/{1}", qualifierParent, name);
			}
		}

		/// <summary>
		/// compute the qualifier (which is equivalent to a namespace name in term of Moniker) of the passed in element
		/// </summary>
		/// <param name="directory">the serializer directory</param>
		/// <param name="element">the element whose moniker to be computed</param>
		/// <returns>the qualifier for the element</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(null != directory);
			if (null == directory) throw new ArgumentNullException("directory");
			Debug.Assert(null != element);
			if (null == element) throw new ArgumentNullException("element");

			CustomMethod instance = element as CustomMethod;
			Debug.Assert(null != instance, "Expecting an instance of CustomMethod!");

			// The qualifier is taken from the owning entity, so all methods of one entity share a
			// qualifier; a method without an entity gets the empty string.
			ModelElement parent = instance.Entity;
			if (null != parent)
			{
				DomainClassXmlSerializer serializerParent = directory.GetSerializer(parent.GetDomainClass().Id);
				Debug.Assert(null != serializerParent, "Cannot find serializer for " + parent.GetDomainClass().Name + "!");
				return serializerParent.GetMonikerQualifier(directory, parent);
			}
			else
			{
				return string.Empty;
			}
		}
	}
}
