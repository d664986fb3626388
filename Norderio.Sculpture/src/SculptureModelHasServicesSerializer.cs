namespace Norderio.Sculpture
{
	/// <summary>
	/// Provides serialization support for the relationship <see cref="SculptureModelHasServices"/> that's
	/// identified by the XML element name 'sculptureModelHasServices'.
	/// </summary>
	public class SculptureModelHasServicesSerializer : global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer
	{
		/// <summary>
		/// Null until the first tag misses the exact-name check in InternalTryCreateInstance. After
		/// that it is built once and reused for the life of this serializer instance, and it is
		/// never rebuilt.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		/// <summary>
		/// Null until the first moniker tag lookup. After that it is built once and reused in the
		/// same way as derivedClasses.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;
		
		/// <summary>Default constructor.</summary>
		public SculptureModelHasServicesSerializer()
		{
		}

		/// <summary>
		/// Gets the name of the XML element that represents the relationship for which this class provides serialization support.
		/// </summary>
		public override string XmlTagName
		{
			// The debugger steps over this constant getter rather than into it.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return "sculptureModelHasServices"; }
		}

		/// <summary>
		/// Gets the name of the XML element that represents the moniker for the relationship for which this class provides serialization support.
		/// </summary>
		public override string MonikerTagName
		{
			// The empty moniker tag means no element name can match it in
			// TryCreateMonikerInstance, so every moniker lookup falls through to the derived-class
			// table.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// Gets the name of the XML attribute that represents the moniker for the relationship for which this class provides serialization support.
		/// </summary>
		public override string MonikerAttributeName
		{
			// Empty because this link is never read or written through a moniker attribute.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// Reads the instance of the relationship for which this class provides serialization support from the given XML reader.
		/// </summary>
		/// <param name="serializationContext"><see cref="global::Microsoft.VisualStudio.Modeling.SerializationContext"/> that encapsulates information about the serialization/deserialization process.</param>
		/// <param name="element"><see cref="global::Microsoft.VisualStudio.Modeling.ModelElement"/> instance created from reading the supplied XmlReader that corresponds to the relationship for which this class provides serialization support.</param>
		/// <param name="reader">XmlReader that's positioned at the start of a new XML element.</param>
		public override void Read(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			// In debug builds the assert stops here first. In release builds only the exception
			// below guards the call.
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new global::System.ArgumentNullException("serializationContext");

			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new global::System.ArgumentNullException("element");

			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null)
				throw new global::System.ArgumentNullException("reader");

			// This relationship declares no attributes, so this is a no-op unless a subclass
			// overrides it. It still runs first so that a failure it reports stops all child
			// reading.
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// If reading the attributes failed, the children are not parsed at all. The final Skip
			// below still consumes the whole element, so the reader ends just past it either way.
			if (!serializationContext.Result.Failed)
			{
				// An empty element cannot hold the service element, so the link would have no
				// target role player. That case is reported as dangling below.
				if (!reader.IsEmptyElement)
				{
					// Skip over all of the non-element-valued properties in the XML.
					global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);

					// Read the target role player.
					this.ReadTargetRolePlayer(serializationContext, element, reader);

					// Then loop until reach the end of the relationship, processing the sub-elements that are serialized.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
					{
						// This method is a no-op here, so every element that follows the service
						// is reported and skipped by the check below. An override must consume the
						// elements it recognises, or they will be reported as unexpected too.
						this.ReadElements(serializationContext, element, reader);
						// This check runs again after ReadElements because ReadElements may have
						// advanced the reader or failed the context. It reports only an element
						// that is still unread.
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
						{
							// If we made it to the end of the loop, then we must have encountered an unexpected local element.
							global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							// Skipping the unexpected element moves the reader to the next
							// sibling, so the loop always makes progress and cannot spin on one
							// element.
							global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
				// Otherwise, issue an error stating that we cannot have a dangling relationship element in the file.
				global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "SculptureModelHasServices");
				}
			}

				// Skip over this element, since we've finished processing it.
				global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}

		/// <summary>Deserializes and assigns target role player(s) for the given relationship being read from the serialization context's Xml Stream.</summary>
		/// <remarks>
		///   <para>Sets role players for roles for which there are no monikers or monikerized role players.</para>
		///   <para>Also, for monikerized relationships (ones which do not have any properties or unknown children)
		///         role player element may represent a monikerized role player.</para>
		/// </remarks>
		/// <param name="serializationContext">Encapsulates all data and state required for the serialization/deserialization process.</param>
		/// <param name="element">Target element being read.</param>
		/// <param name="reader">XmlReader which has been positioned at the start of the serialized element in case of an embedded relationship. It has been positioned over the first attribute of an implied element in the case of a monikerized relationship format.</param>
		protected virtual void ReadTargetRolePlayer(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			// The same argument checks as in Read, because subclasses or other callers may call
			// this method directly.
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new global::System.ArgumentNullException("serializationContext");

			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new global::System.ArgumentNullException("element");

			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null)
				throw new global::System.ArgumentNullException("reader");

			// This stays null unless some child element yields a Service. The check after the loop
			// uses that to detect a link with no target.
			global::Microsoft.VisualStudio.Modeling.ModelElement roleInstance = null;
			// The serializer is looked up for the Service base class. Its TryCreateInstance also
			// accepts tags of concrete classes derived from Service.
			global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer roleSerializer = serializationContext.Directory.GetSerializer(global::Norderio.Sculpture.Service.DomainClassId);
			// In release builds a missing serializer is not caught here, and the first
			// TryCreateInstance call throws a null reference.
			global::System.Diagnostics.Debug.Assert(roleSerializer != null, "Cannot find serializer for Service!");
			// Child elements are tried in document order. Any element before the first Service
			// element is reported as unexpected and skipped.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				// TryCreateInstance returns null without moving the reader when the current tag is
				// not a Service or a derived tag. That null is what sends control to the
				// unexpected-element report below.
				roleInstance = roleSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				// Only the first matching element becomes the target. One link holds exactly one
				// service.
				if (roleInstance != null)
				{
					// The link is bound to the service before the service's own content is read,
					// so the role is already set even if that read reports errors.
					global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(element as global::Microsoft.VisualStudio.Modeling.ElementLink, global::Norderio.Sculpture.SculptureModelHasServices.ServiceDomainRoleId, roleInstance);
					// The serializer is taken from the created instance's actual class, so a class
					// derived from Service reads its own extra properties.
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer roleInstanceSerializer = serializationContext.Directory.GetSerializer(roleInstance.GetDomainClass().Id);
					global::System.Diagnostics.Debug.Assert(roleInstanceSerializer != null, "Cannot find serializer for " + roleInstance.GetDomainClass().Name + "!");
					// This consumes the whole service element. The reader is left on whatever
					// follows it, which Read's loop then handles.
					roleInstanceSerializer.Read(serializationContext, roleInstance, reader);
					// The loop stops after the first service, so any later elements go back to
					// Read's loop rather than being read as a second service.
					break;
				}

				// If we fell to the end of the loop, then we've encountered an unknown element.
				global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);

				// Skip over this one, and move onto the next.
				global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
			}

			// This is still null when the children ran out without a Service element. It is also
			// null when the context failed before one was found, so a dangling report can follow
			// an earlier error.
			if (roleInstance == null)
			{
				// The link element is reported as dangling, and Read goes on to skip the rest of
				// it.
				global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "SculptureModelHasServices");
			}
		}

		/// <summary>
		/// Processes the attributes in the supplied XmlReader positioned at a SculptureModelHasServices element and populates an instance of SculptureModelHasServices.
		/// </summary>
		/// <param name="serializationContext">Contains information about the serialization/deserialization process.</param>
		/// <param name="element">Element for which the properties will be set.</param>
		/// <param name="reader">XmlReader positioned at a SculptureModelHasServices element.</param>
		protected virtual void ReadPropertiesFromAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
		}

		/// <summary>
		/// Processes any XML elements that are a part of the child elements of SculptureModelHasServices.
		/// </summary>
		/// <param name="serializationContext">Contains information about the serialization/deserialization process.</param>
		/// <param name="element">Element for which the sub-elements will be set.</param>
		/// <param name="reader">XmlReader that's positioned at the start of an XML child element.</param>
		protected virtual void ReadElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
		}

		/// <summary>
		/// Tries to create an instance of the relationship from the element the given XML reader is positioned at.
		/// </summary>
		/// <param name="serializationContext">Encapsulates all data and state required for the serialization/deserialization process.</param>
		/// <param name="reader">XmlReader that's positioned at the start of an element.</param>
		/// <param name="partition">The partition within which the instance is to be placed.</param>
		/// <returns>A <see cref="global::Microsoft.VisualStudio.Modeling.ModelElement"/> instance.</returns>
		public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// In debug builds the assert fires first. In release builds the exception below is
			// thrown.
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new global::System.ArgumentNullException("serializationContext");

			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null)
				throw new global::System.ArgumentNullException("reader");

			global::System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null)
				throw new global::System.ArgumentNullException("partition");

			// False allows an exact match on this relationship's own tag as well as on tags of
			// derived relationships.
			return this.InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Create a ElementLink instance of the specific class, taking information from the specified context and XmlReader.
		/// </summary>
		/// <param name="serializationContext">Encapsulates all data and state required for the serialization/deserialization process.</param>
		/// <param name="reader">XmlReader positioned at a ref element.</param>
		/// <param name="partition">The partition within which the instance is to be placed.</param>
		/// <returns>A ElementLink instance if successful, null otherwise.</returns>
		public override global::Microsoft.VisualStudio.Modeling.ElementLink TryCreateDerivedInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// The same argument checks as in TryCreateInstance.
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new global::System.ArgumentNullException("serializationContext");

			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null)
				throw new global::System.ArgumentNullException("reader");

			global::System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null)
				throw new global::System.ArgumentNullException("partition");

			// True skips the exact match on this class's own tag, so only a tag registered by a
			// concrete derived relationship can produce an instance.
			return this.InternalTryCreateInstance(serializationContext, reader, partition, true) as global::Microsoft.VisualStudio.Modeling.ElementLink;
		}

		/// <summary>
		/// Creates an instance of the relationship, or of a derived relationship, from the element the given XML reader is positioned at.
		/// </summary>
		/// <param name="serializationContext">Encapsulates all data and state required for the serialization/deserialization process.</param>
		/// <param name="reader">XmlReader positioned on an XML element.</param>
		/// <param name="partition">The <see cref="global::Microsoft.VisualStudio.Modeling.Partition"/> within which the instance is to be placed.</param>
		/// <param name="derivedTypesOnly">If true, disallow abstract base types.</param>
		/// <returns>A <see cref="global::Microsoft.VisualStudio.Modeling.ElementLink"/> instance if successful, null otherwise.</returns>
		private global::Microsoft.VisualStudio.Modeling.ModelElement InternalTryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition, bool derivedTypesOnly)
		{
			// Null tells the caller the element is not one of ours. In that case nothing is
			// created and the reader has not moved.
			global::Microsoft.VisualStudio.Modeling.ModelElement instance = null;
			// Nothing is tried once the context has failed, at end of input, or when the reader is
			// not on an element, such as on whitespace or an end tag.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// The name comparison is culture-sensitive. It matches the comparer used for the
				// derived-class table, so both lookups agree on which names are equal.
				if (!derivedTypesOnly && string.Compare(localName, this.XmlTagName, System.StringComparison.CurrentCulture) == 0)
				{
					// Only an empty link is created here. Its role players are filled in later, as
					// described at CreateInstance.
					instance = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built lazily on the first miss, using the partition's domain
					// data directory.
					if (this.derivedClasses == null)
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					global::System.Diagnostics.Debug.Assert(this.derivedClasses != null);
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo = null;
					// A tag that is absent from the table leaves the instance null. The unknown
					// element is then handled by the caller.
					if (this.derivedClasses.TryGetValue(localName, out derivedClassInfo) && derivedClassInfo != null)
					{
						// The cast requires every derived relationship's serializer to derive from
						// this class. Otherwise the result is null, and the assert below fires in
						// debug builds.
						global::Norderio.Sculpture.SculptureModelHasServicesSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as global::Norderio.Sculpture.SculptureModelHasServicesSerializer;
						global::System.Diagnostics.Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + derivedClassInfo.Name + "!");
						// The derived serializer's CreateInstance is called directly, so that
						// class's own constructor and placeholder roles are used.
						instance = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return instance;
		}

		/// <summary>
		/// Creates an instance of SculptureModelHasServices.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Reader positioned at a SculptureModelHasServices element.</param>
		/// <param name="partition">Partition in which instance will be created.</param>
		/// <returns>New instance of the <see cref="SculptureModelHasServices"/> class.</returns>
		protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Both roles get placeholders, so the link can exist before either end is known. The
			// service is set in ReadTargetRolePlayer. The model end is not set by this serializer.
			return new global::Norderio.Sculpture.SculptureModelHasServices(partition, new global::Microsoft.VisualStudio.Modeling.RoleAssignment[]{ global::Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(global::Norderio.Sculpture.SculptureModelHasServices.SculptureModelDomainRoleId), global::Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(global::Norderio.Sculpture.SculptureModelHasServices.ServiceDomainRoleId) });
		}

		/// <summary>
		/// Constructs a mapping from the XML tag names to the actual <see cref="Microsoft.VisualStudio.Modeling.DomainClassInfo"/>
		/// for all derived classes of a given parent class.
		/// </summary>
		/// <param name="serializationContext">
		/// The <see cref="global::Microsoft.VisualStudio.Modeling.SerializationContext" /> into which this class is being serialized.
		/// </param>
		/// <param name="domainDataDirectory">
		/// The <see cref="Microsoft.VisualStudio.Modeling.DomainDataDirectory"/> instance where all
		/// <see cref="Microsoft.VisualStudio.Modeling.DomainClassInfo"/>s can be found.
		/// </param>
		private void ConstructDerivedClassesLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// The table is built at most once per serializer instance. The assert guards against a
			// second build, which would drop entries already cached.
			global::System.Diagnostics.Debug.Assert(this.derivedClasses == null);
			// The culture-sensitive comparer keeps lookups consistent with the string.Compare call
			// in InternalTryCreateInstance.
			this.derivedClasses = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo parentClass = domainDataDirectory.GetDomainClass(global::Norderio.Sculpture.SculptureModelHasServices.DomainClassId);
			global::System.Diagnostics.Debug.Assert(parentClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			// Abstract descendants are included here but filtered out below. Their concrete
			// subclasses appear in this collection on their own.
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassesInfo = parentClass.AllDescendants;
			if (derivedClassesInfo != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo in derivedClassesInfo)
				{
					global::System.Type implementationClass = derivedClassInfo.ImplementationClass;
					// Only concrete classes can appear in a file, so only they need a tag entry.
					if (!implementationClass.IsAbstract)
					{
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
						// A descendant with no registered serializer is left out, and its tag will
						// read as unexpected.
						if (serializer != null)
						{
							string xmlTag = serializer.XmlTagName;
							// A serializer with a null or empty tag name cannot be matched by
							// name, so it gets no entry.
							if (!string.IsNullOrEmpty(xmlTag))
							{
								// Two derived relationships that share a tag fail this assert in
								// debug builds. In release builds the Add below throws an
								// ArgumentException.
								global::System.Diagnostics.Debug.Assert(!this.derivedClasses.ContainsKey(xmlTag));
								this.derivedClasses.Add(xmlTag, derivedClassInfo);
							}
						}
					}
					else
					{
						// Don't create entries for these abstract derived classes; no need to waste time
						//  looking them up since we'll never find anything matching since we never serialize
						//  concrete instances of them for this property. This means we'll never even try
						//  looking them up.
						//
						// There may be deeper derived classes and we'll find instances of them by searching
						//  the subclasses we do find that are not abstract.
					}
				}
			}
		}

		/// <summary>
		/// Tries to create a moniker instance from the moniker element the given XML reader is positioned at.
		/// </summary>
		/// <param name="serializationContext">Encapsulates all data and state required for the serialization/deserialization process.</param>
		/// <param name="reader">XmlReader that's positioned at the start of an moniker element.</param>
		/// <param name="sourceRolePlayer"><see cref="global::Microsoft.VisualStudio.Modeling.ModelElement"/> instance for the source role player of the relationship.</param>
		/// <param name="relDomainClassId">The DomainClassId for the relationship currently being read.</param>
		/// <param name="partition">The partition within which the instance is to be placed.</param>
		/// <returns>A <see cref="global::Microsoft.VisualStudio.Modeling.Moniker"/> instance.</returns>
		public override global::Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Same argument checks as the other entry points. A source role player is required
			// here, unlike in CreateMonikerInstance.
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new global::System.ArgumentNullException("serializationContext");

			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null)
				throw new global::System.ArgumentNullException("reader");

			global::System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null)
				throw new global::System.ArgumentNullException("sourceRolePlayer");

			global::System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null)
				throw new global::System.ArgumentNullException("partition");

			global::Microsoft.VisualStudio.Modeling.Moniker instance = null;
			// This returns null under the same conditions as InternalTryCreateInstance: a failed
			// context, end of input, or a reader not on an element.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// MonikerTagName is empty, so a real element name does not match here, and the
				// derived table below decides the result.
				if (string.Compare(localName, this.MonikerTagName, System.StringComparison.CurrentCulture) == 0)
				{
					instance = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// The moniker table is built lazily, apart from the tag-name table, because it
					// is keyed on moniker tags.
					if (this.derivedClassMonikers == null)
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					global::System.Diagnostics.Debug.Assert(this.derivedClassMonikers != null);
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo = null;
					if (this.derivedClassMonikers.TryGetValue(localName, out derivedClassInfo) && derivedClassInfo != null)
					{
						// As with instance creation, a derived serializer must derive from this
						// class for the cast to succeed.
						global::Norderio.Sculpture.SculptureModelHasServicesSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as global::Norderio.Sculpture.SculptureModelHasServicesSerializer;
						global::System.Diagnostics.Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + derivedClassInfo.Name + "!");
						// The derived serializer must override CreateMonikerInstance. The version
						// in this class throws NotSupportedException.
						instance = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return instance;
		}

		/// <summary>
		/// Creates an instance of the appropriate moniker type.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The XmlReader.</param>
		/// <param name="sourceRolePlayer">source element for relationship that the moniker represents. Provide null if there is no source element.</param>
		/// <param name="relDomainClassId">The DomainClassId for the relationship currently being read.</param>
		/// <param name="partition"><see cref="global::Microsoft.VisualStudio.Modeling.Partition"/> within which the moniker instance is to reside.</param>
		/// <returns>A <see cref="global::Microsoft.VisualStudio.Modeling.Moniker"/> instance.</returns>
		protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Calling this always throws. This relationship is never rebuilt from a moniker
			// element.
			throw new global::System.NotSupportedException();
		}

		/// <summary>
		/// Constructs a mapping from the XML tag names to the actual <see cref="Microsoft.VisualStudio.Modeling.DomainClassInfo"/>
		/// for all derived classes of a given parent class.
		/// </summary>
		/// <param name="serializationContext">
		/// The <see cref="global::Microsoft.VisualStudio.Modeling.SerializationContext" /> into which this class is being serialized.
		/// </param>
		/// <param name="domainDataDirectory">
		/// The <see cref="Microsoft.VisualStudio.Modeling.DomainDataDirectory"/> instance where all
		/// <see cref="Microsoft.VisualStudio.Modeling.DomainClassInfo"/>s can be found.
		/// </param>
		private void ConstructDerivedClassMonikersLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// The moniker table is built at most once, so a second build would drop the cached
			// entries.
			global::System.Diagnostics.Debug.Assert(this.derivedClassMonikers == null);
			this.derivedClassMonikers = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo parentClass = domainDataDirectory.GetDomainClass(global::Norderio.Sculpture.SculptureModelHasServices.DomainClassId);
			global::System.Diagnostics.Debug.Assert(parentClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			// Unlike the tag table, abstract descendants are not filtered here. An abstract class
			// is added if its serializer reports a non-empty moniker tag.
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassesInfo = parentClass.AllDescendants;
			if (derivedClassesInfo != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo in derivedClassesInfo)
				{
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (serializer != null)
					{
						string monikerTag = serializer.MonikerTagName;
						// An empty moniker tag, like this class's own, gets no entry, so such
						// classes can never match a moniker element.
						if (!string.IsNullOrEmpty(monikerTag))
						{
							// A duplicate moniker tag fails this assert in debug builds, and the
							// Add below then throws an ArgumentException in release builds.
							global::System.Diagnostics.Debug.Assert(!this.derivedClassMonikers.ContainsKey(monikerTag));
							this.derivedClassMonikers.Add(monikerTag, derivedClassInfo);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Writes a moniker for the given relationship to the given '<see cref="global::System.Xml.XmlWriter" />' object.
		/// </summary>
		/// <param name="serializationContext">
		/// The <see cref="global::Microsoft.VisualStudio.Modeling.SerializationContext" /> into which this class is being serialized.
		/// </param>
		/// <param name="element">
		/// The <see cref="global::Microsoft.VisualStudio.Modeling.ModelElement" /> instance that corresponds to the root element of this serializer.
		/// </param>
		/// <param name="writer">
		/// The <see cref="global::System.Xml.XmlWriter"/> to which the moniker is serialized.
		/// </param>
		/// <param name="sourceRolePlayer">
		/// The <see cref="global::Microsoft.VisualStudio.Modeling.ModelElement" /> instance for the source role player of the relationship.
		/// </param>
		/// <param name="relSerializer">
		/// The primary parent serializer within which this one is running.
		/// </param>
		public override void WriteMoniker(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			// Nothing is written to the writer. The refusal is reported as a serialization message
			// instead of an exception, so the rest of the save can continue and collect the error.
			global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "SculptureModelHasServices");
		}

		/// <summary>
		/// Writes this element as an XML element to the XmlWriter, together with all child elements.
		/// </summary>
		/// <param name="serializationContext">Encapsulates all data and state required for the serialization/deserialization process.</param>
		/// <param name="element">The element to serialize.</param>
		/// <param name="writer"><see cref="global::System.Xml.XmlWriter"/> that will receive the serialized data.</param>
		/// <param name="rootElementSettings">Optional settings that will be emitted with the root element.</param>
		public override void Write(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			// Calling this always throws. This link is not written as a standalone element through
			// this method.
			throw new global::System.NotSupportedException();
		}

		/// <summary>
		/// Writes the properties in this element as XML attributes to the XmlWriter, together with all child elements.
		/// </summary>
		/// <param name="serializationContext">Encapsulates all data and state required for the serialization/deserialization process.</param>
		/// <param name="element">The element whose properties are to be  serialized.</param>
		/// <param name="writer"><see cref="global::System.Xml.XmlWriter"/> that will receive the serialized data.</param>
		protected virtual void WritePropertiesAsAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer)
		{
		}

		/// <summary>
		/// Writes the sub-elements of this element to the XmlWriter.
		/// </summary>
		/// <param name="serializationContext">Encapsulates all data and state required for the serialization/deserialization process.</param>
		/// <param name="element">The element whose elements are to be serialized.</param>
		/// <param name="writer"><see cref="global::System.Xml.XmlWriter"/> that will receive the serialized data.</param>
		protected virtual void WriteElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer)
		{
		}

		/// <summary>
		/// Returns the qualified name of the given element. For relationships, the
		/// moniker qualifier plus the moniker if available, otherwise the qualified
		/// name of the source role player.
		/// </summary>
		/// <param name="directory">
		/// The <see cref="global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory" /> which holds information about the serializer provider implementation.
		/// </param>
		/// <param name="element">
		/// The <see cref="global::Microsoft.VisualStudio.Modeling.ModelElement" /> instance to be qualified.
		/// </param>
		/// <returns>
		/// The qualified name for this object. The string shall be an empty string if the name could not
		/// be determined.
		/// </returns>
		public override string CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			global::System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null)
				throw new global::System.ArgumentNullException("directory");

			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new global::System.ArgumentNullException("element");

			// The qualified name of the link is the qualified name of its model end. The link has
			// no name of its own.
			global::Norderio.Sculpture.SculptureModelHasServices relInstance = element as global::Norderio.Sculpture.SculptureModelHasServices;
			global::System.Diagnostics.Debug.Assert(relInstance != null, "Expecting an instance of SculptureModelHasServices!");
			// The model end may still be unset, for example right after CreateInstance assigns
			// placeholders.
			global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer = relInstance.SculptureModel;
			if (sourceRolePlayer != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer sourceRolePlayerSerializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				global::System.Diagnostics.Debug.Assert(sourceRolePlayerSerializer != null, "Cannot find serializer for " + sourceRolePlayer.GetDomainClass().Name + "!");
				// The call is delegated to the serializer for the model's actual class, so a
				// derived model class controls the result.
				return sourceRolePlayerSerializer.CalculateQualifiedName(directory, sourceRolePlayer);
			}
			else
			{
				// An empty string is returned when there is no model end, as the summary allows.
				return string.Empty;
			}
		}

		/// <summary>
		/// Returns the moniker qualifier of the source role player of the given relationship.
		/// </summary>
		/// <param name="directory">
		/// The <see cref="global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory" /> which holds information about the serializer provider implementation.
		/// </param>
		/// <param name="element">
		/// The <see cref="global::Microsoft.VisualStudio.Modeling.ModelElement" /> instance to be qualified.
		/// </param>
		/// <returns>
		/// Returns the qualifier to use.
		/// </returns>
		public override string GetMonikerQualifier(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			global::System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null)
				throw new global::System.ArgumentNullException("directory");

			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new global::System.ArgumentNullException("element");

			// The qualifier is taken from the model end, in the same way as
			// CalculateQualifiedName.
			global::Norderio.Sculpture.SculptureModelHasServices relInstance = element as global::Norderio.Sculpture.SculptureModelHasServices;
			global::System.Diagnostics.Debug.Assert(relInstance != null, "Expecting an instance of SculptureModelHasServices!");
			global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer = relInstance.SculptureModel;
			if (sourceRolePlayer != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer sourceRolePlayerSerializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				global::System.Diagnostics.Debug.Assert(sourceRolePlayerSerializer != null, "Cannot find serializer for " + sourceRolePlayer.GetDomainClass().Name + "!");
				return sourceRolePlayerSerializer.GetMonikerQualifier(directory, sourceRolePlayer);
			}
			else
			{
				// An empty qualifier is returned when the model end is unset.
				return string.Empty;
			}
		}

		/// <summary>
		/// Returns true if this element serializes its ID.
		/// </summary>
		public override bool SerializesId
		{
			// No id is read or written for this link, so it cannot be the target of an id
			// reference.
			get { return false; }
		}

		/// <summary>Gets whether the full form of the relationship is used.</summary>
		public override bool UsesFullForm
		{
			get
			{
				// False selects the short form for this link.
				return false;
			}
		}
	}
}
