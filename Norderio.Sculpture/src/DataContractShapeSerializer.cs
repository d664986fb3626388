using DslModeling = global::Microsoft.VisualStudio.Modeling;
using DslDiagrams = global::Microsoft.VisualStudio.Modeling.Diagrams;
namespace Norderio.Sculpture
{
	#region DataContractShapeSerializer class
	/// <summary>
	/// Serializer for DataContractShape elements: writes each shape as a "dataContractShape"
	/// element carrying its Id and properties, reads it back, and resolves references to shapes
	/// through "dataContractShapeMoniker" elements whose Id attribute holds the target's Guid.
	/// </summary>
	public class DataContractShapeSerializer : global::Microsoft.VisualStudio.Modeling.Diagrams.CompartmentShapeSerializer
	{
		#region Constructors
		public DataContractShapeSerializer()
			: base()
		{
		}

		#endregion
		#region Customize read/write methods that take an element as parameter
		#region XmlTagName
		/// <summary>
		/// Gets the tag name to use when serializing an element of this type
		/// </summary>
		public override string XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return "dataContractShape"; }
		}
		#endregion
		#region Read
		/// <summary>
		/// Reads the supplied XmlReader for attributes and child elements, and
		///	sets the properties/roles of the supplied element.
		/// </summary>
		/// <param name="serializationContext">The serialization context</param>
		/// <param name="element">The model element to read into.</param>
		/// <param name="reader">The input XmlReader to deserialize from.</param>
		public override void Read(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
#line hidden
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			global::System.Diagnostics.Debug.Assert(element != null);
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			if (element == null) throw new global::System.ArgumentNullException("element");
			if (reader == null) throw new global::System.ArgumentNullException("reader");
			ReadPropertiesFromAttributes(serializationContext, element, reader);

			// If the attributes failed to parse, the children are not read. The reader still moves
			// past the element below.
			if (!serializationContext.Result.Failed)
			{
				// Process sub elements...
				if (!reader.IsEmptyElement)
				{
					global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
					// The loop ends when ReadElements stops at something that is not an element
					// (typically the end tag), when the reader hits EOF, or when an error has been
					// recorded in the result.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						// ReadElements returned while still on an element, so it did not recognize
						// that child. Report it and skip its whole subtree; otherwise the loop
						// would call ReadElements on the same node again without end.
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
						{
							global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				}
			}
			// Always runs, even after a failure, so the reader ends past this element's end tag
			// and the caller's loop resumes at the next sibling. Without it an empty or failed
			// element would be read again by the caller.
			global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}
		#endregion
	
		#region TryCreateInstance
		/// <summary>
		/// Try to create a ModelElement instance from the supplied xml XmlReader.
		/// </summary>
		/// <param name="serializationContext">The serialization context</param>
		/// <param name="reader">The input data to process.</param>
		/// <param name="partition">The target model partition.</param>
		/// <returns>The created ModelElement instance.</returns>
		public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
#line hidden
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			global::System.Diagnostics.Debug.Assert(reader != null);
			global::System.Diagnostics.Debug.Assert(partition != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			if (reader == null) throw new global::System.ArgumentNullException("reader");
			if (partition == null) throw new global::System.ArgumentNullException("partition");
			global::Microsoft.VisualStudio.Modeling.ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// An exact match creates the base shape here. Any other tag is looked up among the
				// tag names of the concrete descendants.
				if (string.Compare(localName, this.XmlTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built lazily, on the first tag that does not match this class.
					// It is then cached on this serializer instance for every later read.
					if (derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					global::System.Diagnostics.Debug.Assert(derivedClasses != null);
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClassInfo = null;
					// A tag that matches neither this class nor any descendant returns null. The
					// caller then decides how to handle the unknown element.
					if (derivedClasses.TryGetValue(localName, out domainClassInfo) && domainClassInfo != null)
					{
						global::Norderio.Sculpture.DataContractShapeSerializer derivedSerializer =
							serializationContext.Directory.GetSerializer(domainClassInfo.Id) as global::Norderio.Sculpture.DataContractShapeSerializer;
						global::System.Diagnostics.Debug.Assert(derivedSerializer != null, string.Concat("Cannot find serializer for ", domainClassInfo.Name, "!"));
						// The descendant's own serializer must create the instance so the element
						// gets the derived DataContractShape type. Its cast is checked only by the
						// Debug.Assert, so in a release build a serializer of another type would
						// fail here with a NullReferenceException.
						element = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}
		#endregion
	
		#region CreateInstance
		/// <summary>
		/// Create a ModelElement instance from supplied XmlReader using
		/// the ModelElement id supplied in the reader.
		/// </summary>
		/// <param name="serializationContext">The serialization context</param>
		/// <param name="reader">The input XmlReader with the element id to be used.</param>
		/// <param name="partition">The target model partition.</param>
		/// <returns>The deserialized ModelElement</returns>
		protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
#line hidden
			string attr = reader.GetAttribute("Id");
			global::System.Guid guid;
			try
			{
				// A missing or empty Id is not an error. A fresh Guid is generated and a MissingId
				// message reports it, so the shape still loads, but references to its old identity
				// cannot resolve.
				if (string.IsNullOrEmpty(attr))
				{
					guid = global::System.Guid.NewGuid();
					global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, guid);
				}
				else
				{
					// Guid parsing accepts the standard textual forms. A malformed value throws
					// FormatException or OverflowException, which are turned into an
					// InvalidPropertyValue message and a null result.
					guid = new global::System.Guid(attr);
				}
				return new global::Norderio.Sculpture.DataContractShape(partition, new global::Microsoft.VisualStudio.Modeling.PropertyAssignment(global::Microsoft.VisualStudio.Modeling.ElementFactory.IdPropertyAssignment, guid));
			}
			catch (global::System.ArgumentNullException)
			{
				global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(global::System.Guid), attr);
			}
			catch (global::System.FormatException)
			{
				global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(global::System.Guid), attr);
			}
			catch (global::System.OverflowException)
			{
				global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(global::System.Guid), attr);
			}
			// Reached only when the Id could not be parsed. Returning null means no element was
			// created for this XML node.
			return null;
		}
		#endregion
		#region ConstructDerivedClassesLookupTable
		/// <summary>
		/// Construct a lookup table for DataContractShape descendants 
		/// to allow simultaneous reads from serialized files.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="domainDataDirectory">Directory to lookup metamodel information</param>
		private void ConstructDerivedClassesLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			global::System.Diagnostics.Debug.Assert(derivedClasses == null);
			// The comparer is culture-sensitive so lookups agree with the CurrentCulture
			// comparison of XmlTagName in TryCreateInstance.
			derivedClasses = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass =
				domainDataDirectory.GetDomainClass(global::Norderio.Sculpture.DataContractShape.DomainClassId);
			global::System.Diagnostics.Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassInfos = domainClass.AllDescendants;
			if (derivedClassInfos != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo descendantClassInfo in derivedClassInfos)
				{
					global::System.Type implClass = descendantClassInfo.ImplementationClass;
					// Abstract descendants are left out because their elements can never be
					// created from a tag.
					if (!implClass.IsAbstract)
					{
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendantClassInfo.Id);
						if (serializer != null)
						{
							string xmlTagName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								// Each tag name must map to exactly one descendant. In a release
								// build a duplicate makes Dictionary.Add throw ArgumentException.
								global::System.Diagnostics.Debug.Assert(!derivedClasses.ContainsKey(xmlTagName));
								derivedClasses.Add(xmlTagName, descendantClassInfo);
							}
						}
					}
				}
			}
		}
		#endregion
		#region TryCreateMonikerInstance
		/// <summary>
		/// Try to create a Moniker instance from the supplied xml XmlReader.
		/// </summary>
		/// <param name="serializationContext">The serialization context</param>
		/// <param name="reader">The input data to process.</param>
		/// <param name="sourceRolePlayer">The source role player of the relationship.</param>
		/// <param name="relDomainClassId">The relationship domain class id.</param>
		/// <param name="partition">The target model partition.</param>
		/// <returns>The created Moniker instance.</returns>
		public override global::Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
#line hidden
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			global::System.Diagnostics.Debug.Assert(reader != null);
			global::System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			global::System.Diagnostics.Debug.Assert(partition != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			if (reader == null) throw new global::System.ArgumentNullException("reader");
			if (sourceRolePlayer == null) throw new global::System.ArgumentNullException("sourceRolePlayer");
			if (partition == null) throw new global::System.ArgumentNullException("partition");
			global::Microsoft.VisualStudio.Modeling.Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// This is the moniker counterpart of TryCreateInstance. It matches MonikerTagName
				// first, then falls back to the descendants' moniker tags.
				if (string.Compare(localName, this.MonikerTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					global::System.Diagnostics.Debug.Assert(derivedClassMonikers != null);
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClassInfo = null;
					if (derivedClassMonikers.TryGetValue(localName, out domainClassInfo) && domainClassInfo != null)
					{
						global::Norderio.Sculpture.DataContractShapeSerializer derivedSerializer =
							serializationContext.Directory.GetSerializer(domainClassInfo.Id) as global::Norderio.Sculpture.DataContractShapeSerializer;
						global::System.Diagnostics.Debug.Assert(derivedSerializer != null, string.Concat("Cannot find serializer for ", domainClassInfo.Name, "!"));
						moniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}
		#endregion
		#region CreateMonikerInstance
		/// <summary>
		/// Create a Moniker instance from supplied XmlReader using
		/// the Moniker id supplied in the reader.
		/// </summary>
		/// <param name="serializationContext">The serialization context</param>
		/// <param name="reader">The input XmlReader with the element id to be used.</param>
		/// <param name="sourceRolePlayer">The source role player of the relationship.</param>
		/// <param name="relDomainClassId">The relationship domain class id.</param>
		/// <param name="partition">The target model partition.</param>
		/// <returns>The created Moniker instance.</returns>
		protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
#line hidden
			// The moniker key is taken from the same "Id" attribute that Write emits, after
			// reversing any XML escaping.
			string monikerValue = global::Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			// A missing reference yields a MissingMoniker message and no moniker, so the
			// relationship is not restored.
			if (string.IsNullOrEmpty(monikerValue))
			{
				global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			else
			{
				try
				{
					global::System.Guid guid = new global::System.Guid(monikerValue);
					// Normalizing to the "D" form makes keys match however the Guid was written.
					// For example, "{0A1B...}" and "0a1b..." both become the same hyphenated,
					// braceless text that CalculateQualifiedName produces for the target.
					monikerValue = guid.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture);	// Normalize
					// The key combines the normalized Guid, the relationship class and the
					// DataContractShape class, so the same Guid used under another relationship or
					// class is a different key.
					global::Microsoft.VisualStudio.Modeling.Moniker moniker = new global::Microsoft.VisualStudio.Modeling.Moniker(new global::Microsoft.VisualStudio.Modeling.MonikerKey(monikerValue, relDomainClassId, global::Norderio.Sculpture.DataContractShape.DomainClassId, partition.Store), partition.Store);
					// The file location, line and column are recorded so that an unresolved
					// moniker can later be reported against its place in the file.
					moniker.Location = serializationContext.Location;
					global::System.Xml.IXmlLineInfo lineInfo = reader as global::System.Xml.IXmlLineInfo;
					if (lineInfo != null)
					{
						moniker.Line = lineInfo.LineNumber;
						moniker.Column = lineInfo.LinePosition;
					}
					return moniker;
				}
				catch (global::System.FormatException)
				{
					global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(global::System.Guid), monikerValue);
				}
				catch (global::System.OverflowException)
				{
					global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(global::System.Guid), monikerValue);
				}
			}
			return null;
		}
		#region ConstructDerivedClassMonikersLookupTable
		/// <summary>
		/// Construct a lookup table for Moniker descendants 
		/// to allow simultaneous reads from serialized files.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="domainDataDirectory">Directory to lookup metamodel information</param>
		private void ConstructDerivedClassMonikersLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			global::System.Diagnostics.Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass =
				domainDataDirectory.GetDomainClass(global::Norderio.Sculpture.DataContractShape.DomainClassId);
			global::System.Diagnostics.Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassInfos = domainClass.AllDescendants;
			if (derivedClassInfos != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo descendantClassInfo in derivedClassInfos)
				{
					// Unlike the element table, abstract descendants are not filtered here. Only a
					// serializer and a non-empty moniker tag are required.
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendantClassInfo.Id);
					if (serializer != null)
					{
						string monikerTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							global::System.Diagnostics.Debug.Assert(!derivedClassMonikers.ContainsKey(monikerTagName));
							derivedClassMonikers.Add(monikerTagName, descendantClassInfo);
						}
					}
				}
			}
		}
		#endregion
		#endregion
		#region WriteMoniker
		/// <summary>
		/// Write out the provided element as a Moniker to the supplied XmlWriter
		/// </summary>
		/// <param name="serializationContext">The serialization context</param>
		/// <param name="element">The element to write out.</param>
		/// <param name="writer">The output Xml writer to serialize into.</param>
		/// <param name="sourceRolePlayer">The relationship source role player.</param>
		/// <param name="relSerializer">The relationship serializer.</param>
		public override void WriteMoniker(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
#line hidden
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			global::System.Diagnostics.Debug.Assert(element != null);
			global::System.Diagnostics.Debug.Assert(writer != null);
			global::System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			global::System.Diagnostics.Debug.Assert(relSerializer != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			if (element == null) throw new global::System.ArgumentNullException("element");
			if (writer == null) throw new global::System.ArgumentNullException("writer");
			if (sourceRolePlayer == null) throw new global::System.ArgumentNullException("sourceRolePlayer");
			if (relSerializer == null) throw new global::System.ArgumentNullException("relSerializer");
			// The qualified name is the element's own Guid. Monikers therefore stay valid across
			// renames and depend only on the Id written by Write.
			string qname = CalculateQualifiedName(serializationContext.Directory, element);
			global::System.Diagnostics.Debug.Assert(!string.IsNullOrEmpty(qname));
			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(this.MonikerAttributeName, qname);
			writer.WriteEndElement();
		}
		#endregion
		#region Write
		/// <summary>
		/// Serializes a DataContractShape into a Xml element
		/// </summary>
		/// <param name="serializationContext">The serialization context</param>
		/// <param name="element">The source model element.</param>
		/// <param name="writer">The output Xml writer to serialize into.</param>
		/// <param name="rootElementSettings">Optional settings when serializing as root element.</param>
		public override void Write(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
#line hidden
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			global::System.Diagnostics.Debug.Assert(element != null);
			global::System.Diagnostics.Debug.Assert(writer != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			if (element == null) throw new global::System.ArgumentNullException("element");
			if (writer == null) throw new global::System.ArgumentNullException("writer");

			// A schema namespace is written only when the shape is the root element.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(this.XmlTagName);
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			// The Id is always written first in "D" form. That is the same text
			// CalculateQualifiedName produces, so monikers pointing at this shape resolve against
			// it.
			writer.WriteAttributeString("Id", element.Id.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture));		// Normalize while serializing
			WritePropertiesAsAttributes(serializationContext, element, writer);
			// Child elements are skipped if writing the attributes recorded a failure, but the end
			// tag is still written so the XML stays well formed.
			if (!serializationContext.Result.Failed) WriteElements(serializationContext, element, writer);
			writer.WriteEndElement();
		}
		#endregion
		#region CalculateQualifiedName/GetMonikerQualifier
		/// <summary>
		/// This method is used to calculate the name to be used when creating a
		/// moniker to a DataContractShape element.
		/// </summary>
		/// <param name="element">The element for which to create a moniker.</param>
		/// <param name="directory">The serialization directory</param>
		/// <returns>A string URI that uniquely identifies the model element.</returns>
		/// <remarks>If the customMonikerAttributeName is specified, the element must
		/// implement IHasCustomMoniker.</remarks>
		public override string CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
#line hidden
			global::System.Diagnostics.Debug.Assert(directory != null);
			global::System.Diagnostics.Debug.Assert(element != null);
			if (directory == null) throw new global::System.ArgumentNullException("directory");
			if (element == null) throw new global::System.ArgumentNullException("element");
			// A non-DataContractShape element passes the Debug.Assert only in debug builds. In a
			// release build it fails on the next line with a NullReferenceException.
			global::Norderio.Sculpture.DataContractShape modelElement = element as global::Norderio.Sculpture.DataContractShape;
			global::System.Diagnostics.Debug.Assert(modelElement != null, "Expecting an instance of DataContractShape!");
			return modelElement.Id.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture);
		}
		public override string GetMonikerQualifier(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
#line hidden
			global::System.Diagnostics.Debug.Assert(directory != null);
			global::System.Diagnostics.Debug.Assert(element != null);
			if (directory == null) throw new global::System.ArgumentNullException("directory");
			if (element == null) throw new global::System.ArgumentNullException("element");
			// Shape monikers carry no qualifier, because the Guid alone identifies the element.
			return global::System.String.Empty;
		}
		#endregion
		#endregion
		#region Custom properties
		#region MonikerTagName
		/// <summary>
		/// The tag name to use when writing out monikers
		/// of DataContractShape instances
		/// </summary>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return "dataContractShapeMoniker"; }
		}
		#endregion
		#region Custom Moniker members
		/// <summary>
		/// AttributeName for writing out Moniker information as an attribute
		/// </summary>
		public override string MonikerAttributeName
		{
			// Must stay the same as the attribute name Write uses for the Id, because moniker
			// resolution parses this attribute as a Guid.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return "Id"; }
		}
		#endregion

		/// <summary>
		/// Maps an XML tag name to a concrete descendant class. It is null until first needed, then
		/// built once and kept per serializer instance.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps a moniker tag name to a descendant class. It is filled lazily, in the same way as
		/// derivedClasses.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

		#endregion
	}
	#endregion
}
