using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace Norderio.Sculpture
{
	/// <summary>
	/// Serializes FaultContractShape under its own tag with an Id attribute, and hands tags owned
	/// by descendant shape classes to their serializers.
	/// </summary>
	public class FaultContractShapeSerializer : CompartmentShapeSerializer
	{
		/// <summary>
		/// Built on first use: element tag name to descendant class, used to create instances of
		/// derived shapes.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Built on first use: moniker tag name to descendant class, used to resolve references to
		/// derived shapes.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public FaultContractShapeSerializer()
		{
		}

		/// <summary>
		/// Get the tag name to be used for serialization.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				return "faultContractShape";
			}
		}

		/// <summary>
		/// Returns the tag name to be used for serialization of monikers for this custom serializer.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				return "faultContractShapeMoniker";
			}
		}

		/// <summary>
		/// Returns the moniker attribute name to be used for serialization of the Id of a moniker for this custom serializer.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return "Id";
			}
		}

		/// <summary>
		/// Reads XML into element.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element that is being read.</param>
		/// <param name="reader">The XmlReader reading the serialized XML.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");

			// read the attributes
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// Child elements are read only if the attributes were read without error; in every
			// case the reader is moved past the end tag below, leaving it on the next sibling.
			if (!serializationContext.Result.Failed)
			{
				// read the sub-elements.
				if (!reader.IsEmptyElement)
				{
					// move over the element just read, expecting a sub-element.
					SerializationUtilities.SkipToFirstChild(reader);
					// The loop stops at the first non-element node, such as the closing tag, or
					// when an error is recorded.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						// read the element
						base.ReadElements(serializationContext, element, reader);
						// A child that ReadElements did not consume is unknown to this shape; it
						// is reported and skipped, so one stray element does not stop the load.
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}
			// move to the element end.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Tries to create an instance element of the type implied by xmlNodeName, inside the specified partition.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The XmlReader containing the data.</param>
		/// <param name="partition">The partition where this element is to be created.</param>
		/// <returns>A new element for the XML element named by xmlNodeName.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			ModelElement element = null;
			// Null is returned on an earlier failure, at the end of input, or when the reader is
			// not on an element.
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				// Matching is case-sensitive, so a tag that differs only in case is not this
				// shape.
				var xmlNodeName = reader.LocalName;
				// is it this exact element
				if (string.Compare(xmlNodeName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = this.CreateInstance(serializationContext, reader, partition);
					return element;
				}

				// look for derived elements
				if (derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);

				Debug.Assert(derivedClasses != null);
				DomainClassInfo domainClass = null;
				// The lookup is keyed by tag name, so a tag this class does not own is resolved to
				// the descendant whose serializer claims it; an unknown tag leaves the result
				// null, letting the caller try another serializer.
				if (derivedClasses.TryGetValue(xmlNodeName, out domainClass) && domainClass != null)
				{
					// The created element must come from the descendant's own serializer so that
					// the concrete descendant type is built; this assumes every registered
					// descendant serializer derives from FaultContractShapeSerializer.
					FaultContractShapeSerializer newSerializer = serializationContext.Directory.GetSerializer(domainClass.Id) as FaultContractShapeSerializer;
					Debug.Assert(newSerializer != null, "Cannot find serializer for " + domainClass.Name + "!");
					element = newSerializer.CreateInstance(serializationContext, reader, partition);
				}
			}
			return element;
		}

		/// <summary>
		/// Creates an instance element of the type implied by xmlNodeName, inside the specified partition, using any attrbutes to seed the setting of properties
		/// that are mapped to attributes.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext.</param>
		/// <param name="reader">The XmlReader containing the data.</param>
		/// <param name="partition">The partition where this element is to be created.</param>
		/// <returns>A new element for the XML element named by xmlNodeName.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Id
			string idStr = reader.GetAttribute("Id");
			Guid newElementId;
			ModelElement result = null;
			try
			{
				// A shape with no Id still loads: it gets a fresh Guid and a warning is logged,
				// but links that pointed at the old Id will not reach it.
				if (string.IsNullOrEmpty(idStr))
				{
					newElementId = Guid.NewGuid();
					SculptureSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, newElementId);
				}
				else
				{
					// A malformed Id is reported through the catch blocks below, and null is
					// returned instead of the shape, so reading carries on.
					newElementId = new Guid(idStr);
				}
				// The element is created with the parsed Id so that monikers written from
				// CalculateQualifiedName resolve back to it.
				result = new FaultContractShape(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, newElementId));
			}
			catch (ArgumentNullException)
			{
				SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idStr);
			}
			catch (FormatException)
			{
				SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idStr);
			}
			catch (OverflowException)
			{
				SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idStr);
			}
			return result;
		}

		/// <summary>
		/// Constructs the derivedClasses Dictionary. This is a lookup of tagName -> DomainClassInfo for all
		/// types derived from FaultContractShape, including FaultContractShape itself.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo rootClass = domainDataDirectory.GetDomainClass(FaultContractShape.DomainClassId);
			Debug.Assert(rootClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derived = rootClass.AllDescendants;
			if (derived != null)
			{
				foreach (DomainClassInfo info in derived)
				{
					Type type = info.ImplementationClass;
					// Abstract descendants are left out because no instance of them can be created
					// from XML.
					if (!type.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(info.Id);
						if (serializer != null)
						{
							string tagName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(tagName))
							{
								// Two serializers claiming the same tag would make Add throw, so
								// tag names must be unique across the whole hierarchy.
								Debug.Assert(!derivedClasses.ContainsKey(tagName));
								derivedClasses.Add(tagName, info);
							}
						}
					}
				}
			}
		}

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
				string monikerTagName = reader.LocalName;
				if (string.Compare(monikerTagName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					return moniker;
				}

				// look for derived monikers
				if (derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);

				Debug.Assert(derivedClassMonikers != null);
				DomainClassInfo domainClass = null;
				// An unknown moniker tag returns null, so the caller can hand the reader to
				// another serializer.
				if (derivedClassMonikers.TryGetValue(monikerTagName, out domainClass) && domainClass != null)
				{
					FaultContractShapeSerializer newSerializer = serializationContext.Directory.GetSerializer(domainClass.Id) as FaultContractShapeSerializer;
					Debug.Assert(newSerializer != null, "Cannot find serializer for " + domainClass.Name + "!");
					moniker = newSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
			}
			return moniker;
		}

		/// <summary>
		/// Creates a moniker instance using the specified XML reader, inside the specified partition.
		/// </summary>
		/// <param name="serializationContext">The current serialization context.</param>
		/// <param name="reader">The XmlReader containing the data.</param>
		/// <param name="sourceRolePlayer">The DomainClass that will play the source role of the new relationship instance.</param>
		/// <param name="relDomainClassId">The DomainClassInfo representing the new relationship instance.</param>
		/// <param name="partition">The partition where elements / relationships belong.</param>
		/// <returns>The new moniker instance</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Read in the moniker
			string newMoniker = reader.GetAttribute(MonikerAttributeName);
			// The attribute is unescaped before it is checked, so a value that only held escapes
			// is still parsed as written; a missing attribute is reported as a missing moniker.
			newMoniker = SerializationUtilities.UnescapeXmlString(newMoniker);
			if (string.IsNullOrEmpty(newMoniker))
			{
				SculptureSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			try
			{
				// The text is parsed and written back in "D" form, so a Guid written in any
				// accepted layout (braces, parentheses, no hyphens) gives the same key. For
				// example "{0F8FAD5B-D9CB-469F-A165-70867728950E}" becomes
				// "0f8fad5b-d9cb-469f-a165-70867728950e".
				Guid monikerId = new Guid(newMoniker);
				newMoniker = monikerId.ToString("D", CultureInfo.CurrentCulture);
				// The key holds the normalized Id, the relationship and the FaultContractShape
				// class, so references resolve only against elements keyed the same way by
				// CalculateQualifiedName.
				Moniker result = new Moniker(new MonikerKey(newMoniker, relDomainClassId, FaultContractShape.DomainClassId, partition.Store), partition.Store);

				// set the line number of the model reference (for error reporting)
				result.Location = serializationContext.Location;
				IXmlLineInfo lineInfo = reader as IXmlLineInfo;
				if (lineInfo != null)
				{
					result.Line = lineInfo.LineNumber;
					result.Column = lineInfo.LinePosition;
				}

				return result;
			}
			catch (FormatException)
			{
				SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), newMoniker);
				return null;
			}
			catch (OverflowException)
			{
				SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), newMoniker);
				return null;
			}
		}

		/// <summary>
		/// Constructs the derivedClassMonikers Dictionary. This is a lookup of tagName -> DomainClassInfo for all
		/// types derived from FaultContractShape, including FaultContractShape itself.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo rootClass = domainDataDirectory.GetDomainClass(FaultContractShape.DomainClassId);
			Debug.Assert(rootClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derived = rootClass.AllDescendants;
			if (derived != null)
			{
				// Unlike the element table, abstract descendants are kept here, because a moniker
				// names an existing element rather than creating one.
				foreach (DomainClassInfo info in derived)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(info.Id);
					if (serializer != null)
					{
						string tagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tagName))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(tagName));
							derivedClassMonikers.Add(tagName, info);
						}
					}
				}
			}
		}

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
			// The qualified name is the element's Id in "D" form, the same text
			// CreateMonikerInstance rebuilds when it normalizes a moniker on read.
			string name = CalculateQualifiedName(serializationContext.Directory, element);
			Debug.Assert(!string.IsNullOrEmpty(name));
			writer.WriteStartElement(MonikerTagName);
			writer.WriteAttributeString(MonikerAttributeName, name);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes element to writer. Does not write the surrounding start and end element tags.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext.</param>
		/// <param name="element">The element to be written.</param>
		/// <param name="writer">The XmlWriter to be used.</param>
		/// <param name="rootElementSettings">Optional RootElementSettings that is only used for root-level element.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null) throw new ArgumentNullException("writer");

			// write the start element
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(this.XmlTagName);

			// write out dslVersion attribute for top-level elements
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

			// write the attributes
			writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.CurrentCulture));
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Child elements are written only when writing the attributes recorded no failure; the
			// end tag is still written, so the XML stays well formed.
			if (!serializationContext.Result.Failed)
			{
				// write the elements
				this.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Calculates the string that identifies the supplied element uniquely, to allow
		/// resolution of monikers during deserialization
		/// </summary>
		/// <param name="directory">The XmlSerializerDirectory containing both
		/// this serializer and the ModelElements serializer.</param>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			FaultContractShape typedElement = element as FaultContractShape;
			Debug.Assert(typedElement != null, "Expecting an instance of FaultContractShape!");

			// The moniker is the bare Id with no qualifier, which is why GetMonikerQualifier
			// returns an empty string.
			return typedElement.Id.ToString("D", CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Gets the moniker qualifier.
		/// </summary>
		/// <param name="directory">The XmlSerializerDirectory containing both
		/// this serializer and the ModelElements serializer.</param>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			return string.Empty;
		}
	}
}
