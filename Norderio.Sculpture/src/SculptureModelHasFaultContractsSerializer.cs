namespace Norderio.Sculpture
{
	#region using directives

	using System;
	using System.Diagnostics;
	using System.Xml;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using Microsoft.VisualStudio.Modeling;

	#endregion

	/// <summary>
	/// Serializer for SculptureModelHasFaultContractsSerializer.
	/// </summary>
	public class SculptureModelHasFaultContractsSerializer : DomainRelationshipXmlSerializer
	{
		#region Private data
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion // Private data

		#region Construction
		/// <summary>
		/// Creates and returns a new instance of the SculptureModelHasFaultContractsSerializer class.
		/// </summary>
		public SculptureModelHasFaultContractsSerializer()
		{
		}
		#endregion // Construction

		#region Methods
		/// <summary>
		/// Gets xmlName. The name to be used for the XML tag corresponding to this element type.
		/// </summary>
		public override string XmlTagName
		{
			// Tag of the full-form element. It is matched case-sensitively against
			// reader.LocalName in InternalTryCreateInstance.
			[DebuggerStepThrough]
			get { return @"sculptureModelHasFaultContracts"; }
		}
		/// <summary>
		/// Gets the names to be used for the XML tag for the qualified (moniker) version of this element type.
		/// </summary>
		public override string MonikerTagName
		{
			// Empty, so this exact class has no moniker form and is left out of any moniker lookup
			// table.
			[DebuggerStepThrough]
			get { return string.Empty; }
		}
		/// <summary>
		/// Gets the name of the XML atttribute used by the derived class that corresponds to a moniker.
		/// </summary>
		public override string MonikerAttributeName
		{
			// Empty, because this link has no moniker form and so no moniker attribute.
			[DebuggerStepThrough]
			get { return string.Empty; }
		}
		/// <summary>
		/// Reads attributes and elements from the given XmlReader
		/// and assigns to the given relationship.
		/// </summary>
		/// <param name="serializationContext">SerializationContext providing directory, 
		/// result and callback context. Cannot be null.</param>
		/// <param name="element">Relationship instance to deserialize into. Cannot be null.</param>
		/// <param name="reader">XmlReader to read from.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region Check Parameters
			Debug.Assert(null != serializationContext);
			if(null == serializationContext) throw new ArgumentNullException("serializationContext");
			Debug.Assert(null != element);
			if(null == element) throw new ArgumentNullException("element");
			Debug.Assert(null != reader);
			if(null == reader) throw new ArgumentNullException("reader");
			#endregion

			// Read the attributes
			ReadPropertiesFromAttributes(serializationContext, element, reader);

			// A failure while reading attributes stops all further parsing of this element, but
			// the trailing Skip below still runs so the reader leaves this element.
			if (!serializationContext.Result.Failed)
			{
				// Read the child elements.
				if (!reader.IsEmptyElement)
				{
					// Moves the reader onto the first child element so the target role player is
					// read before any other child elements.
					SerializationUtilities.SkipToFirstChild(reader);
					// The first child element must be the FaultContract role player. Elements that
					// precede it are reported as unexpected and skipped until one is recognized.
					this.ReadTargetRolePlayer(serializationContext, element, reader);
					// Anything left after the role player goes to ReadElements. Elements it does
					// not consume are reported and skipped one at a time, so the loop always
					// advances and ends at the end tag or at the first failure.
					while (!serializationContext.Result.Failed && !reader.EOF && (XmlNodeType.Element == reader.NodeType))
					{
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && (XmlNodeType.Element == reader.NodeType))
						{
							// ReadElements is empty here, so every element after the role player
							// is reported as unexpected unless a derived serializer overrides it.
							SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					// An empty element such as <sculptureModelHasFaultContracts/> cannot name a
					// FaultContract, so the link is reported as dangling and no role player is
					// assigned.
					SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, @"SculptureModelHasFaultContracts");
				}

			}

			// Skip the end tag that was consumed by the Read operation above.
			SerializationUtilities.Skip(reader);
		}
		/// <summary>
		/// Reads reference from <paramref name="reader"/> is its TargetRolePlayer.
		/// </summary>
		/// <param name="serializationContext">SerializationContext providing directory, 
		/// result and callback context. Cannot be null because of internal calls, if overridden.</param>
		/// <param name="element">Element being deserialized.  Cannot be null because of internal calls, if overridden.</param>
		/// <param name="reader">XmlReader to read from.  Cannot be null because of internal calls, if overridden.</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region Check Parameters
			Debug.Assert(null != serializationContext);
			if(null == serializationContext) throw new ArgumentNullException("serializationContext");
			Debug.Assert(null != element);
			if(null == element) throw new ArgumentNullException("element");
			Debug.Assert(null != reader);
			if(null == reader) throw new ArgumentNullException("reader");
			#endregion

			ModelElement targetRolePlayer = null;

			// Find serializer for domain class
			DomainClassXmlSerializer	 serializer = serializationContext.Directory.GetSerializer(FaultContract.DomainClassId); 
			System.Diagnostics.Debug.Assert(null != serializer, "Cannot find serializer for FaultContract!"); 
			// Keeps trying child elements until one of them creates a FaultContract or a derived
			// class. Each unrecognized element is reported and skipped before the next attempt.
			while (!serializationContext.Result.Failed && !reader.EOF && (XmlNodeType.Element == reader.NodeType))
			{
				// try create element of type FaultContract
				targetRolePlayer = serializer.TryCreateInstance(serializationContext, reader, element.Partition);
				// A non-null result means the element's tag matched FaultContract or one of its
				// serializable descendants.
				if (targetRolePlayer != null)
				{
					// set TargetRolePlayer
					DomainRoleInfo.SetRolePlayer(element as ElementLink, SculptureModelHasFaultContracts.FaultContractDomainRoleId, targetRolePlayer);
					// Get a serializer for the serialized type
					DomainClassXmlSerializer elementSerializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id); 
					System.Diagnostics.Debug.Assert(null != elementSerializer, "Cannot find serializer for " + targetRolePlayer.GetDomainClass().Name + "!"); 
					// Deserialize this element
					elementSerializer.Read(serializationContext, targetRolePlayer, reader);
					// Only one role player is read. The remaining child elements are left for the
					// loop in Read.
					break;
				}

				// Unknown element
				SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				SerializationUtilities.Skip(reader);
			}

			// Stays null when the children run out, a failure is recorded, or no child matched. In
			// all of these cases the link has no FaultContract end.
			if(targetRolePlayer == null)
			{
				SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, @"SculptureModelHasFaultContracts");
			}

		}

		/// <summary>
		/// Reads attributes that persists the relationship.
		/// </summary>
		/// <param name="serializationContext">SerializationContext providing directory, 
		/// result and callback context. Cannot be null because of internal calls, if overridden.</param>
		/// <param name="element">Element being deserialized.  Cannot be null because of internal calls, if overridden.</param>
		/// <param name="reader">XmlReader to read from.  Cannot be null because of internal calls, if overridden.</param>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}
		/// <summary>
		/// Reads child elements that persists the relationship.
		/// </summary>
		/// <param name="serializationContext">SerializationContext providing directory, 
		/// result and callback context. Cannot be null because of internal calls, if overridden.</param>
		/// <param name="element">Element being deserialized.  Cannot be null because of internal calls, if overridden.</param>
		/// <param name="reader">XmlReader to read from.  Cannot be null because of internal calls, if overridden.</param>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}
		/// <summary>
		/// Try create and deserialize a relationship from an XmlReader.
		/// The serialized instance must be exactly of type SculptureModelHasFaultContractsSerializer.
		/// </summary>
		/// <param name="serializationContext">SerializationContext providing directory,
		/// result and callback context. Cannot be null.</param>
		/// <param name="reader">XmlReader to read from. Cannot be null.</param>
		/// <param name="partition">Partition within which to create the new element. Cannot be null.</param>
		/// <returns>New ModelElement if element correctly read belongs to current serializer or one of its derived types, otherwise null.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Check Parameters
			Debug.Assert(null != serializationContext);
			if(null == serializationContext) throw new ArgumentNullException("serializationContext");
			Debug.Assert(null != reader);
			if(null == reader) throw new ArgumentNullException("reader");
			Debug.Assert(null != partition);
			if(null == partition) throw new ArgumentNullException("partition");
			#endregion
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}
		/// <summary>
		/// Try create and deserialize a derived relationship of type SculptureModelHasFaultContractsSerializer or one of its derived types from an XmlReader.
		/// </summary>
		/// <param name="serializationContext">SerializationContext providing directory,
		/// result and callback context. Cannot be null because of internal calls, if overridden.</param>
		/// <param name="reader">XmlReader to read from. Cannot be null because of internal calls, if overridden.</param>
		/// <param name="partition">Partition within which to create the new element. Cannot be null because of internal calls, if overridden.</param>
		/// <returns>New ElementLink if derived type exists and suceeds, otherwise null.</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Check Parameters
			Debug.Assert(null != serializationContext);
			if(null == serializationContext) throw new ArgumentNullException("serializationContext");
			Debug.Assert(null != reader);
			if(null == reader) throw new ArgumentNullException("reader");
			Debug.Assert(null != partition);
			if(null == partition) throw new ArgumentNullException("partition");
			#endregion
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}
		/// <summary>
		/// In this class InternalTryCreateInstance is only called from TryCreateInstance() so let the explicit interface 
		/// implementation do the work.
		/// </summary>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement ret = null;
			if (!serializationContext.Result.Failed && !reader.EOF && (XmlNodeType.Element == reader.NodeType))
			{
				string originalAsString = reader.LocalName;
				// A derived-only lookup skips the exact tag even if it matches, so
				// TryCreateDerivedInstance never returns a plain SculptureModelHasFaultContracts.
				if (!derivedTypesOnly && (0 == string.Compare(originalAsString, this.XmlTagName, StringComparison.CurrentCulture)))
				{
					// The match is case-sensitive and culture-aware. It uses the local name only,
					// so the namespace prefix is ignored.
					ret = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Handle derived types.
					if (null == derivedClasses) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(null != derivedClasses);
					DomainClassInfo derivedClassInfo = null;
					// Tags that are not found, including those of abstract descendants, leave ret
					// null so the caller can try other serializers.
					if (derivedClasses.TryGetValue(originalAsString, out derivedClassInfo) && (null != derivedClassInfo))
					{
						// The cast to this serializer type assumes every descendant's serializer
						// derives from this class. Any other serializer gives null, and the call
						// below then throws.
						SculptureModelHasFaultContractsSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as SculptureModelHasFaultContractsSerializer; 
						System.Diagnostics.Debug.Assert(null != derivedClassSerializer, "Cannot find serializer for " + derivedClassInfo.Name + "!"); 
						ret = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return ret;
		}
		/// <summary>
		/// Create a new instance of the SculptureModelHasFaultContractsSerializer domain class
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Placeholder role assignments - the real ones are made at deserialization
			// Both ends start as placeholders. The FaultContract end is set in
			// ReadTargetRolePlayer, and the SculptureModel end is set by whatever reads the parent
			// element.
			RoleAssignment[] roleAssignments = new RoleAssignment[]{
				RoleAssignment.CreatePlaceholderRoleAssignment(SculptureModelHasFaultContracts.SculptureModelDomainRoleId),
				RoleAssignment.CreatePlaceholderRoleAssignment(SculptureModelHasFaultContracts.FaultContractDomainRoleId)
			};
			return new SculptureModelHasFaultContracts(partition,roleAssignments);
		}
		/// <summary>
		/// Construct a lookup table whose keys are the XmlTagName's of this domain class's
		/// derived clasess. It maps from XmlTagName to DomainClassInfo.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(null == derivedClasses);
			// The comparer must match the CurrentCulture comparison used against XmlTagName, so
			// that exact and derived tags follow the same matching rules.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(SculptureModelHasFaultContracts.DomainClassId);
			System.Diagnostics.Debug.Assert(null != domainClassInfo, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> derivedClassesInfo = domainClassInfo.AllDescendants;
			if (null != derivedClassesInfo)
			{
				foreach (DomainClassInfo derivedClassInfo in derivedClassesInfo)
				{
					Type derivedClassType = derivedClassInfo.ImplementationClass;
					// Abstract descendants cannot be instantiated, so their tags are never added
					// to the table.
					if (derivedClassType.IsAbstract) 
					{ 
						continue; 
					}
					DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (null != derivedClassSerializer) 
					{
						string derivedClassTagName = derivedClassSerializer.XmlTagName;
						// Descendants with no tag name cannot appear in XML and are left out.
						if (!String.IsNullOrEmpty(derivedClassTagName))
						{
							// Two descendants sharing a tag only trip the assert in debug builds.
							// In other builds Add throws ArgumentException on the duplicate key.
							Debug.Assert(!derivedClasses.ContainsKey(derivedClassTagName));
							derivedClasses.Add(derivedClassTagName, derivedClassInfo);
						}
					}
				}
			}
		}

		#region Moniker
		/// <summary>
		/// <see cref="Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer" /> in base class.
		/// Returns the moniker in the given moniker XmlReader. Returns null if no instance with the given moniker is found.
		/// SculptureModelHasFaultContractsSerializer returns an instance of SculptureModelHasFaultContracts.
		/// </summary>
		/// <param name="serializationContext">SerializationContext providing directory,
		/// result and callback context. Cannot be null because of internal calls, if overridden.</param>
		/// <param name="reader">XmlReader to read from. Cannot be null because of internal calls, if overridden.</param>
		/// <param name="sourceRolePlayer"> Source element of the moniker. Cannot be null because of internal calls, if overridden.</param>
		/// <param name="relDomainClassId">Id of the domain relationship class.</param>
		/// <param name="partition">Partition within which to create the new element. Cannot be null because of internal calls, if overridden.</param>
		/// <returns>Target element if element correctly read belongs to current serializer or one of its derived types, else null.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			#region Check Parameters
			Debug.Assert(null != serializationContext);
			if(null == serializationContext) throw new ArgumentNullException("serializationContext");
			Debug.Assert(null != reader);
			if(null == reader) throw new ArgumentNullException("reader");
			Debug.Assert(null != sourceRolePlayer);
			if(null == sourceRolePlayer) throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(null != partition);
			if(null == partition) throw new ArgumentNullException("partition");
			#endregion

			Moniker ret = null;
			if (!serializationContext.Result.Failed && !reader.EOF && (XmlNodeType.Element == reader.NodeType))
			{
				string originalAsString = reader.LocalName;
				// MonikerTagName is empty here, so a reader element has no local name that
				// matches. Only descendants with a non-empty moniker tag can produce a moniker.
				if (0 == string.Compare(originalAsString, this.MonikerTagName, StringComparison.CurrentCulture))
				{
					ret = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Built lazily and cached like derivedClasses. Unlike that table, abstract
					// descendants are not filtered out.
					if (null == derivedClassMonikers) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(null != derivedClassMonikers);
					DomainClassInfo derivedClassInfo = null;
					if (derivedClassMonikers.TryGetValue(originalAsString, out derivedClassInfo) && (null != derivedClassInfo))
					{
						SculptureModelHasFaultContractsSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as SculptureModelHasFaultContractsSerializer; 
						System.Diagnostics.Debug.Assert(null != derivedClassSerializer, "Cannot find serializer for " + derivedClassInfo.Name + "!"); 
						// Dispatches only to descendant serializers. Calling CreateMonikerInstance
						// on this class would throw.
						ret = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return ret;
		}
		/// <summary>
		/// This method is never used because the serializer implements TryCreateMonikerInstance
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// This serializer's moniker tag is empty, so TryCreateMonikerInstance never reaches
			// this method for this exact class.
			throw new NotSupportedException();
		}
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(null == derivedClassMonikers);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(SculptureModelHasFaultContracts.DomainClassId);
			System.Diagnostics.Debug.Assert(null != domainClassInfo, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> derivedClassesInfo = domainClassInfo.AllDescendants;
			if (null != derivedClassesInfo)
			{
				foreach (DomainClassInfo derivedClassInfo in derivedClassesInfo)
				{
					DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (null == derivedClassSerializer) 
					{
						continue;
					}
					string derivedClassMonikerTagName = derivedClassSerializer.MonikerTagName;
					// Only descendants that declare a moniker tag are added, so for descendants
					// without one the table stays empty.
					if (!String.IsNullOrEmpty(derivedClassMonikerTagName))
					{
						// A duplicate moniker tag only asserts in debug builds. In other builds
						// Add throws.
						Debug.Assert(!derivedClassMonikers.ContainsKey(derivedClassMonikerTagName));
						derivedClassMonikers.Add(derivedClassMonikerTagName, derivedClassInfo);
					}
				}
			}
		}

		/// <summary>
		/// Writes the given relationship as a moniklike reference of this serializer.
		/// </summary>
		/// <param name="serializationContext">Serialization context. Cannot be null.</param>
		/// <param name="element">Relationship instance for which to write its moniker. Cannot be null.</param>
		/// <param name="writer">XmlWrite to write to.</param>
		/// <param name="sourceRolePlayer">Source RolePlayer of the relationship instanced to serialize. Cannot be null.</param>
		/// <param name="relSerializer">The serializer for generating the full form of this relationship, if needed. Cannot be null.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// don't serialize relationships as root - that can happen really easily if the element is selected when you do copy
			SculptureSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "SculptureModelHasFaultContracts");
		}

		#endregion // Moniker

		#endregion // Methods
		#region DomainXmlSerializer implementation.
		/// <summary>
		/// Serializes the given relationship into the given XmlWriter.
		/// </summary>
		/// <param name="serializationContext">Serialization context providing directory, 
		/// result and callback context.
		/// </param>
		/// <param name="element">Relationship to serialize. Cannot be null.</param>
		/// <param name="writer">XmlWrite to write to.</param>
		/// <param name="rootElementSettings">RootElementSettings that specify the prefix and default namespace; and extra namespace prefix mappings and namespaces.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
// don't serialize relationships as root - that can happen really easily if the element is selected when you do copy
throw new NotSupportedException();
		}
		/// <summary>
		/// This method writes all properties that need to be serialized as XML attributes.
		/// </summary>
		/// <param name="serializationContext">SerializationContext providing directory, 
		/// result and callback context. Cannot be null because of internal calls, if overridden.</param>
		/// <param name="element">Element being deserialized.  Cannot be null because of internal calls, if overridden.</param>
		/// <param name="writer">XmlWrite to write to. Cannot be null because of internal calls, if overridden.</param>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}
		/// <summary>
		/// This method writes all properties that need to be serialized as XML attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context providing directory, result and callback context.
		/// Cannot be null because of internal calls, if overridden.</param>
		/// <param name="element">Relationship instance being serialized.  Cannot be null because of internal calls, if overridden.</param>
		/// <param name="writer">XmlWrite to write to. Cannot be null because of internal calls, if overridden.</param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}
		/// <summary>
		/// Returns the XmlName to be used for serializing a link to the given element.
		/// </summary>
		/// <returns>XmlName for serialized form of element. Never returns null or empty string.</returns>
		/// <param name="directory">DomainXmlSerializerDirectory.</param>
		/// <param name="element">Relationship instance for which to calculate its qualified XmlName. Cannot be null.</param>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Check Parameters
			Debug.Assert(null != directory);
			if(null == directory) throw new ArgumentNullException("directory");
			Debug.Assert(null != element);
			if(null == element) throw new ArgumentNullException("element");
			#endregion

			SculptureModelHasFaultContracts instance = element as SculptureModelHasFaultContracts;
			Debug.Assert(null != instance, "Expecting an instance of SculptureModelHasFaultContracts!");

			// The link has no qualified name of its own. It borrows the one from its
			// SculptureModel end.
			ModelElement sourceRolePlayer = instance.SculptureModel;
			if (null != sourceRolePlayer)
			{
				DomainClassXmlSerializer sourceSerializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				Debug.Assert(null != sourceSerializer, "Cannot find serializer for " + sourceRolePlayer.GetDomainClass().Name + "!");
				return sourceSerializer.CalculateQualifiedName(directory, sourceRolePlayer);
			}
			else
			{
				// Returned when the SculptureModel end is missing, for example a link still
				// holding its placeholder role.
				return string.Empty;
			}
		}
		/// <summary>
		/// Gets the qualifier for this element for monikers.
		/// </summary>
		/// <returns>Value to be used for Qualifier attribute of this relationship's moniker. Never returns null.</returns>
		/// <param name="directory">DomainXmlSerializerDirectory.</param>
		/// <param name="element">Link for which the qualifier is required. Cannot be null .</param>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Check Parameters
			Debug.Assert(null != directory);
			if(null == directory) throw new ArgumentNullException("directory");
			Debug.Assert(null != element);
			if(null == element) throw new ArgumentNullException("element");
			#endregion

			SculptureModelHasFaultContracts instance = element as SculptureModelHasFaultContracts;
			Debug.Assert(null != instance, "Expecting an instance of SculptureModelHasFaultContracts!");

			// Like the qualified name, the qualifier comes entirely from the SculptureModel end.
			ModelElement sourceRolePlayer = instance.SculptureModel;
			if (null != sourceRolePlayer)
			{
				DomainClassXmlSerializer sourceSerializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				Debug.Assert(null != sourceSerializer, "Cannot find serializer for " + sourceRolePlayer.GetDomainClass().Name + "!");
				return sourceSerializer.GetMonikerQualifier(directory, sourceRolePlayer);
			}
			else
			{
				// An empty qualifier is returned instead of null, which keeps the promise that
				// this method never returns null.
				return string.Empty;
			}
		}
		/// <summary>
		/// Does this element serialize an id (GUID) for itself.
		/// </summary>
		public override bool SerializesId
		{
			// No id is written because this link is never saved or referenced on its own.
			get
			{
				// There is no way to make this relationship a moniker directly.
				return false;
			}
		}
		/// <summary>
		/// Does this element write the full form of this relationship or the moniker form only.
		/// </summary>
		public override bool UsesFullForm
		{
			// False means the full form of the link is never written. This agrees with Write and
			// WriteMoniker refusing to produce output.
			get
			{
				return false;
			}
		}
		#endregion // DomainXmlSerializer
	}
}
