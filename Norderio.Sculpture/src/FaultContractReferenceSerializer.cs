using System;
using System.Xml;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Collections.Generic;
using System.Globalization;

using Microsoft.VisualStudio.Modeling;


#pragma warning disable 1591

namespace Norderio.Sculpture
{
	public class FaultContractReferenceSerializer : CommentDisconnectableElementSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		/// <summary>
		/// Constructor.
		/// </summary>
		public FaultContractReferenceSerializer()
			: base()
		{
		}

		/// <summary>
		/// Tag name for XML serialization of an instance of FaultContractReference.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "faultContractReference"; }
		}

		/// <summary>
		/// The tag name used to serialize the associated moniker.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return "faultContractReferenceMoniker"; }
		}

		/// <summary>
		/// The name of the attribute to use when serializing the monikerized value of the element.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return "name"; }
		}


		/// <summary>
		/// Reads a serialized FaultContractReference from the reader.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">In-memory FaultContractReference instance that will get the deserialized data.</param>
		/// <param name="reader">XmlReader.</param>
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

			// Deserialize attributes
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Read child contents.
			if (!serializationContext.Result.Failed)
			{
				// An empty element such as <faultContractReference/> has no children, so only the
				// final Skip runs.
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);
					// The loop stops at the first failure, at end of input or at the closing tag,
					// and it also stops on whitespace or text nodes before an element.
					while (!serializationContext.Result.Failed &&
						!reader.EOF &&
						reader.NodeType == XmlNodeType.Element)
					 {
						// Read the next element, if possible
						base.ReadElements(serializationContext, element, reader);

						// Check for unexpected element.
						if (!serializationContext.Result.Failed &&
							!reader.EOF &&
							reader.NodeType == XmlNodeType.Element)
						 {

							// An element not consumed by ReadElements is reported and skipped, so
							// one unknown child does not stop the rest of the file from loading.
							SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);

							// Skip to next element and try again
							SerializationUtilities.Skip(reader);

						 }
					 }
				 }
			 }

			// Move beyond the closing element tag
			SerializationUtilities.Skip(reader);
		 }


		/// <summary>
		/// This method deserializes an instance of FaultContractReference.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader.</param>
		/// <param name="partition">Destination partition.</param>
		/// <returns>Instance of FaultContractReference.</returns>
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

			ModelElement element = null;
	    
			 // Create instance of FaultContractReference
			 if (!serializationContext.Result.Failed &&
				!reader.EOF &&
				reader.NodeType == XmlNodeType.Element)
			 {
				 string localName = reader.LocalName;
				 // Only an exact match on this serializer's own tag creates a plain
				 // FaultContractReference; any other tag is tried against derived classes and, if
				 // none matches, null is returned so the caller can treat the element as unknown.
				 if (string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				 {
					element = this.CreateInstance(serializationContext, reader, partition);
				 }
				 else
				 {
					// The tag lookup table is built lazily on first use and then cached for the
					// lifetime of this serializer instance, so descendants registered after that
					// first call are never seen.
					if (this.derivedClasses == null)
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(this.derivedClasses != null);

					DomainClassInfo derivedClass = null;
					// A tag that is not in the table, or maps to null, leaves element null instead
					// of throwing.
					if (this.derivedClasses.TryGetValue(localName, out derivedClass) && derivedClass != null) 
					{
						FaultContractReferenceSerializer derivedClassSerializer;
						derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as FaultContractReferenceSerializer;
						
						Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						
						// The derived serializer's CreateInstance is called directly, not
						// TryCreateInstance, which would repeat the tag dispatch.
						element = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}

		/// <summary>
		/// Creates a new instance of FaultContractReference.  
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="reader">XmlReader.</param>
		/// <param name="partition">Destination partition.</param>
		/// <returns>ModelElement instance</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// The element is created with no property assignments; its properties are filled in
			// later when Read processes the attributes and child elements.
			return new FaultContractReference(partition, new PropertyAssignment[0]);
		}

		#region DerivedClasses
		/// <summary>
		/// Maps each XML tag name to a concrete descendant domain class. Abstract classes are
		/// skipped because they cannot be instantiated, and classes without a serializer or with an
		/// empty tag name are left out.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClasses == null);
	        
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(FaultContractReference.DomainClassId);
			Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
				
			ReadOnlyCollection<DomainClassInfo> allDescendants = domainClassInfo.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo derivedDomainClassInfo in allDescendants)
				 {
					Type type = derivedDomainClassInfo.ImplementationClass;
					if (!type.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedDomainClassInfo.Id);
						if (serializer != null)
						{
							string tagName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(tagName))
							{
								// Two descendants sharing one tag name would make Add throw, so
								// tag names must be unique across the hierarchy.
								Debug.Assert(!this.derivedClasses.ContainsKey(tagName));
								this.derivedClasses.Add(tagName, derivedDomainClassInfo);
							}
						}
					}
				}
			}		
		}
		#endregion
		#region Monikers

		/// <summary>
		/// This method deserializes an instance of FaultContractReference referenced as an association target using the element's moniker name.
		/// If this method is called this instance of FaultContractReference is based on the original code-generated FaultContractReferenceSerializer
		/// instance rather than code-generated specializations, for example the SurrogateClassXmlSerializer. 
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Xml Reader.</param>
		/// <param name="sourceRolePlayer">The role-player of the relationship opposite this instance.  In other words, the parent element for which thie target class instance being created is a child.  This value cannot be null.</param>
		/// <param name="relDomainClassId">The Id of the relationship that must be created when the moniker is resolved and the target instance has been created.</param>
		/// <param name="partition">Destination partition.</param>
		/// <returns>Instance of a Moniker.</returns>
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

			Moniker moniker = null;
	    
			// Create instance of FaultContractReference
			if (!serializationContext.Result.Failed &&
				!reader.EOF &&
				reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				if (string.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					 // Built lazily and cached separately from the tag table, since element tags
					 // and moniker tags are different names.
					 if (this.derivedClassMonikers == null)
					 	 this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(this.derivedClassMonikers != null);

					DomainClassInfo derivedClass = null;
					if (this.derivedClassMonikers.TryGetValue(localName, out derivedClass) && derivedClass != null) 
					{
						FaultContractReferenceSerializer derivedClassSerializer;
						derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as FaultContractReferenceSerializer;

						Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");

						// Passes the same relationship id on so the derived moniker resolves to
						// the same relationship as a direct match would.
						moniker = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}				}
			}

			return moniker;
		}

		/// <summary>
		/// Creates a new instance of the FaultContractReferenceMoniker class.  This method uses the moniker value
		/// associated with the xml tag to resolve the moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="reader">XmlReader.</param>
		/// <param name="sourceRolePlayer">The role-player of the relationship opposite this instance.  In other words, the parent element for which thie target class instance being created is a child.  This value cannot be null.</param>
		/// <param name="relDomainClassId">The Id of the relationship that must be created when the moniker is resolved and the target instance has been created.</param>
		/// <param name="partition">Destination partition.</param>
		/// <returns>Moniker instance or null if one could not be created.</returns>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition) 
		{
			// We're moving over this xml element.
			string monikerString = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			// A missing or empty name attribute is reported and null is returned; callers must
			// handle a null moniker.
			if (string.IsNullOrEmpty(monikerString))
			{
				SculptureSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}

			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			Debug.Assert(relSerializer != null, "Cannot find serializer for DomainRelationship with Id " + relDomainClassId + "!");

			// The moniker is built from the relationship serializer so the name is interpreted in
			// the context of the source role player, which is why sourceRolePlayer must not be
			// null.
			Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, FaultContractReference.DomainClassId, monikerString, partition.Store);
			
			// Set line and column, if available
			moniker.Location = serializationContext.Location;
			// Line and column are set only when the reader tracks positions, so that resolution
			// errors can point into the file.
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			if (lineInfo != null)
			{
				moniker.Line = lineInfo.LineNumber;
				moniker.Column = lineInfo.LinePosition;
			}   
			return moniker;
		}

		/// <summary>
		/// Unlike the tag table, abstract descendants are kept here, because a reference by moniker
		/// names an existing element and does not create one.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClassMonikers == null);
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(FaultContractReference.DomainClassId);
			Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			ReadOnlyCollection<DomainClassInfo> allDescendants = domainClassInfo.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo derivedDomainClassInfo in allDescendants)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedDomainClassInfo.Id);
					if (serializer != null)
					{
						string monikerName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerName))
						{
							// Moniker tag names must be unique across descendants, otherwise Add
							// throws.
							Debug.Assert(!this.derivedClassMonikers.ContainsKey(monikerName));
							this.derivedClassMonikers.Add(monikerName, derivedDomainClassInfo);
						}
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Serialize an element that is a target in a parent/child relationship, using a moniker.  This method
		/// is called from the parent serializer.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ModelElement to be serialized.</param>
		/// <param name="writer">XmlWriter.</param>
		/// <param name="sourceRolePlayer">The source role player, which is the parent element.</param>
		/// <param name="relSerializer">The serializer that was used to create the moniker.</param>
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

			// The moniker string comes from the relationship serializer so that it matches what
			// MonikerizeReference expects when the file is read back.
			string monikerString = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			Debug.Assert(!string.IsNullOrEmpty(monikerString));

			// The moniker is written as an empty element carrying only the name attribute, the
			// same layout CreateMonikerInstance reads.
			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(this.MonikerAttributeName, monikerString);
			writer.WriteEndElement();
		 }
		 

		#region Write
		/// <summary>
		/// Write a serialized instance of FaultContractReference.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">Model element to be serialized.</param>
		/// <param name="writer">XmlWriter.</param>
		/// <param name="rootElementSettings">If non-null, the root element being written.</param>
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

			// Write the xml element tag
			if (rootElementSettings != null && !string.IsNullOrEmpty (rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(this.XmlTagName);	
	    
			// Write version number attribute
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

			// Write the attributes of this element, which are the serialized properties
			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			// Serialize child elements
			if (!serializationContext.Result.Failed)
			 {
				// Children are skipped if writing the attributes failed, but the end tag is still
				// written so the XML stays well formed.
				base.WriteElements(serializationContext, element, writer);
			 }

			// Close the tag
			writer.WriteEndElement();
		 }

		/// <summary>
		/// Constructs the qualified name for this element.
		/// </summary>
		/// <param name="directory">XmlSerializer directory.</param>
		/// <param name="element">Element for which the name is being computed.</param>
		/// <returns>The name of the element or null if one couldn't be calculated.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			FaultContractReference faultContractReference = element as FaultContractReference;
			Debug.Assert(faultContractReference != null, "Expecting an instance of FaultContractReference!");
			
			string name = faultContractReference.Name;
			
			string operationMoniker = null;
			ModelElement operation = faultContractReference.Operation;
			if (operation != null)
			{
				DomainClassXmlSerializer operationSerializer = directory.GetSerializer(operation.GetDomainClass().Id);
				Debug.Assert(operationSerializer != null, "Cannot find serializer for " + operation.GetDomainClass().Name + "!");
				operationMoniker = operationSerializer.CalculateQualifiedName(directory, operation);
			}

			// With no operation, or an operation that yields no name, the result is "/" plus this
			// element's name alone, e.g. "/F1". A null Name yields just "/".
			if (string.IsNullOrEmpty(operationMoniker))
				return string.Format(CultureInfo.CurrentCulture, "/{0}", name);
			// A fully qualified operation name already carries its own prefix, so only the
			// separator and this element's name are appended; adding another slash would produce a
			// name the resolver cannot match.
			if (SimpleMonikerResolver.IsFullyQualified(operationMoniker)) 
				return string.Format(CultureInfo.CurrentCulture, "{0}/{1}", operationMoniker, name);
			// The operation's name is not fully qualified here, so a leading slash is added; e.g.
			// operation "Ops/Get" and name "F1" give "/Ops/Get/F1".
			return string.Format(CultureInfo.CurrentCulture, "/{0}/{1}", operationMoniker, name);
		 }

		
		/// <summary>
		/// Get the domain qualifier for this serializer
		/// </summary>
		/// <param name="directory">XmlSerializer directory.</param>
		/// <param name="element">ModelElement that maps to this serializer.</param>
		/// <returns>The moniker qualifier to use for this element.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				 throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				 throw new ArgumentNullException("element");

			FaultContractReference faultContractReference = element as FaultContractReference;
			Debug.Assert(faultContractReference != null, "Expecting an instance of FaultContractReference!");

			// The qualifier is taken from the owning operation so a reference shares the qualifier
			// of the operation it belongs to; an element with no operation gets an empty
			// qualifier.
			ModelElement operation = faultContractReference.Operation;
			if (operation != null)
			{
				DomainClassXmlSerializer operationSerializer = directory.GetSerializer(operation.GetDomainClass().Id);
				Debug.Assert(operationSerializer != null, "Cannot find serializer for " + operation.GetDomainClass().Name + "!");
				return operationSerializer.GetMonikerQualifier(directory, operation);
			}
			else
			{
				return string.Empty;
			}
		 }
		#endregion
	}
}
