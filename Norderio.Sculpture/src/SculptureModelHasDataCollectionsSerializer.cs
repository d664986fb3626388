#pragma warning disable 1591

namespace Norderio.Sculpture
{
	/// <summary>
	/// Serializes and deserializes instances of the SculptureModelHasDataCollections relationship.
	/// </summary>
	public class SculptureModelHasDataCollectionsSerializer : Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer
	{
		#region Private state
		#region Domain class lookup table for deserializing instance
		// A lookup table for derived classes of SculptureModelHasDataCollections indexed using the derived classes XmlTagName. This table is lazily populated.
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		#endregion // Domain class lookup table for deserializing instance

		#region Domain class lookup table for deserializing moniker
		// A lookup table for derived classes of SculptureModelHasDataCollections indexed using the derived classes MonikerTagName. This table is lazily populated.
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;
		#endregion // Domain class lookup table for deserializing moniker
		#endregion // Private state

		#region Construction
		/// <summary>
		/// Initializes a new instance of <see cref="SculptureModelHasDataCollectionsSerializer"/>.
		/// </summary>
		public SculptureModelHasDataCollectionsSerializer()
			: base()
		{
		}
		#endregion // Construction

		#region Public properties
		/// <summary>
		/// Gets the tag name that should be used when serializing any instances of the
		/// class this serializer is servicing.
		/// </summary>
		public override string XmlTagName
		{
			// InternalTryCreateInstance compares incoming tags with this value, so changing it
			// stops existing files from reading as this relationship.
			[System.Diagnostics.DebuggerStepThrough]
			get { return "sculptureModelHasDataCollections"; }
		}

		/// <summary>
		/// Gets the tag name that should be used when serializing an element moniker of
		/// a class this serializer is servicing as the role player.
		/// </summary>
		public override string MonikerTagName
		{
			// An empty moniker tag keeps this type out of the moniker lookup tables, and for
			// elements it never matches in TryCreateMonikerInstance.
			[System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// Gets the attribute name that should be used when serializing the
		/// MonikerName of an <see cref="Microsoft.VisualStudio.Modeling.ElementMoniker"/>.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}
		#endregion // Public properties

		#region XmlTagName-based deserialization
		/// <summary>
		/// Reads element data from the XmlReader and populates the ModelElement appropriately.
		/// Assumes that the ModelElement has already been created, either via clone or via a
		/// TryCreateInstance call.
		/// </summary>
		/// <param name="serializationContext"><see cref="Microsoft.VisualStudio.Modeling.SerializationContext"/> for this deserialization operation.</param>
		/// <param name="element">The <see cref="Microsoft.VisualStudio.Modeling.ModelElement"/> to populate.</param>
		/// <param name="reader">The <see cref="System.Xml.XmlReader"/> containing the serialized data.</param>
		public override void Read(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			// Debug builds stop at the assert. Release builds still throw ArgumentNullException.
			System.Diagnostics.Debug.Assert(!(serializationContext == null));
			if (serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(!(element == null));
			if (element == null)
				throw new System.ArgumentNullException("element");
			System.Diagnostics.Debug.Assert(!(reader == null));
			if (reader == null)
				throw new System.ArgumentNullException("reader");
			// Read Attributes
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			// When attribute reading failed, the children are not parsed at all, but the final
			// Skip still moves the reader past this element so the caller's loop can continue.
			if (!serializationContext.Result.Failed)
			{
				// An empty element has no children, so it cannot name a target collection. It is
				// reported as dangling, and the Skip at the end still moves past it.
				if (!reader.IsEmptyElement)
				{
					// Skip tag
					Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);

					// Read Target Role Players
					ReadTargetRolePlayer(serializationContext, element, reader);

					// Skip unrecognized elements
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						// This is empty here, so in this class every element left after the target
						// is reported as unexpected and skipped. An override must consume whole
						// elements, or the check below reports the next one.
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
						{
							global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							// Skip advances past the unexpected element. Without it the enclosing
							// while loop would see the same element forever.
							Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					// No target role players
					global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, @"SculptureModelHasDataCollections");
				}
			}
			// Skip tag and continue
			Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Reads TargetRolePlayers missing from the list of generated serializers.
		/// </summary>
		/// <param name="serializationContext"><see cref="Microsoft.VisualStudio.Modeling.SerializationContext"/> for this deserialization operation.</param>
		/// <param name="element">The <see cref="Microsoft.VisualStudio.Modeling.ModelElement"/> to populate.</param>
		/// <param name="reader">The <see cref="System.Xml.XmlReader"/> containing the serialized data.</param>
		protected virtual void ReadTargetRolePlayer(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			System.Diagnostics.Debug.Assert(!(serializationContext == null));
			if (serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(!(element == null));
			if (element == null)
				throw new System.ArgumentNullException("element");
			System.Diagnostics.Debug.Assert(!(reader == null));
			if (reader == null)
				throw new System.ArgumentNullException("reader");
			Microsoft.VisualStudio.Modeling.ModelElement targetRolePlayer = null;
			
			// DataCollection : SculptureDataCollectionBase
			Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer targetRolePlayerSerializerDataCollection = serializationContext.Directory.GetSerializer(global::Norderio.Sculpture.DataCollection.DomainClassId);
			System.Diagnostics.Debug.Assert(targetRolePlayerSerializerDataCollection != null, "Cannot find serializer for DataCollection!");
			// Each child element is offered to the DataCollection serializer in turn. Unrecognised
			// children are reported and skipped until one is accepted, and the loop stops after
			// the first accepted child, so a link gets exactly one target role player. Any later
			// children are left for the loop in Read.
			while (!(serializationContext.Result.Failed) && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// TryCreateInstance on the DataCollection serializer accepts its own tag and the
				// tags of types derived from it, so a derived collection can be the target without
				// further changes here.
				targetRolePlayer = targetRolePlayerSerializerDataCollection.TryCreateInstance(serializationContext, reader, element.Partition);
				if ((targetRolePlayer != null))
				{
					// This replaces the placeholder target assignment made in CreateInstance with
					// the created collection. The source role stays a placeholder here and is
					// never set by this class.
					Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(element as Microsoft.VisualStudio.Modeling.ElementLink, global::Norderio.Sculpture.SculptureModelHasDataCollections.DataCollectionDomainRoleId, targetRolePlayer);
					// Read the XmlClassData for the role player from the ReadTargetRolePlayer
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer roleClassSerializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
					System.Diagnostics.Debug.Assert(roleClassSerializer != null, "Cannot find serializer for " + targetRolePlayer.GetDomainClass().Name + "!");
					roleClassSerializer.Read(serializationContext, targetRolePlayer, reader);
					break;
				}
				else 
				{
					global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					// Skipping after the message is required. Without it the reader would stay on
					// the same element and the loop would never end.
					Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
				}
			}
			// This stays null when every child was rejected or the context failed before a child
			// was accepted, and either case is reported as a dangling link.
			if ((targetRolePlayer == null))
			{
				global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, @"SculptureModelHasDataCollections");
			}
		}

		/// <summary>
		/// Reads properties from attributes and sets the relevant fields on 
		/// the given <see cref="Microsoft.VisualStudio.Modeling.ModelElement"/>.
		/// </summary>
		/// <param name="serializationContext"><see cref="Microsoft.VisualStudio.Modeling.SerializationContext"/> for this deserialization operation.</param>
		/// <param name="element">The <see cref="Microsoft.VisualStudio.Modeling.ModelElement"/> to populate.</param>
		/// <param name="reader">The <see cref="System.Xml.XmlReader"/> containing the serialized data.</param>
		protected virtual void ReadPropertiesFromAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
		}
		
		/// <summary>
		/// Read and process child elements of this element. Called only if 
		/// CheckForChildElements returns true. Overriding implementations should read all 
		/// XML data up to and including the end tag to prevent unexpected behavior.
		/// </summary>
		/// <param name="serializationContext"><see cref="Microsoft.VisualStudio.Modeling.SerializationContext"/> for this deserialization operation.</param>
		/// <param name="element">The <see cref="Microsoft.VisualStudio.Modeling.ModelElement"/> to populate.</param>
		/// <param name="reader">The <see cref="System.Xml.XmlReader"/> containing the serialized data.</param>
		protected virtual void ReadElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
		}
		#endregion // XmlTagName-based deserialization
		
		#region Methods for deserializing instances
		/// <summary>
		/// Attempts to create instances of
		/// <see cref="global::Norderio.Sculpture.SculptureModelHasDataCollections"/>
		/// from the XmlReader or returns null if an instance cannot be created.
		/// </summary>
		/// <param name="serializationContext"><see cref="Microsoft.VisualStudio.Modeling.SerializationContext"/> for this deserialization operation.</param>
		/// <param name="reader">The <see cref="System.Xml.XmlReader"/> containing the serialized data.</param>
		/// <param name="partition">The <see cref="Microsoft.VisualStudio.Modeling.Partition"/> to create the hosting element in.</param>
		/// <returns>
		/// An instance of <see cref="global::Norderio.Sculpture.SculptureModelHasDataCollections"/> if the XmlTagName or the class serializer of a derived relationship type is recognized; otherwise null.
		/// </returns>
		public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// The same null checks run here as in Read, before any reader state is touched.
			System.Diagnostics.Debug.Assert(!(serializationContext == null));
			if (serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(!(reader == null));
			if (reader == null)
				throw new System.ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(!(partition == null));
			if (partition == null)
				throw new System.ArgumentNullException("partition");
			// Passing false lets the base relationship itself be created when the tag is
			// "sculptureModelHasDataCollections".
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}
		
		/// <summary>
		/// Attempts to create instances of classes derived from
		/// <see cref="global::Norderio.Sculpture.SculptureModelHasDataCollections"/>
		/// from the XmlReader or returns null if an instance cannot be created.
		/// </summary>
		/// <param name="serializationContext"><see cref="Microsoft.VisualStudio.Modeling.SerializationContext"/> for this deserialization operation.</param>
		/// <param name="reader">The <see cref="System.Xml.XmlReader"/> containing the serialized data.</param>
		/// <param name="partition">The <see cref="Microsoft.VisualStudio.Modeling.Partition"/> to create the hosting element in.</param>
		/// <returns>
		/// An instance of class derived from <see cref="global::Norderio.Sculpture.SculptureModelHasDataCollections"/> if a derived type of the relationship is recognized; otherwise null.
		/// </returns>
		public override Microsoft.VisualStudio.Modeling.ElementLink TryCreateDerivedInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			System.Diagnostics.Debug.Assert(!(serializationContext == null));
			if (serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(!(reader == null));
			if (reader == null)
				throw new System.ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(!(partition == null));
			if (partition == null)
				throw new System.ArgumentNullException("partition");
			// Passing true limits creation to derived relationship types. The as-cast returns null
			// if the created element is not an ElementLink.
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as Microsoft.VisualStudio.Modeling.ElementLink;
		}
		
		/// <summary>
		/// Attempts to create instances of classes based on the xml tag name in the reader
		/// </summary>
		/// <param name="serializationContext"><see cref="Microsoft.VisualStudio.Modeling.SerializationContext"/> for this deserialization operation.</param>
		/// <param name="reader">The <see cref="System.Xml.XmlReader"/> containing the serialized data.</param>
		/// <param name="partition">The <see cref="Microsoft.VisualStudio.Modeling.Partition"/> to create the hosting element in.</param>
		/// <param name="derivedTypesOnly">bool indicating if creation of base type is allowed.</param>
		/// <returns>
		/// An instance of <see cref="global::Norderio.Sculpture.SculptureModelHasDataCollections"/> or of a class derived from it if the tag name is recognized; otherwise null.
		/// </returns>
		private Microsoft.VisualStudio.Modeling.ModelElement InternalTryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition, bool derivedTypesOnly)
		{
			// Null is returned whenever the context has already failed, the reader is at end of
			// file, or it is not positioned on an element.
			Microsoft.VisualStudio.Modeling.ModelElement instance = null;
			
			// If there is an error the created type will be aborted
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// With derivedTypesOnly set, even a matching base tag skips this branch and is
				// looked up among descendants, so the plain base relationship is never created on
				// that path.
				if (!derivedTypesOnly && string.Compare(localName, XmlTagName, System.StringComparison.CurrentCulture) == 0)
				{
					// Create an instance of this class
					instance = CreateInstance(serializationContext, reader, partition);
				} 
				else
				{
					// The table is built lazily, the first time a tag that differs from XmlTagName
					// arrives, or on every call when only derived types are allowed. After that it
					// is reused for the lifetime of this serializer instance.
					if (derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					System.Diagnostics.Debug.Assert(derivedClasses != null);
					Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo = null;
					// The instantiator of the serializer providers used by XMLs created with V1 of Microsoft DSL Tools does not pass in a serializer that is a DomainXmlSerializer.
					if (derivedClasses.TryGetValue(localName, out derivedClassInfo) && derivedClassInfo != null)
					{
						// Create an instance of the derived class
						SculptureModelHasDataCollectionsSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as SculptureModelHasDataCollectionsSerializer;
						System.Diagnostics.Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + derivedClassInfo.Name + "!");
						instance = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return instance;
		}
		
		/// <summary>
		/// Creates a new relationship instance with placeholder role assignments.
		/// </summary>
		/// <param name="serializationContext"><see cref="Microsoft.VisualStudio.Modeling.SerializationContext"/> for this deserialization operation.</param>
		/// <param name="reader">The <see cref="System.Xml.XmlReader"/> containing the serialized data.</param>
		/// <param name="partition">The <see cref="Microsoft.VisualStudio.Modeling.Partition"/> to create the hosting element in.</param>		
		/// <returns><see cref="Microsoft.VisualStudio.Modeling.ModelElement"/> if ModelClassSerializer can create an element; otherwise null.</returns>
		protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Both roles start as placeholders because the role players are not known when the
			// element tag is first seen. The array must hold both roles.
			Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignmentsResult = // null is NOT allowed
				new Microsoft.VisualStudio.Modeling.RoleAssignment[]
				{
					Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(global::Norderio.Sculpture.SculptureModelHasDataCollections.SculptureModelDomainRoleId),
					Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(global::Norderio.Sculpture.SculptureModelHasDataCollections.DataCollectionDomainRoleId)
				};
			// The link is created in the given partition. Its target is filled in later by
			// ReadTargetRolePlayer.
			return new global::Norderio.Sculpture.SculptureModelHasDataCollections(partition, roleAssignmentsResult);
		}
		
		#region DomainClass lookup table construction
			
		private void ConstructDerivedClassesLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// Both callers check for null first, so each table is built at most once per instance.
			System.Diagnostics.Debug.Assert(derivedClasses == null);
			// The comparer must agree with the culture-sensitive Compare used against XmlTagName,
			// so that direct matches and table lookups treat tag names alike.
			derivedClasses = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			// Descendants come from the relationship's own domain class, so only subtypes of
			// SculptureModelHasDataCollections get table entries.
			Microsoft.VisualStudio.Modeling.DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(global::Norderio.Sculpture.SculptureModelHasDataCollections.DomainClassId);
			System.Diagnostics.Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> allDescendants = domainClassInfo.AllDescendants;
			if (allDescendants != null) {
				// Collect all concrete descendants of this type.
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo descendantDomainClassInfo in allDescendants) {
					System.Type implementationType = descendantDomainClassInfo.ImplementationClass;
					// Abstract descendants are left out because they cannot be instantiated, so
					// their tags are never recognised. The moniker table below applies no such
					// filter.
					if (!implementationType.IsAbstract) {
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer descendantClassSerializer = serializationContext.Directory.GetSerializer(descendantDomainClassInfo.Id);
						if (descendantClassSerializer != null) {
							System.String xmlTagName = descendantClassSerializer.XmlTagName;
							// Serializers with a null or empty tag name are left out, so such
							// types can only be reached through their own serializer.
							if (!string.IsNullOrEmpty(xmlTagName)) {
								// A duplicate tag only trips this assert in debug builds. In
								// release builds Dictionary.Add throws ArgumentException and the
								// table stays partly filled.
								System.Diagnostics.Debug.Assert(!derivedClasses.ContainsKey(xmlTagName));
								derivedClasses.Add(xmlTagName, descendantDomainClassInfo);
							}
						}
					} else {
						// Just ignore if we cannot find a serializer for an abstract type since we cannot instantiate an abstract class anyways
					}
				}
			}
		}
		
		#endregion // DomainClass lookup table construction
		#endregion // Methods for deserializing instances
		
		#region MonikerName-based deserialization
		/// <summary>
		/// Attempts to create an instance of <see cref="global::Norderio.Sculpture.SculptureModelHasDataCollections"/>
		/// or classes derived from <see cref="global::Norderio.Sculpture.SculptureModelHasDataCollections"/> from the XmlReader or returns null if a
		/// moniker instance cannot be created.
		/// </summary>
		/// <param name="serializationContext"><see cref="Microsoft.VisualStudio.Modeling.SerializationContext"/> for this deserialization operation.</param>
		/// <param name="reader">The <see cref="System.Xml.XmlReader"/> containing the serialized data.</param>
		/// <param name="sourceRolePlayer">The <see cref="Microsoft.VisualStudio.Modeling.ModelElement"/> that is the source of the relationship this moniker will map to.</param>
		/// <param name="relDomainClassId">The <see cref="global::System.Guid"/> representing the domain class that was the root of the serializer providers used to instantiate the serializers</param>
		/// <param name="partition">The <see cref="Microsoft.VisualStudio.Modeling.Partition"/> to create the hosting element in.</param>
		/// <returns>
		/// A moniker for <see cref="global::Norderio.Sculpture.SculptureModelHasDataCollections"/> or a class derived from it if 
		/// the moniker tag name is recognized; otherwise null.
		/// </returns>
		public override Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			System.Diagnostics.Debug.Assert(!(serializationContext == null));
			if (serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(!(reader == null));
			if (reader == null)
				throw new System.ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(!(sourceRolePlayer == null));
			if (sourceRolePlayer == null)
				throw new System.ArgumentNullException("sourceRolePlayer");
			System.Diagnostics.Debug.Assert(!(partition == null));
			if (partition == null)
				throw new System.ArgumentNullException("partition");
			Microsoft.VisualStudio.Modeling.Moniker moniker = null;
			// Like instance creation, a failed context, end of file or a non-element node gives a
			// null moniker.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// MonikerTagName is empty, and an element's LocalName is never empty, so for this
				// class this branch does not match and every tag goes to the lookup table. Only a
				// derived serializer with a non-empty moniker tag reaches CreateMonikerInstance
				// directly.
				if (string.Compare(localName, MonikerTagName, System.StringComparison.CurrentCulture) == 0)
				{
					// Create an instance of the relationship that uses the monikers of its role players to resolve them
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				} 
				else
				{
					// The table is built once per serializer instance on first need and never
					// rebuilt, so it reflects the serializers registered in the directory at that
					// moment.
					if (derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					System.Diagnostics.Debug.Assert(derivedClassMonikers != null);
					Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo = null;
					// The instantiator of the serializer providers used by XMLs created with V1 of Microsoft DSL Tools does not pass in a serializer that is a DomainXmlSerializer.
					if (derivedClassMonikers.TryGetValue(localName, out derivedClassInfo) && derivedClassInfo != null)
					{
						// Create an instance of the derived relationship
						SculptureModelHasDataCollectionsSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as SculptureModelHasDataCollectionsSerializer;
						System.Diagnostics.Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + derivedClassInfo.Name + "!");
						moniker = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}
		
		/// <summary>
		/// When overridden, Reads moniker data from the XmlReader and uses it
		/// to create a <see cref="global::Norderio.Sculpture.SculptureModelHasDataCollections"/>, or returns null
		/// if a moniker instance cannot be created.
		/// </summary>
		/// <param name="serializationContext"><see cref="Microsoft.VisualStudio.Modeling.SerializationContext"/> for this deserialization operation.</param>
		/// <param name="reader">The <see cref="System.Xml.XmlReader"/> containing the serialized data.</param>
		/// <param name="sourceRolePlayer">The <see cref="Microsoft.VisualStudio.Modeling.ModelElement"/> that is the source of the relationship this moniker will map to.</param>
		/// <param name="relDomainClassId">The <see cref="global::System.Guid"/> representing the domain class that was the root of the serializer providers used to instantiate the serializers</param>
		/// <param name="partition">The <see cref="Microsoft.VisualStudio.Modeling.Partition"/> to create the hosting element in.</param>
		/// <returns>
		/// A moniker for <see cref="global::Norderio.Sculpture.SculptureModelHasDataCollections"/>; otherwise null.
		/// </returns>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// This method must be overridden
			throw new System.NotSupportedException();
		}
		
		#region DomainClass monikers lookup table construction
	
		private void ConstructDerivedClassMonikersLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// Callers check derivedClassMonikers for null first, so this runs at most once per
			// instance.
			System.Diagnostics.Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			Microsoft.VisualStudio.Modeling.DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(global::Norderio.Sculpture.SculptureModelHasDataCollections.DomainClassId);
			System.Diagnostics.Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> allDescendants = domainClassInfo.AllDescendants;
			if (allDescendants != null) {
				// Collect all descendants of this type that support monikers.
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo descendantDomainClassInfo in allDescendants) {
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer descendantClassSerializer = serializationContext.Directory.GetSerializer(descendantDomainClassInfo.Id);
					if (descendantClassSerializer != null) {
						System.String xmlMonikerName = descendantClassSerializer.MonikerTagName;
						// Only descendants with a non-empty moniker tag are added. This class's
						// own MonikerTagName is empty, so its type never appears in this table.
						if (!string.IsNullOrEmpty(xmlMonikerName)) {
							// As above, a duplicate moniker tag throws ArgumentException from Add
							// in release builds.
							System.Diagnostics.Debug.Assert(!derivedClassMonikers.ContainsKey(xmlMonikerName));
							derivedClassMonikers.Add(xmlMonikerName, descendantDomainClassInfo);
						}
					}
				}
			}
		}
		
		#endregion // DomainClass monikers lookup table construction
		#endregion // MonikerName-based deserialization
		#region Methods for serializing instances
		/// <summary>
		/// Serializes a <see cref="global::Norderio.Sculpture.SculptureModelHasDataCollections"/> as a moniker.
		/// </summary>
		/// <param name="serializationContext"><see cref="Microsoft.VisualStudio.Modeling.SerializationContext"/> for this serialization operation.</param>
		/// <param name="element">The <see cref="Microsoft.VisualStudio.Modeling.ModelElement"/> to serialize.</param>
		/// <param name="writer">The <see cref="System.Xml.XmlWriter"/> to write serialized data to.</param>
		/// <param name="sourceRolePlayer">The <see cref="Microsoft.VisualStudio.Modeling.ModelElement"/> that is the source of the relationship being serialized.</param>
		/// <param name="relSerializer">The <see cref="Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer"/> instance that is serializing this relationship</param>		
		public override void WriteMoniker(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			// This link type cannot be referenced by moniker, so the context is given an error and
			// nothing is written to the writer.
			global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, @"SculptureModelHasDataCollections");
		}
		
		/// <summary>
		/// Writes the element data from this ModelElement.
		/// </summary>
		/// <param name="serializationContext"><see cref="Microsoft.VisualStudio.Modeling.SerializationContext"/> for this serialization operation.</param>
		/// <param name="element">The <see cref="Microsoft.VisualStudio.Modeling.ModelElement"/> to serialize.</param>
		/// <param name="writer">The <see cref="System.Xml.XmlWriter"/> to write serialized data to.</param>
		/// <param name="rootElementSettings">
		/// One of the <see cref="Microsoft.VisualStudio.Modeling.RootElementSettings"/> enum values that specifies how an element should be serialized if it is designated as a root element by the serializer provider.
		/// </param>
		public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			// Calling Write on this serializer always throws NotSupportedException.
			throw new System.NotSupportedException();
		}
				
		/// <summary>
		/// Writes properties as attributes to the output.
		/// </summary>
		/// <param name="serializationContext"><see cref="Microsoft.VisualStudio.Modeling.SerializationContext"/> for this serialization operation.</param>
		/// <param name="element">The <see cref="Microsoft.VisualStudio.Modeling.ModelElement"/> to serialize.</param>
		/// <param name="writer">The <see cref="System.Xml.XmlWriter"/> to write serialized data to.</param>
		protected virtual void WritePropertiesAsAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
		}
		
		/// <summary>
		/// Writes child elements, as applicable.
		/// </summary>
		/// <param name="serializationContext"><see cref="Microsoft.VisualStudio.Modeling.SerializationContext"/> for this serialization operation.</param>
		/// <param name="element">The <see cref="Microsoft.VisualStudio.Modeling.ModelElement"/> to serialize.</param>
		/// <param name="writer">The <see cref="System.Xml.XmlWriter"/> to write serialized data to.</param>
		protected virtual void WriteElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
		}
		#endregion // Methods for serializing instances
		#region Methods for calculating MonikerName
		/// <summary>
		/// Calculates the qualified name of the provided elements domain class.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory where all serializers are kept.</param>
		/// <param name="element"><see cref="Microsoft.VisualStudio.Modeling.ModelElement"/> for which the moniker is to be generated.</param><returns>QualifiedName of provided elements domain class.</returns>
		public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			System.Diagnostics.Debug.Assert(!(directory == null));
			if (directory == null)
				throw new System.ArgumentNullException("directory");
			System.Diagnostics.Debug.Assert(!(element == null));
			if (element == null)
				throw new System.ArgumentNullException("element");
			SculptureModelHasDataCollections linkInstance = element as SculptureModelHasDataCollections;
			System.Diagnostics.Debug.Assert(linkInstance != null, "Expecting an instance of SculptureModelHasDataCollections!");
			// The link's qualified name is the qualified name of its SculptureModel role player.
			// For example, a model whose serializer yields the name "M" gives "M" here too.
			global::Norderio.Sculpture.SculptureModel referencedElement = linkInstance.@SculptureModel;
			if (referencedElement != null)
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(referencedElement.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + referencedElement.GetDomainClass().Name + "!");
				return serializer.CalculateQualifiedName(directory, referencedElement);
			}
			else
			{
				// Return string.Empty for a null reference
				return string.Empty;
			}
		}
		
		/// <summary>
		/// Creates the qualifier segment of the moniker.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory where all serializers are kept.</param>
		/// <param name="element"><see cref="Microsoft.VisualStudio.Modeling.ModelElement"/> for which the moniker is to be generated.</param>
		/// <returns>The qualifier segment of the moniker.</returns>
		public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			System.Diagnostics.Debug.Assert(!(directory == null));
			if (directory == null)
				throw new System.ArgumentNullException("directory");
			System.Diagnostics.Debug.Assert(!(element == null));
			if (element == null)
				throw new System.ArgumentNullException("element");
			SculptureModelHasDataCollections linkInstance = element as SculptureModelHasDataCollections;
			System.Diagnostics.Debug.Assert(linkInstance != null, "Expecting an instance of SculptureModelHasDataCollections!");
			// The qualifier is likewise taken from the SculptureModel role player, through that
			// player's own serializer.
			global::Norderio.Sculpture.SculptureModel referencedElement = linkInstance.@SculptureModel;
			if (referencedElement != null)
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(referencedElement.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + referencedElement.GetDomainClass().Name + "!");
				return serializer.GetMonikerQualifier(directory, referencedElement);
			}
			else
			{
				// Return string.Empty for a null reference
				return string.Empty;
			}
		}
		#endregion // Methods for calculating MonikerName
		#region Serialization control properties
		#region Id serialization control
		/// <summary>
		/// Reports whether this component serializes element IDs.
		/// </summary>
		public override bool SerializesId
		{
			// No Id attribute is written or expected for this link.
			get { return false; }
		}
		#endregion // Id serialization control
		#region Full/shortform serialization control
		/// <summary>
		/// Reports whether this component uses full form.
		/// </summary>
		public override bool UsesFullForm
		{
			// False selects the short form for this relationship.
			get { return false; }
		}
		#endregion // Full/shortform serialization control
		#endregion // Serialization control properties
	}
}
#pragma warning restore 1591
