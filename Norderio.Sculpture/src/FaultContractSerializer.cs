using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Xml;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace Norderio.Sculpture
{
	/// <summary>
	/// Serializer for the FaultContract domain class. 
	/// It is responsible for reading and writing in xml format instances of domain class fault contract as well 
	/// </summary>
	public class FaultContractSerializer : CommentConnectableElementSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#region Constructor

		/// <summary>
		/// Creates a new serializer for the FaultContract domain class.
		/// </summary>
		public FaultContractSerializer()
		{
		}

		#endregion

		#region properties

		/// <summary>
		/// XML tag name corresponding to this domain class: "faultContract"
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				return "faultContract";
			}
		}

		/// <summary>
		/// XML tag name for monikers for instances of this class: "faultContractMoniker"
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				return "faultContractMoniker";
			}
		}

		/// <summary>
		/// XML attribute name in moniker element: "name"
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return "name";
			}
		}

		#endregion

		#region Read methods

		/// <summary>
		/// Reads xml contents and sets corresponding properties and nested elements.
		/// </summary>
		/// <param name="serializationContext">
		/// Serialization context.
		/// </param>
		/// <param name="element">
		/// Model element to be populated with the data read from xml. 
		/// </param>
		/// <param name="reader">
		/// Xml reader to read semantic model content from.
		/// </param>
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

			// Read properties serialized as XML attributes like "id", "name", etc.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// Child elements are not read after a failure, but the final Skip below still runs so
			// the reader leaves this element in every case.
			if (!serializationContext.Result.Failed)
			{
				// It is assumed that the current element has properties serialized as 
				// attributes, plus an expanded element for each relationship. 
				// All expanded-format elements have to be nested into the element
				// representing this domain class.

				if (!reader.IsEmptyElement)
				{
					// The current element has nested elements. Move control into the first child.

					SerializationUtilities.SkipToFirstChild(reader);

					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						// If the element name doesn't match the ones for the current class and its base
						// classes, do nothing.

						this.ReadElements(serializationContext, element, reader);
						// Anything still positioned on an element here was not recognised by
						// ReadElements; it is reported and skipped so reading can continue with
						// the next child.
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);

							// Skip this element.
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}

			// Once we're finished with this element, skip to the next sibling.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Redefines base class method to additionally deserialize contained and held link elements.
		/// For each class in the inheritance hierarchy from this to the base class, read the embedded
		/// link elements for that class.
		/// </summary>
		/// <param name="serializationContext">
		/// Serialization context.
		/// </param>
		/// <param name="element">
		/// Model element to be populated with the data read from xml. 
		/// </param>
		/// <param name="reader">
		/// Xml reader to read semantic model content from.
		/// </param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Deserialize the element and its properties
			base.ReadElements(serializationContext, element, reader);

			FaultContract instance = element as FaultContract;
			Debug.Assert(instance != null, "Expecting an instance of FaultContract!");

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				// Deserialize the embedded links specific for this layer.
				ReadChildElements(serializationContext, instance, reader);
		}

		/// <summary>
		/// Read the embedded links for each class in the inheritance hierarchy from the element to its base class.
		/// </summary>
		/// <param name="serializationContext">
		/// Serialization context.
		/// </param>
		/// <param name="element">
		/// Model element to be populated with the data read from xml. 
		/// </param>
		/// <param name="reader">
		/// Xml reader to read semantic model content from.
		/// </param>
		private static void ReadChildElements(SerializationContext serializationContext, FaultContract element, XmlReader reader)
		{
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Read child instances
				{
					// If the reader is pointing to an empty element the skip to the next element.
					// Otherwise, step into the first child of this element.

					if (string.Compare(reader.LocalName, "dataMembers", StringComparison.CurrentCulture) == 0)
					{
						// An empty "<dataMembers/>" has no children and no end tag, so stepping
						// into it would misplace the reader.
						if (reader.IsEmptyElement)
							SerializationUtilities.Skip(reader);
						else
						{
							SerializationUtilities.SkipToFirstChild(reader);

							// Cycle may end either because we reached the last subelement of this one
							// or because of an unexpected content: element.
							ReadFaultContractHasDataMembersInstances(serializationContext, element, reader);

							// Go to the next element in the stream.
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}
		}

		/// <summary>
		/// Helper method to read the linked short-formed and long-formed elements.
		/// </summary>
		private static void ReadFaultContractHasDataMembersInstances(SerializationContext serializationContext, FaultContract element, XmlReader reader)
		{
			// Stops on failure, end of input, or the first non-element node, which is the end tag
			// of "dataMembers" when all children were consumed.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
                DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(DataMember.DomainClassId);
                Debug.Assert(serializer != null, "Cannot find serializer for DataMember!");

                // TryCreateInstance returns null when the tag is not a data member tag, which is
                // what sends the element down the long-form relationship path below.
                DataMember linkedElement = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as DataMember;
				DomainClassXmlSerializer linkedElementSerializer;
				if (linkedElement != null)
				{
					// Link short-formed elements 
					element.DataMembers.Add(linkedElement);
					// The serializer is looked up by the created element's actual domain class, so
					// a derived data member is read by its own serializer rather than the
					// DataMember one.
					linkedElementSerializer = serializationContext.Directory.GetSerializer(linkedElement.GetDomainClass().Id);
					Debug.Assert(linkedElementSerializer != null, "Cannot find serializer for " + linkedElement.GetDomainClass().Name + "!");
					// Read consumes the whole child element and leaves the reader on the next
					// sibling, which is how this loop advances; a serializer that did not advance
					// the reader would make the loop spin.
					linkedElementSerializer.Read(serializationContext, linkedElement, reader);
				}
				else
				{
					// Link long-formed elements and their corresponding relationships
					Type typeExpectedForInstance = typeof(FaultContractHasDataMembers);
					DomainRelationshipXmlSerializer relationshipSerializer = serializationContext.Directory.GetSerializer(FaultContractHasDataMembers.DomainClassId) as DomainRelationshipXmlSerializer;
					Debug.Assert(relationshipSerializer != null, "Cannot find serializer for FaultContractHasDataMembers!");

					FaultContractHasDataMembers relationship = relationshipSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as FaultContractHasDataMembers;
					if (relationship != null)
					{
						// The exact-type check tells the plain relationship apart from derived
						// relationship classes; only the plain FaultContractHasDataMembers was
						// expected in short form, so finding it in long form raises an
						// informational message, but it is still linked and read.
						if (relationship.GetType() == typeExpectedForInstance)
						{
							// Throw an informational message, if the short-format relationship
							// was expected, but long-format one was found in the input.
							SculptureSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(FaultContractHasDataMembers));
						}

						// Link long-formed elements and relationships
						DomainRoleInfo.SetRolePlayer(relationship, FaultContractHasDataMembers.FaultContractDomainRoleId, element);
						linkedElementSerializer = serializationContext.Directory.GetSerializer(relationship.GetDomainClass().Id);
						Debug.Assert(linkedElementSerializer != null, "Cannot find serializer for " + relationship.GetDomainClass().Name + "!");
						linkedElementSerializer.Read(serializationContext, relationship, reader);
					}
					else
					{
						// Couldn't create a relationship. Just skip this element.
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		/// <summary>
		/// Expects the serializationContext, reader and partition not to be null.
		/// Expects the content of the reader to be an xml tag which corresponds to the TagName of this class
		/// or one of its derived classes. If such is found, an instance is created in the partition.
		/// </summary>
		/// <param name="serializationContext">
		/// Serialization context.
		/// </param>
		/// <param name="reader">
		/// Xml reader to read semantic model content from.
		/// </param>
		/// <param name="partition">
		/// Partition to populate with new element created in here. 
		/// </param>
		/// <returns>
		/// Instance of FaultContract or of a class derived from it, or null, if no new element was created.
		/// </returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null)
				throw new ArgumentNullException("partition");

			ModelElement instance = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string xmlTagName = reader.LocalName;

				// An exact tag match creates a FaultContract; other tags are tried against the
				// derived-class table and yield null if absent, letting callers try other
				// serializers.
				if (String.Compare(xmlTagName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					instance = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					#region visit all derived types

					// The table is built lazily on first use and cached per serializer instance,
					// so domain classes registered later are not picked up.
					if (derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);

					Debug.Assert(derivedClasses != null);
					DomainClassInfo newInstanceDomainClass = null;
					// The derived class's serializer is asked to create the instance, so
					// subclass-specific construction is used.
					if (derivedClasses.TryGetValue(xmlTagName, out newInstanceDomainClass) && newInstanceDomainClass != null)
					{
						FaultContractSerializer newInstanceSerializer = serializationContext.Directory.GetSerializer(newInstanceDomainClass.Id) as FaultContractSerializer;
						Debug.Assert(newInstanceSerializer != null, "Cannot find serializer for " + newInstanceDomainClass.Name + "!");

						instance = newInstanceSerializer.CreateInstance(serializationContext, reader, partition);
					}
					#endregion visit all derived types
				}
			}
			return instance;
		}

		/// <summary>
		/// Default implementation is based on the assumption that the class being serialized
		/// has no serializable properties. A new instance of the class that
		/// corresponds to the serializer is created. If the object has serializable properties, this method has to be redefined.
		/// </summary>
		/// <param name="serializationContext">Serialization context. Used to report error messages.</param>
		/// <param name="reader">Xml reader.</param>
		/// <param name="partition">Partition in which to create the class instance.</param>
		/// <returns>New instance</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// No properties are assigned here; they are filled in afterwards by Read from the XML
			// attributes.
			return new FaultContract(
				partition,
				new PropertyAssignment[] {
				});
		}

		/// <summary>
		/// Adds an entry to the xmlTagName->DomainClassInfo lookup table for each non-abstract class
		/// below the current in the inheritance hierarchy. For instance, suppose the XmlTagName
		/// for this method is "this", and the inheritance hierarchy is:
		/// abc
		/// + def
		/// + ghi
		/// + jkl
		/// The constructed lookup tables is:
		/// "def" -> domain class for def
		/// "jkl" -> domain class for jkl
		/// 
		/// Assumptions:
		/// + This method may be called only from the method TryCreateInstance
		/// + derivedClasses is null
		/// + abstract classes are skipped
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="domainDataDirectory">Used to query the directory for domain class information</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);
			// Tag comparison is culture-sensitive and case-sensitive, matching the CurrentCulture
			// comparisons used when the tag is first checked.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(FaultContract.DomainClassId);
			Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");

			ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo childClass in allDescendants)
				{
					// Skip abstract classes.
					Type childType = childClass.ImplementationClass;
					// Abstract classes cannot be instantiated, so they get no tag entry; a tag for
					// one is treated as unknown.
					if (!childType.IsAbstract)
					{
						DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(childClass.Id);
						if (childSerializer != null)
						{
							string tagName = childSerializer.XmlTagName;
							// Classes whose serializer gives no tag name are left out and cannot
							// be read from XML through this path.
							if (!string.IsNullOrEmpty(tagName))
							{
								// We assume no two classes have the same Xml Tag Name -- the following assertion verifies that.
								Debug.Assert(!derivedClasses.ContainsKey(tagName));
								// Add throws on a duplicate tag in release builds as well, where
								// the assertion above does not run.
								derivedClasses.Add(tagName, childClass);
							}
						}
					}
					else
					{
						#region a-priori knowledge of abstract classes
						// We know at this point that the following abstract classes
						// are NOT expected to have instances in the input stream,
						// hence to include them in the lookup table:
						//
						//   - none
                        //
						#endregion a-priori knowledge of abstract classes
					}
				}
			}
		}

		#endregion

		#region Methods to deserialize monikers

		/// <summary>
		/// Expects the serializationContext, reader, thisRolePlayer and partition not to be null.
		/// Expects the content of the reader to be an xml tag which corresponds to the MonikerTagName of 
		/// this class. If such is found, a moniker is created in the partition.
		/// 
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Xml reader</param>
		/// <param name="sourceRolePlayer">
		/// A link is a ternary relationship. One of its role players is the element
		/// upon which the link references another element. This parameter refers to the role player
		/// that holds the link, and to which the link will have a reference.
		/// </param>
		/// <param name="relDomainClassId">Domain relationship class id</param>
		/// <param name="partition">Partition in which to create the moniker.</param>
		/// <returns>New instance</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null)
				throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(partition != null);
			if (partition == null)
				throw new ArgumentNullException("partition");

			Moniker instance = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string xmlTagName = reader.LocalName;
				if (String.Compare(xmlTagName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					instance = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					#region related classes

					// Built lazily like the instance table; unlike it, abstract classes are
					// included, since a moniker may refer to an element through an abstract type.
					if (derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);

					Debug.Assert(derivedClassMonikers != null);
					DomainClassInfo newInstanceDomainClass = null;
					if (derivedClassMonikers.TryGetValue(xmlTagName, out newInstanceDomainClass) && newInstanceDomainClass != null)
					{
						FaultContractSerializer newInstanceSerializer = serializationContext.Directory.GetSerializer(newInstanceDomainClass.Id) as FaultContractSerializer;
						Debug.Assert(newInstanceSerializer != null, "Cannot find serializer for " + newInstanceDomainClass.Name + "!");

						instance = newInstanceSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
					#endregion related classes
				}
			}
			return instance;
		}

		/// <summary>
		/// Create a new moniker based on a reference to another element. 
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Xml reader</param>
		/// <param name="sourceRolePlayer">See TryCreateMonikerInstance</param>
		/// <param name="relDomainClassId">See TryCreateMonikerInstance</param>
		/// <param name="partition">See TryCreateMonikerInstance</param>
		/// <returns></returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Get the value of the 'name' attribute
			string monikerAttribute = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
			// A moniker with no name cannot be resolved, so it is reported and null is returned
			// instead of creating an empty reference.
			if (string.IsNullOrEmpty(monikerAttribute))
			{
				SculptureSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}

			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			Debug.Assert(relSerializer != null, "Cannot find serializer for DomainRelationship with Id " + relDomainClassId + "!");

			// Create the moniker.
			Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, FaultContract.DomainClassId, monikerAttribute, partition.Store);
			// Location, line and column let unresolved-reference errors point at the place in the
			// file; line info exists only when the reader implements IXmlLineInfo.
			moniker.Location = serializationContext.Location;
			IXmlLineInfo xmlLineInfo = reader as IXmlLineInfo;
			if (xmlLineInfo != null)
			{
				moniker.Line = xmlLineInfo.LineNumber;
				moniker.Column = xmlLineInfo.LinePosition;
			}
			return moniker;
		}

		/// <summary>
		/// Adds an entry to the xmlTagName->DomainClassInfo lookup table for each class
		/// below the current in the inheritance hierarchy. For instance, suppose the XmlTagName
		/// for this method is "this", and the inheritance hierarchy is:
		/// abc
		/// + def
		/// + ghi
		/// + jkl
		/// The constructed lookup tables is:
		/// "defMoniker" -> domain class for def
		/// "jklMoniker" -> domain class for jkl
		/// 
		/// Assumptions:
		/// + This method may be called only from the method TryCreateMonikerInstance
		/// + derivedClassMonikers is null
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="domainDataDirectory">Used to query the directory for domain class information</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(FaultContract.DomainClassId);
			Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");

			ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo childClass in allDescendants)
				{
					DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(childClass.Id);
					if (childSerializer != null)
					{
						string monikerTagName = childSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							// We assume no two classes have the same Moniker Tag Name -- the following assertion verifies that.
							Debug.Assert(!derivedClassMonikers.ContainsKey(monikerTagName));
							derivedClassMonikers.Add(monikerTagName, childClass);
						}
					}
				}
			}
		}

		/// <summary>
		/// Creates an xml element in the input file, which points to an element instance declared in some other file.
		/// Is used when the current serializer's domain class is referenced from another domain class instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Element referenced</param>
		/// <param name="writer">Xml writer</param>
		/// <param name="sourceRolePlayer">The element from which the serializer's domain class element is referenced.
		/// </param>
		/// <param name="relSerializer">Serializer of the relationship via which the serializer's domain class element is referenced</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null)
				throw new ArgumentNullException("writer");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null)
				throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(relSerializer != null);
			if (relSerializer == null)
				throw new ArgumentNullException("relSerializer");

			// Get qualified name of this domain class so that it can be referenced from source element. 
			string refName = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			Debug.Assert(!String.IsNullOrEmpty(refName));

			// Generate the moniker element
			writer.WriteStartElement(MonikerTagName);
			// The name is written through WriteAttributeString, which escapes it;
			// CreateMonikerInstance unescapes it when reading back.
			writer.WriteAttributeString(MonikerAttributeName, refName);
			writer.WriteEndElement();
		}

		#endregion	

		#region Write methods

		/// <summary>
		/// Write moniker, properties and embedded links in xml format.
		/// </summary>
		/// <param name="serializationContext"></param>
		/// <param name="element"></param>
		/// <param name="writer"></param>
		/// <param name="rootElementSettings"></param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null)
				throw new ArgumentNullException("writer");

			// Write moniker, if required
			if (rootElementSettings != null && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				// The target namespace of Dsl schema is stored in rootElementSettings.SchemaTargetNamespace. 
				// It groups all xml elements specific for Dsl, hence root element needs to be namespace-qualified.
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(XmlTagName);

			// The model root element must have dslVersion property specified.
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

			// Write properties serialized as XML attributes
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			if (!serializationContext.Result.Failed)
			{
				// Now write full serialized contents as expanded elements
				WriteElements(serializationContext, element, writer);
			}
			// Always closes the element, even when writing properties failed, so the writer is not
			// left inside an open tag.
			writer.WriteEndElement();
		}

		/// <summary>
		/// Redefines the base class method to serialize embedded links and nested elements.
		/// </summary>
		/// <param name="serializationContext">
		/// Serialization context.
		/// </param>
		/// <param name="element">
		/// Model element to be written to xml. 
		/// </param>
		/// <param name="writer">
		/// Xml writer to write element and properties into.
		/// </param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// Serialize the model element and its properties
			base.WriteElements(serializationContext, element, writer);

			FaultContract instance = element as FaultContract;
			Debug.Assert(instance != null, "Expecting an instance of FaultContract!");

			// Save the embedded links.
			if (!serializationContext.Result.Failed)
				WriteChildElements(serializationContext, instance, writer);
		}

		/// <summary>
		/// Serialize the nested elements and embedded links in the hierarchy order.
		/// </summary>
		/// <param name="serializationContext">
		/// Serialization context.
		/// </param>
		/// <param name="element">
		/// Model element to be written to xml. 
		/// </param>
		/// <param name="writer">
		/// Xml writer to write element and properties into.
		/// </param>
		private static void WriteChildElements(SerializationContext serializationContext, FaultContract element, XmlWriter writer)
		{
			// Serialize FaultContractHasDataMembers relationships with role FaultContract played by instances of FaultContract.
			ReadOnlyCollection<FaultContractHasDataMembers> linksToDataMembers = FaultContractHasDataMembers.GetLinksToDataMembers(element);

			// No "dataMembers" wrapper is written when there are no links, so an empty contract
			// round-trips without an empty child element; the reader also accepts an empty
			// wrapper.
			if (!serializationContext.Result.Failed && linksToDataMembers.Count > 0)
			{
				writer.WriteStartElement("dataMembers");

				// Actual work of serializing contained elements and containment relationships is delegated to
				// serializers for corresponding domain classes.

				Type embeddedRelType = typeof(FaultContractHasDataMembers);

				foreach (FaultContractHasDataMembers linkedElement in linksToDataMembers)
				{
					// Stops writing further members once any serializer has reported failure; the
					// wrapper end tag is still written so the XML stays well-formed.
					if (serializationContext.Result.Failed)
						break;

					// Derived relationship types carry their own data and are written in long form
					// through their own serializer; only the exact FaultContractHasDataMembers
					// type is written in short form as just the data member, which is the form the
					// reader tries first.
					if (linkedElement.GetType() != embeddedRelType)
					{
						// There's only one possiblility here: the link is a long-formed relationship.
						DomainClassXmlSerializer linkedElementSerializer = serializationContext.Directory.GetSerializer(linkedElement.GetDomainClass().Id);
						Debug.Assert(linkedElementSerializer != null, "Cannot find serializer for " + linkedElement.GetDomainClass().Name + "!");
						linkedElementSerializer.Write(serializationContext, linkedElement, writer);
					}
					else
					{
						// Write short-formed relationship: only the data member end is written.

						ModelElement linkedElementChild = linkedElement.DataMember;
						DomainClassXmlSerializer linkedElementSerializer = serializationContext.Directory.GetSerializer(linkedElementChild.GetDomainClass().Id);
						Debug.Assert(linkedElementSerializer != null, "Cannot find serializer for " + linkedElementChild.GetDomainClass().Name + "!");
						linkedElementSerializer.Write(serializationContext, linkedElementChild, writer);
					}
				}
				// Closes "dataMembers" even after a break, keeping start and end tags balanced.
				writer.WriteEndElement();
			}
		}
		#endregion

		#region helpers

		/// <summary>
		/// Calculates the name of the element that represents this domainClassName in the
		/// semantic model being serialized.
		/// </summary>
		/// <param name="directory">
		/// Serializer directory. 
		/// </param>
		/// <param name="element">
		/// Model element to be written to xml. 
		/// </param>
		/// <returns>
		/// Qualified name of the current model element.
		/// </returns> 
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			FaultContract instance = element as FaultContract;
			Debug.Assert(instance != null, "Expecting an instance of FaultContract!");

			// Example: a contract named "Fault1" under a root whose qualified name is "/Model"
			// gives "/Model/Fault1".
			string thisElementName = instance.Name;

			string rootPath = null;

			// Calculate the qualified name of the root element
			ModelElement root = instance.SculptureModel;
			if (root != null)
			{
				DomainClassXmlSerializer rootSerializer = directory.GetSerializer(root.GetDomainClass().Id);
				Debug.Assert(rootSerializer != null, "Cannot find serializer for " + root.GetDomainClass().Name + "!");
				// Note: the method calling this one is expected to take care of the case 
				// when qualified name of the root element is "/"
				rootPath = rootSerializer.CalculateQualifiedName(directory, root);
			}

			// With no root, or an empty root path, the result is "/" plus the name, e.g.
			// "/Fault1".
			if (String.IsNullOrEmpty(rootPath))
			{
				// This should never happen because a top-level element must always have a root element.
				return String.Format(CultureInfo.CurrentCulture, "/{0}", thisElementName);
			}
			else if (SimpleMonikerResolver.IsFullyQualified(rootPath))
			{
				// Standard case
				return String.Format(CultureInfo.CurrentCulture, "{0}/{1}", rootPath, thisElementName);
			}
			else
			{
				// Root element's qualified name didn't start from "/".
				// This should never happen because we always start the path from "/", unless
				// a root element for this top-level element doesn't exist.
				return string.Format(CultureInfo.CurrentCulture, "/{0}/{1}", rootPath, thisElementName);
			}
		}

		/// <summary>
		/// Calculates the "partial qualifier string" of this domain instance 
		/// being serialized, as given by the serializer of its root model element.
		/// </summary>
		/// <param name="directory">
		/// Serializer directory. 
		/// </param>
		/// <param name="element">
		/// Model element to be written to xml. 
		/// </param>
		/// <returns>
		/// Moniker qualifier of the root element, or an empty string if there is no root element.
		/// </returns> 
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			FaultContract instance = element as FaultContract;
			Debug.Assert(instance != null, "Expecting an instance of FaultContract!");

			// The qualifier comes wholly from the root's serializer; a contract with no root gets
			// an empty qualifier.
			ModelElement root = instance.SculptureModel;
			if (root != null)
			{
				DomainClassXmlSerializer rootSerializer = directory.GetSerializer(root.GetDomainClass().Id);
				Debug.Assert(rootSerializer != null, "Cannot find serializer for " + root.GetDomainClass().Name + "!");
				return rootSerializer.GetMonikerQualifier(directory, root);
			}
			return string.Empty;
		}
		#endregion
	}
}
