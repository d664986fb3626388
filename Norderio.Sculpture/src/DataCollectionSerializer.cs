#pragma warning disable 1591

namespace Norderio.Sculpture
{
	#region DataCollectionSerializer class
	/// <summary>
	/// Serializer DataCollectionSerializer for DomainClass DataCollection.
	/// </summary>
	public class DataCollectionSerializer : global::Norderio.Sculpture.CommentConnectableElementSerializer
	{
		#region Constructor
		/// <summary>
		/// DataCollectionSerializer Constructor
		/// </summary>
		public DataCollectionSerializer()
			: base()
		{
		}
		#endregion
		
		#region Properties
		/// <summary>
		/// Gets the XML tag name of an DataCollection element.
		/// </summary>
		public override string XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{return "dataCollection";}
		}
		/// <summary>
		/// Gets the XML tag name of an DataCollectionMoniker element.
		/// </summary>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{return "dataCollectionMoniker";}
		}
		/// <summary>
		/// Gets the name of the XML attribute that keeps the unique identifier of an DataCollection element.
		/// </summary>
		public override string MonikerAttributeName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{return "name";}
		}

		/// <summary>
		/// Dictionary of derived DomainClasses, indexed by their XmlTagName
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses = null;

		/// <summary>
		/// Dictionary of derived DomainClasses, indexed by their MonikerTagName
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers = null;
		#endregion

		#region Reading Methods
		/// <summary>Deserializes element attributes and children.</summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to deserialize. It is the uninitialized instance created by <see cref="M:Microsoft.VisualStudio.Modeling.DomainXmlSerializer.TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext,System.Xml.XmlReader,Microsoft.VisualStudio.Modeling.Partition)">TryCreateInstance</see> method.</param>
		/// <param name="reader">XmlReader that points to XML element corresponding to the element instance.</param>
		/// <remarks>The default implementation is sufficient except for embedded elements</remarks>
		public override void Read(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if(serializationContext == null)
				throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(element != null);
			if(element == null)
				throw new global::System.ArgumentNullException("element");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if(reader == null)
				throw new global::System.ArgumentNullException("reader");
			
			// Attributes must be read while the reader is still on the start tag; after
			// SkipToFirstChild they are no longer reachable.
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				// An empty element such as <dataCollection/> has no children, and moving to a
				// first child would step past the element's end.
				if (!reader.IsEmptyElement) 
				{
					global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
					// Each ReadElements call consumes the children it recognizes; the loop ends at
					// the closing tag, at the end of input, or after a failure.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
					{
						this.ReadElements(serializationContext, element, reader);
						// If the reader still sits on an element after ReadElements, that child
						// was not recognized; it is reported and skipped so the loop does not spin
						// on it.
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
						{
							global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				}
			}
			// This final skip moves the reader past the whole element, including its end tag, so
			// the caller continues at the next sibling whether or not reading failed.
			global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Attempts to create an instance of the element with the given
		/// partition and class id based on the input XML tag. When this method succeeds,
		/// the element is not created in the store. Serialization and deserialization were
		/// separated into two phases because in the Dsl Domain you the references are
		/// always plain identifier arrays. Property values are deserialized and applied.
		/// Relationships are deserialized and fixed up in a different phase.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader that points to XML element to deserialize.</param>
		/// <param name="partition">Partition in which the model element is to be created.</param>
		/// <returns>ModelElement instance for which the InitializeFromXmlElement method must be
		///  called to initialize the remaining data of the instance.</returns>
		public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if(serializationContext == null)
				throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if(reader == null)
				throw new global::System.ArgumentNullException("reader");
			global::System.Diagnostics.Debug.Assert(partition != null);
			if(partition == null)
				throw new global::System.ArgumentNullException("partition");
			
			global::Microsoft.VisualStudio.Modeling.ModelElement element = null;
			// Nothing is created once the context has failed or the reader is not on an element,
			// so a failed load stops producing new elements.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// A tag equal to this serializer's own tag creates a plain DataCollection; only
				// other tags go through the derived class table.
				if (string.Compare(localName, this.XmlTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					element = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built lazily on the first unknown tag, because it needs the
					// partition's domain data directory, which is not available at construction.
					if (derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					global::System.Diagnostics.Debug.Assert(derivedClasses != null);
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
					// An unknown tag leaves element null and reports nothing here; the caller
					// decides whether that tag belongs to some other serializer.
					if (derivedClasses.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						// The derived class's own serializer creates the element, so the instance
						// has the derived type rather than the base DataCollection.
						global::Norderio.Sculpture.DataCollectionSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as global::Norderio.Sculpture.DataCollectionSerializer;
						global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return element;
		}

		/// <summary>
		/// Creates a new instance of the model element for this serializer.
		/// This method is invoked by <see cref="M:TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext,System.Xml.XmlReader,Microsoft.VisualStudio.Modeling.Partition)"/>
		/// when this instance serializer's tag name is found in input xml. Derived classes
		/// are expected to override this method and return instances of their model elements.
		/// Model element implementation classes must extend from
		/// <see cref="T:Microsoft.VisualStudio.Modeling.ModelElement"/> class.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">
		/// XmlReader that points to XML element to be deserialized.
		/// This argument is intended to be used when polymorphism is to be
		/// implemented, and the specific XML tag name needs to be checked in order to
		/// instantiate the model element required.
		/// </param>
		/// <param name="partition">Partition in which the element is to be created.</param>
		/// <returns></returns>
		protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			return new global::Norderio.Sculpture.DataCollection(partition, new global::Microsoft.VisualStudio.Modeling.PropertyAssignment[0]);
		}

		/// <summary>
		/// Constructs the derived classes lookup table
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain Data Directory to consult for derived classes.</param>
		private void ConstructDerivedClassesLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			global::System.Diagnostics.Debug.Assert(this.derivedClasses == null);
			// Tags are matched with a culture-sensitive comparer, the same rule TryCreateInstance
			// uses with StringComparison.CurrentCulture, so lookups here agree with the direct tag
			// check.
			this.derivedClasses = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo rootClass = domainDataDirectory.GetDomainClass(global::Norderio.Sculpture.DataCollection.DomainClassId);
			global::System.Diagnostics.Debug.Assert(rootClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			// AllDescendants covers every level below DataCollection, not just direct subclasses,
			// so one table serves the whole hierarchy and is built only once per serializer
			// instance.
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> allDerivedClasses = rootClass.AllDescendants;
			if (allDerivedClasses != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in allDerivedClasses)
				{
					System.Type t = derivedClass.ImplementationClass;
					// Abstract classes are skipped because no element of them can be created from
					// a tag; the moniker table keeps them, since a reference may still name a
					// derived element by its moniker tag.
					if (!t.IsAbstract)
					{
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (serializer != null)
						{
							string derivedClassXmlTag = serializer.XmlTagName;
							// A derived class whose serializer reports no tag cannot be matched by
							// name, so it is left out rather than stored under an empty key.
							if (!string.IsNullOrEmpty(derivedClassXmlTag))
							{
								// Two derived serializers sharing one tag would make loading
								// ambiguous; Add throws on a duplicate key even when the assert is
								// compiled out.
								global::System.Diagnostics.Debug.Assert(!this.derivedClasses.ContainsKey(derivedClassXmlTag));
								this.derivedClasses.Add(derivedClassXmlTag, derivedClass);
							}
						}
					}
				}
			}
		}
		#endregion

		#region Moniker Methods (Reading)
		/// <summary>
		/// Attempts to create a moniker instance of the element with the given
		/// partition and relationship class id based on the input XML tag.
		/// When this method succeeds, the moniker is not created in the store.
		/// Serialization and deserialization were
		/// separated into two phases because in the Dsl Domain you the references are
		/// always plain identifier arrays. Property values are deserialized and applied.
		/// Relationships are deserialized and fixed up in a different phase.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader that points to XML element to deserialize.</param>
		/// <param name="sourceRolePlayer">Element playing source role of relationship</param>
		/// <param name="relDomainClassId">Id of relationship to which the sourceRolePlayer element belongs</param>
		/// <param name="partition">Partition in which the moniker is to be created.</param>
		/// <returns>Moniker instance for which the InitializeFromXmlElement method must be
		///  called to initialize the remaining data of the instance.</returns>
		public override global::Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if(serializationContext == null)
				throw new global::System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(reader != null);
			if(reader == null)
				throw new global::System.ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			if(sourceRolePlayer == null)
				throw new global::System.ArgumentNullException("sourceRolePlayer");
			System.Diagnostics.Debug.Assert(partition != null);
			if(partition == null)
				throw new global::System.ArgumentNullException("partition");
			
			
			global::Microsoft.VisualStudio.Modeling.Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				if (string.Compare(localName, this.MonikerTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// The moniker table is built lazily from the same descendant set, keyed by
					// moniker tag instead of element tag.
					if (derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					global::System.Diagnostics.Debug.Assert(derivedClassMonikers != null);
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
					// An unmatched moniker tag returns null without an error message; the caller
					// handles references it cannot read.
					if (derivedClassMonikers.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						global::Norderio.Sculpture.DataCollectionSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as global::Norderio.Sculpture.DataCollectionSerializer;
						global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			return moniker;
		}

		/// <summary>
		/// Creates a new instance of the moniker element for this serializer.
		/// This method is invoked by <see cref="M:TryCreateMonikerInstance"/>
		/// when this instance serializer's tag name is found in input xml. Derived classes
		/// are expected to override this method and return an instance of the element's moniker.
		/// </summary>
		/// <param name="serializationContext">Deserialization context.</param>
		/// <param name="reader">XmlReader that points to XML element to be deserialized.</param>
		/// <param name="sourceRolePlayer">Element playing source role of relationship</param>
		/// <param name="relDomainClassId">Id of relationship to which the sourceRolePlayer element belongs</param>
		/// <param name="partition">Partition in which the element is to be created.</param>
		/// <returns>Moniker element</returns>
		protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// The attribute value is unescaped before use; a missing attribute and an empty value
			// both count as a missing moniker.
			string monikerValue = global::Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			if (string.IsNullOrEmpty(monikerValue))
			{
				global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				// Returning null after reporting lets loading go on, so one bad reference does not
				// abort the whole file.
				return null;
			}
			global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relationshipSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer;
			global::System.Diagnostics.Debug.Assert(relationshipSerializer != null, "Cannot find serializer for DomainRelationship with Id " + relDomainClassId + "!");
			// The relationship serializer turns the name into a moniker; the target is resolved in
			// a later phase, once all elements exist.
			global::Microsoft.VisualStudio.Modeling.Moniker moniker = relationshipSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, global::Norderio.Sculpture.DataCollection.DomainClassId, monikerValue, partition.Store);
			// Location, line and column let later resolution errors point at the source position
			// of the reference.
			moniker.Location = serializationContext.Location;
			// Line information is set only when the reader supports IXmlLineInfo; otherwise Line
			// and Column keep their defaults.
			System.Xml.IXmlLineInfo xmlLineInfo = reader as System.Xml.IXmlLineInfo;
			if (xmlLineInfo != null)
			{
				moniker.Line = xmlLineInfo.LineNumber;
				moniker.Column = xmlLineInfo.LinePosition;
			}
			return moniker;
		}

		/// <summary>
		/// Constructs the derived class monikers lookup table
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain Data Directory to consult for derived classes.</param>
		private void ConstructDerivedClassMonikersLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			global::System.Diagnostics.Debug.Assert(this.derivedClassMonikers == null);
			this.derivedClassMonikers = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo rootClass = domainDataDirectory.GetDomainClass(global::Norderio.Sculpture.DataCollection.DomainClassId);
			global::System.Diagnostics.Debug.Assert(rootClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> allDerivedClasses = rootClass.AllDescendants;
			if (allDerivedClasses != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in allDerivedClasses)
				{
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (serializer != null)
					{
						string monikerTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							global::System.Diagnostics.Debug.Assert(!this.derivedClassMonikers.ContainsKey(monikerTagName));
							this.derivedClassMonikers.Add(monikerTagName, derivedClass);
						}
					}
				}
			}
		}
		#endregion
		#region Methods (writing)
		/// <summary>Serializes an element's moniker in XML format.</summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element whose moniker to serialize.</param>
		/// <param name="writer">XmlWriter where the moniker is written.</param>
		/// <param name="sourceRolePlayer">Element playing source role of relationship</param>
		/// <param name="relSerializer">Relationship serializer</param>
		public override void WriteMoniker(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if(serializationContext == null)
				throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(element != null);
			if(element == null)
				throw new global::System.ArgumentNullException("element");
			global::System.Diagnostics.Debug.Assert(writer != null);
			if(writer == null)
				throw new global::System.ArgumentNullException("writer");
			global::System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			if(sourceRolePlayer == null)
				throw new global::System.ArgumentNullException("sourceRolePlayer");
			global::System.Diagnostics.Debug.Assert(relSerializer != null);
			if(relSerializer == null)
				throw new global::System.ArgumentNullException("relSerializer");
			
		    // The reference text comes from the relationship serializer, so written references
		    // follow the same naming rule that MonikerizeReference reads back.
		    string monikerString = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			System.Diagnostics.Debug.Assert(!string.IsNullOrEmpty(monikerString));

			writer.WriteStartElement(this.MonikerTagName);
			// The value is written under MonikerAttributeName, which CreateMonikerInstance reads
			// back with GetAttribute.
			writer.WriteAttributeString(this.MonikerAttributeName, monikerString);
			
			writer.WriteEndElement();
		}
		
		/// <summary>Serializes an element in XML format.</summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to serialize.</param>
		/// <param name="writer">XmlWriter where the element is written.</param>
		/// <param name="rootElementSettings">Settings information for serializing a root element.</param>
		/// <remarks>The default implementation calls self serializers.</remarks>
		public override void Write(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if(serializationContext == null)
				throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(element != null);
			if(element == null)
				throw new global::System.ArgumentNullException("element");
			global::System.Diagnostics.Debug.Assert(writer != null);
			if(writer == null)
				throw new global::System.ArgumentNullException("writer");
			
            // A target namespace is written only when root settings give a non-empty one; nested
            // elements are written without a namespace.
            if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
                writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
            else
                writer.WriteStartElement(this.XmlTagName);

            if (rootElementSettings != null && rootElementSettings.Version != null) writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			
			this.WritePropertiesAsAttributes(serializationContext, element, writer);

			// Children are written only if writing the attributes did not fail, but the end tag is
			// always written so the XML stays well formed.
			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}
		#endregion
		
		#region Methods (CalculateQualifiedName/GetMonikerQualifier)

		/// <summary>
		/// Calculates fully qualified name by prepending qualifier to name
		/// </summary>
		/// <param name="directory">Serializer directory</param>
		/// <param name="element">Element whose qualifier to obtain</param>
		/// <returns>Qualified name</returns>
		public override string CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			global::System.Diagnostics.Debug.Assert(directory != null);
			if(directory == null)
				throw new global::System.ArgumentNullException("directory");
			global::System.Diagnostics.Debug.Assert(element != null);
			if(element == null)
				throw new global::System.ArgumentNullException("element");

			global::Norderio.Sculpture.DataCollection modelRoot = element as global::Norderio.Sculpture.DataCollection;
			global::System.Diagnostics.Debug.Assert(modelRoot != null, "Expecting an instance of DataCollection!");		
			string name = modelRoot.Name;
			string qualifier = null;
			// The qualifier comes from the owning SculptureModel; a collection with no owner gets
			// a root-level name.
			global::Microsoft.VisualStudio.Modeling.ModelElement elementQualifier = modelRoot.SculptureModel;
			if (elementQualifier != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer qualifierSerializer = directory.GetSerializer(elementQualifier.GetDomainClass().Id);
				global::System.Diagnostics.Debug.Assert(qualifierSerializer != null, "Cannot find serializer for " + elementQualifier.GetDomainClass().Name + "!");
				// The owner's serializer builds its own qualified name, so the path is built up
				// recursively from the outermost element.
				qualifier = qualifierSerializer.CalculateQualifiedName(directory, elementQualifier);
			}
			// With no qualifier the name goes directly under the root, for example a name of
			// Orders gives "/Orders".
			if (string.IsNullOrEmpty(qualifier))
			{
				return string.Format(global::System.Globalization.CultureInfo.CurrentCulture, "/{0}", name);
			}
			// A fully qualified qualifier already carries its leading part, so only the separator
			// is added, for example "/Model" and Orders give "/Model/Orders".
			if (global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.IsFullyQualified(qualifier))
			{
				return string.Format(global::System.Globalization.CultureInfo.CurrentCulture, "{0}/{1}", qualifier, name);
			}
			else
			{
				// A relative qualifier gets a leading slash, for example "Model" and Orders give
				// "/Model/Orders".
				return string.Format(global::System.Globalization.CultureInfo.CurrentCulture, "/{0}/{1}", qualifier, name);
			}
		}
		
		/// <summary>
		/// Obtains qualifier for the supplied element
		/// </summary>
		/// <param name="directory">Serializer directory</param>
		/// <param name="element">Element whose qualifier to obtain</param>
		/// <returns>Qualifier string (which may be empty)</returns>
		public override string GetMonikerQualifier(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			global::System.Diagnostics.Debug.Assert(directory != null);
			if(directory == null)
				throw new global::System.ArgumentNullException("directory");
			global::System.Diagnostics.Debug.Assert(element != null);
			if(element == null)
				throw new global::System.ArgumentNullException("element");
			
			// The qualifier comes from the owning element, never from this element's own name.
			global::Norderio.Sculpture.DataCollection modelRoot = element as global::Norderio.Sculpture.DataCollection;
			global::System.Diagnostics.Debug.Assert(modelRoot != null, "Expecting an instance of DataCollection!");		
			global::Microsoft.VisualStudio.Modeling.ModelElement elementQualifier = modelRoot.SculptureModel;
			if (elementQualifier != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer qualifierSerializer = directory.GetSerializer(elementQualifier.GetDomainClass().Id);
				global::System.Diagnostics.Debug.Assert(qualifierSerializer != null, "Cannot find serializer for " + elementQualifier.GetDomainClass().Name + "!");
				return qualifierSerializer.GetMonikerQualifier(directory, elementQualifier);
			}
			else
			{			
				// An element with no owning model has an empty qualifier, not null.
				return string.Empty;
			}
		}
		#endregion
	}
	#endregion
	
}
