#pragma warning disable 1591

namespace Norderio.Sculpture
{
	// Shortcuts
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Diagnostics;
	using System.Globalization;
	using System.IO;
	using System.Resources;
	using System.Windows.Forms;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	
	/// <summary>
	/// Serializer EnumNamedValueSerializer for DomainClass EnumNamedValue.
	/// </summary>
	public class EnumNamedValueSerializer : CommentDisconnectableElementSerializer
	{ 
		/// <summary>
		/// This maps element tag names to instantiable derived classes. It is built lazily on the
		/// first unmatched tag and then reused for the life of this serializer instance.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// This maps moniker tag names to derived classes, including abstract ones. Like the
		/// element table, it is built lazily once and then reused.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
	
		#region Constructor

		/// <summary>
		/// EnumNamedValueSerializer Constructor.
		/// </summary>
		public EnumNamedValueSerializer()
		{
		}
		#endregion
		#region Overriden methods

		/// <summary>
		/// Gets the XML tag name of this class instances.
		/// </summary>
		public override string XmlTagName { [DebuggerStepThrough] get{ return "enumNamedValue";}  } 
		/// <summary>
		/// Gets the XML moniker tag name of this class instances.
		/// </summary>
		public override string MonikerTagName { [DebuggerStepThrough] get{ return "enumNamedValueMoniker";}  } 
		/// <summary>
		/// Gets the XML moniker attribute name of this class instances.
		/// </summary>
		public override string MonikerAttributeName { [DebuggerStepThrough] get{ return "name";}  } 
		/// <summary>
		/// Reads the XML data from the stream and sets the element state.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">An instance of the class being serialized.
		///<para>May be set to null if the element failed to create.</para></param> 
		/// <param name="reader">Input XmlReader. <p>Pre-condition: Reader points to a start element.</p> <p>Post-condition: reader points to the end of the input element.</p> </param>
		public override void Read(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext , Microsoft.VisualStudio.Modeling.ModelElement element ,System.Xml.XmlReader reader)
		{
			// Each argument is checked with a debug assert and also with an exception, so release
			// builds still reject null.
			Debug.Assert(serializationContext != null);
			if(serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if(element == null)
				throw new System.ArgumentNullException("element");
			Debug.Assert(reader != null);
			if(reader == null)
				throw new System.ArgumentNullException("reader");
			// Reading element and its properties from attributes.
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// Error handling
			if (!serializationContext.Result.Failed)

			{
				// Reading nested elements
				if (!reader.IsEmptyElement)
				{
					// The reader is moved onto the first child so that the loop below sees element
					// nodes, not the parent's start tag.
					SerializationUtilities.SkipToFirstChild(reader);
					// Iterating over nested elements
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)

					{
						// The failure state is checked again after each call, so the first error
						// ends child reading. The Skip at the end still runs.
						this.ReadElements(serializationContext, element, reader);
						// Case of missing or unexpected content in XML.
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							// ReadElements consumes only the child tags it recognises. Any element
							// still under the reader is reported and skipped here; without the
							// skip the loop would stop on the same node and read nothing after it.
							SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}

			}
			// This runs whether or not reading failed, so the reader always ends past this
			// element's end tag and the caller's loop can move on to the next sibling.
			SerializationUtilities.Skip(reader);
		}
		/// <summary>
		/// Try to create an instance from the reader, if possible.
		/// If second level instantiation is not possible, then we can use ModelElement instance
		/// <paramref name="serializationContext"/>Used to track failures.</param>
		/// <paramref name="reader"/>Xml reader.</param>
		/// <paramref name="partition"/>Partition where this element should be created.</param>
		public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if(serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if(reader == null)
				throw new System.ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if(partition == null)
				throw new System.ArgumentNullException("partition");

			ModelElement element = null;

			// Error handling
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)

			{
				// Determining if the tag is of an element or of a derived element.
				string xmlTagName = reader.LocalName;
				// An exact, culture-sensitive match on "enumNamedValue" creates this class itself.
				// Any other tag is treated as a possible derived class.
				if (string.Compare(xmlTagName, XmlTagName, StringComparison.CurrentCulture) == 0)

				{
					// The element either has the tag name, or the serializer doesn't believe in polymorphic serialization.
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Determining which serializer to use
					if (derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClasses != null);
					DomainClassInfo domainClassInfo = null;
					// Attempting to locate serializer
					if (derivedClasses.TryGetValue (xmlTagName, out domainClassInfo) && domainClassInfo != null)

					{
						// A derived tag is accepted only if its serializer is an
						// EnumNamedValueSerializer. Otherwise the cast gives null, the assert
						// fires in debug builds, and the next line throws a
						// NullReferenceException.
						EnumNamedValueSerializer serializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as EnumNamedValueSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + domainClassInfo.Name + "!");
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}

				}
			}
			// This is null when the context has already failed, when the reader is not on an
			// element, or when the tag matches neither this class nor a registered derived class.
			// Callers must handle null.
			return element;
		}
		/// <summary>
		/// Try to create any subclasses with serializer's tag name in the reader.
		/// If second level instantiation is not possible, then this function does nothing. 
		/// <paramref name="serializationContext"/>Serialization context.</param>
		/// <paramref name="reader"/>The xml reader.</param>
		/// <paramref name="partition"/>Partition where this element should be created.</param>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			// This always creates the base class. Derived kinds are created through their own
			// serializers, which TryCreateInstance finds.
			return new EnumNamedValue(partition);
		}
		/// <summary>
		/// Constructing a lookup table of DomainClassInfo keyed by serializer moniker, for all derived classes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Directory that contains meta-information about all domain classes in this DomainModel.</param>
		private void ConstructDerivedClassesLookupTable (SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);
			derivedClasses = new Dictionary<string,DomainClassInfo>(StringComparer.CurrentCulture);
			// Locating the DomainClassInfo describing all instances of EnumNamedValue.
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(EnumNamedValue.DomainClassId);
			Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			// Checking which derived classes are instantiable.
			ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;
			// If AllDescendants is null, the table stays empty, and every tag other than this
			// class's tag yields null.
			if (allDescendants != null)
			{
				foreach (DomainClassInfo descendant in allDescendants)
				{
					Type candidate = descendant.ImplementationClass;
					// Abstract descendants are left out because no element of them can be created.
					// The moniker table below keeps them, since a reference may still name such a
					// class.
					if (!candidate.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);
						if (serializer != null)
						{
							string xmlTagName = serializer.XmlTagName;
							// A descendant whose serializer has no tag name is left out of the
							// table, so it cannot be selected from XML.
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								// Two descendants with the same tag trip this assert in debug
								// builds. In release builds, Add throws ArgumentException.
								Debug.Assert(!derivedClasses.ContainsKey(xmlTagName));
								derivedClasses.Add(xmlTagName, descendant);
							}
						}
					}
				}
			}
		}
		/// <inheritdoc/>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if(serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if(reader == null)
				throw new System.ArgumentNullException("reader");
			Debug.Assert(sourceRolePlayer != null);
			if(sourceRolePlayer == null)
				throw new System.ArgumentNullException("sourceRolePlayer");
			Debug.Assert(partition != null);
			if(partition == null)
				throw new System.ArgumentNullException("partition");

			Moniker moniker = null;

			// Error handling
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Determining if the tag is of an element or of a derived element.
				string xmlTagName = reader.LocalName;
				// An exact match on "enumNamedValueMoniker" creates the moniker here. Other tags
				// are looked up among derived classes, and an unknown tag yields null.
				if (string.Compare(xmlTagName, MonikerTagName, StringComparison.CurrentCulture) == 0)

				{
					// The moniker either has the tag name for element's moniker, or the serializer doesn't believe in polymorphic serialization.
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Determining which serializer to use
					if (derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);
					DomainClassInfo domainClassInfo = null;
					// Attempting to locate serializer
					if (derivedClassMonikers.TryGetValue (xmlTagName, out domainClassInfo) && domainClassInfo != null)
					{
						// As with elements, a derived moniker tag must map to an
						// EnumNamedValueSerializer, or the next call throws a
						// NullReferenceException.
						EnumNamedValueSerializer serializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as EnumNamedValueSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + domainClassInfo.Name + "!");
						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}
		/// <summary>
		/// Reads the XML moniker data from the stream and creates its moniker.
		/// Try to create monikers for any subclasses with serializer's tag name in the reader.
		/// If second level instantiation is not possible, then this function does nothing.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Input XmlReader. <p>Pre-condition: Reader points to a start element.</p> <p>Post-condition: reader points to the end of the input element.</p> </param>
		/// <param name="sourceRolePlayer">Source role player for the relationship that owns this moniker.</param>
		/// <param name="relDomainClassId">DomainClass ID for the relationship that owns this moniker.</param>
		/// <param name="partition">An instance of the class being serialized.
		///<para>May be set to null if the element failed to instantiate.</para></param> 
		protected  override Moniker CreateMonikerInstance(SerializationContext serializationContext , XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// The reference name is read from the "name" attribute and unescaped before use.
			string monikerName = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
	    	if(string.IsNullOrEmpty(monikerName))
	    	{
				// A missing or empty name is reported to the context, and null is returned instead
				// of a moniker.
				SculptureSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			Debug.Assert(relSerializer != null, "Cannot find serializer for DomainRelationship with Id " + relDomainClassId + "!");
			// The relationship's serializer turns the name into a moniker. If no
			// DomainRelationshipXmlSerializer is registered for relDomainClassId, this line throws
			// NullReferenceException.
			Moniker monikerInstance = relSerializer.MonikerizeReference (serializationContext, sourceRolePlayer, EnumNamedValue.DomainClassId, monikerName, partition.Store);
			// The file location, line and column are stored so that an unresolved reference can be
			// reported at its place in the XML.
			monikerInstance.Location = serializationContext.Location;
			// Setting up source locations in VisualStudio integration scenario.
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			// Line and column are set only when the reader tracks line information.
			if (lineInfo != null)

			{
				monikerInstance.Line  = lineInfo.LineNumber;
				monikerInstance.Column = lineInfo.LinePosition;
			}
			return monikerInstance;
		}
		/// <summary>
		/// Constructing a lookup table of DomainClassInfo keyed by moniker name serializer, for all derived classes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Directory that contains meta-information about all domain classes in this DomainModel.</param>
		private void ConstructDerivedClassMonikersLookupTable (SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string,DomainClassInfo>(StringComparer.CurrentCulture);
			// Locating the DomainClass describing all instances of EnumNamedValue.
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(EnumNamedValue.DomainClassId);
			Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			// Constructing a lookup table of moniker serializers.
			ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;
			// The moniker table is handled the same way: with no descendants, only this class's
			// own moniker tag is recognised.
			if (allDescendants != null)
			{
				foreach (DomainClassInfo descendant in allDescendants)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);
					if (serializer != null)
					{
						string monikerTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty (monikerTagName))
						{
							// Duplicate moniker tags among descendants trip this assert in debug
							// builds and make Add throw in release builds.
							Debug.Assert(!derivedClassMonikers.ContainsKey(monikerTagName));
							derivedClassMonikers.Add (monikerTagName, descendant);
						}
					}
				}
			}
		}
		/// <inheritdoc/>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			Debug.Assert(serializationContext != null);
			if(serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if(element == null)
				throw new System.ArgumentNullException("element");
			Debug.Assert(writer != null);
			if(writer == null)
				throw new System.ArgumentNullException("writer");
			Debug.Assert(sourceRolePlayer != null);
			if(sourceRolePlayer == null)
				throw new System.ArgumentNullException("sourceRolePlayer");
			Debug.Assert(relSerializer != null);
			if(relSerializer == null)
				throw new System.ArgumentNullException("relSerializer");

			// The relationship serializer decides the text of the reference, for example a
			// qualified name built by CalculateQualifiedName. The assert only checks in debug
			// builds that the text is not empty.
			string monikerName = relSerializer.SerializeReference (serializationContext, sourceRolePlayer, element);
			Debug.Assert(!string.IsNullOrEmpty(monikerName));
			writer.WriteStartElement(MonikerTagName);
			writer.WriteAttributeString(MonikerAttributeName, monikerName); 
			writer.WriteEndElement();
		}
		/// <summary>
		/// Write the XML for this instance, including its properties and nested elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element to serialize.</param>
		/// <param name="writer">The XmlWriter to write to.</param>
		/// <param name="rootElementSettings">Root XML element description.</param> 
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			Debug.Assert(serializationContext != null);
			if(serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if(element == null)
				throw new System.ArgumentNullException("element");
			Debug.Assert(writer != null);
			if(writer == null)
				throw new System.ArgumentNullException("writer");
			// Writing out properties, including base classes.
			if (rootElementSettings != null && !string.IsNullOrEmpty (rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(XmlTagName);
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Error handling
			if (!serializationContext.Result.Failed)

			{	// Writing out nested elements

				// Nested elements are written only if writing the attributes did not fail. The end
				// tag below is still written, so the XML stays balanced.
				this.WriteElements(serializationContext, element, writer);

			}
			writer.WriteEndElement();
		}
		
		/// <summary>
		/// Constructs a qualified name for an element. 
		/// </summary>
		/// <param name="directory">Directory that should be used for serializer lookup.</param>
		/// <param name="element">Element to get the name for.</param>
		/// <returns>string</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if(directory == null)
				throw new System.ArgumentNullException("directory");
			Debug.Assert(element != null);
			if(element == null)
				throw new System.ArgumentNullException("element");

			EnumNamedValue instance = element as EnumNamedValue;
			Debug.Assert(instance != null, "Expecting an instance of EnumNamedValue!");
			string name = instance.Name;
			string containerQualifier = null;
			// A value not placed in an enumeration has no container qualifier and falls to the
			// rooted "/name" form.
			ModelElement container = instance.DataContractEnum;
			if (container != null)
			{
				// The containing enumeration's own serializer produces its qualified name, so the
				// result nests one level per container.
				DomainClassXmlSerializer containerSerializer = directory.GetSerializer(container.GetDomainClass().Id);
				Debug.Assert(containerSerializer != null, "Cannot find serializer for " + container.GetDomainClass().Name + "!");
				containerQualifier = containerSerializer.CalculateQualifiedName (directory, container);
			}
			// With no container qualifier, the name is rooted directly: a value "Red" gives
			// "/Red".
			if (string.IsNullOrEmpty(containerQualifier))
				return string.Format (CultureInfo.CurrentCulture, @"/{0}", name);
			else if (SimpleMonikerResolver.IsFullyQualified (containerQualifier))
				return string.Format (CultureInfo.CurrentCulture, @"{0}/{1}", containerQualifier, name);
			else
				return string.Format (CultureInfo.CurrentCulture, @"/{0}/{1}", containerQualifier, name);
		}
		/// <summary>
		/// Gets the container-relative moniker for this element.
		/// This could be used by other serializers to construct qualified names.
		/// </summary>
		/// <param name="directory">Directory that should be used for serializer lookup.</param>
		/// <param name="element">Element to get the name for.</param>
		/// <returns>string</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if(directory == null)
				throw new System.ArgumentNullException("directory");
			Debug.Assert(element != null);
			if(element == null)
				throw new System.ArgumentNullException("element");

			EnumNamedValue instance = element as EnumNamedValue;
			Debug.Assert(instance != null, "Expecting an instance of EnumNamedValue!");
			ModelElement container = instance.DataContractEnum;
			if (container != null)
			{
				DomainClassXmlSerializer containerSerializer = directory.GetSerializer(container.GetDomainClass().Id);
				Debug.Assert(containerSerializer != null, "Cannot find serializer for " + container.GetDomainClass().Name + "!");
				// The qualifier comes entirely from the container; this element adds nothing of
				// its own.
				return containerSerializer.GetMonikerQualifier (directory, container);
			}
			// With no container there is no qualifier, and an empty string is returned, not null.
			return string.Empty;
		}
	

	#endregion

	}

}
#pragma warning restore 1591
