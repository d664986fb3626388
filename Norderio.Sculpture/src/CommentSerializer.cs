using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace Norderio.Sculpture
{
	/// <summary>
	/// Reads and writes Comment elements as XML. Each comment is stored as a "comment" element with
	/// an Id attribute, an optional text attribute and an optional "subjects" child that lists the
	/// linked elements. References to a comment are written as "commentMoniker" elements whose Id
	/// attribute holds the comment's Guid.
	/// </summary>
	public class CommentSerializer : DomainClassXmlSerializer
	{
		#region Private data members
		/// <summary>
		/// Lookup table mapping element tags into corresponding DomainClassInfo.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		/// <summary>
		/// Mapping from tag name to domain class info for monikers
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion

		/// <summary>
		/// Serializer constructor.
		/// </summary>
		public CommentSerializer()
		{
		}

		/// <summary>
		/// Gets the name of the xml element for this class.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				return "comment";
			}
		}

		/// <summary>
		/// Gets the name of the xml element that represents a moniker for this class.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				return "commentMoniker";
			}
		}

		/// <summary>
		/// Gets the name of the attribute that represets the moniker for this class.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return ("Id");
			}
		}

		/// <summary>
		/// Reads the model element from the specified reader.
		/// </summary>
		/// <param name="serializationContext">If errors occur during load, they are logged to
		/// serializationContext.Result</param>
		/// <param name="element">The element instance to write to</param>
		/// <param name="reader">The reader from which to deserialize</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			// Read common properites from attributes
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Check for errors while reading properties from attributes
			if (!serializationContext.Result.Failed)
			{
				// Check for empty element
				if (!reader.IsEmptyElement)
				{
					// Skip to the first child element
					SerializationUtilities.SkipToFirstChild(reader);

					// While we didn't encounter errors and we didn't reach the end of reader and we are still on an element
					while (!serializationContext.Result.Failed &&
						!reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						// Read common and custom elements from element
						this.ReadElements(serializationContext, element, reader);

						// Check for errors while reading elements and we are still on an element; skip that element
						if ((!serializationContext.Result.Failed && !reader.EOF) &&
							reader.NodeType == System.Xml.XmlNodeType.Element)
						{
							// Report an warning for unexpected xml element ignored
							SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);

							// Skip this element and it's children
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}

			// Advance past current element
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Reads common properties from attributes
		/// </summary>
		/// <param name="serializationContext">If errors occur during load, they are logged to
		/// serializationContext.Result</param>
		/// <param name="element">The element instance to write to</param>
		/// <param name="reader">The reader from which to deserialize</param>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			Comment instanceOfComment = element as Comment;
			Debug.Assert(instanceOfComment != null, "Expecting an instance of Comment");

			if (!serializationContext.Result.Failed)
			{
				// Read the Text attribute value
				string valueTextAsString = reader.GetAttribute("text");
				if (valueTextAsString != null)
				{
					// Try converting string to string and assigning it to the property
					string valueText;
					// Unescaping reverses the XML escaping of the stored text. If the conversion
					// fails, the value is reported as ignored and Text is left unchanged.
					if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(valueTextAsString), out valueText))
					{
						instanceOfComment.Text = valueText;
					}
					else
						{
						SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "text", typeof(string), valueTextAsString);
						}
				}
			}
		}

		/// <summary>
		/// Reads element and handles common elements such as child relationships and embedded child elements
		/// </summary>
		/// <param name="serializationContext">If errors occur during load, they are logged to
		/// serializationContext.Result</param>
		/// <param name="element">The element instance to write to</param>
		/// <param name="reader">The reader from which to deserialize</param>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			Comment instanceOfComment = element as Comment;
			Debug.Assert(instanceOfComment != null, "Expecting an instance of Comment!");

			// Read common child elements
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
				ReadChildElements(serializationContext, instanceOfComment, reader);
		}

		/// <summary>
		/// Reads common child elements of the current element
		/// </summary>
		/// <param name="serializationContext">If errors occur during load, they are logged to
		/// serializationContext.Result</param>
		/// <param name="element">The element instance to write to</param>
		/// <param name="reader">The reader from which to deserialize</param>
		private static void ReadChildElements(SerializationContext serializationContext, Comment element, System.Xml.XmlReader reader)
		{
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// Read element contained by this element with tag name 'subjects'
				if (string.Compare(reader.LocalName, "subjects", StringComparison.CurrentCulture) == 0)
				{
					// An empty "subjects" element has no child to move to, so it is skipped
					// directly.
					if (reader.IsEmptyElement)
					{
						// Advance past current element
						SerializationUtilities.Skip(reader);
					}
					else
					{
						// Moves the reader onto the first link or moniker inside "subjects".
						SerializationUtilities.SkipToFirstChild(reader);
						CommentSerializer.ReadCommentLinkInstances(serializationContext, element, reader);

						// element close - Advance past current element
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		#region ReadCommentLinkInstances
		/// <summary>
		/// Read one or more instances of type CommentLink and attach them to the element with domain role CommentConnectable.
		/// </summary>
		/// <param name="serializationContext">If errors occur during load, they are logged to
		/// serializationContext.Result</param>
		/// <param name="element">The element instance to write to</param>
		/// <param name="reader">The reader from which to deserialize</param>
		private static void ReadCommentLinkInstances(SerializationContext serializationContext, Comment element, System.Xml.XmlReader reader)
		{
			// The loop stops at the first failure or at the first node that is not an element,
			// such as the closing "subjects" tag.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// Read full form of CommentConnectableElement
				DomainClassXmlSerializer connectableElementSerializer = serializationContext.Directory.GetSerializer(CommentConnectableElement.DomainClassId);
				Debug.Assert(connectableElementSerializer != null, "Cannot find serializer for CommentConnectableElement!");
				Moniker connectableElementMoniker = connectableElementSerializer.TryCreateMonikerInstance(serializationContext, reader, element, CommentLink.DomainClassId, element.Partition);
				if (connectableElementMoniker != null)
				{
					Partition partition = element.Partition;
					// The link is created against an unresolved moniker. The target element may
					// appear later in the file, so resolution is deferred until the load ends.
					DomainRoleInfo.SetRolePlayerMoniker(new CommentLink(partition, new RoleAssignment(CommentLink.CommentDomainRoleId, element), RoleAssignment.CreatePlaceholderRoleAssignment(CommentLink.CommentConnectableElementDomainRoleId)), CommentLink.CommentConnectableElementDomainRoleId, connectableElementMoniker);
					// A moniker element has no content the serializer needs, so the reader moves
					// past it before the loop checks the next sibling.
					SerializationUtilities.Skip(reader);
					continue;
				}

				// Short form
				Type relLinkClass = typeof(CommentLink);
				// Short form: the child is a full link element rather than a moniker, so the
				// relationship serializer is asked to create the link from it.
				DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(CommentLink.DomainClassId) as DomainRelationshipXmlSerializer;
				Debug.Assert(relSerializer != null, "Cannot find serializer for CommentLink!");
				CommentLink link = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as CommentLink;
				if (link != null)
				{
					// Reject fake CommentLinks
					if (link.GetType() == relLinkClass)
					{
						SculptureSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(CommentLink));
						// continue processing
					}

					// If this class (CommentLink) has super classes, make sure that the Comment role is assigned.
					DomainRoleInfo.SetRolePlayer(link, CommentLink.CommentDomainRoleId, element);

					// Call the serializer for the actual domain class (maybe a subclass) of link.
					DomainClassXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(link.GetDomainClass().Id);
					Debug.Assert(linkSerializer != null, "Cannot find serializer for " + link.GetDomainClass().Name + "!");
					// Read consumes the whole link element, which leaves the reader on the next
					// sibling.
					linkSerializer.Read(serializationContext, link, reader);
					continue;
				}

				// Not a CommentConnectableElement nor a CommentLink; skip it and continue to find the right stuff.
				SerializationUtilities.Skip(reader);
			}
		}
		#endregion

		#region TryCreateInstance
		/// <summary>
		/// Creates an instance of the model element based on what may be in the current or descendant Xml.
		/// </summary>
		/// <param name="serializationContext">If errors occur during load, they are logged to
		/// serializationContext.Result</param>
		/// <param name="reader">Reader to deserialize from.</param>
		/// <param name="partition">Partition that will hold the created instance.</param>
		/// <returns>Instance of the model element.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			ModelElement element = null;
			if (!serializationContext.Result.Failed
				&& !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// An exact tag match creates a Comment. Any other tag is looked up among the
				// concrete classes derived from Comment.
				if (string.Compare(localName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					// Get real instance of this element
					element = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Initialize lookup table if not already done
					if (this.derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(this.derivedClasses != null);

					// Lookup domain class based on element tag
					DomainClassInfo domainClass = null;
					// An unknown tag leaves the result null, which tells the caller this
					// serializer does not handle the element.
					if (this.derivedClasses.TryGetValue(localName, out domainClass) && domainClass != null)
					{
						// Found domain class; get serializer for it
						CommentSerializer realSerializer = serializationContext.Directory.GetSerializer(domainClass.Id) as CommentSerializer;
						Debug.Assert(realSerializer != null, "Cannot find serializer for " + domainClass.Name + "!");

						// Use serializer for specialized domain class
						element = realSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}

		/// <summary>
		/// Create an instance of the model element based on XML.
		/// You should never need to call this method.
		/// </summary>
		/// <param name="serializationContext">If errors occur during load, they are logged to
		/// serializationContext.Result</param>
		/// <param name="reader">Reader to deserialize from.</param>
		/// <param name="partition">Partition that will hold the created instance.</param>
		/// <returns>An instance of the model element.  Or null, if the serializationContext Failure is true.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			string idAsString = reader.GetAttribute("Id");
			
			Guid newId;
			try
			{
				// A missing or empty Id does not abort the load. A fresh Guid is used and a
				// message is logged, so references to the old Id will not resolve.
				if (string.IsNullOrEmpty(idAsString)) // Generate new Id
				{
					newId = Guid.NewGuid();
					// Load worked, but the Id was missing.  We'll create a new ID, but add a message
					// to the Parsed file so the user knows the deal.
					SculptureSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, newId);

				}
				else
					newId = new Guid(idAsString);						

				// The Id is fixed at construction so that monikers elsewhere in the file, keyed by
				// this Guid in "D" form, resolve to this element.
				return new Comment(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, newId));
			}
			catch (ArgumentNullException) // Tell user ID attribute was invalid
			{
				// A malformed Id is reported and null is returned. The element is then not
				// created, but the load goes on.
				SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idAsString);
				return null;
			}
			catch (FormatException) // Tell user ID attribute was invalid
			{
				SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idAsString);
				return null;
			}
			catch (OverflowException) // Tell user ID attribute was invalid
			{
				SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idAsString);
				return null;
			}
		}

		/// <summary>
		/// Build lookup table from element tag names to domain classes that are derived from Comment
		/// (and which therefore might be interpreted as Comment).
		/// </summary>
		/// <param name="serializationContext">If errors occur during load, they are logged to
		/// serializationContext.Result</param>
		/// <param name="domainDataDirectory">Domain data directory for resolving domain class ids into DomainClassInfo.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClasses == null);

			// Build name table; tags are case sensitive
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Add all derived elements for this domain class
			DomainClassInfo thisClass = domainDataDirectory.GetDomainClass(Comment.DomainClassId);
			Debug.Assert(thisClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDescendants = thisClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo derivedClass in allDescendants)
				{
					// Leave out abstract classes
					Type implementationClass = derivedClass.ImplementationClass;
					// Abstract classes are left out because no instance of them can be created
					// from XML. The moniker table below keeps them, since a moniker only refers to
					// an existing element.
					if (!implementationClass.IsAbstract)
					{
						// See if there's a serializer that might be able to deserialize this element
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (serializer != null)
						{
							// Check serializer for tag
							string xmlTagName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								Debug.Assert(!this.derivedClasses.ContainsKey(xmlTagName));
								// Dictionary.Add throws if two derived classes share a tag name,
								// so tag names must be unique across the hierarchy.
								this.derivedClasses.Add(xmlTagName, derivedClass);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Creates a Moniker with the specified Name, Key, and element tag from the specified parameters.
		/// </summary>
		/// <param name="serializationContext">If errors occur during load, they are logged to
		/// serializationContext.Result</param>
		/// <param name="reader">The reader.</param>
		/// <param name="sourceRolePlayer">The source role player.</param>
		/// <param name="relDomainClassId">The rel domain class id.</param>
		/// <param name="partition">The partition.</param>
		/// <returns>Instance of the Moniker</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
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
			if (!serializationContext.Result.Failed
				&& !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// The exact moniker tag is handled here. Derived moniker tags go to the serializer
				// for their own class.
				if (string.Compare(localName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					// Get real instance of this element
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Initialize lookup table if not already done
					if (this.derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);

					Debug.Assert(this.derivedClassMonikers != null);

					// Lookup domain class based on element tag
					DomainClassInfo domainClass = null;
					if (this.derivedClassMonikers.TryGetValue(localName, out domainClass) && domainClass != null)
					{
						// Found domain class; get serializer for it
						CommentSerializer realSerializer = serializationContext.Directory.GetSerializer(domainClass.Id) as CommentSerializer;
						Debug.Assert(realSerializer != null, "Cannot find serializer for " + domainClass.Name + "!");

						// Use serializer for specialized domain class
						moniker = realSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Create a Moniker for this class based on relationship name and value and relationship class.
		/// </summary>
		/// <param name="serializationContext">If errors occur during load, they are logged to
		/// serializationContext.Result</param>
		/// <param name="reader">Reader containing key.</param>
		/// <param name="sourceRolePlayer">The source role of the relationship containing the moniker.</param>
		/// <param name="relDomainClassId">Key of relationship domain class that refers to the moniker (from file).
		/// Needed to disambiguate permutable monikers.</param>
		/// <param name="partition">The current partition.</param>
		/// <returns>Moniker that represents the key.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// The attribute is unescaped before it is parsed, matching how the text attribute is
			// read.
			string attributeValue = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			// A missing Id is reported and null is returned. The caller then tries to read the
			// element as a short-form link.
			if (string.IsNullOrEmpty(attributeValue))
			{
				SculptureSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			else
			{
				try
				{
					Guid elementId = new Guid(attributeValue);
					// Normalizes the Id to lowercase "D" form so the moniker key matches the text
					// that CalculateQualifiedName writes. For example,
					// "{0A1B2C3D-0000-0000-0000-000000000001}" becomes
					// "0a1b2c3d-0000-0000-0000-000000000001".
					attributeValue = elementId.ToString("D", CultureInfo.CurrentCulture);

					// The key combines the Id, the relationship and the Comment domain class. The
					// reference is resolved once loading finishes, not here.
					Moniker moniker = new Moniker(new MonikerKey(attributeValue, relDomainClassId, Comment.DomainClassId, partition.Store), partition.Store);
					moniker.Location = serializationContext.Location;
					// Line and column are recorded when the reader supplies them, so an unresolved
					// reference can be reported at its place in the file.
					System.Xml.IXmlLineInfo lineInfo = reader as System.Xml.IXmlLineInfo;
					if (lineInfo != null)
					{
						moniker.Line = lineInfo.LineNumber;
						moniker.Column = lineInfo.LinePosition;
					}
					return moniker;
				}
				catch (FormatException) // Tell user ID attribute was invalid
				{
					// On a parse failure the message shows the value as it was read, because
					// attributeValue is only replaced after a successful parse.
					SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), attributeValue);
					return null;
				}
				catch (OverflowException) // Tell user ID attribute was invalid
				{
					SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), attributeValue);
					return null;
				}
			}
		}

		/// <summary>
		/// Build a mapping from tag name to domain class for monikers
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(this.derivedClassMonikers == null);

			// Build name table; tags are case sensitive
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Add all derived elements for this domain class
			DomainClassInfo thisClass = domainDataDirectory.GetDomainClass(Comment.DomainClassId);
			Debug.Assert(thisClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDescendants = thisClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo derivedClass in allDescendants)
				{
					// See if there's a serializer that might be able to deserialize this element
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (serializer != null)
					{
						// Check serializer for tag
						string xmlTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(xmlTagName))
						{
							Debug.Assert(!this.derivedClassMonikers.ContainsKey(xmlTagName));
							this.derivedClassMonikers.Add(xmlTagName, derivedClass);
						}
					}
				}
			}
		}

		/// <summary>
		/// Write a moniker reference to this element
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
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

			// The qualified name is the comment's Id in "D" form. It must stay in step with the
			// moniker key built in CreateMonikerInstance.
			string valueAsString = CalculateQualifiedName(serializationContext.Directory, element);

			Debug.Assert(!string.IsNullOrEmpty(valueAsString));

			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(this.MonikerAttributeName, valueAsString);
			writer.WriteEndElement();
		}
		#endregion

		/// <summary>
		/// Writes the Model element to the specified writer.
		/// </summary>
		/// <param name="serializationContext">If errors occur during load, they are logged to
		/// serializationContext.Result</param>
		/// <param name="element">The element instance to write</param>
		/// <param name="writer">The writer to which to serialize</param>
		/// <param name="rootElementSettings">If non-null, these setting should be used to format the root element</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, RootElementSettings rootElementSettings)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null) throw new ArgumentNullException("writer");

			// Write the starting tag with namespace
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(XmlTagName);

			// Write the version information if any
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

			// Write the id attribute
			writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.CurrentCulture));

			// Write common properties as attributes
			this.WritePropertiesAsAttributes(serializationContext, element, writer);

			// Serialize elements only if property serialization didn't fail
			if (!serializationContext.Result.Failed)
			{
				// Serialize common and custom elements
				this.WriteElements(serializationContext, element, writer);
			}

			// Close the element to balance the start tag, write full end tag if the writing failed.
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes common and custom properties as attributes.
		/// </summary>
		/// <param name="serializationContext">If errors occur during load, they are logged to
		/// serializationContext.Result</param>
		/// <param name="element">The element instance to write</param>
		/// <param name="writer">The writer to which to serialize</param>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			Comment instanceOfComment = element as Comment;
			Debug.Assert(instanceOfComment != null, "Expecting an instance of Comment");

			if (!serializationContext.Result.Failed)
			{
				// Write the Text attribute value
				string valueText = instanceOfComment.Text;
				if (!serializationContext.Result.Failed)
				{
					// Write strings only if not null
					if (valueText != null && (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(valueText, string.Empty) != 0))
					{
						writer.WriteAttributeString("text", valueText);
					}
				}
			}
		}

		/// <summary>
		/// Writes common and custom elements.
		/// </summary>
		/// <param name="serializationContext">If errors occur during load, they are logged to
		/// serializationContext.Result</param>
		/// <param name="element">The element instance to write</param>
		/// <param name="writer">The writer to which to serialize</param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			Comment instanceOfComment = element as Comment;
			Debug.Assert(instanceOfComment != null, "Expecting an instance of Comment!");

			// Write common child elements
			if (!serializationContext.Result.Failed)
				WriteChildElements(serializationContext, instanceOfComment, writer);
		}

		#region WriteChildElements
		/// <summary>
		/// Writes common child elements and links to child elements.
		/// </summary>
		/// <param name="serializationContext">If errors occur during load, they are logged to
		/// serializationContext.Result</param>
		/// <param name="element">The element instance to write</param>
		/// <param name="writer">The writer to which to serialize</param>
		private static void WriteChildElements(SerializationContext serializationContext, Comment element, System.Xml.XmlWriter writer)
		{
			ReadOnlyCollection<CommentLink> links = CommentLink.GetLinksToSubjects(element);
			// With no links, no "subjects" element is written, which on load is read the same as
			// an empty one.
			if (!serializationContext.Result.Failed && links.Count > 0)
			{
				DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(CommentLink.DomainClassId) as DomainRelationshipXmlSerializer;
				Debug.Assert(relSerializer != null, "Cannot find serializer for CommentLink!");

				// Output xml element encompassing all Comment Links
				writer.WriteStartElement("subjects");

				// Write each Comment Link
				Type relLinkClass = typeof(CommentLink);
				foreach (CommentLink link in links)
				{
					// Writing stops at the first failure, but the "subjects" end tag below is
					// still written.
					if (serializationContext.Result.Failed)
						break;

					// Check for emebedded
					if (link.GetType() != relLinkClass)
					{
						// Embedded relationship
						DomainClassXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(link.GetDomainClass().Id);
						Debug.Assert(linkSerializer != null, "Cannot find serializer for " + link.GetDomainClass().Name + "!");
						linkSerializer.Write(serializationContext, link, writer);
					}
					else
					{
						// Short form
						ModelElement connectableElement = link.CommentConnectableElement;
						DomainClassXmlSerializer elementSerializer = serializationContext.Directory.GetSerializer(connectableElement.GetDomainClass().Id);
						Debug.Assert(elementSerializer != null, "Cannot find serializer for " + connectableElement.GetDomainClass().Name + "!");
						// The moniker is written by the serializer for the target element's class,
						// so the tag and key follow that class's format.
						elementSerializer.WriteMoniker(serializationContext, connectableElement, writer, element, relSerializer);
					}
				}
				writer.WriteEndElement(); // End element with Xml tag "subjects"
			}
		}
		#endregion

		/// <summary>
		/// Builds a string that represents the name of the element with respect to the severalty model.
		/// </summary>
		/// <param name="directory">The directory.</param>
		/// <param name="element">The element.</param>
		/// <returns></returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new System.ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			
			Comment instanceOfComment = element as Comment;
			Debug.Assert(instanceOfComment != null, "Expecting an instance of Comment!");
			
			return instanceOfComment.Id.ToString("D", CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Gets the moniker qualifier.
		/// </summary>
		/// <param name="directory">The directory.</param>
		/// <param name="element">The element.</param>
		/// <returns></returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new System.ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");

			// Comments need no qualifier, because the Guid alone identifies them.
			return string.Empty;
		}
	}
}
