namespace Norderio.Sculpture
{
	/// <summary>
	/// The class serializes/deserializes BusinessComponent instances.
	/// </summary>
	public class BusinessComponentSerializer : ClassModelElementSerializer
	{
			/// <summary>
			/// Maps the XML tag of each concrete descendant class to its class info. It is filled
			/// on first use by TryCreateInstance.
			/// </summary>
			private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
			/// <summary>
			/// Maps the moniker tag of each descendant class to its class info. It is filled on
			/// first use by TryCreateMonikerInstance.
			/// </summary>
			private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

			/// <summary>
			/// Initializes a new instance of the <see cref="BusinessComponentSerializer"/> class. 
			/// </summary>
			public BusinessComponentSerializer()
			{
			}

			/// <summary>
			/// Gets the name of the XML element for serializing this DomainClass.
			/// </summary>
			/// <value>
			/// The name of the XML element for serializing this DomainClass.
			/// </value>
			public override string XmlTagName
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// Changing this tag makes existing files unreadable, since both reading and
					// the derived lookups match on it.
					return "businessComponent";
				}
			}

			/// <summary>
			/// Gets the name of the XML element used to serialize a <see cref="BusinessComponent"/> moniker.
			/// </summary>
			/// <value>
			/// The name of the XML element used to serialize a <see cref="BusinessComponent"/> moniker.
			/// </value>
			public override string MonikerTagName
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return "businessComponentMoniker";
				}
			}

			/// <summary>
			/// Gets the name of the XML attribute used to serialize a <see cref="BusinessComponent"/> moniker.
			/// </summary>
			/// <value>
			/// The name of the XML attribute used to serialize a <see cref="BusinessComponent"/> moniker.
			/// </value>
			public override string MonikerAttributeName
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// The reference attribute holds the value from the relationship serializer,
					// and it is read back under this same name.
					return "name";
				}
			}

			/// <summary>
			/// Reads an XML stream containing data for a BusinessComponent into an in-memory object.
			/// </summary>
			/// <param name="serializationContext">A context containing information about the serialization operation.</param>
			/// <param name="element">An instance of the <see cref="BusinessComponent"/> class.</param>
			/// <param name="reader">An <see cref="T:System.Xml.XmlReader"/> to read the persistent representation of the ModelElement.</param>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
			public override void Read(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
			{
				global::System.Diagnostics.Debug.Assert(serializationContext != null);
				if (serializationContext == null)
				{
					throw new global::System.ArgumentNullException("serializationContext");
				}
				global::System.Diagnostics.Debug.Assert(element != null);
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				global::System.Diagnostics.Debug.Assert(reader != null);
				if (reader == null)
				{
					throw new global::System.ArgumentNullException("reader");
				}
				// Attributes must be read while the reader still sits on the start tag.
				// SkipToFirstChild moves away from it, after which the attributes are no longer
				// available.
				this.ReadPropertiesFromAttributes(serializationContext, element, reader);
				if (!serializationContext.Result.Failed)
				{
					if (!reader.IsEmptyElement)
					{
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
						// The loop stops on failure, at end of file, or at the first node that is
						// not an element, such as the parent's end tag. After ReadElements, any
						// element still under the reader was not consumed by any known child
						// reader, so it is reported and skipped. This keeps the loop from spinning
						// on it.
						while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
						{
							this.ReadElements(serializationContext, element, reader);
							if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
							{
								SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
								global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
							}
						}
					}
				}

				// Moves the reader past this element's end tag, or past the empty element, so the
				// caller resumes at the next sibling. This runs even when reading failed, so the
				// caller's position stays consistent.
				global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
			}

			/// <summary>
			/// Reads data from an <see cref="T:System.Xml.XmlReader"/> into a in-memory object.
			/// </summary>
			/// <param name="serializationContext">A context describing the serialization operation.</param>
			/// <param name="element">An instance of the <see cref="BusinessComponent"/> class to populate.</param>
			/// <param name="reader">An <see cref="T:System.Xml.XmlReader"/> to read persistent data from.</param>
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
			protected override void ReadPropertiesFromAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
			{
				// Base attributes are read first. If they fail, the accessModifier attribute is
				// not read.
				base.ReadPropertiesFromAttributes(serializationContext, element, reader);
				global::System.Diagnostics.Debug.Assert(element is Norderio.Sculpture.BusinessComponent, "Expecting an instance of BusinessComponent");
				global::Norderio.Sculpture.BusinessComponent typedElement = (global::Norderio.Sculpture.BusinessComponent)element;
				if (!serializationContext.Result.Failed)
				{
					string attribute2 = reader.GetAttribute("accessModifier");
					if (attribute2 != null)
					{
						global::Norderio.Sculpture.AccessModifier value;
						// The attribute is unescaped and then parsed into the enum. A value that
						// does not parse is reported as ignored and does not stop the load, and
						// the property keeps its current value.
						if (global::Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<global::Norderio.Sculpture.AccessModifier>(global::Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(attribute2), out value))
						{
							typedElement.AccessModifier = value;
						}
						else
						{
							SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "accessModifier", typeof(global::Norderio.Sculpture.AccessModifier), attribute2);
						}
					}
				}
			}

			/// <summary>
			/// Reads data from an <see cref="T:System.Xml.XmlReader"/> into an in-memory object.
			/// </summary>
			/// <param name="serializationContext">A context describing the serialization operation.</param>
			/// <param name="element">An instance of the <see cref="BusinessComponent"/> class to populate.</param>
			/// <param name="reader">An <see cref="T:System.Xml.XmlReader"/> to read persistent data from.</param>
			protected override void ReadElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
			{
				// The base class reads its own child elements first, so the order of elements in
				// the file follows the inheritance order.
				base.ReadElements(serializationContext, element, reader);
				global::System.Diagnostics.Debug.Assert(element is Norderio.Sculpture.BusinessComponent, "Expecting an instance of BusinessComponent!");
				global::Norderio.Sculpture.BusinessComponent typedElement = (global::Norderio.Sculpture.BusinessComponent)element;

				// Guards again because base.ReadElements may have consumed elements or failed.
				// ReadChildElements then reads only the businessMethods element at the current
				// position.
				if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)

					ReadChildElements(serializationContext, typedElement, reader);
			}

			/// <summary>
			/// Reads data from an <see cref="T:System.Xml.XmlReader"/> into element's child elements.
			/// </summary>
			/// <param name="serializationContext">A context describing the serialization operation.</param>
			/// <param name="element">An instance of the <see cref="BusinessComponent"/> class to populate.</param>
			/// <param name="reader">An <see cref="T:System.Xml.XmlReader"/> to read persistent data from.</param>
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
			private static void ReadChildElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Norderio.Sculpture.BusinessComponent element, global::System.Xml.XmlReader reader)
			{
				if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
				{
					// Only a businessMethods element is read here. Any other element is left where
					// it is, so the loop in Read reports it as unexpected.
					if (string.Compare(reader.LocalName, "businessMethods", global::System.StringComparison.CurrentCulture) == 0)
					{
						// An empty wrapper, <businessMethods/>, has no children, and
						// SkipToFirstChild would move past it wrongly, so it is just skipped.
						if (reader.IsEmptyElement)
						{
							global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
						else
						{
							global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
							BusinessComponentSerializer.ReadBusinessComponentHasBusinessMethodsInstances(serializationContext, element, reader);
							// Steps past the wrapper's end tag after its children have been read.
							global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				}
			}

			/// <summary>
			/// Reads data from an <see cref="T:System.Xml.XmlReader"/> into element's BusinessComponentHasBusinessMethods instances.
			/// </summary>
			/// <param name="serializationContext">A context describing the serialization operation.</param>
			/// <param name="element">An instance of the <see cref="BusinessComponent"/> class to populate.</param>
			/// <param name="reader">An <see cref="T:System.Xml.XmlReader"/> to read persistent data from.</param>
			private static void ReadBusinessComponentHasBusinessMethodsInstances(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Norderio.Sculpture.BusinessComponent element, global::System.Xml.XmlReader reader)
			{
				// Every element under the wrapper is treated as a business method or its link.
				// Element order decides the order of BusinessMethods.
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
				{
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer methodSerializer = serializationContext.Directory.GetSerializer(global::Norderio.Sculpture.Method.DomainClassId);
					global::System.Diagnostics.Debug.Assert(methodSerializer != null, "Cannot find serializer for Method!");
					// The child element is tried as a Method first, which is the short form. Only
					// when no Method serializer accepts the tag is it tried as a relationship
					// link, the long form. The order matters, because a tag both could accept
					// would be taken as a Method.
					Norderio.Sculpture.Method methodInstance = methodSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as Norderio.Sculpture.Method;
					if (methodInstance != null)
					{
						// The Method is added to the component before its contents are read, so it
						// is already linked while its serializer runs.
						element.BusinessMethods.Add(methodInstance);
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(methodInstance.GetDomainClass().Id);
						global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + methodInstance.GetDomainClass().Name + "!");
						serializer.Read(serializationContext, methodInstance, reader);
					}
					else
					{
						global::System.Type relDefType = typeof(global::Norderio.Sculpture.BusinessComponentHasBusinessMethods);
						global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(global::Norderio.Sculpture.BusinessComponentHasBusinessMethods.DomainClassId) as global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer;
						global::System.Diagnostics.Debug.Assert(relSerializer != null, "Cannot find serializer for BusinessComponentHasBusinessMethods!");
						Norderio.Sculpture.BusinessComponentHasBusinessMethods link = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as Norderio.Sculpture.BusinessComponentHasBusinessMethods;
						if (link != null)
						{
							// A link whose type is exactly the base relationship should have been
							// written in short form, as the bare Method element. Reaching here
							// with that type means the file used the long form, so a message is
							// reported but the link is still read. Links of derived relationship
							// types are expected to take this path.
							if (link.GetType() == relDefType)
							{
								SculptureSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(global::Norderio.Sculpture.BusinessComponentHasBusinessMethods));
							}
							// The link was created outside the collection, so the component end
							// has to be set here before the link's own data is read. The Method
							// end is left for the link's serializer to fill from the XML.
							global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(link, global::Norderio.Sculpture.BusinessComponentHasBusinessMethods.BusinessComponentDomainRoleId, element);
							global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(link.GetDomainClass().Id);
							global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + link.GetDomainClass().Name + "!");
							serializer.Read(serializationContext, link, reader);
						}
						else
						{
							// Skipping an element that nobody recognises keeps the reader moving.
							// Without it the loop would see the same element again and never end.
							global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}

				}
			}

			/// <summary>
			/// Create an instance of the specified DomainClass from the XML data and insert it into the specified Partition.
			/// </summary>
			/// <param name="serializationContext">A context containing information about the serialization operation.</param>
			/// <param name="reader">An <see cref="T:System.Xml.XmlReader"/> to read the persistent representation of the ModelElement.</param>
			/// <param name="partition">A <see cref="Partition"/> to insert the newly created instance into.</param>
			/// <returns>An instance of a DomainClass.</returns>
			public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
			{
				global::System.Diagnostics.Debug.Assert(serializationContext != null);
				if (serializationContext == null)
				{
					throw new global::System.ArgumentNullException("serializationContext");
				}
				global::System.Diagnostics.Debug.Assert(reader != null);
				if (reader == null)
				{
					throw new global::System.ArgumentNullException("reader");
				}
				global::System.Diagnostics.Debug.Assert(partition != null);
				if (partition == null)
				{
					throw new global::System.ArgumentNullException("partition");
				}
				global::Microsoft.VisualStudio.Modeling.ModelElement element = null;
				if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
				{
					string localName = reader.LocalName;
					// The tag must match exactly as compared under the current culture, which is
					// the same comparison the lookup table uses.
					if (string.Compare(localName, XmlTagName, global::System.StringComparison.CurrentCulture) == 0)
					{
						element = this.CreateInstance(serializationContext, reader, partition);
					}
					else
					{
						// The derived-class table is built lazily on the first tag that does not
						// match, and then kept on this serializer instance for later calls. It
						// maps each concrete descendant's XmlTagName to its class info, so an
						// element such as a subclass tag is created by that subclass's serializer.
						if (this.derivedClasses == null)
							ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
						global::System.Diagnostics.Debug.Assert(this.derivedClasses != null);
						global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClassInfo = null;
						// A tag that is neither this class's tag nor a known descendant's gives
						// null. Callers such as the child reading loops then try another form or
						// skip the element.
						if (this.derivedClasses.TryGetValue(localName, out domainClassInfo))
						{
							if (domainClassInfo != null)
							{
								// The cast assumes each descendant's serializer derives from this
								// one, so that its protected CreateInstance can be reached.
								BusinessComponentSerializer serializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as BusinessComponentSerializer;
								global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + domainClassInfo.Name + "!");
								element = serializer.CreateInstance(serializationContext, reader, partition);
							}
						}
					}
				}
				return element;
			}

			/// <summary>
			/// Create an instance of the DomainClass for this serializer.
			/// </summary>
			/// <param name="serializationContext">A context containing information about the serialization operation.</param>
			/// <param name="reader">An <see cref="T:System.Xml.XmlReader"/> to read the persistent representation of the ModelElement.</param>
			/// <param name="partition">A <see cref="Partition"/> to insert the newly created instance into.</param>
			/// <returns>The newly created instance.</returns>
			protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
			{
				// A new component starts with the default values set by its own constructor.
				// Reading attributes only overwrites values that are present in the file.
				return new Norderio.Sculpture.BusinessComponent(partition);
			}

			/// <summary>
			/// Constructs a lookup table for DomainClasses that derive from
			/// current element's DomainClass.
			/// </summary>
			/// <param name="serializationContext">A context containing information about the serialization operation.</param>
			/// <param name="domainDataDirectory">Domain data directory for current store.</param>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Type.Assert(global::System.Type,System.Type)")]
			private void ConstructDerivedClassesLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
			{
				global::System.Diagnostics.Debug.Assert(this.derivedClasses == null);
				// This comparer uses the current culture, to match the string.Compare calls that
				// check the tag against XmlTagName.
				this.derivedClasses = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
				global::Microsoft.VisualStudio.Modeling.DomainClassInfo rootDomainClass = domainDataDirectory.GetDomainClass(global::Norderio.Sculpture.BusinessComponent.DomainClassId);
				global::System.Diagnostics.Debug.Assert(rootDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");

				global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses = rootDomainClass.AllDescendants;
				if (derivedClasses != null)
				{
					foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo in derivedClasses)
					{
						global::System.Type implementationClass = derivedClassInfo.ImplementationClass;
						// Abstract descendants are left out, because no instance of them can be
						// created from XML. The moniker table below keeps them, since a reference
						// may name any descendant.
						if (!implementationClass.IsAbstract)
						{
							global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
							if (serializer != null)
							{
								string tagName = serializer.XmlTagName;
								if (!string.IsNullOrEmpty(tagName))
								{
									// Two descendants sharing a tag name would make Add throw. The
									// assert reports that case earlier in debug builds.
									global::System.Diagnostics.Debug.Assert(!this.derivedClasses.ContainsKey(tagName));
									this.derivedClasses.Add(tagName, derivedClassInfo);
								}
							}
						}
					}
				}
			}

			/// <summary>
			/// Create a new instance of the Moniker for this serializer.
			/// </summary>
			/// <param name="serializationContext">A context containing information about the serialization operation.</param>
			/// <param name="reader">An <see cref="T:System.Xml.XmlReader"/> to read the persistent representation of the ModelElement.</param>
			/// <param name="sourceRolePlayer">The first role in the relationship containing this moniker in the persistent representation.
			/// While this will typically be the role player class of the relationship being deserialized, it could just as easily be
			/// the other end.
			/// </param>
			/// <param name="relDomainClassId">The <see cref="Guid"/> of the DomainClass that represents the relationship containing
			/// the Moniker.</param>
			/// <param name="partition">The <see cref="Partition"/> to store the newly constructed element in.</param>
			/// <returns>A new instance of a <see cref="BusinessComponent"/> moniker.</returns>
			public override global::Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
			{
				global::System.Diagnostics.Debug.Assert(serializationContext != null);
				if (serializationContext == null)
				{
					throw new global::System.ArgumentNullException("serializationContext");
				}
				global::System.Diagnostics.Debug.Assert(reader != null);
				if (reader == null)
				{
					throw new global::System.ArgumentNullException("reader");
				}
				global::System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
				if (sourceRolePlayer == null)
				{
					throw new global::System.ArgumentNullException("sourceRolePlayer");
				}
				global::System.Diagnostics.Debug.Assert(partition != null);
				if (partition == null)
				{
					throw new global::System.ArgumentNullException("partition");
				}
				global::Microsoft.VisualStudio.Modeling.Moniker moniker = null;
				if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
				{
					string localName = reader.LocalName;
					if (string.Compare(localName, MonikerTagName, global::System.StringComparison.CurrentCulture) == 0)
					{
						moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
					else
					{
						// Built lazily on first use and cached like the derived-class table, but
						// keyed by MonikerTagName instead of XmlTagName.
						if (this.derivedClassMonikers == null)
							ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
						global::System.Diagnostics.Debug.Assert(this.derivedClassMonikers != null);
						global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClassInfo = null;
						if (this.derivedClassMonikers.TryGetValue(localName, out domainClassInfo))
						{
							if (domainClassInfo != null)
							{
								// Like the element case, this assumes each descendant's serializer
								// derives from this one.
								BusinessComponentSerializer serializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as BusinessComponentSerializer;
								global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + domainClassInfo.Name + "!");
								moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
							}
						}
					}
				}
				return moniker;
			}

			/// <summary>
			/// Create a new instance of a Moniker for this serializer, using the specified 
			/// <see cref="DomainRelationship"/> and source role player for context if needed.
			/// </summary>
			/// <param name="serializationContext">A context containing information about the serialization operation.</param>
			/// <param name="reader">An <see cref="T:System.Xml.XmlReader"/> to read the persistent representation of the ModelElement.</param>
			/// <param name="sourceRolePlayer">The first role in the relationship containing this moniker in the persistent representation.
			/// While this will typically be the role player class of the relationship being deserialized, it could just as easily be
			/// the other end.
			/// </param>
			/// <param name="relDomainClassId">The <see cref="Guid"/> of the DomainClass that represents the relationship containing
			/// the Moniker.</param>
			/// <param name="partition">The <see cref="Partition"/> to store the newly constructed element in.</param>
			/// <returns>A new instance of a <see cref="BusinessComponent"/> moniker.</returns>
			protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
			{
				// When the attribute is absent, a missing-moniker message is logged and null is
				// returned. No reference is created, and the caller decides how to go on.
				string monikerString = global::Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
				if (monikerString == null)
				{
					SculptureSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
					return null;
				}
				global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer;
				global::System.Diagnostics.Debug.Assert(relSerializer != null, "Cannot find serializer for DomainRelationship with Id " + relDomainClassId + "!");
				// The relationship's serializer turns the name into a moniker for
				// BusinessComponent. The target is resolved later by name, so the referenced
				// component does not have to exist yet at this point in the file.
				global::Microsoft.VisualStudio.Modeling.Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, global::Norderio.Sculpture.BusinessComponent.DomainClassId, monikerString, partition.Store);
				moniker.Location = serializationContext.Location;
				// File position is recorded only when the reader supplies line information, so
				// messages about unresolved references can point at the spot in the file.
				global::System.Xml.IXmlLineInfo lineInfo = reader as global::System.Xml.IXmlLineInfo;
				if (lineInfo != null)
				{
					moniker.Line = lineInfo.LineNumber;
					moniker.Column = lineInfo.LinePosition;
				}
				return moniker;
			}

			/// <summary>
			/// Constructs a lookup table for Monikers that DomainClasses that derive from
			/// current element's DomainClass.
			/// </summary>
			/// <param name="serializationContext">A context containing information about the serialization operation.</param>
			/// <param name="domainDataDirectory">Domain data directory for current store.</param>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Type.Assert(global::System.Type,System.Type)")]
			private void ConstructDerivedClassMonikersLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
			{
				global::System.Diagnostics.Debug.Assert(this.derivedClassMonikers == null);
				this.derivedClassMonikers = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
				global::Microsoft.VisualStudio.Modeling.DomainClassInfo rootDomainClass = domainDataDirectory.GetDomainClass(global::Norderio.Sculpture.BusinessComponent.DomainClassId);
				global::System.Diagnostics.Debug.Assert(rootDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");

				global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses = rootDomainClass.AllDescendants;
				if (derivedClasses != null)
				{
					foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo in derivedClasses)
					{
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
						if (serializer != null)
						{
							string tagName = serializer.MonikerTagName;
							if (!string.IsNullOrEmpty(tagName))
							{
								global::System.Diagnostics.Debug.Assert(!this.derivedClassMonikers.ContainsKey(tagName));
								this.derivedClassMonikers.Add(tagName, derivedClassInfo);
							}
						}
					}
				}
			}
			/// <summary>
			/// Writes moniker data to an <see cref="T:System.Xml.XmlWriter"/> for a ModelElement reference in another ModelElement.
			/// </summary>
			/// <param name="serializationContext">A context describing the serialization operation.</param>
			/// <param name="element">An instance of the <see cref="BusinessComponent"/> class to serialize.</param>
			/// <param name="writer">An <see cref="T:System.Xml.XmlWriter"/> to which persistent data will be written.</param>
			/// <param name="sourceRolePlayer">The first role in the relationship containing this moniker in the persistent representation.
			/// While this will typically be the role player class of the relationship being deserialized, it could just as easily be
			/// the other end.</param>
			/// <param name="relSerializer">The DomainRelationshipXmlSerializer that implements the source relationship.</param>
			public override void WriteMoniker(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
			{
				global::System.Diagnostics.Debug.Assert(serializationContext != null);
				if (serializationContext == null)
				{
					throw new global::System.ArgumentNullException("serializationContext");
				}
				global::System.Diagnostics.Debug.Assert(element != null);
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				global::System.Diagnostics.Debug.Assert(writer != null);
				if (writer == null)
				{
					throw new global::System.ArgumentNullException("writer");
				}
				global::System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
				if (sourceRolePlayer == null)
				{
					throw new global::System.ArgumentNullException("sourceRolePlayer");
				}
				global::System.Diagnostics.Debug.Assert(relSerializer != null);
				if (relSerializer == null)
				{
					throw new global::System.ArgumentNullException("relSerializer");
				}

				// The reference string is the one the relationship serializer builds for this
				// element. It is written under the "name" attribute so that CreateMonikerInstance
				// can read it back with the same attribute name.
				string referenceString = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
				global::System.Diagnostics.Debug.Assert(!string.IsNullOrEmpty(referenceString));
				writer.WriteStartElement(MonikerTagName);
				writer.WriteAttributeString(MonikerAttributeName, referenceString);
				writer.WriteEndElement();
			}

			/// <summary>
			/// Writes data to an <see cref="T:System.Xml.XmlWriter"/> from an in-memory object.
			/// </summary>
			/// <param name="serializationContext">A context describing the serialization operation.</param>
			/// <param name="element">An instance of the <see cref="BusinessComponent"/> class to serialize.</param>
			/// <param name="writer">An <see cref="T:System.Xml.XmlWriter"/> to which persistent data will be written.</param>
			/// <param name="rootElementSettings">Settings of the root element.</param>
			public override void Write(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
			{
				global::System.Diagnostics.Debug.Assert(serializationContext != null);
				if (serializationContext == null)
				{
					throw new global::System.ArgumentNullException("serializationContext");
				}
				global::System.Diagnostics.Debug.Assert(element != null);
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				global::System.Diagnostics.Debug.Assert(writer != null);
				if (writer == null)
				{
					throw new global::System.ArgumentNullException("writer");
				}

				// The namespace and dslVersion are written only when root settings are given,
				// which is when this component is the root of the document. A nested component
				// gets a plain element with no version attribute.
				if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
					writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
				else
					writer.WriteStartElement(XmlTagName);
				if (rootElementSettings != null && rootElementSettings.Version != null)
					writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

				this.WritePropertiesAsAttributes(serializationContext, element, writer);
				// Child elements are written only after the attributes, because XmlWriter does not
				// allow attributes once content has started. A failure while writing attributes
				// skips the children, but the end tag is still written so the document stays
				// well-formed.
				if (!serializationContext.Result.Failed)
				{
					this.WriteElements(serializationContext, element, writer);
				}

				writer.WriteEndElement();
			}

			/// <summary>
			/// Writes properties as attributes to an <see cref="T:System.Xml.XmlWriter"/> from an in-memory object.
			/// </summary>
			/// <param name="serializationContext">A context describing the serialization operation.</param>
			/// <param name="element">An instance of the <see cref="BusinessComponent"/> class to serialize.</param>
			/// <param name="writer">An <see cref="T:System.Xml.XmlWriter"/> to which persistent data will be written.</param>
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
			protected override void WritePropertiesAsAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer)
			{
				base.WritePropertiesAsAttributes(serializationContext, element, writer);
				global::System.Diagnostics.Debug.Assert(element is Norderio.Sculpture.BusinessComponent, "Expecting an instance of BusinessComponent");
				global::Norderio.Sculpture.BusinessComponent typedElement = (global::Norderio.Sculpture.BusinessComponent)element;
				global::Norderio.Sculpture.AccessModifier propertyValue2 = typedElement.AccessModifier;
				if (!serializationContext.Result.Failed)
				{
					string propertyValue2String = global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetString<global::Norderio.Sculpture.AccessModifier>(serializationContext, propertyValue2);
					if (!serializationContext.Result.Failed)
					{
						// The attribute is left out when its text equals "Public" unless the
						// context asks for defaults to be written. On read a missing attribute
						// leaves AccessModifier untouched, so this relies on a new
						// BusinessComponent already holding Public; changing either side alone
						// would alter the loaded value of components saved without the attribute.
						if (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(propertyValue2String, "Public") != 0)
						{
							writer.WriteAttributeString("accessModifier", propertyValue2String);
						}
					}
				}
			}

			/// <summary>
			/// Writes data to an <see cref="T:System.Xml.XmlWriter"/> from an in-memory object.
			/// </summary>
			/// <param name="serializationContext">A context describing the serialization operation.</param>
			/// <param name="element">An instance of the <see cref="BusinessComponent"/> class to serialize.</param>
			/// <param name="writer">An <see cref="T:System.Xml.XmlWriter"/> to which persistent data will be written.</param>
			protected override void WriteElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer)
			{
				base.WriteElements(serializationContext, element, writer);
				global::System.Diagnostics.Debug.Assert(element is Norderio.Sculpture.BusinessComponent, "Expecting an instance of BusinessComponent!");
				global::Norderio.Sculpture.BusinessComponent typedElement = (global::Norderio.Sculpture.BusinessComponent)element;
				if (!serializationContext.Result.Failed)
				{
					WriteChildElements(serializationContext, typedElement, writer);
				}
			}

			/// <summary>
			/// Writes data to an <see cref="T:System.Xml.XmlWriter"/> from an in-memory object.
			/// </summary>
			/// <param name="serializationContext">A context describing the serialization operation.</param>
			/// <param name="element">An instance of the <see cref="BusinessComponent"/> class to serialize.</param>
			/// <param name="writer">An <see cref="T:System.Xml.XmlWriter"/> to which persistent data will be written.</param>
            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
			private static void WriteChildElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Norderio.Sculpture.BusinessComponent element, global::System.Xml.XmlWriter writer)
			{
				global::System.Collections.ObjectModel.ReadOnlyCollection<global::Norderio.Sculpture.BusinessComponentHasBusinessMethods> links = global::Norderio.Sculpture.BusinessComponentHasBusinessMethods.GetLinksToBusinessMethods(element);
				// With no business methods, no businessMethods wrapper is written at all.
				// ReadChildElements accepts both a missing wrapper and an empty one.
				if (!serializationContext.Result.Failed && links.Count > 0)
				{
					writer.WriteStartElement("businessMethods");
					global::System.Type relDefType = typeof(global::Norderio.Sculpture.BusinessComponentHasBusinessMethods);
					foreach (global::Norderio.Sculpture.BusinessComponentHasBusinessMethods link in links)
					{
						// Stops at the first failure, but the wrapper's end tag below is still
						// written.
						if (serializationContext.Result.Failed) break;
						// This mirrors the read side. Links of a derived relationship type are
						// written whole, so their own serializer can keep their extra data. Links
						// of exactly the base type are written in short form as just the Method
						// element, and reading recreates the link by adding the Method to
						// BusinessMethods.
						if (link.GetType() != relDefType)
						{
							{
								global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(link.GetDomainClass().Id);
								global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + link.GetDomainClass().Name + "!");
								serializer.Write(serializationContext, link, writer);
							}
						}
						else
						{
							global::Microsoft.VisualStudio.Modeling.ModelElement propertyValue = link.Method;
							{
							global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(propertyValue.GetDomainClass().Id);
							global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + propertyValue.GetDomainClass().Name + "!");
							serializer.Write(serializationContext, propertyValue, writer);
						}
						}

					}
					writer.WriteEndElement();
				}
			}

			/// <summary>
			/// Constructs the qualified name of the element based on its relative location
			/// in another element.
			/// </summary>
			/// <param name="directory">A domain XML serializer directory, used to get serializers for any required namespaces.</param>
			/// <param name="element">An instance of the <see cref="BusinessComponent"/> class to serialize.</param>
			/// <returns>A string containing the qualified serializer name.</returns>
			public override string CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
			{
				global::System.Diagnostics.Debug.Assert(directory != null);
				if (directory == null)
				{
					throw new global::System.ArgumentNullException("directory");
				}
				global::System.Diagnostics.Debug.Assert(element != null);
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				global::System.Diagnostics.Debug.Assert(element is Norderio.Sculpture.BusinessComponent, "Expecting an instance of BusinessComponent!");
				global::Norderio.Sculpture.BusinessComponent typedElement = (global::Norderio.Sculpture.BusinessComponent)element;

				string localName = typedElement.Name;
				string parentQualifier = null;
				// The qualified name is built from the owning RepositoryModel's qualified name.
				// For example, a parent qualifier "Model1" that is not fully qualified gives
				// "/Model1/Orders", a fully qualified "/Model1" gives "/Model1/Orders", and a
				// component with no parent gives "/Orders".
				global::Microsoft.VisualStudio.Modeling.ModelElement parentElement = typedElement.RepositoryModel;
				if (parentElement != null)
				{
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(parentElement.GetDomainClass().Id);
					global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + parentElement.GetDomainClass().Name + "!");
					parentQualifier = serializer.CalculateQualifiedName(directory, parentElement);
				}
				// An empty or null qualifier from the parent is treated the same as having no
				// parent.
				if (string.IsNullOrEmpty(parentQualifier))
					return string.Format(global::System.Globalization.CultureInfo.CurrentCulture, "/{0}", localName);
				if (global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.IsFullyQualified(parentQualifier))
					return string.Format(global::System.Globalization.CultureInfo.CurrentCulture, "{0}/{1}", parentQualifier, localName);
				return string.Format(global::System.Globalization.CultureInfo.CurrentCulture, "/{0}/{1}", parentQualifier, localName);
			}

			/// <summary>
			/// Builds the moniker qualifier for the element itself.
			/// </summary>
			/// <param name="directory">A domain XML serializer directory, used to get serializers for any required namespaces.</param>
			/// <param name="element">An instance of the <see cref="BusinessComponent"/> class to serialize.</param>
			/// <returns>A string containing the qualifier that will be used with this element.</returns>
			public override string GetMonikerQualifier(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
			{
				global::System.Diagnostics.Debug.Assert(directory != null);
				if (directory == null)
				{
					throw new global::System.ArgumentNullException("directory");
				}
				global::System.Diagnostics.Debug.Assert(element != null);
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				global::System.Diagnostics.Debug.Assert(element is Norderio.Sculpture.BusinessComponent, "Expecting an instance of BusinessComponent!");
				global::Norderio.Sculpture.BusinessComponent typedElement = (global::Norderio.Sculpture.BusinessComponent)element;

				// A component contributes no qualifier of its own. It passes on its
				// RepositoryModel's qualifier, or an empty string when it has none.
				global::Microsoft.VisualStudio.Modeling.ModelElement parentElement = typedElement.RepositoryModel;
				if (parentElement != null)
				{
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(parentElement.GetDomainClass().Id);
					global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + parentElement.GetDomainClass().Name + "!");
					return serializer.GetMonikerQualifier(directory, parentElement);
				}
				return string.Empty;
			}

	}
}
