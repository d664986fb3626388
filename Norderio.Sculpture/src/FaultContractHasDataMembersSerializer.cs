using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Norderio.Sculpture;

namespace Norderio.Sculpture
{
	/// <summary>
	/// Serialization support for the FaultContractHasDataMembers relationship.
	/// </summary>
	public class FaultContractHasDataMembersSerializer : DomainRelationshipXmlSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#region Constructor
		/// <summary>
		/// FaultContractHasDataMembersSerializer Constructor
		/// </summary>
		public FaultContractHasDataMembersSerializer()
		{

		}
		#endregion

		#region XmlTagName

		/// <summary>
		/// The XML Tag that this serializer is associated with.
		/// </summary>
		public override string XmlTagName
		{
			// Read expects the element to carry this tag; InternalTryCreateInstance matches
			// against it, and derived serializers must use different tags.
			[DebuggerStepThrough] get { return "faultContractHasDataMembers"; }
		}
		#endregion

		#region Moniker handling

		/// <summary>
		/// The XML Tag that this serializer uses for monikers.
		/// </summary>
		public override string MonikerTagName
		{
			// Empty because this link has no moniker form of its own.
			[DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// The XML attribute name used for moniker attributes. 
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}

		#endregion

		#region Reading methods

		/// <summary>
		/// Reads a FaultContractHasDataMembers element from the file.
		/// </summary>
		/// <param name="serializationContext">The serialization context. Used for reporting errors through serializationContext.Result.</param>
		/// <param name="element">The ModelElement instance to be deserialized from the XML. Must be non-null.</param>
		/// <param name="reader">The XmlReader providing input. Must be non-null.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");

			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");

			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// Once an earlier error has been recorded, the children are not read at all; the final
			// Skip still moves the reader past the element.
			if (!serializationContext.Result.Failed)
			{
				// An empty element has no place for the target role player, so it is reported as
				// dangling at once instead of being searched.
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);

					// The first child that any DataMember serializer can create becomes the target
					// role player; elements before it are reported and skipped. This runs before
					// ReadElements, so the target must come first among the children.
					ReadTargetRolePlayer(serializationContext, element, reader);

					// The loop stops on failure, at end of input, or on the first node that is not
					// an element (typically the closing tag). This keeps one bad element from
					// stopping the load of the rest of the file.
					while (!serializationContext.Result.Failed
						&& !reader.EOF
						&& reader.NodeType == XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed
							&& !reader.EOF
							&& reader.NodeType == XmlNodeType.Element)
						{
							// Unexpected XML element.  Flag as an error but drive on.
							SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							// Skip moves past the whole unexpected element, children included, so
							// the loop cannot stop on the same node twice.
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					// Dangling relationship: no target role instance
					SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "FaultContractHasDataMembers");
				}
			}
			// This skip runs on every path, including after a failure, so the reader always ends
			// past this element and the caller can carry on with the next sibling.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Read target role player
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Current element</param>
		/// <param name="reader">Xml reader</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");

			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");

			// We can't simply use ReadTargetRolePlayer with a specific DataMemberXmlSerializer,
			// because the target role could have a derived role ... and then none of the base
			// serializer methods would work.
			// algo: loop while palyer not found and treat each element:
			//	- if its tag name is a DataMember then deserialize it using the correct (derived)
			//	    serializer and use it as target.

			ModelElement dataMember = null;
			// The base DataMember serializer is enough to recognise every derived field tag; its
			// concrete reader is picked later.
			DomainClassXmlSerializer tgtRoleSerializer = serializationContext.Directory.GetSerializer(global::Norderio.Sculpture.DataMember.DomainClassId);
			Debug.Assert(tgtRoleSerializer != null, "Cannot find serializer for DataMember!");
			while (!serializationContext.Result.Failed
				&& !reader.EOF
				&& reader.NodeType == XmlNodeType.Element)
			{
				// TryCreateInstance on the base DataMember serializer resolves the tag to
				// DataMember or to a derived class, so a derived field element is created with its
				// own concrete type here.
				dataMember = tgtRoleSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (dataMember != null)
				{
					DomainRoleInfo.SetRolePlayer(element as ElementLink,
					   global::Norderio.Sculpture.FaultContractHasDataMembers.DataMemberDomainRoleId, dataMember);
					// The serializer is looked up again from the concrete class of the created
					// element, so its Read handles the derived attributes and children; the base
					// serializer would not know them.
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(
						dataMember.GetDomainClass().Id);
					Debug.Assert(serializer != null, "Cannot find serializer for " +
						dataMember.GetDomainClass().Name + "!");
					serializer.Read(serializationContext, dataMember, reader);
					// Only one target is taken. Any later elements are left for ReadElements and
					// the loop in Read, which report them as unexpected.
					break;
				}
				else
				{
					// Unexpected XML element.  Flag as an error but drive on.
					SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader);
				}
			}
			// Null after the loop means no child element could be turned into a DataMember, either
			// because there were none or because reading stopped on failure or end of input. The
			// link then has no target and is reported as dangling.
			if (dataMember == null)
			{
				// Dangling relationship: no target role instance
				SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "FaultContractHasDataMembers");
			}
		}

		/// <summary>
		/// Reads a FaultContractHasDataMembers element from the file.
		/// </summary>
		/// <param name="serializationContext">The serialization context. Used for reporting errors through serializationContext.Result.</param>
		/// <param name="element">The ModelElement instance to be deserialized from the XML. Must be non-null.</param>
		/// <param name="reader">The XmlReader providing input. Must be non-null.</param>
		// Method can be empty because base classes may not have any properties or elements
		// CA1804 is only triggered if FxCop examines the generated classes source code, when
		// it can check the base class.
		[SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals")]
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}

		/// <summary>
		/// Reads a FaultContractHasDataMembers element from the file.
		/// </summary>
		/// <param name="serializationContext">The serialization context. Used for reporting errors through serializationContext.Result.</param>
		/// <param name="element">The ModelElement instance to be deserialized from the XML. Must be non-null.</param>
		/// <param name="reader">The XmlReader providing input. Must be non-null.</param>
		[SuppressMessage("Microsoft.Performance", "CA1801:ReviewUnusedParameters")]
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Empty body.  This may be overridden by child classes if needed.
		}

		/// <summary>
		/// Creates a new instance of FaultContractHasDataMembers and deserializes it
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Xml reader</param>
		/// <param name="partition">The partition containing the element.</param>
		/// <returns>A new instance or null upon failure. If an exception is thrown it is set in serializationContext.Result.</returns>
		/// <exception cref="ArgumentNullException">serializationContext or reader is null</exception>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");

			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");

			Debug.Assert(partition != null);
			if (partition == null)
				throw new ArgumentNullException("partition");

			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Creates a new instance of FaultContractHasDataMembers and deserializes it, but only if reader's XmlName indicates an
		/// instance of a derived domain class is specified, otherwise this method does nothing. 
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Xml reader</param>
		/// <param name="partition">The partition containing the element.</param>
		/// <returns>A new instance or null upon failure. If an exception is thrown it is set in serializationContext.Result.</returns>
		/// <exception cref="ArgumentNullException">serializationContext or reader is null</exception>
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");

			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");

			Debug.Assert(partition != null);
			if (partition == null)
				throw new ArgumentNullException("partition");

			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}

		/// <summary>
		/// Creates a new instance of FaultContractHasDataMembers and deserializes it
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Xml reader</param>
		/// <param name="partition">The new partition that contains this relationship.</param>
		/// <param name="derivedTypesOnly">If true, then do not attempt to match the reader's
		/// Name with this type; instead do only attempt to resolve any derived types that
		/// may be specified in the reader's name (i.e. if reader's Name value does not 
		/// represent this type or a type that derives from it, then do nothing.
		/// If false, perform the same action as the TryCreateInstance() method.</param>
		/// <returns>A new instance or null upon failure. If an exception is thrown it is set in serializationContext.Result.</returns>
		/// <exception cref="ArgumentNullException">serializationContext or reader is null</exception>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement newElement = null;
			if (serializationContext.Result.Failed)
				return null;

			if (!reader.EOF
				&& reader.NodeType == XmlNodeType.Element)
			{
				string tagName = reader.LocalName;
				// When derivedTypesOnly is true, a tag matching this class's own name is not
				// created here. Only a derived class's tag can produce an instance, which lets a
				// caller find derived links without creating a base link by mistake.
				if (!derivedTypesOnly
					&& string.Compare(tagName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					newElement = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built lazily the first time it is needed and then kept for the
					// life of this serializer, so it reflects the classes and serializers
					// registered at that moment.
					if (derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClasses != null);

					DomainClassInfo domainClass;
					// A tag that is neither this class nor a known derived class returns null
					// without recording an error; the caller decides whether that is unexpected.
					if (derivedClasses.TryGetValue(tagName, out domainClass)
						&& domainClass != null)
					{
						FaultContractHasDataMembersSerializer serializer =
							serializationContext.Directory.GetSerializer(domainClass.Id) as FaultContractHasDataMembersSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " +
							domainClass.Name + "!");
						// CreateInstance on the derived serializer is called directly, so the
						// derived serializer's own lookup is not repeated.
						newElement = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return newElement;
		}

		/// <summary>
		/// Creates a new instance of FaultContractHasDataMembers with placeholder role players.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Xml reader</param>
		/// <param name="partition">The partition containing the element.</param>
		/// <returns>The new relationship instance.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Both ends start as placeholders because the link is created before its role players
			// are read. Read then sets the DataMember end from the child element; the
			// FaultContract end is left for the caller.
			RoleAssignment[] roleAssignments = new RoleAssignment[]{
				RoleAssignment.CreatePlaceholderRoleAssignment(FaultContractHasDataMembers.FaultContractDomainRoleId) ,
				RoleAssignment.CreatePlaceholderRoleAssignment(FaultContractHasDataMembers.DataMemberDomainRoleId) ,
				};
			FaultContractHasDataMembers obj = new FaultContractHasDataMembers( partition, roleAssignments);
			return obj;
		}

		/// <summary>
		/// Builds a lookup table from the XmlTagName of each non-abstract derived class to its domain class,
		/// so that the correct serializer can be found for a derived element.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="domainDataDirectory">Stores derivedClsses then can be used as lookup to get correct serializer</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);
			// Tags are compared with the current culture, the same way as in
			// InternalTryCreateInstance, so lookup and direct match treat a tag alike.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			// Walk through all classes derived from this class
			DomainClassInfo domain = domainDataDirectory.GetDomainClass(global::Norderio.Sculpture.FaultContractHasDataMembers.DomainClassId);
			Debug.Assert(domain != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDerived = domain.AllDescendants;
			if (allDerived != null)
			{
				foreach (DomainClassInfo domainClass in allDerived)
				{
					System.Type implementationClass = domainClass.ImplementationClass;
					// Abstract classes are left out because an instance of them can never be
					// created from a tag.
					if (!implementationClass.IsAbstract)
					{
						// Check each derived class for a custom Xml reader that implements
						// XmlTagName.
						DomainClassXmlSerializer customSerializer = serializationContext.Directory.GetSerializer(domainClass.Id);
						if (customSerializer != null)
						{
							string tagName = customSerializer.XmlTagName;
							// A derived serializer with no tag name cannot be matched from XML, so
							// it is not added to the table.
							if (!string.IsNullOrEmpty(tagName))
							{
								// Two derived classes with the same tag would make Add throw, so
								// each tag must belong to exactly one derived class.
								Debug.Assert(!derivedClasses.ContainsKey(tagName));
								derivedClasses.Add(tagName, domainClass);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Creates a moniker for a FaultContractHasDataMembers from the reader, using the serializer of a derived class where the tag names one.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Xml reader</param>
		/// <param name="sourceRolePlayer">Source Role Player of relationship</param>
		/// <param name="relDomainClassId">Domain class Id of source or target DomainRoleInfos of a ElementMenikerXmlSerializer</param>
		/// <param name="partition">The partition containing the element</param>
		/// <returns>A new instance or null upon failure. If an exception is thrown it is set in serializationContext.Result.</returns>
		/// <exception cref="ArgumentNullException">serializationContext or reader is null</exception>
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");

			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");

			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null)
				throw new ArgumentNullException("sourceRolePlayer");

			Debug.Assert(partition != null);
			if (partition == null)
				throw new ArgumentNullException("partition");

			Moniker newMoniker = null;
			if (serializationContext.Result.Failed)
				return null;

			if (!reader.EOF
				&& reader.NodeType == XmlNodeType.Element)
			{
				string tagName = reader.LocalName;
				// MonikerTagName is empty for this class, so any element with a real tag goes to
				// the derived lookup. Only a derived serializer with its own moniker tag can
				// create a moniker, because CreateMonikerInstance here always throws.
				if (string.Compare(tagName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					newMoniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// This table is built lazily just like derivedClasses and is kept afterwards.
					// Unlike that one, it does not leave out abstract classes.
					if (derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);

					DomainClassInfo domainClass;
					if (derivedClassMonikers.TryGetValue(tagName, out domainClass)
						&& domainClass != null)
					{
						FaultContractHasDataMembersSerializer serializer =
							serializationContext.Directory.GetSerializer(domainClass.Id) as FaultContractHasDataMembersSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " +
							domainClass.Name + "!");
						newMoniker = serializer.CreateMonikerInstance(serializationContext, reader,
							sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return newMoniker;
		}

		/// <summary>
		/// Use reader to create and return a FaultContractHasDataMembers using information found in reader
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Xml reader</param>
		/// <param name="sourceRolePlayer">Source Role Player of relationship</param>
		/// <param name="relDomainClassId">Domain class Id of the relationship</param>
		/// <param name="partition">The partition containing the element</param>
		[SuppressMessage("Microsoft.Performance", "CA1801:ReviewUnusedParameters")]
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext,
			XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// FaultContractHasDataMembers currently does not contain moniker rules
			throw new NotSupportedException();
		}

		// CustomSerializers does not allow for different derived classes to match
		// against the same XmlTagName.  This is sufficient for DSL validation purposes,
		// but may not be sufficient for callers.
		/// <summary>
		/// Builds a lookup table from the MonikerTagName of each derived class to its domain class,
		/// so that the correct serializer can be found for a derived moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="domainDataDirectory">Stores derivedClassMonikers then can be used as lookup to get correct serializer</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			// Walk through all classes derived from this class
			DomainClassInfo domain = domainDataDirectory.GetDomainClass(global::Norderio.Sculpture.FaultContractHasDataMembers.DomainClassId);
			Debug.Assert(domain != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDerived = domain.AllDescendants;
			if (allDerived != null)
			{
				foreach (DomainClassInfo domainClass in allDerived)
				{
					// Check each derived class for a custom Xml reader that implements
					// MonikerTagName.
					DomainClassXmlSerializer customSerializer = serializationContext.Directory.GetSerializer(domainClass.Id);
					if (customSerializer != null)
					{
						string monikerTagName = customSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(monikerTagName));
							// A repeated moniker tag would make Add throw, so moniker tags must be
							// unique among derived classes.
							derivedClassMonikers.Add(monikerTagName, domainClass);
						}
					}
				}
			}
		}
		#endregion

		#region Writing methods

		/// <summary>
		/// Serializes a FaultContractHasDataMembers as a Moniker.
		/// </summary>
		/// <param name="serializationContext">The serialization context. Used for reporting errors through serializationContext.Result.</param>
		/// <param name="element">The ModelElement instance to be serialized to the XML.</param>
		/// <param name="writer">The XmlWriter that receives the output.</param>
		/// <param name="sourceRolePlayer">The source ModelElement used to create monikers.</param>
		/// <param name="relSerializer">The DomainRelationshipXmlSerializer instance for this relationship object.</param>
		/// <remarks>Serializing a FaultContractHasDataMembers as a Moniker is an error condition.</remarks>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// A link of this kind cannot be referenced by moniker, so the attempt is only reported
			// through the context; nothing is written and no exception is thrown.
			SculptureSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "FaultContractHasDataMembers");
		}

		/// <summary>
		/// Writing a FaultContractHasDataMembers on its own is not supported.
		/// </summary>
		/// <param name="serializationContext">The serialization context. Used for reporting errors through serializationContext.Result.</param>
		/// <param name="element">The ModelElement instance to be serialized to the XML. Must be non-null.</param>
		/// <param name="writer">The XmlWriter to receive the output. Must be non-null.</param>
		/// <param name="rootElementSettings">Settings used when writing this element as a root element.</param>
		[SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// The link is never written on its own. Writing it outside its owning element raises
			// an exception rather than producing partial XML.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Serializes a FaultContractHasDataMembers's properties as XML attributes.
		/// </summary>
		/// <param name="serializationContext">The serialization context. Used for reporting errors through serializationContext.Result.</param>
		/// <param name="element">The ModelElement instance to be serialized to the XML. Must be non-null.</param>
		/// <param name="writer">The XmlWriter to receive the output. Must be non-null.</param>
		// Method can be empty because base class may not have properties
		// CA1804 is only triggered if FxCop examines the generated classes source code, when
		// it can check the base class. 
		[SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals")]
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}

		/// <summary>
		/// Serializes a FaultContractHasDataMembers's properties as XML elements.
		/// </summary>
		/// <param name="serializationContext">The serialization context. Used for reporting errors through serializationContext.Result.</param>
		/// <param name="element">The ModelElement instance to be serialized to the XML. Must be non-null.</param>
		/// <param name="writer">The XmlWriter to receive the output. Must be non-null.</param>
		[SuppressMessage("Microsoft.Performance", "CA1801:ReviewUnusedParameters")]
		[SuppressMessage("Microsoft.Performance", "CA1806:DoNotIgnoreMethodResults")]
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// Empty body.  This may be overridden by child classes if needed.
		}

		#endregion

		#region Deferred Reference Fixup

		/// <summary>
		/// Calculates the qualified name of a FaultContractHasDataMembers from its FaultContract role player.
		/// </summary>
		/// <param name="directory">The DomainXmlSerializerDirectory to use when trying to get custom serializers.</param>
		/// <param name="element">The model element to examine</param>
		/// <returns>The qualified name of the FaultContract, or String.Empty if there is none.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			FaultContractHasDataMembers link = element as FaultContractHasDataMembers;
			Debug.Assert(link != null, "Expecting an instance of FaultContractHasDataMembers!");
			// The qualified name comes from the FaultContract end, so links sharing a
			// FaultContract get the same name. Example: a contract named "X" gives "X" for each of
			// its links.
			ModelElement rolePlayer = link.FaultContract;
			if (rolePlayer != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " +
					rolePlayer.GetDomainClass().Name + "!");
				return serializer.CalculateQualifiedName(directory, rolePlayer);
			}
			else
			{
				// A link whose FaultContract is not set yet gives an empty name instead of an
				// exception.
				return String.Empty;
			}
		}

		/// <summary>
		/// Returns the value to be used for the relationship moniker's "Q" attribute.
		/// </summary>
		/// <param name="directory">The DomainXmlSerializerDirectory to use when trying to get custom serializers.</param>
		/// <param name="element">The model element to examine</param>
		/// <returns>Returns FaultContractHasDataMembers moniker attribute value for Q. If Moniker attribute "Q" is empty string 
		/// or null then attribute and value are omitted from the moniker when writing.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			FaultContractHasDataMembers link = element as FaultContractHasDataMembers;
			Debug.Assert(link != null, "Expecting an instance of FaultContractHasDataMembers!");
			// The qualifier also comes from the FaultContract end, so it agrees with
			// CalculateQualifiedName for the same link.
			ModelElement rolePlayer = link.FaultContract;

			if (rolePlayer != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " +
					rolePlayer.GetDomainClass().Name + "!");
				return serializer.GetMonikerQualifier(directory, rolePlayer);
			}
			else
			{
				// An empty qualifier means the Q attribute is left out of the moniker.
				return String.Empty;
			}
		}

		/// <summary>
		/// Indicates whether this serializer serializes the element's Id.
		/// </summary>
		/// <value>Returns false as FaultContractHasDataMembers does not serialize its Id.</value>
		public override bool SerializesId
		{
			// No Id is written for the link, so it cannot be found again by Id after a round trip.
			get { return false; }
		}

		/// <summary>
		/// Indicates whether this serializer serializes the element's full form.
		/// </summary>
		/// <value>Returns false as FaultContractHasDataMembers does not use full form.</value>
		public override bool UsesFullForm
		{
			get { return false; }
		}
		#endregion
	}
}
