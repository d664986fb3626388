#pragma warning disable 1591

namespace Norderio.Sculpture
{
	/// <summary>
	/// Serializer class for ManagedEntityShape.
	/// </summary>
	public class ManagedEntityShapeSerializer : EntityShapeSerializer
	{		
		/// <summary>
		/// Caches the map of Xml tag name to DomainClassInfo.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		/// <summary>
		/// Caches the map of Moniker tag name to DomainClassInfo.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;
		
		/// <summary>
		/// Method to create a ManagedEntityShapeSerializer instance.
		/// </summary>
		public ManagedEntityShapeSerializer()
		{
		}

		#region XML tag name and reflection-related methods
		/// <summary>
		/// Name of ManagedEntityShape XML element that serializes an instance of this class.
		/// </summary>
		/// <value>Name of XML element that serializes ManagedEntityShape.</value>
		public override string XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return @"managedEntityShape"; }
		}
		
		/// <summary>
		/// Name of ManagedEntityShape moniker element that serializes 
		/// a moniker being an instance of this class.
		/// A model element can be referenced from any other element 
		/// using either a moniker (a name-based reference), or 
		/// a real object link (a reference to instantiated object).
		/// </summary>
		/// <value>Name of moniker element.</value>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return @"managedEntityShapeMoniker"; }
		}
		
		/// <summary>
		/// Name of ManagedEntityShape Id moniker attribute.
		/// </summary>
		/// <value>Name of moniker attribute.</value>
		public override string MonikerAttributeName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return @"Id"; }
		}
		
		#endregion

		#region Serialization infrastructure
		/// <summary>
		/// Deserializes data from Xml and writes the deserialized data into an object
		/// instantiated by CreateElementInternal or GetExistingElement method.
		/// </summary>
		/// <param name="serializationContext">Serialization context
		/// associated with loading or copy/persist the model.</param>
		/// <param name="element">Model element to populate with data.</param>
		/// <param name="reader">XML element to read data from.</param>
		public override void Read(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::Microsoft.VisualStudio.Modeling.ModelElement element,
			global::System.Xml.XmlReader reader)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new global::System.ArgumentNullException("reader");
			
			// Attributes are used for properties
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			
			// Ignore properties floating as element blocks
			
			if (!serializationContext.Result.Failed)
			{
				// A self-closing element has no children and no end tag. Calling SkipToFirstChild
				// on it would move the reader past the element and into the following content.
				if (!reader.IsEmptyElement)
				{
					// Move to the first XML child node
					global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
					
					// Ignore element blocks - just to make forward compatibility easier.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
					{
						// ReadElements returns with XmlReader
						// positioned on the last element it read.
						this.ReadElements(serializationContext, element, reader);
						
						// Skip non-children - just to make forward
						// compatibility easier, e.g. explicit declarations of elements for
						// properties that are implemented as attributes.
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
						{
							// An element that ReadElements did not take is reported and skipped,
							// not treated as a failure. The loop then goes on, so newer files with
							// extra blocks still load.
							SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				}
			}
			// This runs on every path, including failed reads and empty elements. It leaves the
			// reader past this element's end, so the caller's loop sees the next sibling and not a
			// child or this end tag.
			global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Creates an element from serialized data.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">A reader that is initialized to a position in the XML 
		/// that represents the element.</param>
		/// <param name="partition">Partition into which to put the element.</param>
		/// <returns>ModelElement instance created from serialized data.</returns>
		public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::System.Xml.XmlReader reader,
			global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new global::System.ArgumentNullException("reader");
			global::System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new global::System.ArgumentNullException("partition");
			
			global::Microsoft.VisualStudio.Modeling.ModelElement retVal = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				
				// If it is ManagedEntityShape use the default logic.
				if (0 == string.Compare(localName, this.XmlTagName, global::System.StringComparison.CurrentCulture))	// Using CurrentCulture to be consistent with Lookup method used in UnknownElement() method.
				{
					retVal = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Use the extended Xml tag name to quickly get the DomainClassInfo.
					if (derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					
					global::System.Diagnostics.Debug.Assert(derivedClasses != null);
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
					// An unknown tag that maps to no derived class gives null. The caller then
					// decides how to handle the element, and no error is reported here.
					if (derivedClasses.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						// The derived class's own serializer creates the instance, so the created
						// element has the derived type and not ManagedEntityShape.
						ManagedEntityShapeSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ManagedEntityShapeSerializer;
						global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						retVal = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return retVal;
		}
		
		/// <summary>
		/// Registers an instance of the domain model element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">A reader that is initialized to a position in the XML
		/// that represents the element.</param>
		/// <param name="partition">Partition into which to put the element.</param>
		/// <returns>ModelElement instance.</returns>
		protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::System.Xml.XmlReader reader,
			global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			string id = reader.GetAttribute("Id");
			
			global::Microsoft.VisualStudio.Modeling.ModelElement retVal;
			try
			{
				global::System.Guid guid;
				// A missing Id is not fatal. A fresh Guid is made and a message is logged, so the
				// shape loads but gets a new identity. Any monikers in the file that pointed to
				// the old id will then not resolve to it.
				if (id == null)
				{
					guid = global::System.Guid.NewGuid();
					SculptureSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, guid);
				}
				else
				{
					// The Guid constructor throws FormatException on malformed text and
					// OverflowException on out-of-range parts. Both are turned into an
					// InvalidPropertyValue message and a null result below.
					guid = new global::System.Guid(id);
				}
				retVal = new ManagedEntityShape(partition, new global::Microsoft.VisualStudio.Modeling.PropertyAssignment(global::Microsoft.VisualStudio.Modeling.ElementFactory.IdPropertyAssignment, guid));
			}
			catch (global::System.ArgumentNullException)
			{
				SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(global::System.Guid), id);
				retVal = null;
			}
			catch (global::System.FormatException)
			{
				SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(global::System.Guid), id);
				retVal = null;
			}
			catch (global::System.OverflowException)
			{
				SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(global::System.Guid), id);
				retVal = null;
			}
			// Null means the element was not created. The reason has already been recorded in
			// serializationContext.
			return retVal;
		}
		
		/// <summary>
		/// Construct a quick lookup table of DomainClasses that inherits
		/// from ManagedEntityShape.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain data directory.</param>
		private void ConstructDerivedClassesLookupTable(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			global::System.Diagnostics.Debug.Assert(derivedClasses == null);
			// The keys are XML tag names and are compared with CurrentCulture, to match the
			// comparison in TryCreateInstance.
			derivedClasses = new System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo managedEntityShapeDomainClass = domainDataDirectory.GetDomainClass(ManagedEntityShape.DomainClassId);
			global::System.Diagnostics.Debug.Assert(managedEntityShapeDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			
			// Construct the map of derived class Xml tag name to DomainClassInfo objects.
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> allDescendants = managedEntityShapeDomainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in allDescendants)
				{
					// Exclude classes (including subclasses) that are marked abstract.
					global::System.Type type = derivedClass.ImplementationClass;
					// Abstract classes are left out because an element can never be created from
					// their tag.
					if (type.IsAbstract) continue;
					
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (serializer != null)
					{
						string derivedClassXmlTagName = serializer.XmlTagName;
						// Serializers with no tag name are skipped, so the table never holds a
						// null or empty key.
						if (!string.IsNullOrEmpty(derivedClassXmlTagName))
						{
							// Two derived classes with the same tag name would make Add throw in
							// release builds. The assert only catches this early in debug builds.
							global::System.Diagnostics.Debug.Assert(!derivedClasses.ContainsKey(derivedClassXmlTagName));
							derivedClasses.Add(derivedClassXmlTagName, derivedClass);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Creates a Moniker instance from serialized data.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">A reader that is initialized to a position in the XML
		/// that represents the Moniker.</param>
		/// <param name="sourceRolePlayer">The ModelElement that plays the source role in the relationship.</param>
		/// <param name="relDomainClassId">The relationship that the Moniker participates in.</param>
		/// <param name="partition">Not used.</param>
		/// <returns>Moniker instance.</returns>
		public override global::Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::System.Xml.XmlReader reader,
			global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer,
			global::System.Guid relDomainClassId,
			global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new global::System.ArgumentNullException("reader");
			global::System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new global::System.ArgumentNullException("sourceRolePlayer");
			global::System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new global::System.ArgumentNullException("partition");
			
			global::Microsoft.VisualStudio.Modeling.Moniker retVal = null;
			
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				
				// If it is ManagedEntityShape use the default logic.
				if (0 == string.Compare(localName, this.MonikerTagName, global::System.StringComparison.CurrentCulture))	// Using CurrentCulture to be consistent with Lookup method used in UnknownElement() method.
				{
					retVal = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Use the extended Xml tag name to quickly get the DomainClassInfo.
					if (derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					
					global::System.Diagnostics.Debug.Assert(derivedClassMonikers != null);
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
					if (derivedClassMonikers.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						// The derived serializer is chosen by tag, but the moniker key it builds
						// still uses ManagedEntityShape's class id; see CreateMonikerInstance.
						ManagedEntityShapeSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ManagedEntityShapeSerializer;
						global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						retVal = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			// Null means either that the tag is not a moniker of this hierarchy or that it could
			// not be parsed. The parse case has already been reported.
			return retVal;
		}
		
		/// <summary>
		/// Registers an instance of the domain model element Moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">A reader that is initialized to a position in the XML
		/// that represents the Moniker.</param>
		/// <param name="sourceRolePlayer">The ModelElement that plays the source role in the relationship.</param>
		/// <param name="relDomainClassId">The relationship that the Moniker participates in.</param>
		/// <param name="partition">Not used.</param>
		/// <returns>Moniker instance.</returns>
		protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::System.Xml.XmlReader reader,
			global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer,
			global::System.Guid relDomainClassId,
			global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// The attribute value is unescaped before it is parsed. A missing attribute gives null
			// and is handled next.
			string idMoniker = global::Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			if (idMoniker == null)
			{
				SculptureSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				// Without the Id attribute no key can be formed, so the reference is dropped after
				// it is reported.
				return null;
			}
			
			try
			{
				global::System.Guid id = new global::System.Guid(idMoniker);
				// The id is rewritten in the "D" form, which is the same form
				// CalculateQualifiedName writes. This lets a moniker read from any accepted Guid
				// spelling match the key of the element it points to. For example, "{0A1B...}" and
				// "0a1b..." both become the hyphenated form with no braces.
				idMoniker = id.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture);
				
				// The key uses ManagedEntityShape.DomainClassId even when a derived serializer
				// builds it, so every shape in this hierarchy resolves under the same class id.
				// The relationship id keeps references from different relationships apart.
				global::Microsoft.VisualStudio.Modeling.Moniker moniker = new global::Microsoft.VisualStudio.Modeling.Moniker(new global::Microsoft.VisualStudio.Modeling.MonikerKey(idMoniker, relDomainClassId, ManagedEntityShape.DomainClassId, partition.Store), partition.Store);
				moniker.Location = serializationContext.Location;
				// Line and column are recorded only when the reader can supply them. They help
				// place an unresolved moniker in later messages.
				global::System.Xml.IXmlLineInfo xmlLineInfo = reader as System.Xml.IXmlLineInfo;
				if (xmlLineInfo != null)
				{
					moniker.Line = xmlLineInfo.LineNumber;
					moniker.Column = xmlLineInfo.LinePosition;
				}
				
				return moniker;
			}
			catch (global::System.FormatException)
			{
				// Here idMoniker still holds the original text, because it is only reassigned
				// after a successful parse.
				SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(global::System.Guid), idMoniker);
				return null;
			}
			catch (global::System.OverflowException)
			{
				SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(global::System.Guid), idMoniker);
				return null;
			}
		}
		
		/// <summary>
		/// Construct a quick lookup table of DomainClasses that inherits
		/// from ManagedEntityShape.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain data directory.</param>
		private void ConstructDerivedClassMonikersLookupTable(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			global::System.Diagnostics.Debug.Assert(derivedClassMonikers == null);
			// The keys are moniker tag names and use the same CurrentCulture comparison as
			// TryCreateMonikerInstance.
			derivedClassMonikers = new System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo managedEntityShapeDomainClass = domainDataDirectory.GetDomainClass(ManagedEntityShape.DomainClassId);
			global::System.Diagnostics.Debug.Assert(managedEntityShapeDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			
			// Construct the map of derived class Moniker tag name to DomainClassInfo objects.
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> allDescendants = managedEntityShapeDomainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in allDescendants)
				{
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (serializer != null)
					{
						string derivedClassMonikerTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(derivedClassMonikerTagName))
						{
							global::System.Diagnostics.Debug.Assert(!derivedClassMonikers.ContainsKey(derivedClassMonikerTagName));
							derivedClassMonikers.Add(derivedClassMonikerTagName, derivedClass);
						}
					}
				}
			}
		}
		#endregion

		#region Methods for serializing a moniker

		/// <summary>
		/// Serializes a DomainModelMoniker subclass instance to XML.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">The element to save</param>
		/// <param name="writer">An XmlWriter positioned ready to write an element</param>
		/// <param name="sourceRolePlayer">The source role player of the embedding link</param>
		/// <param name="relSerializer">The serializer to handle the relationship type</param>
		public override void WriteMoniker(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::Microsoft.VisualStudio.Modeling.ModelElement element,
			global::System.Xml.XmlWriter writer,
			global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer,
			global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");
			global::System.Diagnostics.Debug.Assert(writer != null);
			if (writer == null) throw new global::System.ArgumentNullException("writer");
			global::System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new global::System.ArgumentNullException("sourceRolePlayer");
			global::System.Diagnostics.Debug.Assert(relSerializer != null);
			if (relSerializer == null) throw new global::System.ArgumentNullException("relSerializer");
			
			// The moniker is the element's Guid in "D" form. CreateMonikerInstance normalizes what
			// it reads to that same form, so the two keys agree.
			string idMoniker = this.CalculateQualifiedName(serializationContext.Directory, element);
			global::System.Diagnostics.Debug.Assert(!string.IsNullOrEmpty(idMoniker));
			
			// Start of element indicating the moniker tag name.
			writer.WriteStartElement(this.MonikerTagName);
			
			// The attribute name must equal the one CreateMonikerInstance reads; both come from
			// MonikerAttributeName.
			writer.WriteAttributeString(this.MonikerAttributeName, idMoniker);
			
			// End of element indicating the moniker tag name.
			writer.WriteEndElement();
		}
		
		#endregion
		
		#region Root element read/write
		/// <summary>
		/// Serializes the element to XML.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element being serialized.</param>
		/// <param name="writer">An XmlWriter positioned ready to write an element.</param>
		/// <param name="rootElementSettings">Schema root element settings - namespace and version.</param>
		public override void Write(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::Microsoft.VisualStudio.Modeling.ModelElement element,
			global::System.Xml.XmlWriter writer,
			global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");
			global::System.Diagnostics.Debug.Assert(writer != null);
			if (writer == null) throw new global::System.ArgumentNullException("writer");
			// The namespace is written only when settings give a non-empty one. Nested elements
			// take the namespace of their parent.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(this.XmlTagName);
			
			// Only root elements carry settings with a version, so nested shapes get no dslVersion
			// attribute.
			if (rootElementSettings != null && rootElementSettings.Version != null)
				// It is a root element, so write the version attribute.
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			
			// The Id must be written before the other properties and uses the "D" form, which
			// CreateInstance parses back into the same Guid.
			writer.WriteAttributeString("Id", element.Id.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture));
			
			// Properties are written in the XML as attributes
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			
			// Ignore properties floating as element blocks
			
			if (!serializationContext.Result.Failed)
			{
				// Child elements are skipped once an earlier step has failed, but the end tag
				// below is still written so the XML stays well formed.
				this.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}
		#endregion
		
		#region Identity methods
		
		/// <summary>
		/// Returns Id of the element.
		/// </summary>
		/// <param name="directory">Not used.</param>
		/// <param name="element">ModelElement for which to retrieve moniker qualifier.</param>
		/// <returns>Qualified name of the element.</returns>
		public override string CalculateQualifiedName(
			global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory,
			global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			global::System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new global::System.ArgumentNullException("directory");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");
			// This method is used for derived shapes as well, since they are also
			// ManagedEntityShape instances.
			ManagedEntityShape entityShape = element as ManagedEntityShape;
			global::System.Diagnostics.Debug.Assert(entityShape != null, "Expecting an instance of ManagedEntityShape!");
			
			// The "D" form gives 32 hex digits in groups of 8-4-4-4-12, with hyphens and no
			// braces.
			return entityShape.Id.ToString("D", global::System.Globalization.CultureInfo.CurrentCulture);
		}
		
		/// <summary>
		/// Gets the context id to use for the element.
		/// </summary>
		/// <param name="directory">Not used.</param>
		/// <param name="element">Not used.</param>
		/// <returns>Empty string.</returns>
		public override string GetMonikerQualifier(
			global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory,
			global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			global::System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new global::System.ArgumentNullException("directory");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");
			
			// Represented as a XmlAttribute.
			return string.Empty;
		}
		#endregion
	}
}
