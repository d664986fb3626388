namespace Norderio.Sculpture
{
	/// <summary>
	/// DataContractHasDataMembers serializer that is a DomainRelationshipXmlSerializer
	/// </summary>
	public class DataContractHasDataMembersSerializer : Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer
	{
		/// <summary>
		/// Dictionary containing an entry for each derived ClassInfo that has a unique XmlTag.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;

		/// <summary>
		/// Dictionary containing an entry for each derived ClassInfo that has a unique Moniker XmlTag.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// DataContractHasDataMembers constructor.
		/// </summary>
		public DataContractHasDataMembersSerializer()
		{
		}

		/// <summary>
		/// Xml tag name.
		/// </summary>
		public override string XmlTagName
		{
			// This tag must stay unique among descendants, because the lookup tables key on it.
			[System.Diagnostics.DebuggerStepThrough]
			get { return "dataContractHasDataMembers"; }
		}

		/// <summary>
		/// Moniker tag name.
		/// </summary>
		public override string MonikerTagName
		{
			// The link has no moniker tag, so it is never matched directly by moniker. Only
			// descendant tags are found through the table.
			[System.Diagnostics.DebuggerStepThrough]
			get { return System.String.Empty; }
		}

		/// <summary>
		/// Moniker Attribute tag name.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return System.String.Empty; }
		}

		/// <summary>
		/// Reads an instance of DataContractHasDataMembers from the specified XmlReader.
		/// </summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="element">Instance to deserialize to.</param>
		/// <param name="reader">XmlReader to deserialize from.</param>
		public override void Read(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			// Each argument is asserted in debug builds and checked in release builds too, so null
			// arguments always throw.
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new global::System.ArgumentNullException("reader");

			// Read element properties from element XML attributes
			ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Once attribute reading has recorded a failure, no child content is read. The
			// trailing skip below still moves the reader past the element.
			if (!serializationContext.Result.Failed)
			{
				// Read property elements (if any)
				if (!reader.IsEmptyElement)
				{
					// The first child must be the role player, so the reader is moved onto it
					// before the target role player is read. Property elements are read only after
					// that.
					global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);

					// Read roleplayer
					ReadTargetRolePlayer(serializationContext, element, reader);

					// Read child elements
					while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == global::System.Xml.XmlNodeType.Element))
					{
						// Each pass gives ReadElements the chance to consume known elements.
						// Whatever is still positioned on an element afterwards is treated as
						// unknown, reported and skipped, so the loop always makes progress.
						ReadElements(serializationContext, element, reader);

						// Unknown element.
						if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == global::System.Xml.XmlNodeType.Element))
						{
							// Encountered unexpected XML element '{0}'. Ignoring element. 
							SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							// Skipping unknown elements keeps loading tolerant of content this
							// serializer does not recognise. It is reported as a message rather
							// than as a failure.
							global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					// Dangling relationship. The specified role players are missing, or not found in the file.
					SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "DataContractHasDataMembers");
				}
			}

			// Skips past the end of this link's element whether reading succeeded, failed or found
			// an empty element, so the caller's reader always resumes at the next sibling.
			// Removing this would leave the reader inside the link's content.
			global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);

			return;
		}

		/// <summary>
		/// Reads target role's roleplayer element and sets that roleplayer.
		/// </summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="element">Instance to deserialize to.</param>
		/// <param name="reader">XmlReader to deserialize from.</param>
		protected virtual void ReadTargetRolePlayer(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new global::System.ArgumentNullException("reader");

			global::Microsoft.VisualStudio.Modeling.ModelElement rolePlayer = null;
			global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer;
			// The DataMember serializer is resolved once and reused for every candidate child
			// element.
			serializer = serializationContext.Directory.GetSerializer(global::Norderio.Sculpture.DataMember.DomainClassId);
			global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for DataMember!");
			// Child elements are tried in order until one can be created as a DataMember or a
			// derived type. Elements before it are reported as unexpected and skipped. The loop
			// stops at the first match, so only one role player is ever set.
			while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == global::System.Xml.XmlNodeType.Element))
			{
				// Create an instance of the expected type.
				rolePlayer = serializer.TryCreateInstance(serializationContext, reader, element.Partition);
				// A null result means this element's tag matches neither DataMember nor any
				// concrete class derived from it.
				if (rolePlayer != null)
				{
					// The role is set before the role player's own content is read, so the link
					// already points at the member while that member is being deserialized.
					global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer((element as global::Microsoft.VisualStudio.Modeling.ElementLink), global::Norderio.Sculpture.DataContractHasDataMembers.DataMemberDomainRoleId, rolePlayer);

					// Deserialize role player instance.
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer rolePlayerSerializer = serializationContext.Directory.GetSerializer(rolePlayer.GetDomainClass().Id);
					global::System.Diagnostics.Debug.Assert(rolePlayerSerializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
					rolePlayerSerializer.Read(serializationContext, rolePlayer, reader);
					// Only the DataMember role comes from the XML. The DataContract role keeps the
					// placeholder assigned in CreateInstance and must be supplied by whoever reads
					// the link.
					break;
				}

				// Unknown element.
				// Encountered unexpected XML element '{0}'. Ignoring element.
				SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
			}

			// Check whether a suitable role player is found.
			if (rolePlayer == null)
			{
				// Dangling relationship. The specified role players are missing, or not found in the file.
				SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "DataContractHasDataMembers");
			}

			return;
		}

		/// <summary>
		/// Reads instance properties from element XML attributes. 
		/// All properties that have propertyXmlIsAttribute=true are read.
		/// </summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="element">Instance to deserialize to.</param>
		/// <param name="reader">XmlReader to deserialize from.</param>
		protected virtual void ReadPropertiesFromAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			#region Customize ReadPropertiesFromAttributes

			#endregion
		} // ReadPropertiesFromAttributes

		/// <summary>
		/// Reads instance elements.
		/// </summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="element">Instance to deserialize to.</param>
		/// <param name="reader">XmlReader to deserialize from.</param>
		protected virtual void ReadElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			#region Customize ReadElements

			#endregion
		} // ReadElements


		/// <summary>
		/// Creates an instance of DataContractHasDataMembers.
		/// </summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="reader">XmlReader to deserialize from.</param>
		/// <param name="partition">Partition instance.</param>
		/// <returns>Instance of DataContractHasDataMembers.</returns> 
		public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new global::System.ArgumentNullException("reader");
			global::System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new global::System.ArgumentNullException("partition");

			// Matches this class's own tag or any concrete descendant tag.
			return this.InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Creates an instance of derived class of DataContractHasDataMembers.
		/// </summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="reader">XmlReader to deserialize from.</param>
		/// <param name="partition">Partition instance.</param>
		/// <returns>Instance of derived class of ElementLink.</returns> 
		public override Microsoft.VisualStudio.Modeling.ElementLink TryCreateDerivedInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new global::System.ArgumentNullException("reader");
			global::System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new global::System.ArgumentNullException("partition");

			// The "as" cast turns any result that is not an ElementLink into null, so callers only
			// need to handle null for "not found".
			return this.InternalTryCreateInstance(serializationContext, reader, partition, true) as Microsoft.VisualStudio.Modeling.ElementLink;
		}

		/// <summary>
		/// InternalTryCreateInstance creates an instance of BaseClass or derived class of BaseClass.
		/// </summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="reader">XmlReader to deserialize from.</param>
		/// <param name="partition">Partition instance.</param>
		/// <param name="derivedTypesOnly">
		/// true when finding an instance of derived class only;
		/// false when finding an instance of class or derived class.
		/// </param>
		/// <returns>Instance of BaseClass or its derived class.</returns>
		private Microsoft.VisualStudio.Modeling.ModelElement InternalTryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition, bool derivedTypesOnly)
		{
			global::Microsoft.VisualStudio.Modeling.ModelElement instance = null;

			// Read instance properties and elements
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == global::System.Xml.XmlNodeType.Element))
			{
				string elementName = reader.LocalName;
				// In derived-only mode an element carrying this class's own tag is never created
				// here. It falls through to the derived lookup, which contains only descendants
				// and their tags.
				if (!derivedTypesOnly
					&& (System.String.Compare(elementName, this.XmlTagName, System.StringComparison.CurrentCulture) == 0))
				{
					instance = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built lazily on first use and then cached for the lifetime of
					// this serializer. Types registered later are not seen.
					if (this.derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					global::System.Diagnostics.Debug.Assert(this.derivedClasses != null);

					global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = null;
					// An unmatched tag leaves the instance null. This is how callers tell that the
					// element is not this link or one of its subclasses.
					if (this.derivedClasses.TryGetValue(elementName, out domainClass) &&
						(domainClass != null))
					{
						// Find the serializer for this derived class.
						DataContractHasDataMembersSerializer serializer = serializationContext.Directory.GetSerializer(domainClass.Id) 
							as DataContractHasDataMembersSerializer;
						global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + domainClass.Name + "!");
						// Creation is delegated to the derived class's serializer so that the
						// subclass's concrete link type is constructed.
						instance = serializer.CreateInstance(serializationContext, reader, partition);
					}
				} // derived instance
			}

			return instance;
		}

		/// <summary>
		/// CreateInstance creates an instance of this DomainClassXmlSerializer class.
		/// </summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="reader">XmlReader to deserialize from.</param>
		/// <param name="partition">Partition instance.</param>
		/// <returns>Instance of this class.</returns> 
		protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Both roles start as placeholders because the link is created before either role
			// player is known. The DataMember role is filled in later by ReadTargetRolePlayer.
			global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments = new global::Microsoft.VisualStudio.Modeling.RoleAssignment[]
				{
					global::Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(global::Norderio.Sculpture.DataContractHasDataMembers.DataContractDomainRoleId), 
					global::Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(global::Norderio.Sculpture.DataContractHasDataMembers.DataMemberDomainRoleId), 
				};

			// The id of the new element is not initialized at this point.
			// It's necessary to pass the 'roleAssignments'.
			return new DataContractHasDataMembers(partition, roleAssignments);
		}

		/// <summary>
		/// Construct a dictionary which has for each unique tag name a DomainClassInfo.
		/// </summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory.</param>
		private void ConstructDerivedClassesLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			global::System.Diagnostics.Debug.Assert(this.derivedClasses == null);
			// The comparer must match the string comparison used in InternalTryCreateInstance, or
			// a tag could pass one check and fail the other.
			this.derivedClasses = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(global::Norderio.Sculpture.DataContractHasDataMembers.DomainClassId);
			global::System.Diagnostics.Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");

			System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses = domainClass.AllDescendants;
			if (derivedClasses != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedDomainClass in derivedClasses)
				{
					System.Type implClass = derivedDomainClass.ImplementationClass;
					// Abstract descendants cannot be instantiated, so they are left out of the
					// table. Their tags then fall through to no match.
					if (!implClass.IsAbstract)
					{
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer =
							serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
						if (serializer != null)
						{
							string xmlTag = serializer.XmlTagName;
							// Classes without a serializer or without a tag cannot be recognised
							// from XML, so they get no entry.
							if (!System.String.IsNullOrEmpty(xmlTag))
							{
								// Create dictionary entry.
								global::System.Diagnostics.Debug.Assert(!this.derivedClasses.ContainsKey(xmlTag));
								// Add throws on a duplicate key. Two descendants that declare the
								// same tag would stop the table from being built.
								this.derivedClasses.Add(xmlTag, derivedDomainClass);
							}
						}
					}
					else
					{
						// Don't add in the dictionary for the abstract class.
					}
				}
			}
		}

		/// <summary>
		/// Reads an instance of the Moniker from the specified XmlReader.
		/// </summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="reader">XmlReader to deserialize from.</param>
		/// <param name="sourceRolePlayer">Moniker instance to deserialize to.</param>
		/// <param name="relDomainClassId">Relationship DomainClass Id.</param>
		/// <param name="partition">Partition instance.</param>
		/// <returns>Moniker instance.</returns>
		public override Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new global::System.ArgumentNullException("reader");
			global::System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new global::System.ArgumentNullException("sourceRolePlayer");
			global::System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new global::System.ArgumentNullException("partition");

			global::Microsoft.VisualStudio.Modeling.Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == global::System.Xml.XmlNodeType.Element))
			{
				string elementName = reader.LocalName;
				// The comparison uses the same culture rules as the element tag lookup.
				if (System.String.Compare(elementName, this.MonikerTagName, System.StringComparison.CurrentCulture) == 0)
				{
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// This table is cached lazily, in the same way as the derived class table.
					if (this.derivedClassMonikers == null)
					{
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					global::System.Diagnostics.Debug.Assert(this.derivedClassMonikers != null);

					global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = null;
					if (this.derivedClassMonikers.TryGetValue(elementName, out domainClass) &&
						(domainClass != null))
					{
						// Find the serializer for this derived class.
						DataContractHasDataMembersSerializer serializer = serializationContext.Directory.GetSerializer(domainClass.Id)
							as DataContractHasDataMembersSerializer;
						global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + domainClass.Name + "!");
						// For this class CreateMonikerInstance throws NotSupportedException, so
						// only a descendant serializer that overrides it can produce a moniker
						// here.
						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				} // derived class
			}

			return moniker;
		}

		/// <summary>
		/// CreateMonikerInstance creates an instance of Moniker.
		/// </summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="reader">XmlReader to deserialize from.</param>
		/// <param name="sourceRolePlayer">ModelElement instance.</param>
		/// <param name="relDomainClassId">Relationship DomainClass Id.</param>
		/// <param name="partition">Partition instance.</param>
		/// <returns>Moniker instance.</returns> 
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// The RelationshipDomainClass does not have a Moniker.
			throw new global::System.NotSupportedException();
		}

		/// <summary>
		/// Construct a dictionary which has for each unique Moniker tag name a DomainClassInfo.
		/// </summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory.</param>
		private void ConstructDerivedClassMonikersLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			global::System.Diagnostics.Debug.Assert(this.derivedClassMonikers == null);
			this.derivedClassMonikers = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(global::Norderio.Sculpture.DataContractHasDataMembers.DomainClassId);
			global::System.Diagnostics.Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");

			System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses = domainClass.AllDescendants;
			if (derivedClasses != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedDomainClass in derivedClasses)
				{
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer =
						serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
					if (serializer != null)
					{
						string monikerTag = serializer.MonikerTagName;
						// Descendants that have no moniker tag are left out, so they can never be
						// matched by moniker.
						if (!System.String.IsNullOrEmpty(monikerTag))
						{
							// Create dictionary entry.
							global::System.Diagnostics.Debug.Assert(!this.derivedClassMonikers.ContainsKey(monikerTag));
							// A duplicate moniker tag makes Add throw, as it does for the class
							// table.
							this.derivedClassMonikers.Add(monikerTag, derivedDomainClass);
						}
					}
				}
			}
		}

		/// <summary>
		/// Write an instance of DataContractHasDataMembers as a Moniker to the specified XmlWriter.
		/// </summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="element">Object instance.</param>
		/// <param name="writer">XmlWriter.</param>
		/// <param name="sourceRolePlayer">Source role player.</param>
		/// <param name="relSerializer">RelationshipXmlSerializer.</param>
		public override void WriteMoniker(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			// Cannot Moniker relationship instance '{0}' because target '{1}' does not have a Moniker.
			SculptureSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "DataContractHasDataMembers");
		}

		/// <summary>
		/// Write an instance of DataContractHasDataMembers to the specified XmlWriter.
		/// </summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="element">Object instance.</param>
		/// <param name="writer">XmlWriter.</param>
		/// <param name="rootElementSettings">Root element settings.</param>
		public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			// Relationship DataContractHasDataMembers cannot be a root element.
			throw new global::System.NotSupportedException();
		}

		/// <summary>
		/// Write instance properties as attributes. 
		/// All properties that have propertyXmlIsAttribute=true are written.
		/// </summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="element">Object instance.</param>
		/// <param name="writer">XmlWriter.</param>
		protected virtual void WritePropertiesAsAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
			#region Customize WritePropertiesAsAttributes

			#endregion
		} // WritePropertiesAsAttributes

		/// <summary>
		/// Write instance elements.
		/// </summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="element">Object instance.</param>
		/// <param name="writer">XmlWriter.</param>
		protected virtual void WriteElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
			#region Customize WriteElements

			#endregion
		} // WriteElements		


		/// <summary>
		/// Get the qualified name of the target element, including the namespace prefix.
		/// </summary>
		/// <param name="directory">Directory.</param>
		/// <param name="element">Instance of DataContractHasDataMembers.</param>
		/// <returns>Qualified name.</returns>
		public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			global::System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new global::System.ArgumentNullException("directory");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");

			global::Norderio.Sculpture.DataContractHasDataMembers link = element as global::Norderio.Sculpture.DataContractHasDataMembers;
			global::System.Diagnostics.Debug.Assert(link != null, "Expecting an instance of DataContractHasDataMembers!");
			// The qualified name is taken from the DataContract side, so the link is named after
			// the contract that owns it.
			global::Microsoft.VisualStudio.Modeling.ModelElement rolePlayer = link.DataContract;
			if (rolePlayer != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
				return serializer.CalculateQualifiedName(directory, rolePlayer);
			}
			else
			{
				// A link that has no DataContract yet yields an empty name rather than an
				// exception.
				return System.String.Empty;
			}
		}

		/// <summary>
		/// Get the moniker qualifier of the source role player.
		/// </summary>
		/// <param name="directory">Directory.</param>
		/// <param name="element">Instance of DataContractHasDataMembers.</param>
		/// <returns>Moniker qualifier.</returns>
		public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			global::System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new global::System.ArgumentNullException("directory");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");

			global::Norderio.Sculpture.DataContractHasDataMembers link = element as global::Norderio.Sculpture.DataContractHasDataMembers;
			global::System.Diagnostics.Debug.Assert(link != null, "Expecting an instance of DataContractHasDataMembers!");
			// The qualifier is likewise delegated to the DataContract role player's serializer.
			global::Microsoft.VisualStudio.Modeling.ModelElement rolePlayer = link.DataContract;
			if (rolePlayer != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
				return serializer.GetMonikerQualifier(directory, rolePlayer);
			}
			else
			{
				// A link without a DataContract yields an empty qualifier.
				return System.String.Empty;
			}
		}
		/// <summary>
		/// True if this DomainClassXmlSerializer serializes an Id Attribute.
		/// </summary>
		public override bool SerializesId
		{
			// No Id attribute is written or expected, so links of this type cannot be referenced
			// by id.
			get { return false; }
		}

		/// <summary>
		/// True if this DomainClassXmlSerializer uses the full form.
		/// </summary>
		public override bool UsesFullForm
		{
			// Returning false selects the short form for this link, in which the role player
			// element is nested directly under the link element.
			get { return false; }
		}
	} // DataContractHasDataMembersSerializer

}
