namespace Norderio.Sculpture
{
	#region CommentReferencesServices Domain Relationship

	/// <summary>
	/// CommentReferencesServices domain relationship serializer.
	/// </summary>
	public class CommentReferencesServicesSerializer : global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer
	{
		#region Fields

		/// <summary>
		/// Derived classes lookup table.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;

		/// <summary>
		/// Derived class monikers lookup table.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

		#endregion
		#region XmlTagName overrides, reading

		/// <summary>
		/// XML tag name.
		/// </summary>
		public override string XmlTagName
		{
			// The element name read and written for each link; derived link classes are told apart
			// by their own tag names.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return "commentReferencesServices"; }
		}

		/// <summary>
		/// XML moniker tag name.
		/// </summary>
		public override string MonikerTagName
		{
			// An empty moniker tag means links of this kind are never referred to by moniker;
			// TryCreateMonikerInstance therefore matches no plain tag.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// XML moniker attribute name.
		/// </summary>
		public override string MonikerAttributeName
		{
			// Empty for the same reason: links carry no moniker attribute of their own.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// Reads ModelElement from XmlReader.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Root ModelElement instance to use, can be null.</param>
		/// <param name="reader">XmlReader that contains the instance of ModelElement.</param>
		public override void Read(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			#region Contract

			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}

			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}

			if (reader == null)
			{
				throw new global::System.ArgumentNullException("reader");
			}

			#endregion

			// Attrubute properties
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Stops reading once an earlier step has failed, so one bad link does not pile up
			// further errors in the context.
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					// Moves into the first child, where the reference to the target service is
					// expected before any other child elements.
					global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);

					// Process role players
					this.ReadTargetRolePlayer(serializationContext, element, reader);

					// Process other elements
					while (!serializationContext.Result.Failed && !reader.EOF && ((reader.NodeType == global::System.Xml.XmlNodeType.Element)))
					{
						// The base ReadElements reads nothing, so any element left after it is
						// reported and skipped, which keeps this loop moving forward.
						this.ReadElements(serializationContext, element, reader);

						if (!serializationContext.Result.Failed && !reader.EOF && ((reader.NodeType == global::System.Xml.XmlNodeType.Element)))
						{
							// Unknown child elements are reported but skipped, so loading goes on
							// with a warning instead of aborting.
							SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							// Skipping advances the reader; without it the loop would see the same
							// element again and never end.
							global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					// An empty element cannot name a target service, so the link is reported as
					// dangling.
					SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "CommentReferencesServices");
				}
			}

			// Always consumes the whole link element, even after a failure, so the caller's reader
			// sits on the next sibling.
			global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Reads ModelElement's role players specialization from XmlReader.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ModelElement to read the role players specialization for.</param>
		/// <param name="reader">XmlReader that contains the role specialization.</param>
		protected virtual void ReadTargetRolePlayer(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			#region Contract

			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}

			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}

			if (reader == null)
			{
				throw new global::System.ArgumentNullException("reader");
			}

			#endregion

			// Stays null if no child resolves to a service moniker; that case is reported as a
			// dangling relationship below.
			global::Microsoft.VisualStudio.Modeling.Moniker moniker = null;
			// The Service serializer parses the target reference, because the moniker format
			// belongs to the target's domain class.
			global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(global::Norderio.Sculpture.Service.DomainClassId);
			while (!serializationContext.Result.Failed && !reader.EOF && ((reader.NodeType == global::System.Xml.XmlNodeType.Element)))
			{
				// The comment is passed as the source role player so that relative references can
				// be resolved against its qualifier.
				moniker = serializer.TryCreateMonikerInstance(serializationContext, reader, ((global::Norderio.Sculpture.CommentReferencesServices)element).Comment, CommentReferencesServices.DomainClassId, element.Partition);
				if (moniker != null)
				{
					// Only a moniker is stored; the real service is bound later when monikers are
					// resolved, so targets defined further on in the file still work.
					global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayerMoniker(element as global::Microsoft.VisualStudio.Modeling.ElementLink, CommentReferencesServices.ServiceDomainRoleId, moniker);
					global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					// Only the first valid target is taken; later children are left for the
					// caller's loop, which reports them as unexpected.
					break;
				}

				// Elements before the target reference that are not service monikers are reported
				// and skipped, and the search goes on.
				SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
			}

			if (moniker == null)
			{
				// Reached when no child produced a moniker, including when the reader hit the end
				// or an earlier failure stopped the loop.
				SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "CommentReferencesServices");
			}
		}

		/// <summary>
		/// Reads CommentReferencesServices instance's properties specified as XML element attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ModelElement to read the properties for.</param>
		/// <param name="reader">XmlReader that contains the properties.</param>
		protected virtual void ReadPropertiesFromAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
		}

		/// <summary>
		/// Reads ModelElement instance from child XML elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ModelElement to read from XML.</param>
		/// <param name="reader">XmlReader.</param>
		protected virtual void ReadElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
		}

		/// <summary>
		/// Tries to create instance of the element specified by XML reader.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader that contains the instance of ModelElement.</param>
		/// <param name="partition">The partition of store.</param>
		/// <returns>ModelElement instance, or null if failed to create.</returns>
		public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			#region Contract

			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}

			if (reader == null)
			{
				throw new global::System.ArgumentNullException("reader");
			}

			if (partition == null)
			{
				throw new global::System.ArgumentNullException("partition");
			}

			#endregion

			// False lets the link's own tag match; this path is used when the caller expects this
			// exact link type or one of its subclasses.
			return this.InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Tries to create instance of the derived class element specified by XML reader.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader that contains the instance of ModelElement.</param>
		/// <param name="partition">The partition of store.</param>
		/// <returns>ModelElement instance, or null if failed to create.</returns>
		public override global::Microsoft.VisualStudio.Modeling.ElementLink TryCreateDerivedInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			#region Contract

			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}

			if (reader == null)
			{
				throw new global::System.ArgumentNullException("reader");
			}

			if (partition == null)
			{
				throw new global::System.ArgumentNullException("partition");
			}

			#endregion

			// Only a subclass tag may match here; the cast gives null if the created element is
			// not a link.
			return this.InternalTryCreateInstance(serializationContext, reader, partition, true) as global::Microsoft.VisualStudio.Modeling.ElementLink;
		}

		/// <summary>
		/// Tries to create instance of the element specified by XML reader.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader that contains the instance of ModelElement.</param>
		/// <param name="partition">The partition of store.</param>
		/// <param name="derivedTypesOnly">Indicates whether type of XML tag only should be checked.</param>
		/// <returns>ModelElement instance, or null if failed to create.</returns>
		private global::Microsoft.VisualStudio.Modeling.ModelElement InternalTryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition, bool derivedTypesOnly)
		{
			// Null is returned when the current node is not an element or the tag matches neither
			// this class nor a derived one.
			global::Microsoft.VisualStudio.Modeling.ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && ((reader.NodeType == global::System.Xml.XmlNodeType.Element)))
			{
				string localName = reader.LocalName;
				// The tag compare is culture-sensitive and case-sensitive, like the lookup table
				// built below.
				if (!derivedTypesOnly && string.Compare(localName, this.XmlTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					element = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built lazily once per serializer instance and then reused for
					// later elements.
					if (this.derivedClasses == null)
					{
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = null;
					// A tag missing from the table leaves element null, so the caller can try
					// other serializers.
					if (this.derivedClasses.TryGetValue(localName, out domainClass) && domainClass != null)
					{
						// The derived serializer creates the instance so that subclass-specific
						// creation is used; it is assumed to derive from this serializer.
						global::Norderio.Sculpture.CommentReferencesServicesSerializer serializer = serializationContext.Directory.GetSerializer(domainClass.Id) as global::Norderio.Sculpture.CommentReferencesServicesSerializer;
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return element;
		}

		/// <summary>
		/// Creates instance of CommentReferencesServices.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader that contains the instance of CommentReferencesServices.</param>
		/// <param name="partition">The partition of store.</param>
		/// <returns>CommentReferencesServices instance, or null if failed to create.</returns>
		protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Both roles start as placeholders because the players are not known yet; the target
			// moniker is filled in while reading, and the source is set by the caller.
			return new global::Norderio.Sculpture.CommentReferencesServices(partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(CommentReferencesServices.CommentDomainRoleId), global::Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(CommentReferencesServices.ServiceDomainRoleId));
		}

		/// <summary>
		/// Constructs a hashtable of derived class names.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain data directory.</param>
		private void ConstructDerivedClassesLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// Same culture-sensitive comparer as the tag check in InternalTryCreateInstance, so
			// lookups agree with the direct match.
			this.derivedClasses = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo baseDomainClass = domainDataDirectory.GetDomainClass(global::Norderio.Sculpture.CommentReferencesServices.DomainClassId);

			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> baseDomainClassDescendants = baseDomainClass.AllDescendants;
			if (baseDomainClassDescendants != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedDomainClass in baseDomainClassDescendants)
				{
					global::System.Type derivedClassImplType = derivedDomainClass.ImplementationClass;
					// Abstract classes cannot be created, so their tags are left out of the table.
					if (!derivedClassImplType.IsAbstract)
					{
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
						if (serializer != null)
						{
							string derivedClass = serializer.XmlTagName;
							// Serializers with no tag name are skipped so that an empty key never
							// enters the table.
							if (!string.IsNullOrEmpty(derivedClass))
							{
								// Add throws if two derived classes share a tag name, so tag names
								// must be unique among descendants.
								this.derivedClasses.Add(derivedClass, derivedDomainClass);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Tries to create a moniker instance of the domain element specified by XML reader.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader that contains the instance of the element.</param>
		/// <param name="sourceRolePlayer">Role player instance that will be created by this method.</param>
		/// <param name="relDomainClassId">Relationship domain class Id.</param>
		/// <param name="partition">The partition of store.</param>
		/// <returns>Moniker instance, or null that indicates failure.</returns>
		public override global::Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			#region Contract

			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}

			if (reader == null)
			{
				throw new global::System.ArgumentNullException("reader");
			}

			if (sourceRolePlayer == null)
			{
				throw new global::System.ArgumentNullException("sourceRolePlayer");
			}

			if (partition == null)
			{
				throw new global::System.ArgumentNullException("partition");
			}

			#endregion

			global::Microsoft.VisualStudio.Modeling.Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && ((reader.NodeType == global::System.Xml.XmlNodeType.Element)))
			{
				string localName = reader.LocalName;
				// The moniker tag is empty, so a real element name matches here only if it is
				// empty; in practice the derived table decides.
				if (string.Compare(localName, this.MonikerTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Built lazily on first use, separately from the derived class table, because
					// it is keyed on moniker tags rather than element tags.
					if (this.derivedClassMonikers == null)
					{
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = null;
					if (this.derivedClassMonikers.TryGetValue(localName, out domainClass) && domainClass != null)
					{
						global::Norderio.Sculpture.CommentReferencesServicesSerializer serializer = serializationContext.Directory.GetSerializer(domainClass.Id) as global::Norderio.Sculpture.CommentReferencesServicesSerializer;
						// Only derived serializers with their own moniker tag reach this point;
						// this class's own CreateMonikerInstance throws.
						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			return moniker;
		}

		/// <summary>
		/// Creates a moniker instance of the domain element specified by XML reader.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader that contains the instance of the element.</param>
		/// <param name="sourceRolePlayer">Role player instance that will be created by this method.</param>
		/// <param name="relDomainClassId">Relationship domain class Id.</param>
		/// <param name="partition">The partition of store.</param>
		/// <returns>Moniker instance, or null that indicates failure.</returns>
		protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Links of this type are never referred to by moniker, so creating one is refused
			// outright.
			throw new global::System.NotSupportedException();
		}

		/// <summary>
		/// Constructs a hashtable of derived class names.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain data directory.</param>
		private void ConstructDerivedClassMonikersLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			this.derivedClassMonikers = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo baseDomainClass = domainDataDirectory.GetDomainClass(global::Norderio.Sculpture.CommentReferencesServices.DomainClassId);

			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> baseDomainClassDescendants = baseDomainClass.AllDescendants;
			if (baseDomainClassDescendants != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedDomainClass in baseDomainClassDescendants)
				{
					// Unlike the element table, abstract descendants are not skipped here, since a
					// moniker does not create an instance.
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
					if (serializer != null)
					{
						string derivedClass = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(derivedClass))
						{
							this.derivedClassMonikers.Add(derivedClass, derivedDomainClass);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes a moniker for the specified element to the serialization context.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ModelElement instance to write to Xml.</param>
		/// <param name="writer">XmlWriter.</param>
		/// <param name="sourceRolePlayer">Model element to which the element referred by this moniker is connected.</param>
		/// <param name="relSerializer">Relationship serializer.</param>
		public override void WriteMoniker(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			// Reports an error in the context instead of throwing, so saving goes on and the
			// problem is listed with the other messages.
			SculptureSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "CommentReferencesServices");
		}

		/// <summary>
		/// Writes a ModelElement to the serialization context.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ModelElement instance to write to Xml.</param>
		/// <param name="writer">XmlWriter.</param>
		/// <param name="rootElementSettings">Root element settings that can be changed by this method.</param>
		public override void Write(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			// Links are not written through this serializer; calling it throws.
			throw new global::System.NotSupportedException();
		}

		/// <summary>
		/// Writes ModelElement instance properties as XML element attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ModelElement whose properties will be written.</param>
		/// <param name="writer">XmlWriter.</param>
		protected virtual void WritePropertiesAsAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer)
		{
		}

		/// <summary>
		/// Writes child elements of a ModelElement.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ModelElement instance to write to Xml.</param>
		/// <param name="writer">XmlWriter.</param>
		protected virtual void WriteElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer)
		{
		}
		#endregion

		#region QualifiedName overrides

		/// <summary>
		/// Calculates the serialized name.
		/// </summary>
		/// <param name="directory">Serializer directory.</param>
		/// <param name="element">ModelElement instance to calculate the name for.</param>
		/// <returns>Calculated name for the ModelElement instance.</returns>
		public override string CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			#region Contract

			if (directory == null)
			{
				throw new global::System.ArgumentNullException("directory");
			}

			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}

			#endregion

			// A non-link element makes instance null and the next line throws
			// NullReferenceException instead of ArgumentException.
			CommentReferencesServices instance = element as CommentReferencesServices;

			// The link has no name of its own and takes the comment's qualified name; with no
			// comment attached it returns an empty string.
			global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer = instance.Comment;
			if (sourceRolePlayer != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer sourceRolePlayerSerializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				return sourceRolePlayerSerializer.CalculateQualifiedName(directory, sourceRolePlayer);
			}

			return string.Empty;
		}

		/// <summary>
		/// Gets the string that serves as the sourceElement part of the qualified name.
		/// </summary>
		/// <param name="directory">Serializer directory.</param>
		/// <param name="element">ModelElement instance.</param>
		/// <returns>Qualifier for the specified ModelElement instance.</returns>
		public override string GetMonikerQualifier(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			#region Contract

			if (directory == null)
			{
				throw new global::System.ArgumentNullException("directory");
			}

			if (element == null)
			{
				throw new global::System.ArgumentNullException("element");
			}

			#endregion

			CommentReferencesServices instance = element as CommentReferencesServices;

			// As above, the qualifier comes from the comment, so links share their source's
			// qualifier.
			global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer = instance.Comment;
			if (sourceRolePlayer != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer sourceRolePlayerSerializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				return sourceRolePlayerSerializer.GetMonikerQualifier(directory, sourceRolePlayer);
			}
			
			return string.Empty;
		}
		
		#endregion
		
		#region Reference overrides

		/// <summary>
		/// Resolves a name to a moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="sourceElement">Model element that contains the reference.</param>
		/// <param name="domainClassId">DomainClass of the referred model element.</param>
		/// <param name="monikerString">Referred model element.</param>
		/// <param name="store">Store instance.</param>
		/// <returns>Moniker that refers to target element.</returns>
		public override global::Microsoft.VisualStudio.Modeling.Moniker MonikerizeReference(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement, global::System.Guid domainClassId, string monikerString, global::Microsoft.VisualStudio.Modeling.Store store)
		{
			#region Contract

			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}

			if (sourceElement == null)
			{
				throw new global::System.ArgumentNullException("sourceElement");
			}

			// An empty string is rejected as well as null, although both raise
			// ArgumentNullException.
			if (string.IsNullOrEmpty(monikerString))
			{
				throw new global::System.ArgumentNullException("monikerString");
			}

			if (store == null)
			{
				throw new global::System.ArgumentNullException("store");
			}

			#endregion

			global::Microsoft.VisualStudio.Modeling.MonikerKey monikerKey = null;
			// Fully qualified strings are used as given; relative ones are prefixed with the
			// source element's qualifier below.
			if (global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.IsFullyQualified(monikerString))
			{
				monikerKey = new global::Microsoft.VisualStudio.Modeling.MonikerKey(monikerString, CommentReferencesServices.DomainClassId, domainClassId, store);
			}
			else
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer sourceElementSerializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				string sourceElementQualifier = sourceElementSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				// Example: a qualifier "A" and a reference "B" form the key "A/B"; saving strips
				// the same prefix again.
				monikerKey = new global::Microsoft.VisualStudio.Modeling.MonikerKey(string.Format(global::System.Globalization.CultureInfo.CurrentCulture, "{0}/{1}", sourceElementQualifier, monikerString), CommentReferencesServices.DomainClassId, domainClassId, store);
			}

			return new global::Microsoft.VisualStudio.Modeling.Moniker(monikerKey, store);
		}

		/// <summary>
		/// Serializes a model element reference to its xml presentation.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="sourceElement">Model element that contains the reference.</param>
		/// <param name="targetElement">Referred model element.</param>
		/// <returns>Serialized reference to target element.</returns>
		public override string SerializeReference(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement, global::Microsoft.VisualStudio.Modeling.ModelElement targetElement)
		{
			#region Contract

			if (serializationContext == null)
			{
				throw new global::System.ArgumentNullException("serializationContext");
			}

			if (sourceElement == null)
			{
				throw new global::System.ArgumentNullException("sourceElement");
			}

			if (targetElement == null)
			{
				throw new global::System.ArgumentNullException("targetElement");
			}

			#endregion

			global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer targetElementSerializer = serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);
			string monikerString = targetElementSerializer.CalculateQualifiedName(serializationContext.Directory, targetElement);
			string monikerQualifier = targetElementSerializer.GetMonikerQualifier(serializationContext.Directory, targetElement);
			// Shortens the reference only when both elements share a non-empty qualifier, so
			// references across qualifiers stay full.
			if (!string.IsNullOrEmpty(monikerQualifier))
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer sourceElementSerializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				string sourceElementQualifier = sourceElementSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				if (string.Compare(monikerQualifier, sourceElementQualifier, global::System.StringComparison.CurrentCulture) == 0)
				{
					// The extra 1 drops the separator; example: "A/B" with qualifier "A" becomes
					// "B".
					string cleanMonikerString = monikerString.Substring(monikerQualifier.Length + 1);
					// The short form is kept only if it cannot itself be read as fully qualified,
					// so loading resolves it to the same element.
					if (!global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.IsFullyQualified(cleanMonikerString))
					{
						monikerString = cleanMonikerString;
					}
				}
			}

			return monikerString;
		}

		#endregion
		#region Other overrides
		
		/// <summary>
		/// Returns true if domain class requires a unique identifier attribute.
		/// </summary>
		public override bool SerializesId
		{
			// False means no id attribute is written for links; they are identified by their role
			// players.
			get { return false; }
		}

		/// <summary>
		/// Returns true if this is a root element.
		/// </summary>
		public override bool UsesFullForm
		{
			// False means the short form is used, with no nested role player wrappers.
			get { return false; }
		}
		#endregion
	}
	#endregion
}
