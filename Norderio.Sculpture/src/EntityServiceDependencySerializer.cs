#pragma warning disable 1591

namespace Norderio.Sculpture
{
	#region EntityServiceDependency serializer

	/// <summary>
	/// The EntityServiceDependency serializer created for incremental serialization using the attributes used for generation
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification="Generated code.")]
	public class EntityServiceDependencySerializer : global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer
	{
		#region Fields

		/// <summary>
		/// Maps a concrete descendant's XML tag to its domain class; null until the first lookup
		/// needs it.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps a descendant's moniker tag to its domain class; null until the first moniker lookup
		/// needs it.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

		#endregion

		/// <summary>
		/// Provides the XML tag name for the EntityServiceDependency relationship
		/// </summary>
		public override string XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return "entityServiceDependency"; }
		}

		/// <summary>
		/// Provides the moniker tag name for the EntityServiceDependency relationship
		/// </summary>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// Provides the moniker attribute name for the EntityServiceDependency relationship
		/// </summary>
		public override string MonikerAttributeName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}

		#region EntityServiceDependency deserializer Overridden Member

		/// <summary>
		/// Parses the model element from the specified XML reader
		/// </summary>
		/// <param name="serializationContext">Context that the serializer should use.</param>
		/// <param name="element">Model element to deserialize into. Will be null if <see cref="global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer.ShouldCreateInstancesDuringLoad"/> is true.</param>
		/// <param name="reader">An open <see cref="global::System.Xml.XmlReader"/>. The reader should be positioned so that the reader element is the parent of the new element.</param>
		public override void Read(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if( serializationContext == null )
				throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(element != null);
			if( element == null )
				throw new global::System.ArgumentNullException("element");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if( reader == null )
				throw new global::System.ArgumentNullException("reader");

			// Attributes are read before any child is consumed because GetAttribute only sees the
			// attributes of the element the reader is currently on; after SkipToFirstChild they
			// are no longer reachable.
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			
			// Read the contents of the element
			if (!serializationContext.Result.Failed)
			{
				// Only read the content if the start element is NOT the empty element tag
				if (!reader.IsEmptyElement)
				{
					// Move to the next element node
					global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);

					// Read the target rolePlayer
					this.ReadTargetRolePlayer(serializationContext, element, reader);

					// Loop until we've read all the child elements or encountered an error
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
					{
						// Read in child elements
						ReadElements(serializationContext, element, reader);
					
						// ReadElements reads nothing by default, so any element still current here
						// was not handled by a subclass; it is reported and skipped so the loop
						// always advances and cannot spin on the same node.
						if (!serializationContext.Result.Failed && !reader.EOF &&
							reader.NodeType == global::System.Xml.XmlNodeType.Element)
						{
							// Unexpected element
							global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);

							// Skip it
							global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					// Dangling relationship element
					global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "EntityServiceDependency");
				}
			}

			// Move to the next node
			global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}
		/// <summary>
		/// Parses the target rolePlayer from the specified XML reader
		/// </summary>
		/// <param name="serializationContext">Context that the serializer should use.</param>
		/// <param name="element">Model element to deserialize into. Will be null if <see cref="global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer.ShouldCreateInstancesDuringLoad"/> is true.</param>
		/// <param name="reader">An open <see cref="global::System.Xml.XmlReader"/>. The reader should be positioned so that the reader element is the parent of the new element.</param>
		protected virtual void ReadTargetRolePlayer(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if( serializationContext == null )
				throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(element != null);
			if( element == null )
				throw new global::System.ArgumentNullException("element");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if( reader == null )
				throw new global::System.ArgumentNullException("reader");

			global::Microsoft.VisualStudio.Modeling.Moniker targetRolePlayerMoniker = null;
			global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer rolePlayerSerializer = serializationContext.Directory.GetSerializer(global::Norderio.Sculpture.Entity.DomainClassId);
			global::System.Diagnostics.Debug.Assert(rolePlayerSerializer != null, "Cannot find serializer for Entity!");
			// Consumes child elements until one yields an Entity moniker; every element that does
			// not is reported as unexpected and skipped, so the first recognised reference wins
			// and any later ones are left to the caller's loop in Read.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				// The Entity serializer decides whether the current element is a reference to an
				// Entity; a null result means the element is not one and the reader is still
				// positioned on it.
				targetRolePlayerMoniker = rolePlayerSerializer.TryCreateMonikerInstance(
					serializationContext, reader, ((global::Norderio.Sculpture.EntityServiceDependency)element).Service, global::Norderio.Sculpture.EntityServiceDependency.DomainClassId, element.Partition);
				if (null != targetRolePlayerMoniker)
				{
					// The link was created with placeholder role assignments, so the Entity end is
					// recorded here as a moniker and resolved to the real element only after the
					// whole model has been loaded.
					global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayerMoniker(element as global::Microsoft.VisualStudio.Modeling.ElementLink, global::Norderio.Sculpture.EntityServiceDependency.EntityDomainRoleId, targetRolePlayerMoniker);

					// Move to the next element
					global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					// Stop after the first moniker so that only one target role player is ever
					// assigned; without the break the next child would be parsed as a second
					// target.
					break;
				}
				else
				{
					global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					
					// Move forward
					global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
				}
			}
			
			// Reached when the element had no children or none of them named an Entity; the link
			// then has no target and is reported as dangling rather than failing the load.
			if (targetRolePlayerMoniker == null)
			{
				// Dangling relationship element
				global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "EntityServiceDependency");
			}
		}
		/// <summary>
		/// Parses Properties from XmlAttributes from the specified XML reader
		/// </summary>
		/// <param name="serializationContext">Context that the serializer should use.</param>
		/// <param name="element">Model element to deserialize into. Will be null if <see cref="global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer.ShouldCreateInstancesDuringLoad"/> is true.</param>
		/// <param name="reader">An open <see cref="global::System.Xml.XmlReader"/>. The reader should be positioned so that the reader element is the parent of the new element.</param>
		protected virtual void ReadPropertiesFromAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			global::Norderio.Sculpture.EntityServiceDependency relElement = element as global::Norderio.Sculpture.EntityServiceDependency;
			global::System.Diagnostics.Debug.Assert(relElement != null, "Expecting an instance of EntityServiceDependency");
			global::System.String valueOfName;
			global::System.String valueOfExternProps;

			// Read name
			if (!serializationContext.Result.Failed)
			{
				// A missing attribute leaves Name unchanged; an attribute that is present but does
				// not convert is reported and ignored instead of failing the load.
				string attribValue = reader.GetAttribute("name");
				if (attribValue != null)
				{
					if (global::Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<string>(global::Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(attribValue), out valueOfName))
					{
						relElement.Name = valueOfName;
					}
					else
					{
						// Ignoring invalid value for Name
						global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "name", typeof(string), attribValue);
					}
				}
			}
			// Read externProps
			if (!serializationContext.Result.Failed)
			{
				// Same rule as for name: absent means untouched, unconvertible means reported and
				// ignored.
				string attribValue = reader.GetAttribute("externProps");
				if (attribValue != null)
				{
					if (global::Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<string>(global::Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(attribValue), out valueOfExternProps))
					{
						relElement.ExternProps = valueOfExternProps;
					}
					else
					{
						// Ignoring invalid value for External Properties
						global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "externProps", typeof(string), attribValue);
					}
				}
			}
		}
		/// <summary>
		/// Parses the model element from the specified XML reader
		/// </summary>
		/// <param name="serializationContext">Context that the serializer should use.</param>
		/// <param name="element">Model element to deserialize into. Will be null if <see cref="global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer.ShouldCreateInstancesDuringLoad"/> is true.</param>
		/// <param name="reader">An open <see cref="global::System.Xml.XmlReader"/>. The reader should be positioned so that the reader element is the parent of the new element.</param>
		/// <remarks>
		/// Override to handle child elements specific to your domain class and move the reader to the next element to be handled by the framework.
		/// The default implementation reads nothing.
		/// </remarks>
		protected virtual void ReadElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
		}
		/// <summary>
		/// Parses the model element from the specified XML reader
		/// </summary>
		/// <param name="serializationContext">Context that the serializer should use.</param>
		/// <param name="reader">An open <see cref="global::System.Xml.XmlReader"/>. The reader should be positioned so that the reader element is the parent of the new element.</param>
		/// <param name="partition">The partition in the store that the new element information for the EntityServiceDependency relationship should be put into.</param>
		/// <returns>Instance of EntityServiceDependency read from the XML stream</returns>
		public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if( serializationContext == null )
				throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if( reader == null )
				throw new global::System.ArgumentNullException("reader");
			global::System.Diagnostics.Debug.Assert(partition != null);
			if( partition == null )
				throw new global::System.ArgumentNullException("partition");

			return this.InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Parses the model element from the specified XML reader
		/// </summary>
		/// <param name="serializationContext">Context that the serializer should use.</param>
		/// <param name="reader">An open <see cref="global::System.Xml.XmlReader"/>. The reader should be positioned so that the reader element is the parent of the new element.</param>
		/// <param name="partition">The partition in the store that the new element information for the EntityServiceDependency relationship should be put into.</param>
		/// <returns>Instance of EntityServiceDependency read from the XML stream</returns>
		public override global::Microsoft.VisualStudio.Modeling.ElementLink TryCreateDerivedInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
            global::System.Diagnostics.Debug.Assert(serializationContext != null);
            if (serializationContext == null)
                throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if( reader == null )
				throw new global::System.ArgumentNullException("reader");
			global::System.Diagnostics.Debug.Assert(partition != null);
			if( partition == null )
				throw new global::System.ArgumentNullException("partition");

			// Only descendant tags are considered here, so an element with this class's own tag
			// returns null from this call.
			return this.InternalTryCreateInstance(serializationContext, reader, partition, true) as global::Microsoft.VisualStudio.Modeling.ElementLink;
		}

		private global::Microsoft.VisualStudio.Modeling.ModelElement InternalTryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition, bool derivedTypesOnly)
		{
			global::Microsoft.VisualStudio.Modeling.ModelElement element = null;

			// just in case, check the result
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;

				// if
				//		we want to create direct instance (i.e. derivedTypesOnly == false) and
				//		it's not one of our derived classes
				// then
				//		create a direct instance of EntityServiceDependency
				// otherwise
				//		this relationship is actually a derived type so serialize the link appropriately
				if (!derivedTypesOnly && string.Compare(localName, this.XmlTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					element = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Lazy load derived classes
					if (null == this.derivedClasses)
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);

					// Find the element in the lookup table and invoke Read on this element
					global::System.Diagnostics.Debug.Assert(this.derivedClasses != null);
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo theClass = null;
					// A tag that matches neither this class nor any concrete descendant yields
					// null, which tells the caller this serializer does not handle the element.
					if (this.derivedClasses.TryGetValue(localName, out theClass) && null != theClass)
					{
						global::Norderio.Sculpture.EntityServiceDependencySerializer derivedSerializer = serializationContext.Directory.GetSerializer(theClass.Id) as global::Norderio.Sculpture.EntityServiceDependencySerializer;
						global::System.Diagnostics.Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + theClass.Name + "!");
						element = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			
			return element;
		}

		/// <summary>
		/// Create an instance of a direct (i.e. not derived) class represented by this serializer.
		/// </summary>
		/// <param name="serializationContext">Context that the serializer should use.</param>
		/// <param name="reader">An open <see cref="global::System.Xml.XmlReader"/>. The reader should be positioned so that the reader element is the parent of the new element.</param>
		/// <param name="partition">The partition in the store that the new element information for the EntityServiceDependency relationship should be put into.</param>
		/// <returns>created EntityServiceDependency element</returns>
		protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Both ends are placeholders because neither role player is known while the element is
			// being created; the Service end comes from the enclosing element and the Entity end
			// from the moniker read in ReadTargetRolePlayer.
			return new EntityServiceDependency(partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(EntityServiceDependency.ServiceDomainRoleId), global::Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(EntityServiceDependency.EntityDomainRoleId));
		}

		private void ConstructDerivedClassesLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			global::System.Diagnostics.Debug.Assert(this.derivedClasses == null);

			// Make the lookup table case-sensitive
			this.derivedClasses = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(EntityServiceDependency.DomainClassId);
			global::System.Diagnostics.Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> allDescendants = domainClass.AllDescendants;
			if(allDescendants != null)
			{
				foreach(global::Microsoft.VisualStudio.Modeling.DomainClassInfo descendant in allDescendants)
				{
					global::System.Type descendantType = descendant.ImplementationClass;
					// Abstract descendants cannot be instantiated, so they are never given a tag
					// in the table.
					if(!descendantType.IsAbstract)
					{
						// Lookup the XML qualified name in the directory
                        global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer descendantSerializer = serializationContext.Directory.GetSerializer(descendant.Id);
                        if (null != descendantSerializer)
                        {
                            string descendantTag = descendantSerializer.XmlTagName;

                            // Add an element to the lookup table if one doesn't already exist
                            if (!string.IsNullOrEmpty(descendantTag))
                            {
                                // Two descendants sharing a tag would make the lookup ambiguous;
                                // Add would also throw on the duplicate.
                                global::System.Diagnostics.Debug.Assert(!this.derivedClasses.ContainsKey(descendantTag));
                                this.derivedClasses.Add(descendantTag, descendant);
                            }
                        }
                    }
					else
					{
						// Ignore abstract classes - these will simply serialize as a base class of some type
					}
				}
			}
		}
		
		/// <summary>
		/// Parses the link moniker from the specified XML reader
		/// </summary>
		/// <param name="serializationContext">Context that the serializer should use.</param>
		/// <param name="reader">An open <see cref="global::System.Xml.XmlReader"/>. The reader should be positioned so that the reader element is the parent of the new element.</param>
		/// <param name="sourceRolePlayer">Role player for the source role.</param>
		/// <param name="relDomainClassId">DomainClassId for the relationship.</param>
		/// <param name="partition">The partition in the store that the new element information for the XmlTag tag should be put into.</param>
		/// <returns>Moniker for the target element</returns>
		public override global::Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if( serializationContext == null )
				throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if( reader == null )
				throw new global::System.ArgumentNullException("reader");
			global::System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			if( sourceRolePlayer == null )
				throw new global::System.ArgumentNullException("sourceRolePlayer");
			global::System.Diagnostics.Debug.Assert(partition != null);
			if( partition == null )
				throw new global::System.ArgumentNullException("partition");

			global::Microsoft.VisualStudio.Modeling.Moniker retMoniker = null;

			// just in case, check the result
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;

				// MonikerTagName is empty for this class, so a real element name never matches
				// here and lookup falls through to descendants that declare their own moniker tag.
				if(string.Compare(localName, this.MonikerTagName, global::System.StringComparison.CurrentCulture) == 0)  
				{
					retMoniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Lazy load derived classes
					if (null == this.derivedClassMonikers)
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);

					// Find the element in the lookup table and invoke Read on this element
					global::System.Diagnostics.Debug.Assert(this.derivedClassMonikers != null);
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo theClass = null;
					if (this.derivedClassMonikers.TryGetValue(localName, out theClass) && null != theClass)
					{
						global::Norderio.Sculpture.EntityServiceDependencySerializer derivedSerializer = serializationContext.Directory.GetSerializer(theClass.Id) as global::Norderio.Sculpture.EntityServiceDependencySerializer;
						global::System.Diagnostics.Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + theClass.Name + "!");
						retMoniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return retMoniker;
		}

		/// <summary>
		/// Create a link moniker instance of a direct (i.e. not derived) class represented by this serializer.
		/// </summary>
		/// <param name="serializationContext">Context that the serializer should use.</param>
		/// <param name="reader">An open <see cref="global::System.Xml.XmlReader"/>. The reader should be positioned so that the reader element is the parent of the new element.</param>
		/// <param name="sourceRolePlayer">Role player for the source role.</param>
		/// <param name="relDomainClassId">DomainClassId for the relationship.</param>
		/// <param name="partition">The partition in the store that the new element information for the EntityServiceDependency relationship should be put into.</param>
		/// <returns>EntityServiceDependency moniker</returns>
		/// <remarks>
		/// Should be overriden by relationship serializers to return moniker of the correct type.
		/// </remarks>
		protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Links of this relationship are never referred to by moniker, so no direct moniker
			// can be created.
			throw new global::System.NotSupportedException();
		}

		private void ConstructDerivedClassMonikersLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			global::System.Diagnostics.Debug.Assert(this.derivedClassMonikers == null);

			// Make the lookup table case-sensitive
			this.derivedClassMonikers = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(EntityServiceDependency.DomainClassId);
			global::System.Diagnostics.Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> allDescendants = domainClass.AllDescendants;
			if(allDescendants != null)
			{
				foreach(global::Microsoft.VisualStudio.Modeling.DomainClassInfo descendant in allDescendants)
				{
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);
					if (null != serializer)
					{
						string monikerTag = serializer.MonikerTagName;

						// Add an element to the lookup table if one doesn't already exist
						if (!string.IsNullOrEmpty(monikerTag))
						{
							global::System.Diagnostics.Debug.Assert(!this.derivedClassMonikers.ContainsKey(monikerTag));
							this.derivedClassMonikers.Add(monikerTag, descendant);
						}
					}
				}
			}
		}
		#endregion

		#region EntityServiceDependency serializer Overridden Properties (Serialization)

		/// <summary>
		/// Write the moniker for the target rolePlayer to the XML stream
		/// </summary>
		/// <param name="serializationContext">Context that the serializer should use.</param>
		/// <param name="element">Element whose moniker is being written.</param>
		/// <param name="writer">Destination <see cref="global::System.Xml.XmlWriter"/>. The writer should be positioned in the element to which information about the element should be written.</param>
		/// <param name="sourceRolePlayer">Model element that is the source role player for the moniker being written.</param>
		/// <param name="relSerializer">Relationship serializer that is serializing this moniker.</param>
		public override void WriteMoniker(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			// The relationship cannot be referenced by moniker; asking to write one is reported
			// through the context instead of writing anything.
			global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "EntityServiceDependency");
		}
		
		/// <summary>
		/// Serializes the model element into the specified XML writer
		/// </summary>
		/// <param name="serializationContext">Context that the serializer should use.</param>
		/// <param name="element">Model element to serialize.</param>
		/// <param name="writer">Destination <see cref="global::System.Xml.XmlWriter"/>. The writer should be positioned in the element to which information about the element should be written.</param>
		/// <param name="rootElementSettings">Root element settings.</param>
		public override void Write(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if( serializationContext == null )
				throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(element != null);
			if( element == null )
				throw new global::System.ArgumentNullException("element");
			global::System.Diagnostics.Debug.Assert(writer != null);
			if( writer == null )
				throw new global::System.ArgumentNullException("writer");

			// The namespace is only added when a non-empty target namespace was given; otherwise
			// the element is written without one.
			if (null != rootElementSettings && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(XmlTagName);

			// We need to write the xml version out
			if (null != rootElementSettings && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

			this.WritePropertiesAsAttributes(serializationContext, element, writer);

			// Write the rolePlayers
			EntityServiceDependency relElement = element as EntityServiceDependency;
			global::System.Diagnostics.Debug.Assert(relElement != null, "Expecting an instance of EntityServiceDependency!");

			// The Entity end is written as a moniker reference rather than inline, with the
			// Service passed as the source so the reference can be made relative to it.
			global::Microsoft.VisualStudio.Modeling.ModelElement entity = relElement.Entity;
			global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer entitySerializer = serializationContext.Directory.GetSerializer(entity.GetDomainClass().Id);
			global::System.Diagnostics.Debug.Assert(entitySerializer != null, "Cannot find serializer for " + entity.GetDomainClass().Name + "!");
			entitySerializer.WriteMoniker(serializationContext, entity, writer, relElement.Service, this);

			// Write the child elements
			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}
			
			// Close the entity service dependency tag (which should be the current top element on the stack
			writer.WriteEndElement();
		}

		/// <summary>
		/// Parses Properties to XmlAttributes to the specified XML writer
		/// </summary>
		/// <param name="serializationContext">Context that the serializer should use.</param>
		/// <param name="element">Model element to serialize.</param>
		/// <param name="writer">Destination <see cref="global::System.Xml.XmlWriter"/>. The writer should be positioned in the element to which information about the element should be written.</param>
		protected virtual void WritePropertiesAsAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer)
		{
			global::Norderio.Sculpture.EntityServiceDependency relElement = element as global::Norderio.Sculpture.EntityServiceDependency;
			global::System.Diagnostics.Debug.Assert(relElement != null, "Expecting an instance of EntityServiceDependency");
			global::System.String valueOfName;
			global::System.String valueOfExternProps;

			// Write Name
			if (!serializationContext.Result.Failed)
			{
				valueOfName = relElement.Name;
				
				if (!serializationContext.Result.Failed)
				{
					// Null or empty values are not written, so on reload the property keeps
					// whatever value the element was created with rather than being set to an
					// empty string.
					if (!string.IsNullOrEmpty(valueOfName)) writer.WriteAttributeString("name", valueOfName);
				}
			}
			// Write ExternProps
			if (!serializationContext.Result.Failed)
			{
				valueOfExternProps = relElement.ExternProps;
				
				if (!serializationContext.Result.Failed)
				{
					// As with name, an empty value produces no attribute at all.
					if (!string.IsNullOrEmpty(valueOfExternProps)) writer.WriteAttributeString("externProps", valueOfExternProps);
				}
			}
		}
		/// <summary>
		/// Writes the child elements of the model element to the specified XML writer
		/// </summary>
		/// <param name="serializationContext">Context that the serializer should use.</param>
		/// <param name="element">Model element to serialize.</param>
		/// <param name="writer">Destination <see cref="global::System.Xml.XmlWriter"/>. The writer should be positioned in the element to which information about the element should be written.</param>
		/// <remarks>
		/// Override to write your child elements. Make sure to put the writer back into the state it started.
		/// The default implementation writes nothing.
		/// </remarks>
		protected virtual void WriteElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer)
		{
		}

		/// <summary>
		/// Provides the qualified name for the specified <see cref="global::Microsoft.VisualStudio.Modeling.ModelElement"/> for the EntityServiceDependency relationship
		/// </summary>
		/// <param name="directory">Directory that the serializer is being used with.</param>
		/// <param name="element">Model element to serialize.</param>
		/// <returns>Qualified XML name</returns>
		public override string CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			global::System.Diagnostics.Debug.Assert(directory != null);
			if( directory == null )
				throw new global::System.ArgumentNullException("directory");
			global::System.Diagnostics.Debug.Assert(element != null);
			if( element == null )
				throw new global::System.ArgumentNullException("element");

			global::Norderio.Sculpture.EntityServiceDependency  relElement = element as global::Norderio.Sculpture.EntityServiceDependency;
			global::System.Diagnostics.Debug.Assert(relElement != null, "Expecting an instance of EntityServiceDependency!");

			// A link's qualified name and qualifier are those of its Service end; with no Service
			// the link has an empty name.
			global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer = relElement.Service;
			if(sourceRolePlayer != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer sourceSerializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				global::System.Diagnostics.Debug.Assert(sourceSerializer != null, "Cannot find serializer for " + sourceRolePlayer.GetDomainClass().Name + "!");
				return sourceSerializer.CalculateQualifiedName(directory, sourceRolePlayer);
			}
			
			return string.Empty;
		}

		/// <summary>
		/// Provides the moniker qualifier for the specified <see cref="global::Microsoft.VisualStudio.Modeling.ModelElement"/> for the EntityServiceDependency relationship
		/// </summary>
		/// <param name="directory">Directory that the serializer is being used with.</param>
		/// <param name="element">Model element to serialize.</param>
		/// <returns>Moniker qualifier</returns>
		public override string GetMonikerQualifier(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			global::System.Diagnostics.Debug.Assert(directory != null);
			if( directory == null )
				throw new global::System.ArgumentNullException("directory");
			global::System.Diagnostics.Debug.Assert(element != null);
			if( element == null )
				throw new global::System.ArgumentNullException("element");

			global::Norderio.Sculpture.EntityServiceDependency  relElement = element as global::Norderio.Sculpture.EntityServiceDependency;
			global::System.Diagnostics.Debug.Assert(relElement != null, "Expecting an instance of EntityServiceDependency!");
			
			global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer = relElement.Service;
			if(sourceRolePlayer != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer sourceSerializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				global::System.Diagnostics.Debug.Assert(sourceSerializer != null, "Cannot find serializer for " + sourceRolePlayer.GetDomainClass().Name + "!");
				return sourceSerializer.GetMonikerQualifier(directory, sourceRolePlayer);
			}
			
			return string.Empty;
		}

		/// <summary>
		/// Convert an xml reference (using monikers) to an actual moniker, given the source element and the xml string.
		/// </summary>
		/// <param name="serializationContext">The current serialization context.</param>
		/// <param name="sourceElement">Referring element</param>
		/// <param name="domainClassId">Domain class for deserialized element</param>
		/// <param name="monikerString">String containing the moniker value</param>
		/// <param name="store">The store that contains mentioned elements.</param>
		/// <returns>The deserialized Moniker</returns>
		public override global::Microsoft.VisualStudio.Modeling.Moniker MonikerizeReference(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement, global::System.Guid domainClassId, string monikerString, global::Microsoft.VisualStudio.Modeling.Store store)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if( serializationContext == null )
				throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(sourceElement != null);
			if( sourceElement == null )
				throw new global::System.ArgumentNullException("sourceElement");
			global::System.Diagnostics.Debug.Assert(sourceElement is global::Norderio.Sculpture.Service, "Expecting an instance of Service!");
			global::System.Diagnostics.Debug.Assert(!string.IsNullOrEmpty(monikerString));
			if( string.IsNullOrEmpty(monikerString) )
				throw new global::System.ArgumentNullException("monikerString");
			global::System.Diagnostics.Debug.Assert(store != null);
			if( store == null )
				throw new global::System.ArgumentNullException("store");

			global::Microsoft.VisualStudio.Modeling.MonikerKey key = null;

			// Try to create a MonikerKey. Note that the moniker can either be fully qualified or not, depending on where it is being used
			if (global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.IsFullyQualified(monikerString))
			{
				key = new global::Microsoft.VisualStudio.Modeling.MonikerKey(monikerString, EntityServiceDependency.DomainClassId, domainClassId, store);
			}
			else
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer sourceSerializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				global::System.Diagnostics.Debug.Assert(sourceSerializer != null, "Cannot find serializer for " + sourceElement.GetDomainClass().Name + "!");
				string sourceMonikerQualifier = sourceSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				key = new global::Microsoft.VisualStudio.Modeling.MonikerKey(string.Format(global::System.Globalization.CultureInfo.CurrentCulture,"{0}/{1}", sourceMonikerQualifier, monikerString), EntityServiceDependency.DomainClassId, domainClassId, store);
			}

			global::Microsoft.VisualStudio.Modeling.Moniker deserializedMoniker = new global::Microsoft.VisualStudio.Modeling.Moniker(key, store);
			return deserializedMoniker;
		}

		/// <summary>
		/// Creates an xml string of the reference (using monikers), using the specified context.
		/// </summary>
		/// <param name="serializationContext">The current serialization context.</param>
		/// <param name="sourceElement">Referring element.</param>
		/// <param name="targetElement">Element being referred to.</param>
		/// <returns>The serialized string of the reference</returns>
		public override string SerializeReference(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement, global::Microsoft.VisualStudio.Modeling.ModelElement targetElement)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if( serializationContext == null )
				throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(sourceElement != null);
			if( sourceElement == null )
				throw new global::System.ArgumentNullException("sourceElement");
			global::System.Diagnostics.Debug.Assert(sourceElement is global::Norderio.Sculpture.Service, "Expecting an instance of Service!");
			global::System.Diagnostics.Debug.Assert(targetElement != null);
			if( targetElement == null )
				throw new global::System.ArgumentNullException("targetElement");
			global::System.Diagnostics.Debug.Assert(targetElement is global::Norderio.Sculpture.Entity, "Expecting an instance of Entity!");

			global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);
			global::System.Diagnostics.Debug.Assert(targetSerializer != null, "Cannot find serializer for " + targetElement.GetDomainClass().Name + "!");
			string qualifiedReference = targetSerializer.CalculateQualifiedName(serializationContext.Directory, targetElement);
			string qualifier = targetSerializer.GetMonikerQualifier(serializationContext.Directory, targetElement);
			// The reference is shortened only when target and source share a non-empty qualifier:
			// "Model/Order" seen from a source qualified "Model" becomes "Order".
			// MonikerizeReference undoes this by prefixing the source qualifier again.
			if (!string.IsNullOrEmpty(qualifier))
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer sourceSerializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				global::System.Diagnostics.Debug.Assert(sourceSerializer != null, "Cannot find serializer for " + sourceElement.GetDomainClass().Name + "!");
				string sourceQualifier = sourceSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				if (0 == string.Compare(qualifier, sourceQualifier, global::System.StringComparison.CurrentCulture))
				{
					global::System.Diagnostics.Debug.Assert(qualifiedReference.StartsWith(qualifier + "/", global::System.StringComparison.CurrentCulture));

					// The +1 drops the "/" separator after the qualifier.
					string subPath = qualifiedReference.Substring(qualifier.Length+1);
					// If the remainder would itself look fully qualified it could not be told
					// apart from an absolute reference on reload, so the full form is kept.
					if (!global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.IsFullyQualified(subPath))
						qualifiedReference = subPath;
				}
			}
			
			return qualifiedReference;
		}

		public override bool SerializesId
		{
			get
			{
				// No id attribute is written for these links; they are identified by their role
				// players.
				return false;
			}
		}

		public override bool UsesFullForm  
		{
			get
			{
				// Links are written in full form, with the relationship element wrapping the role
				// player reference.
				return true;
			}
		}
		#endregion
	}
	#endregion // EntityServiceDependency serializer
}
#pragma warning restore 1591
