using System;
using System.Xml;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Security.Permissions;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;


namespace Norderio.Sculpture
{
	#region ManagedEntityHasMembers

	/// <summary>
	/// DomainRelationshipXmlSerializer for ManagedEntityHasMembers.
	/// </summary>
	public class ManagedEntityHasMembersSerializer : DomainRelationshipXmlSerializer
	{
		/// <summary>
		/// This maps element tag names to concrete descendant relationship classes. It is null
		/// until the first lookup needs it.
		/// </summary>
		private Dictionary< string, DomainClassInfo > derivedClasses;
		/// <summary>
		/// This maps moniker tag names to descendant relationship classes. It is null until the
		/// first moniker lookup needs it.
		/// </summary>
		private Dictionary< string, DomainClassInfo > derivedClassMonikers;

		/// <summary>
		/// ManagedEntityHasMembersSerializer Constructor.
		/// </summary>
		public ManagedEntityHasMembersSerializer()
		{
		}

		#region Read

		#region Properties

		/// <summary>
		/// Xml tag name
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				return "managedEntityHasMembers";
			}
		}

		/// <summary>
		/// Xml tag name of moniker
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Xml attribute name of moniker
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Read method for ManagedEntityHasMembers
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">This can be null if call is creation of new element, 
		/// or it may be an existing instance if this is being called in response to Undo/Redo or other scanarios</param>
		/// <param name="reader">Xml reader to read instance from</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if(serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if(element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if(reader == null) throw new ArgumentNullException("reader");
			
			// Attributes must be read while the reader is still on the start tag, before
			// SkipToFirstChild moves it away. An error here stops all child reading.
			ReadPropertiesFromAttributes(serializationContext, element, reader);

			// do not continue if any non-ignorable errors have occured
			if(!serializationContext.Result.Failed)
			{
				// An empty element cannot hold a target role player, so the link is reported as
				// dangling without being read further.
				if(!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);

					// read and create target role player instance;			
					ReadTargetRolePlayer(serializationContext, element, reader);

					// ReadElements is empty here, so every element left after the target role
					// player is reported as unexpected and skipped. Each pass either consumes a
					// node or stops, so the loop ends.
					while(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);

						// This is checked again after ReadElements because an override may consume
						// nodes, fail the context, or reach the end of the document.
						if(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							// unexpected element was encountered log an error, skip it and continue
							SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ManagedEntityHasMembers");
				}				
			}
			// Runs even after a failure or a dangling report, so the reader always ends up past
			// this relationship's element and the caller's loop can continue with the next
			// sibling.
			SerializationUtilities.Skip(reader); // skip to next element since this reader methods do the reading up to the next element.			
		}

		/// <summary>
		/// Reads the target role player
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">ModelElement</param>
		/// <param name="reader">Xml reader to read instance from</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if(serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if(element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if(reader == null) throw new ArgumentNullException("reader");
			
			// found place to target, creating instance
			ModelElement modelElementTargetInstance = null;
			{
				// One serializer for ManagedMember handles creation of both it and its derived
				// member classes.
				DomainClassXmlSerializer targetRolePlayerSerializer = serializationContext.Directory.GetSerializer(ManagedMember.DomainClassId);
				Debug.Assert(targetRolePlayerSerializer != null, "Cannot find serializer for ManagedMember!");

				// read target role player
				while(!serializationContext.Result.Failed && ! reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					// TryCreateInstance returns null when the current tag does not match
					// ManagedMember or any of its concrete derived classes. A null result is not
					// an error here.
					modelElementTargetInstance = targetRolePlayerSerializer.TryCreateInstance(serializationContext, reader, element.Partition);

					if(modelElementTargetInstance != null)
					{
						// assign the target role player
						DomainRoleInfo.SetRolePlayer(element as ElementLink, ManagedEntityHasMembers.ManagedMemberDomainRoleId, modelElementTargetInstance);
						// read model element instance
						DomainClassXmlSerializer derivedRolePlayerSerializer = serializationContext.Directory.GetSerializer(modelElementTargetInstance.GetDomainClass().Id);
						Debug.Assert(derivedRolePlayerSerializer != null, "Cannot find serializer for " + modelElementTargetInstance.GetDomainClass().Name + "!");
						derivedRolePlayerSerializer.Read(serializationContext, modelElementTargetInstance, reader);
						// Only the first child that yields a ManagedMember becomes the target. Any
						// later siblings are left to the loop in Read, which reports them as
						// unexpected.
						break;
					}
					// unexpected element was encountered log an error, skip it and continue
					SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					// Children that the ManagedMember serializer cannot create an instance from
					// are logged and skipped one at a time until one matches or the content runs
					// out.
					SerializationUtilities.Skip(reader);
				}
			}
		
			// Either no child element could be created as a ManagedMember, or reading stopped
			// early. The link then stays with its placeholder target, and the reason is reported.
			if(modelElementTargetInstance == null)
			{
				SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ManagedEntityHasMembers");
			}
		}
		
		/// <summary>
		/// Called when properties are to be read
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">ModelElement</param>
		/// <param name="reader">Xml reader to read instance from</param>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}
		
		/// <summary>
		/// Called when elements are to be read
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">ModelElement</param>
		/// <param name="reader">Xml reader to read instance from</param>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}
		
		/// <summary>
		/// TryCreateInstance method for ManagedEntityHasMembers.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Xml reader to read instance from</param>
		/// <param name="partition">Partition to create element in</param>
		/// <returns>Instance created from xml, if it could not be created, null is returned</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if(serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if(reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if(partition == null) throw new ArgumentNullException("partition");
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// TryCreateDerivedInstance method for ManagedEntityHasMembers.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Xml reader to read instance from</param>
		/// <param name="partition">Partition to create element in</param>
		/// <returns>Instance created from xml, if it could not be created, null is returned</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if(serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if(reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if(partition == null) throw new ArgumentNullException("partition");
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}
		
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement modelElement = null;	

			if(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string xmlTagName = reader.LocalName;
				// The relationship's own tag is matched only when derived types are not requested.
				// TryCreateDerivedInstance therefore never creates a plain
				// ManagedEntityHasMembers, only a subclass found in the lookup.
				if(!derivedTypesOnly && string.Compare(xmlTagName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					modelElement = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The lookup is built on first use and then kept for the lifetime of this
					// serializer instance. Domain classes registered afterwards are not picked up.
					if(derivedClasses == null)
					{
						// Build has of derived class lookups.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					Debug.Assert(derivedClasses != null);

					DomainClassInfo domainClassInfo = null;
					// A tag found neither as the own tag nor in the lookup gives null, and the
					// caller decides how to report it.
					if(derivedClasses.TryGetValue(xmlTagName, out domainClassInfo) && domainClassInfo != null)
					{
						ManagedEntityHasMembersSerializer derivedRelSerializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as ManagedEntityHasMembersSerializer;
						Debug.Assert(derivedRelSerializer != null, "Cannot find serializer for " + domainClassInfo.Name + "!");
						// CreateInstance is called on the derived class's serializer, so the link
						// is created with that subclass's constructor.
						modelElement = derivedRelSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			} 
			return modelElement;
		}

		/// <summary>
		/// CreateInstance method for ManagedEntityHasMembers.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Xml reader to read instance from</param>
		/// <param name="partition">Partition to create element in</param>
		/// <returns>Instance created from xml</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			// Both role players start out as placeholders. The member end is filled in by
			// ReadTargetRolePlayer, so the link is incomplete until that succeeds.
			return new ManagedEntityHasMembers(partition, RoleAssignment.CreatePlaceholderRoleAssignment(ManagedEntityHasMembers.ManagedEntityDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(ManagedEntityHasMembers.ManagedMemberDomainRoleId));
		}

		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);
			// Keys are compared culture-sensitively and case-sensitively, the same way as the
			// own-tag comparison in InternalTryCreateInstance.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(ManagedEntityHasMembers.DomainClassId);
			Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			ReadOnlyCollection<DomainClassInfo> allDescendants = domainClassInfo.AllDescendants;
			if(allDescendants != null)
			{
				foreach(DomainClassInfo derivedClass in allDescendants)
				{
					Type implementationType = derivedClass.ImplementationClass;
					// Abstract classes cannot be instantiated, so their tags are never mapped.
					if (!implementationType.IsAbstract)
					{ 
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (serializer != null)
						{
							string xmlTagName = serializer.XmlTagName;
							// Serializers without a tag name cannot be matched against XML, so
							// they are left out.
							if(!string.IsNullOrEmpty(xmlTagName))
							{
								// Two concrete descendants with the same tag fail only this assert
								// in debug builds. In release builds, Add throws ArgumentException
								// for the duplicate key.
								Debug.Assert(!derivedClasses.ContainsKey(xmlTagName));
								derivedClasses.Add(xmlTagName, derivedClass);
							}
						}
					}
				}
			}
		}
		#endregion

		#region Monikers

		/// <summary>
		/// TryCreateMonikerInstance for ManagedEntityHasMembers.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Xml reader to read moniker from</param>
		/// <param name="sourceRolePlayer">Source role player</param>
		/// <param name="relDomainClassId">Relationship domain class ID</param>
		/// <param name="partition">Partition to create element in</param>
		/// <returns>Moniker instance created from xml, if it could not be created, null is returned</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, System.Guid relDomainClassId, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if(serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if(reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(sourceRolePlayer != null);
			if(sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(partition != null);
			if(partition == null) throw new ArgumentNullException("partition");

			Moniker moniker = null;
			if(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string xmlTagName = reader.LocalName;
				if(string.Compare(xmlTagName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					// CreateMonikerInstance always throws NotSupportedException in this class. A
					// derived serializer must override it for this branch to succeed.
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// This lookup is built lazily and cached per instance, just like
					// derivedClasses. It is keyed by moniker tag rather than element tag.
					if(derivedClassMonikers == null)
					{
						// Build has of derived class moniker lookups.
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					Debug.Assert(derivedClassMonikers != null);
					DomainClassInfo domainClassInfo = null;
					if(derivedClassMonikers.TryGetValue(xmlTagName, out domainClassInfo) && domainClassInfo != null)
					{
						ManagedEntityHasMembersSerializer derivedRelSerializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as ManagedEntityHasMembersSerializer;
						Debug.Assert(derivedRelSerializer != null, "Cannot find serializer for " + domainClassInfo.Name + "!");
						// Monikers are created through the derived class's serializer, so only a
						// subclass that supports monikers can produce one.
						moniker = derivedRelSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			} 
			return moniker;
		}

		/// <summary>
		/// CreateMonikerInstance method for ManagedEntityHasMembers. As there is no unambiguous ctor, this must
		/// be overriden in the class serializer
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Xml reader to read moniker from</param>
		/// <param name="sourceRolePlayer">Source role player</param>
		/// <param name="relDomainClassId">Relationship domain class ID</param>
		/// <param name="partition">Partition to create element in</param>
		/// <returns>Moniker instance created from xml</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, System.Guid relDomainClassId, Partition partition)
		{
			// No constructor for a moniker is generated for this link, so creating one is not
			// supported here.
			throw new NotSupportedException();
		}

		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(ManagedEntityHasMembers.DomainClassId);
			Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			ReadOnlyCollection<DomainClassInfo> allDescendants = domainClassInfo.AllDescendants;
			if(allDescendants != null)
			{
				foreach(DomainClassInfo derivedClass in allDescendants)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (serializer != null)
					{
						string monikerTagName = serializer.MonikerTagName;
						// Classes whose serializer has no moniker tag, such as this one, never
						// enter the moniker lookup.
						if(!string.IsNullOrEmpty(monikerTagName))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(monikerTagName));
							derivedClassMonikers.Add(monikerTagName, derivedClass);
						}
					}
				}
			}
		}
		#endregion
		#endregion
		
		#region Write

		#region Methods

		/// <summary>
		/// WriteMoniker method for ManagedEntityHasMembers
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">ElementLink for which to write moniker</param>
		/// <param name="writer">Xml writer to write moniker to</param>
		/// <param name="sourceRolePlayer">Source role player</param>
		/// <param name="relSerializer">Serializer of the relationship for which to write a moniker</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// The link cannot be written as a moniker. This reports the problem on the context,
			// and nothing is written to the writer.
			SculptureSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ManagedEntityHasMembers");
			return;
		}

		/// <summary>
		/// Write method for ManagedEntityHasMembers
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">ModelElement to write</param>
		/// <param name="writer">Xml writer to write instance to</param>
		/// <param name="rootElementSettings">Mode and any underlying data needed in order to write root element as a differencing patch</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Writing is not supported. Any call to serialize this link throws.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Called to write properties as attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">ModelElement to write</param>
		/// <param name="writer">Xml writer to write instance to</param>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}
		
		/// <summary>
		/// Called to write elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">ModelElement to write</param>
		/// <param name="writer">Xml writer to write instance to</param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}

		#endregion

		#region QualifiedNames

		/// <summary>
		/// CalculateQualifiedName method for ManagedEntityHasMembers
		/// </summary>
		/// <param name="directory">Directory for getting serializers for domain classes</param>
		/// <param name="element">ModelElement for which to calculate qualified name</param>
		/// <returns>Qualified name.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if(directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if(element == null) throw new ArgumentNullException("element");

			// extract parent and get the serializer for correct class to delegate call to.			
			ManagedEntityHasMembers relInstance = element as ManagedEntityHasMembers;
			Debug.Assert(relInstance != null, "Expecting an instance of ManagedEntityHasMembers!");
			// The link has no name of its own. Its qualified name is the one of the entity at its
			// source end, computed by that entity's own serializer.
			ModelElement rolePlayerInstance = relInstance.ManagedEntity;
			if(rolePlayerInstance != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(rolePlayerInstance.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + rolePlayerInstance.GetDomainClass().Name + "!");
				return serializer.CalculateQualifiedName(directory, rolePlayerInstance);
			}
			else
			{
				// A link with no entity attached has an empty qualified name rather than throwing.
				return string.Empty;
			}
		}

		/// <summary>
		/// GetMonikerQualifier method for ManagedEntityHasMembers
		/// </summary>
		/// <param name="directory">Directory for getting serializers for domain classes</param>
		/// <param name="element">ModelElement for which to calculate qualified name</param>
		/// <returns>Qualified name.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if(directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if(element == null) throw new ArgumentNullException("element");

			// extract parent and get the serializer for correct class to delegate call to.			
			ManagedEntityHasMembers relInstance = element as ManagedEntityHasMembers;
			Debug.Assert(relInstance != null, "Expecting an instance of ManagedEntityHasMembers!");
			// The moniker qualifier also comes from the source entity, so links under the same
			// entity share its qualifier.
			ModelElement rolePlayerInstance = relInstance.ManagedEntity;
			if(rolePlayerInstance != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(rolePlayerInstance.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + rolePlayerInstance.GetDomainClass().Name + "!");
				return serializer.GetMonikerQualifier(directory, rolePlayerInstance);
			}
			else
			{
				// With no entity at the source end, the qualifier is empty.
				return string.Empty;
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// Serializes element id?
		/// </summary>
		public override bool SerializesId
		{
			// No id attribute is written or expected for this link.
			get { return false; }
		}
		
		/// <summary>
		/// Uses full form?
		/// </summary>
		public override bool UsesFullForm
		{
			// The short form is used, so the link's element directly contains the member element
			// with no extra wrapper.
			get { return false; }
		}
		#endregion
		#endregion
	}
	#endregion
}
