/*
 * Reads the XML form of the RepositoryModelHasBusinessComponents link, which connects a repository
 * model to a business component, for the modeling framework's serializer directory.
 * TryCreateInstance or TryCreateDerivedInstance inspects the current element name and creates the
 * link with placeholder roles, handing descendant tags to their own serializers through a lazily
 * built tag-name table. Read then fills the business component role from the first accepted child
 * element and skips the rest. Two per-instance dictionaries cache descendant tag names and moniker
 * tag names once first needed. Write and CreateMonikerInstance throw, WriteMoniker only reports an
 * error, and qualified names come from the repository model role player's serializer.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
// Disable warning about unknown option for pragma directive. This option was introduced in VS 2008, and breaks compilation in VS 2005.
#pragma warning disable 1634, 1691
namespace Norderio.Sculpture
{
	#region RepositoryModelHasBusinessComponents
	#region RepositoryModelHasBusinessComponentsSerializer
	/// <summary>
	/// XmlSerializer for <see cref="RepositoryModelHasBusinessComponents"/> domain relationship.
	/// </summary>
	public class RepositoryModelHasBusinessComponentsSerializer : DomainRelationshipXmlSerializer
	{
		#region Constructors and basic properties, Reader, Writer, TryCreateInstance, XmlTagName
		/// <summary>
		/// Maps a descendant's XML tag name to its domain class. It stays null until the first
		/// lookup in InternalTryCreateInstance builds it, and is then reused for the life of this
		/// serializer; keys compare with the current culture.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Same as derivedClasses but keyed by descendants' moniker tag names; it is built on first
		/// use by TryCreateMonikerInstance.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// RepositoryModelHasBusinessComponentsSerializer Constructor
		/// </summary>
		public RepositoryModelHasBusinessComponentsSerializer()
		{
		}

		/// <summary>
		/// Element name that InternalTryCreateInstance matches, with a culture-sensitive
		/// comparison, to create this exact link type; the lookup tables in this class key
		/// descendants by this same property.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				return "repositoryModelHasBusinessComponents";
			}
		}

		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				// An empty moniker tag name means ConstructDerivedClassMonikersLookupTable adds no
				// entry for a class whose serializer returns this value.
				return string.Empty;
			}
		}

		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// RepositoryModelHasBusinessComponentsSerializer Read
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			// Each argument is asserted in debug builds and also checked at run time, so a null
			// throws ArgumentNullException in release builds too.
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			// Attributes are read first, while the reader still sits on the link's start tag; the
			// hook in this class reads nothing.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				// An empty link element cannot hold a business component, so the else branch
				// reports it as a dangling relationship instead of reading it.
				if (!reader.IsEmptyElement)
				{
					// Moves the reader onto the first child element, where ReadTargetRolePlayer
					// expects to find the business component.
					SerializationUtilities.SkipToFirstChild(reader);
					ReadTargetRolePlayer(serializationContext, element, reader);
					// Loops while positioned on further child elements, stopping at the closing
					// tag, end of input or a recorded failure. Because ReadElements here consumes
					// nothing, each remaining child is reported as unexpected and skipped, which
					// keeps the loop moving forward.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
						{
							SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "RepositoryModelHasBusinessComponents");
				}
			}
			// Runs on every path, including after a failure, moving the reader past the current
			// link element so the caller can continue.
			SerializationUtilities.Skip(reader);
		}
		/// <summary>
		/// RepositoryModelHasBusinessComponentsSerializer ReadTargetRolePlayer
		/// </summary>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			ModelElement rolePlayer = null;
			// The target role is typed as BusinessComponent, so that class's serializer decides
			// which child element can stand for the role player.
			DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(BusinessComponent.DomainClassId);
			Debug.Assert(serializer != null, "Cannot find serializer for BusinessComponent!");
			// Scans child elements in order; the first one the serializer accepts becomes the role
			// player, and each rejected one before it is reported and skipped.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				rolePlayer = serializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (rolePlayer != null)
				{
					// The role is set before the component's contents are read; element must be an
					// ElementLink, such as the one CreateInstance returns.
					DomainRoleInfo.SetRolePlayer(element as ElementLink, RepositoryModelHasBusinessComponents.BusinessComponentDomainRoleId, rolePlayer);
					// Reading uses the serializer of the created object's actual domain class,
					// which may be a subclass of BusinessComponent with its own serializer.
					DomainClassXmlSerializer rolePlayerSerializer = serializationContext.Directory.GetSerializer(rolePlayer.GetDomainClass().Id);
					Debug.Assert(rolePlayerSerializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
					rolePlayerSerializer.Read(serializationContext, rolePlayer, reader);
					// Only one business component is taken; any later children are left to the
					// loop in Read.
					break;
				}
				else
				{
					SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader);
				}
			}
			// rolePlayer stays null when no child was accepted, for example when every child was
			// unrecognised or a failure stopped the scan; the link is then reported as dangling.
			if (rolePlayer == null)
			{
				SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "RepositoryModelHasBusinessComponents");
			}
		}
		/// <summary>
		/// Reads properties from attributes.
		/// </summary>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
		}
		/// <summary>
		/// Reads elements.
		/// </summary>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
		}
		/// <summary>
		/// Checks whether the next xml element corresponds to a <see cref="RepositoryModelHasBusinessComponents"/>.
		/// If yes, returns instance of newly created element; otherwise, returns null.
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");
			// Passing false accepts this link's own tag name as well as the tag names of
			// descendants.
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}
		/// <summary>
		/// Checks whether the next xml element corresponds to a derived type of <see cref="RepositoryModelHasBusinessComponents"/>.
		/// If yes, returns instance of newly created element; otherwise, returns null.
		/// </summary>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");
			// Passing true skips the own-tag check, so only a tag registered by a descendant class
			// produces an object; the result is null when nothing was created.
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}

		/// <summary>
		/// Checks whether the next xml element corresponds to a <see cref="RepositoryModelHasBusinessComponents"/>
		/// (derivedTypesOnly = false) or derived type (derivedTypesOnly = true).
		/// If yes, returns instance of newly created element; otherwise, returns null.
		/// </summary>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement element = null;
			// Nothing is created unless the reader is on an element and no earlier error was
			// recorded; null is returned otherwise.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// Example: local name repositoryModelHasBusinessComponents with derivedTypesOnly
				// false creates this link directly; the same name with derivedTypesOnly true goes
				// to the descendant table instead.
				if (!derivedTypesOnly && string.Compare(localName, XmlTagName, System.StringComparison.CurrentCulture) == 0)
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built on first need and cached in the field for later calls.
					if (derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClasses != null);
					DomainClassInfo domainClassInfo = null;
					if (derivedClasses.TryGetValue(localName, out domainClassInfo) && domainClassInfo != null)
					{
						// Creation is delegated to the descendant's serializer so that its
						// CreateInstance builds the right subclass; that serializer must be this
						// class or derive from it for the cast to yield a non-null value.
						RepositoryModelHasBusinessComponentsSerializer relSerializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as RepositoryModelHasBusinessComponentsSerializer;
						Debug.Assert(relSerializer != null, "Cannot find serializer for " + domainClassInfo.Name + "!");
						element = relSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}
		/// <summary>
		/// RepositoryModelHasBusinessComponentsSerializer CreateInstance
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			// We pass our partition as last parameter in order to initialize our properties
			// before we are added to the Partition (which can trigger rules.)
			// This allows us to transform extensions that have no XML representation in terms of others that do.
			return new RepositoryModelHasBusinessComponents(partition,
				RoleAssignment.CreatePlaceholderRoleAssignment(RepositoryModelHasBusinessComponents.RepositoryModelDomainRoleId),
				RoleAssignment.CreatePlaceholderRoleAssignment(RepositoryModelHasBusinessComponents.BusinessComponentDomainRoleId)
			);
		}

		/// <summary>
		/// Constructs the lookup table for derived classes.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Only called while the field is still null, so the table is built at most once per
			// instance.
			Debug.Assert(derivedClasses == null);
			derivedClasses = new System.Collections.Generic.Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(RepositoryModelHasBusinessComponents.DomainClassId);
			Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			// Every descendant domain class of this link type is considered. Abstract ones are
			// skipped because they cannot be instantiated, and so are ones with no serializer or
			// with an empty tag name.
			ReadOnlyCollection<DomainClassInfo> allDescendants = domainClassInfo.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo descendant in allDescendants)
				{
					System.Type implementationType = descendant.ImplementationClass;
					if (!implementationType.IsAbstract)
					{
						DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(descendant.Id);
						if (relSerializer != null)
						{
							string xmlTagName = relSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								// Two descendants with the same tag name would make Add throw
								// ArgumentException, after the assert fires in debug builds.
								Debug.Assert(!derivedClasses.ContainsKey(xmlTagName));
								derivedClasses.Add(xmlTagName, descendant);
							}
						}
					}
				}
			}
		}
		#endregion // Constructors and basic properties, Reader, Writer, TryCreateInstance, XmlTagName
		#region Moniker handling
		/// <summary>
		/// Returns instance of newly created moniker element corresponding to element that points to this moniker.
		/// </summary>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");
			Moniker moniker = null;
			// Same shape as InternalTryCreateInstance but for moniker references, and with no
			// derived-only mode.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				if (string.Compare(localName, MonikerTagName, System.StringComparison.CurrentCulture) == 0)
				{
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Built lazily on the first moniker lookup and cached in the field.
					if (derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);
					DomainClassInfo domainClassInfo = null;
					if (derivedClassMonikers.TryGetValue(localName, out domainClassInfo) && domainClassInfo != null)
					{
						RepositoryModelHasBusinessComponentsSerializer relSerializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as RepositoryModelHasBusinessComponentsSerializer;
						Debug.Assert(relSerializer != null, "Cannot find serializer for " + domainClassInfo.Name + "!");
						// The descendant's serializer creates the moniker; this class's own
						// CreateMonikerInstance throws NotSupportedException.
						moniker = relSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// <see cref="DomainRelationshipXmlSerializer.CreateMonikerInstance"/> implementation.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Links of this type are not created from moniker references, matching the empty
			// moniker tag and attribute names above.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Constructs the lookup table for derived class of monikers.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new System.Collections.Generic.Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(RepositoryModelHasBusinessComponents.DomainClassId);
			Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDescendants = domainClassInfo.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo descendant in allDescendants)
				{
					// Unlike the derived-class table, abstract descendants are not filtered out
					// here; only those with a serializer and a non-empty moniker tag name are
					// added.
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);
					if (serializer != null)
					{
						string monikerTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(monikerTagName));
							derivedClassMonikers.Add(monikerTagName, descendant);
						}
					}
				}
			}
		}
		#endregion // Moniker handling
		#region Writing
		/// <summary>
		/// <see cref="DomainRelationshipXmlSerializer.WriteMoniker"/> implementation.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Reports an error through the serialization context instead of writing anything to
			// the writer.
			SculptureSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "RepositoryModelHasBusinessComponents");
		}

		/// <summary>
		/// RepositoryModelHasBusinessComponentsSerializer Write
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// This serializer does not write the link, and the WritePropertiesAsAttributes and
			// WriteElements hooks are not called from this class.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Writes properties as attributes.
		/// </summary>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
		}
		/// <summary>
		/// Writes elements.
		/// </summary>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
		}
		/// <summary>
		/// Calculates the qualified name of the <paramref name="element"/>.
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			// The link's qualified name is that of its repository model end, so the call is
			// delegated to the serializer for that role player's actual class.
			RepositoryModelHasBusinessComponents link = element as RepositoryModelHasBusinessComponents;
			Debug.Assert(link != null, "Expecting an instance of RepositoryModelHasBusinessComponents!");
			ModelElement rolePlayer = link.RepositoryModel;
			if (rolePlayer != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
				return serializer.CalculateQualifiedName(directory, rolePlayer);
			}
			// Returns an empty string when the link has no repository model role player.
			return string.Empty;
		}
		/// <summary>
		/// Calculates the monikerized form of the qualified name of the <paramref name="element"/>.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			RepositoryModelHasBusinessComponents link = element as RepositoryModelHasBusinessComponents;
			Debug.Assert(link != null, "Expecting an instance of RepositoryModelHasBusinessComponents!");
			// Same delegation as CalculateQualifiedName, but it returns the repository model's
			// moniker qualifier.
			ModelElement rolePlayer = link.RepositoryModel;
			if (rolePlayer != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
				return serializer.GetMonikerQualifier(directory, rolePlayer);
			}
			return string.Empty;
		}

		/// <summary>
		/// SerializesId is false.
		/// </summary>
		public override bool SerializesId
		{
			get
			{
				// Read in this class parses no id attribute, which matches this value.
				return false;
			}
		}

		/// <summary>
		/// UsesFullForm is false.
		/// </summary>
		public override bool UsesFullForm
		{
			get
			{
				return false;
			}
		}
		#endregion // Writing
	}
	#endregion // RepositoryModelHasBusinessComponentsSerializer
	#endregion // RepositoryModelHasBusinessComponents
}
#pragma warning restore 1634, 1691
