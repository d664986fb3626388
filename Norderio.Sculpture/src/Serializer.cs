#pragma warning disable 1591

namespace Norderio.Sculpture
{
	#region AssociationSerializer class

	/// <summary>
	/// Serializer class for <see cref="Association"/> 
	/// </summary>
	public class AssociationSerializer : Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer
	{
		#region Fields

		/// <summary>
		/// Serializer look up tables used to serialize polymorphic elements.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		/// <summary>
		/// Both tables stay null until the first tag that is not this class's own, and are then
		/// built once per serializer instance. This table maps moniker tag names, the other maps
		/// element tag names.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

		#endregion

		#region Constructor

		/// <summary>
		/// AssociationSerializer constructor.
		/// </summary>
		public AssociationSerializer()
		{
		}

		#endregion

		#region Public properties

		/// <summary>
		/// Gets the name of the root XML tag for relationship Association.
		/// </summary>
		/// <value>association</value>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get 
			{ 
				// Existing files are matched against this exact text with a case-sensitive
				// comparison, so changing it stops saved links from loading.
				return "association";
			}
		}

		/// <summary>
		/// The name of the XML tag used when writing out a moniker when serializing a Association link.
		/// </summary>
		/// <value>associationMoniker</value>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get 
			{ 
				// Moniker elements are recognised by this name in TryCreateMonikerInstance.
				// Derived classes register their own names in the derived moniker table.
				return ("associationMoniker");
			}
		}
				
		/// <summary>
		/// Name of XML attribute used for Moniker to Id mapping during serialization.
		/// </summary>
		/// <value>Id</value>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get 
			{ 
				// This "Id" is the attribute that CreateMonikerInstance reads and WriteMoniker
				// writes on moniker elements. The link element's own Id attribute is read and
				// written as a literal elsewhere.
				return ("Id");
			}
		}

		#endregion

		#region Read serialization

		/// <summary>
		/// Handles reading an instance of this domain relationship from its XML representation.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">instance of <see cref="Association"/> to deserialize into.</param>
		/// <param name="reader">XmlReader to read serialization data from.</param>
		public override void Read(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			#region Check invariants

			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");

			System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new System.ArgumentNullException("element");

			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null)
				throw new System.ArgumentNullException("reader");

			#endregion

			// Now read the information about this instance.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			// Once the context has failed, no further content is read, but the final Skip below
			// still moves the reader past this element.
			if (!serializationContext.Result.Failed)
			{
				// An empty element has no child that could carry the target moniker, so the link
				// cannot be completed and is reported as dangling.
				if (!reader.IsEmptyElement)
				{
					// There a few things that need to be done before entering our main Read loop
					// 1) Skip to the first child (or the EndElement of our parent)
					Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
					// 2) Read the target role player
					ReadTargetRolePlayer(serializationContext, element, reader);

					// Read until we are out of nested elements
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						// ReadElements consumes nothing in this class and is meant for overrides.
						// When nothing is consumed, the check below reports and skips the current
						// element, so every pass of the loop moves the reader forward.
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
						{
							// Element was not recognized, or was redundant - skip it.
							SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Association");
				}
			}

			// This runs on every path, including failure and empty elements, so callers always get
			// the reader positioned after this element's end.
			Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Used internally to read the target role player for each link/relationship.
		/// A target role player can be either child element or a moniker attribute.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">instance of <see cref="Association"/> to deserialize into.</param>
		/// <param name="reader">XmlReader to read serialization data from.</param>
		protected virtual void ReadTargetRolePlayer(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			#region Check invariants

			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");

			System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new System.ArgumentNullException("element");

			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null)
				throw new System.ArgumentNullException("reader");
			
			#endregion

			Microsoft.VisualStudio.Modeling.Moniker roleTargetMoniker = null;
			Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer targetSerializer
				= serializationContext.Directory.GetSerializer(Entity.DomainClassId);
			System.Diagnostics.Debug.Assert(targetSerializer != null, "Cannot find serializer for Entity!");

			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// Each child element in turn is offered to the Entity serializer. The first one
				// that yields a moniker becomes the target, and any later children are left for
				// the main read loop in Read.
				roleTargetMoniker = targetSerializer.TryCreateMonikerInstance(serializationContext, reader, ((Association)element).SourceEntity, Association.DomainClassId, element.Partition);

				if (roleTargetMoniker != null)
				{
					Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayerMoniker(element as Microsoft.VisualStudio.Modeling.ElementLink, Association.TargetEntityDomainRoleId, roleTargetMoniker);

					// Skip over reader
					Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					// Breaking here leaves the reader on the node after the target moniker, which
					// is where Read's loop expects to continue.
					break;
				}
				else
				{
					// Element was not recognized, or was redundant - skip it.
					SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					// Unrecognised elements before the target are reported and skipped one at a
					// time. The loop ends when a moniker is found, when the reader leaves element
					// content, or when the context fails.
					Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
				}
			}

			// This is reached when no child produced a moniker, including the case where the first
			// node after the start tag is not an element at all.
			if (roleTargetMoniker == null)
			{
				SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Association");
			}
		}

		/// <summary>
		/// Used internally to read out the properties and store them in the relationship instance.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">instance of <see cref="Association"/> to deserialize into.</param>
		/// <param name="reader">XmlReader to read serialization data from.</param>
		protected virtual void ReadPropertiesFromAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			Association baseElement = element as Association;
			System.Diagnostics.Debug.Assert(baseElement != null, "Expecting an instance of Association");

			#region Read name

			// First the name of the property
			if (!serializationContext.Result.Failed)
			{
				// When the attribute is absent, the property keeps its default. A value that is
				// present but cannot be converted is reported and ignored rather than failing the
				// load.
				string name = reader.GetAttribute("name");
				if (name != null)
				{
					string value;
					if (Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue(Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(name), out value))
					{
						baseElement.Name = value;
					}
					else
					{
						SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "name", typeof(string), name);
					}
				}
			}

			#endregion

			#region Read externProps

			// First the name of the property
			if (!serializationContext.Result.Failed)
			{
				// This variable holds the raw externProps text, not a name. The same rules apply:
				// absent leaves the property unchanged, and an unconvertible value is reported and
				// ignored.
				string name = reader.GetAttribute("externProps");
				if (name != null)
				{
					string value;
					if (Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue(Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(name), out value))
					{
						baseElement.ExternProps = value;
					}
					else
					{
						SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "externProps", typeof(string), name);
					}
				}
			}

			#endregion
		}

		/// <summary>
		/// Used internally to read out any any child elements and store them in the model element instance.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">Instance of <see cref="Association"/> to deserialize into.</param>
		/// <param name="reader">XmlReader to read serialization data from.</param>
		protected virtual void ReadElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
		}

		/// <summary>
		/// Handles reading the xml and creating an <see cref="Association"/> instance.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="reader">XmlReader to read serialization data from.</param>
		/// <param name="partition">Partition to create model element in.</param>
		/// <returns>Instance of <see cref="Association"/> or attempt at a polymorphic type match.</returns>
		public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			#region Check invariants

			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");

			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null)
				throw new System.ArgumentNullException("reader");

			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null)
				throw new System.ArgumentNullException("partition");
			
			#endregion

			// Passing false allows an exact match on this class's own tag as well as derived tags.
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Handles reading the xml and creating a type <see cref="Association"/> derived instance.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="reader">XmlReader to read serialization data from.</param>
		/// <param name="partition">Partition to create model element in.</param>
		/// <returns>Instance type <see cref="Association"/> derived.</returns>
		public override Microsoft.VisualStudio.Modeling.ElementLink TryCreateDerivedInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			#region Check invariants

			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");

			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null)
				throw new System.ArgumentNullException("reader");

			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null)
				throw new System.ArgumentNullException("partition");
			
			#endregion

			// Passing true excludes this class's own tag, so only elements of derived link classes
			// are created here.
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as Microsoft.VisualStudio.Modeling.ElementLink;
		}

		/// <summary>
		/// Handles reading the xml and creating an instance either of this type or any derived class. In the case
		/// of a derived type, a derived serializer is found and creates the instance.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="reader">XmlReader to read serialization data from.</param>
		/// <param name="partition">Partition to create model element in.</param>
		/// <param name="derivedTypesOnly">Indicates whether can find instance of type <see cref="Association"/> or only those derived from it.</param>
		/// <returns>Instance of <see cref="Association"/> or if possible one of its derived types if derivedTypesOnly = false.</returns>
		private Microsoft.VisualStudio.Modeling.ModelElement InternalTryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition, bool derivedTypesOnly)
		{
			Microsoft.VisualStudio.Modeling.ModelElement element = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// Read name of the xml tag we are working with as it is required for matching
				string localName = reader.LocalName;

				// First, match against this serializer
				if (!derivedTypesOnly && string.Compare(localName, XmlTagName, System.StringComparison.CurrentCulture) == 0)
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Second, check for derived domain classes
					if (derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					System.Diagnostics.Debug.Assert(derivedClasses != null);
					Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo = null;
					// An unknown tag leaves the element null, so the caller can offer the node to
					// other serializers.
					if (derivedClasses.TryGetValue(localName, out derivedClassInfo) && derivedClassInfo != null)
					{
						AssociationSerializer derivedSerializer
							= serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as AssociationSerializer;
						System.Diagnostics.Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClassInfo.Name + "!");
						// The derived serializer's CreateInstance is called directly, so the tag
						// is not dispatched a second time.
						element = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}

		/// <summary>
		/// Create the instance of type <see cref="Association"/>.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="reader">XmlReader to read serialization data from.</param>
		/// <param name="partition">Partition to create model element in.</param>
		/// <returns>Instance of <see cref="Association"/> or null if not possible.</returns>
		protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			#region Read Id

			// Read out the Id
			string idString = reader.GetAttribute("Id");

			System.Guid id;
			try
			{
				// If id is missing then use Guid.NewGuid so that the element can continue to deserialize
				if (string.IsNullOrEmpty(idString))
				{
					id = System.Guid.NewGuid();
					SculptureSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
				}
				else
				{
					// Malformed text makes this throw. The catches below turn that into an
					// InvalidPropertyValue report and a null result.
					id = new System.Guid(idString);
				}

				// Create the instance of our link using an internal constructor that takes the id
				// This also creates and connects all role placeholders.
				return new Association(
						partition,
						new Microsoft.VisualStudio.Modeling.RoleAssignment[]{
Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(Association.SourceEntityDomainRoleId) , Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(Association.TargetEntityDomainRoleId) },
						new Microsoft.VisualStudio.Modeling.PropertyAssignment[] { new Microsoft.VisualStudio.Modeling.PropertyAssignment(Microsoft.VisualStudio.Modeling.ElementFactory.IdPropertyAssignment, id) }
						);
			}
			catch (System.ArgumentNullException)
			{
				SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(System.Guid), idString);
			}
			catch (System.FormatException)
			{
				SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(System.Guid), idString);
			}
			catch (System.OverflowException)
			{
				SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(System.Guid), idString);
			}
			// This is reached only after an invalid Id has been reported, and no element is
			// created.
			return null;

			#endregion
		}

		/// <summary>
		/// Constructs a serializer lookup table of all derived classes to be used in TryCreateInstance.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="domainDataDirectory">Domain data information about model associated with partition.</param>
		private void ConstructDerivedClassesLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(derivedClasses == null);
			derivedClasses = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);

			Microsoft.VisualStudio.Modeling.DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(Association.DomainClassId);
			System.Diagnostics.Debug.Assert(classInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassInfoList = classInfo.AllDescendants;

			if (derivedClassInfoList != null)
			{
				System.Type derivedClassInfoType;
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedClassSerializer;
				string derivedClassXmName;
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo in derivedClassInfoList)
				{
					derivedClassInfoType = derivedClassInfo.ImplementationClass;

					// Ignore abstract class types
					if (derivedClassInfoType.IsAbstract == false)
					{
						derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
						if (derivedClassSerializer != null)
						{
							derivedClassXmName = derivedClassSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(derivedClassXmName))
							{
								// In a build without this assertion, duplicate tag names among
								// descendants make Add throw an ArgumentException.
								System.Diagnostics.Debug.Assert(!derivedClasses.ContainsKey(derivedClassXmName));
								derivedClasses.Add(derivedClassXmName, derivedClassInfo);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Handles reading the xml and creating a moniker for an <see cref="Association"/> link or a link of a derived type.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="reader">XmlReader to read serialization data from.</param>
		/// <param name="sourceRolePlayer">Source role player of the relationship that holds the moniker.</param>
		/// <param name="relDomainClassId">Domain class Id of the relationship that holds the moniker.</param>
		/// <param name="partition">Partition to create the moniker in.</param>
		/// <returns>Moniker read from the xml, or null if none could be created.</returns>
		public override Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			#region Check invariants

			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");

			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null)
				throw new System.ArgumentNullException("reader");

			System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null)
				throw new System.ArgumentNullException("sourceRolePlayer");

			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null)
				throw new System.ArgumentNullException("partition");

			#endregion

			Microsoft.VisualStudio.Modeling.Moniker moniker = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// Read name of the xml tag we are working with as it is required for matching
				string localName = reader.LocalName;

				// First, match against this serializer
				if (string.Compare(localName, MonikerTagName, System.StringComparison.CurrentCulture) == 0)
				{
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Second, check for derived domain classes
					if (derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					System.Diagnostics.Debug.Assert(derivedClassMonikers != null);
					Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo = null;
					if (derivedClassMonikers.TryGetValue(localName, out derivedClassInfo) && derivedClassInfo != null)
					{
						AssociationSerializer derivedSerializer
							= serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as AssociationSerializer;
						System.Diagnostics.Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClassInfo.Name + "!");
						moniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Creates a moniker for an <see cref="Association"/> link from the Id attribute of the current element.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="reader">XmlReader to read serialization data from.</param>
		/// <param name="sourceRolePlayer">Source role player of the relationship that holds the moniker.</param>
		/// <param name="relDomainClassId">Domain class Id of the relationship that holds the moniker.</param>
		/// <param name="partition">Partition to create the moniker in.</param>
		/// <returns>Moniker of the link, or null if the Id is missing or invalid.</returns>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			string monikerString = Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));

			// A missing or empty Id is reported and yields no moniker. The caller then treats the
			// element as unrecognised.
			if (string.IsNullOrEmpty(monikerString))
			{
				SculptureSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			else
			{
				try
				{
					// Normalize the Id
					System.Guid id = new System.Guid(monikerString);
					monikerString = id.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
					// The key ties the Id to both the holding relationship's class and this link
					// class, so resolution looks only among Association links.
					Microsoft.VisualStudio.Modeling.Moniker moniker = new Microsoft.VisualStudio.Modeling.Moniker(new Microsoft.VisualStudio.Modeling.MonikerKey(monikerString, relDomainClassId, Association.DomainClassId, partition.Store), partition.Store);

					// Remember where the moniker came from
					moniker.Location = serializationContext.Location;
					System.Xml.IXmlLineInfo lineInfo = reader as System.Xml.IXmlLineInfo;
					if (lineInfo != null)
					{
						moniker.Line = lineInfo.LineNumber;
						moniker.Column = lineInfo.LinePosition;
					}
					return moniker;
				}
				catch (System.FormatException)
				{
					// Assignment to monikerString happens only after a successful parse, so the
					// report shows the text exactly as found in the file.
					SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(System.Guid), monikerString);
					return null;
				}
				catch (System.OverflowException)
				{
					SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(System.Guid), monikerString);
					return null;
				}
			}
		}

		/// <summary>
		/// Constructs a serializer lookup table of the moniker tags of all derived classes to be used in TryCreateMonikerInstance.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="domainDataDirectory">Domain data information about model associated with partition.</param>
		private void ConstructDerivedClassMonikersLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);

			Microsoft.VisualStudio.Modeling.DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(Association.DomainClassId);
			System.Diagnostics.Debug.Assert(classInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassInfoList = classInfo.AllDescendants;

			if (derivedClassInfoList != null)
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedClassSerializer;
				string derivedClassMonikerName;
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo in derivedClassInfoList)
				{
					derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (derivedClassSerializer != null)
					{
						derivedClassMonikerName = derivedClassSerializer.MonikerTagName;
						// Unlike the element-tag table, abstract classes are not filtered out
						// here, because monikers can refer to links typed by an abstract class.
						if (!string.IsNullOrEmpty(derivedClassMonikerName))
						{
							// Duplicate moniker tag names among descendants would make Add throw
							// in a build without this assertion.
							System.Diagnostics.Debug.Assert(!derivedClassMonikers.ContainsKey(derivedClassMonikerName));
							derivedClassMonikers.Add(derivedClassMonikerName, derivedClassInfo);
						}
					}
				}
			}
		}

		#endregion

		#region Write serialization

		/// <summary>
		/// Handles writing the moniker for our link. It writes out the equivalent of the following:
		/// <associationMoniker Id="..."/>
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">Relationship whose moniker is written out.</param>
		/// <param name="writer">XmlWriter to write serialization data to.</param>
		/// <param name="sourceRolePlayer">Role player that is not written out.</param>
		/// <param name="relSerializer">Relationship serializer.</param>
		public override void WriteMoniker(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			#region Check invariants

			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");

			System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new System.ArgumentNullException("element");

			System.Diagnostics.Debug.Assert(writer != null);
			if (writer == null)
				throw new System.ArgumentNullException("writer");

			System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null)
				throw new System.ArgumentNullException("sourceRolePlayer");

			System.Diagnostics.Debug.Assert(relSerializer != null);
			if (relSerializer == null)
				throw new System.ArgumentNullException("relSerializer");

			#endregion

			// The Id is the link's Guid in "D" form, the same form that CreateMonikerInstance
			// normalises to when reading.
			string linkName = CalculateQualifiedName(serializationContext.Directory, element);
			System.Diagnostics.Debug.Assert(!string.IsNullOrEmpty(linkName));

			// The result is a single empty element, <associationMoniker Id="..."/>, and no child
			// content is written.
			writer.WriteStartElement(MonikerTagName);
			writer.WriteAttributeString(MonikerAttributeName, linkName);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes this relationship as an XML element.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">Relationship which needs to have it's target role player written out.</param>
		/// <param name="writer">XmlWriter to write serialization data to.</param>
		/// <param name="rootElementSettings">Any settings for the root element. May be null.</param>
		public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			#region Check invariants

			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");

			System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new System.ArgumentNullException("element");

			System.Diagnostics.Debug.Assert(writer != null);
			if (writer == null)
				throw new System.ArgumentNullException("writer");

			#endregion

			// Write out the name, might require a namespace
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(XmlTagName);

			// Write out the DSL Version of this element if requested.
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

			// The Id and property attributes must be written before any child element, because an
			// XmlWriter cannot add attributes once child content has started.
			writer.WriteAttributeString("Id", element.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture));

			// Write epect properties as attributes
			WritePropertiesAsAttributes(serializationContext, element, writer);

			// Write out the target role moniker, this case EntityMoniker
			Association baseElement = element as Association;
			System.Diagnostics.Debug.Assert(baseElement != null, "Expecting an instance of Association!");

			// The target role player's own class serializer writes the moniker, so a derived
			// Entity class writes its own moniker tag.
			Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer = baseElement.TargetEntity;
			Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer sourceClassSerializer
				= serializationContext.Directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
			System.Diagnostics.Debug.Assert(sourceClassSerializer != null, "Cannot find serializer for " + sourceRolePlayer.GetDomainClass().Name + "!");
			sourceClassSerializer.WriteMoniker(serializationContext, sourceRolePlayer, writer, baseElement.SourceEntity, this);

			// Finally write out any child elements
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}

		/// <summary>
		/// Used internally to write out any properties as XML attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">Instance of type <see cref="Association"/> to serialize.</param>
		/// <param name="writer">XmlWriter to write serialization data to.</param>
		protected virtual void WritePropertiesAsAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
			Association baseElement = element as Association;
			System.Diagnostics.Debug.Assert(baseElement != null, "Expecting an instance of Association");

			string propertyValue;

			// Write out name
			if (!serializationContext.Result.Failed)
			{
				propertyValue = baseElement.Name;
				if (!serializationContext.Result.Failed)
				{
					// Null and empty values are both omitted. On read, an absent attribute leaves
					// the property at its default, so an empty string and null load the same way.
					if (!string.IsNullOrEmpty(propertyValue))
						writer.WriteAttributeString("name", propertyValue);
				}
			}
			// Write out externProps
			if (!serializationContext.Result.Failed)
			{
				propertyValue = baseElement.ExternProps;
				if (!serializationContext.Result.Failed)
				{
					// The same rule applies as for name: an empty or null externProps value writes
					// no attribute.
					if (!string.IsNullOrEmpty(propertyValue))
						writer.WriteAttributeString("externProps", propertyValue);
				}
			}
		}

		/// <summary>
		/// Used internally to write out any child properties as xml elements.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">Instance of type <see cref="Association"/> to serialize.</param>
		/// <param name="writer">XmlWriter to write serialization data to.</param>
		protected virtual void WriteElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
		}

		#endregion

		#region Serialization Helpers

		/// <summary>
		/// Returns a qualified name that can be used to uniquely identify this instance during serialization.
		/// This is typically the Id.
		/// </summary>
		/// <param name="directory">Serializer Directory, can be used to access serializers during serialization.</param>
		/// <param name="element">Element to calculate a qualified name.</param>
		/// <returns>String representation that can be used to uniquely identify this instance during serialization.</returns>
		public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			#region Check invariants

			System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null)
				throw new System.ArgumentNullException("directory");

			System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new System.ArgumentNullException("element");

			#endregion

			Association baseElement = element as Association;
			System.Diagnostics.Debug.Assert(baseElement != null, "Expecting an instance of Association!");

			// We return the ID to uniquely identify the relationship
			return baseElement.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Gets a stable qualifier that can be used to qualify the unique identifier of this instance.
		/// See <see cref="SimpleMonikerResolver.ResolveMonikerCore"/> which separates any qualifiers from the given moniker
		/// before calling into <see cref="SimpleMonikerResolver.ResolveMonikerKey"/>.
		/// </summary>
		/// <param name="directory">Serializer Directory, can be used to access serializers during serialization.</param>
		/// <param name="element">Model element to create a stable qualifier for.</param>
		/// <returns>Stable qualifier for element.</returns>
		public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			#region Check invariants

			System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null)
				throw new System.ArgumentNullException("directory");

			System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new System.ArgumentNullException("element");

			#endregion

			// Links have no qualifier, so an empty string is always returned for them.
			return string.Empty;
		}

		/// <summary>
		/// Converst a string moniker to a resolved moniker.
		/// Converts monikersstring of the following form
		/// [qualifierstring '/'] qualifiedNameString
		/// into a fully resolved 
		/// [ClassGuid ':' QualifiedString]
		/// SimpleMonikerResolver provides a very simple implementation, and handles the case of all instances having Guid ID values.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="sourceElement">Source Element.</param>
		/// <param name="domainClassId">Desired Class Id.</param>
		/// <param name="monikerString">Moniker to resolve.</param>
		/// <param name="store">Store containing source element.</param>
		/// <returns>Moniker of resolved instance.</returns>
		public override Microsoft.VisualStudio.Modeling.Moniker MonikerizeReference(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement sourceElement, System.Guid domainClassId, string monikerString, Microsoft.VisualStudio.Modeling.Store store)
		{
			#region Check invariants

			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");

			System.Diagnostics.Debug.Assert(sourceElement != null);
			if (sourceElement == null)
				throw new System.ArgumentNullException("sourceElement");
			System.Diagnostics.Debug.Assert(sourceElement is Entity, "Expecting an instance of Entity!");

			System.Diagnostics.Debug.Assert(!string.IsNullOrEmpty(monikerString));
			if (string.IsNullOrEmpty(monikerString))
				throw new System.ArgumentNullException("monikerString");

			System.Diagnostics.Debug.Assert(store != null);
			if (store == null)
				throw new System.ArgumentNullException("store");

			#endregion

			Microsoft.VisualStudio.Modeling.MonikerKey key = null;

			// Fully qualified strings are used unchanged. Any other string gets the source
			// element's qualifier and a "/" in front. For example, qualifier "m" with "abc"
			// becomes "m/abc", and an empty qualifier gives "/abc".
			if (Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.IsFullyQualified(monikerString))
			{
				key = new Microsoft.VisualStudio.Modeling.MonikerKey(monikerString, Association.DomainClassId, domainClassId, store);
			}
			else
			{
				// Serializers used to serialize/deserialize instances with relationships have access to a directory, use it
				// to access other serializers used by the serialization/deserialization process.
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer sourceClassSerializer
					= serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(sourceClassSerializer != null, "Cannot find serializer for " + sourceElement.GetDomainClass().Name + "!");
				string monikerQualifier = sourceClassSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);

				key = new Microsoft.VisualStudio.Modeling.MonikerKey(
						string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}/{1}", monikerQualifier, monikerString),
						Association.DomainClassId,
						domainClassId,
						store
						);
			}
			return new Microsoft.VisualStudio.Modeling.Moniker(key, store);
		}

		/// <summary>
		/// Converts a target role player into a simplified moniker string.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="sourceElement">Source Element.</param>
		/// <param name="targetElement">Target Element.</param>
		/// <returns>Simplified moniker string.</returns>
		public override string SerializeReference(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement sourceElement, Microsoft.VisualStudio.Modeling.ModelElement targetElement)
		{
			#region Check invariants

			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");

			System.Diagnostics.Debug.Assert(sourceElement != null);
			if (sourceElement == null)
				throw new System.ArgumentNullException("sourceElement");
			System.Diagnostics.Debug.Assert(sourceElement is Entity, "Expecting an instance of Entity!");

			System.Diagnostics.Debug.Assert(targetElement != null);
			if (targetElement == null)
				throw new System.ArgumentNullException("targetElement");
			System.Diagnostics.Debug.Assert(targetElement is Entity, "Expecting an instance of Entity!");
			#endregion

			// Serializers used to serialize/deserialize instances with relationships have access to a directory, use it
			// to access other serializers used by the serialization/deserialization process.
			Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer targetClassSerializer
				= serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);
			System.Diagnostics.Debug.Assert(targetClassSerializer != null, "Cannot find serializer for " + targetElement.GetDomainClass().Name + "!");
			string qualifiedName = targetClassSerializer.CalculateQualifiedName(serializationContext.Directory, targetElement);

			string monikerQualifier = targetClassSerializer.GetMonikerQualifier(serializationContext.Directory, targetElement);
			// With an empty target qualifier, the full qualified name is returned unchanged.
			if (!string.IsNullOrEmpty(monikerQualifier))
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer sourceClassSerializer
					= serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(sourceClassSerializer != null, "Cannot find serializer for " + sourceElement.GetDomainClass().Name + "!");
				string sourceMonikerQualifier = sourceClassSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				// The name is shortened only when source and target share the same qualifier. For
				// example, "m/abc" with qualifier "m" becomes "abc". The full name is kept if the
				// remainder would itself look fully qualified, so the reference cannot be misread
				// on load.
				if (string.Compare(monikerQualifier, sourceMonikerQualifier, System.StringComparison.CurrentCulture) == 0)
				{
					System.Diagnostics.Debug.Assert(qualifiedName.StartsWith(monikerQualifier + "/", System.StringComparison.CurrentCulture));
					string localName = qualifiedName.Substring(monikerQualifier.Length + 1);
					if (!Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.IsFullyQualified(localName))
						qualifiedName = localName;
				}
			}

			return qualifiedName;
		}

		/// <summary>
		/// Since the DSL defines Ids, this is marked as true.
		/// </summary>
		public override bool SerializesId
		{
			get
			{
				// Write always emits the Id attribute, which CreateInstance reads back.
				return true;
			}
		}

		/// <summary>
		/// Indicates whether to use a fully qualified moniker string.
		/// </summary>
		public override bool UsesFullForm
		{
			get
			{
				// References to these links are written as fully qualified monikers, not in a
				// shortened form.
				return true;
			}
		}

		#endregion
	}

	#endregion
}
#pragma warning restore 1591
