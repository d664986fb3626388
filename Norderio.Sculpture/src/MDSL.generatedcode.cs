using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using DslModeling = global::Microsoft.VisualStudio.Modeling;
using DslDiagrams = global::Microsoft.VisualStudio.Modeling.Diagrams;
using Norderio.Sculpture;
namespace Norderio.Sculpture
{
	/// <summary>
	/// Serializer for EntityHasDefaultMethods
	/// </summary>
	public class EntityHasDefaultMethodsSerializer : DomainRelationshipXmlSerializer
	{
		// NOTE: The serializer for the relationship will recursively invoke serializers for 
		// the roles the relationship. Therefore, the serializer for the relationship
		// class must have a superset of the XML properties that the role serializers have.
		// In other words, you can think of the relationship serializer as "wrapping" the role
		// serializers. The serializer for the relationship will be invoked when the serializer
		// for the relationship's role players determines that an instance of the relationship
		// should be serialized. When we serialize a relationship (with the intent of deserializing
		// it again later) we need to serialize both the links for the relationship itself and the
		// instances of the role players. When the relationship serializer is called to serialize the 
		// relationship, it will serialize role player-related information that is required
		// to serialize the relationship. The role player serializers will be invoked next,
		// thus serializing whatever information they need to uniquely identify the role player.
		
		/// <summary>
		/// A dictionary of derived class serializers, keyed by the XMLTagName of their root element
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// A dictionary of derived class monikers, keyed by the XMLTagNames of their root elements
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		
		#region Constructor
		/// <summary>
		/// EntityHasDefaultMethodsSerializer constructor
		/// </summary>
		public EntityHasDefaultMethodsSerializer() : base()
		{
		}
		#endregion // Constructor.
		#region XmlTagName and MonikerTagName's
		/// <summary>
		/// The Xml tag that represents an instance of EntityHasDefaultMethods.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "entityHasDefaultMethods"; }
		}
		/// <summary>
		/// The Xml tag that represents a moniker instance of EntityHasDefaultMethods.
		/// </summary>
		/// <remarks>
		/// Not applicable to link serializers.
		/// </remarks>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}
		/// <summary>
		/// The Xml attribute that represents a moniker target class of a EntityHasDefaultMethods.
		/// </summary>
		/// <remarks>
		/// Not applicable to link serializers.
		/// </remarks>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}
		#endregion // XmlTagName and MonikerTagName's
		#region Serialization methods.
		/// <summary>
		/// Read Xml representation of a EntityHasDefaultMethods into model.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The relationship instance to serialize into.</param>
		/// <param name="reader">XmlReader to read serialized data from.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			// Each argument is checked with Debug.Assert for debug builds and with an explicit
			// throw, so release builds also reject a null argument.
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			// Stop here if reading attributes already failed the load. Reading further would only
			// add more messages against a document that will be discarded.
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);
					// The target role player must be the first child element. Anything before it
					// is reported as unexpected and skipped inside ReadTargetRolePlayer, so it is
					// never passed to ReadElements.
					ReadTargetRolePlayer(serializationContext, element, reader);
					// Each pass lets ReadElements consume what it recognises. Whatever element is
					// still current afterwards was claimed by no reader, so it is reported and
					// skipped, which guarantees the loop advances.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
						{
							// Received an unexpected element, i.e. an element tag that should not be immediate
							// nested in the relationship tag.  We know the tag is unexpected since none of the child
							// element readers consumed the tag.  Let the user know about the invalid element they provided
							// and then skip over it.
							SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					// An empty element such as <entityHasDefaultMethods/> has no child to supply
					// the default method, so the link cannot be completed and is reported as
					// dangling.
					SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "EntityHasDefaultMethods");
				}
			}
			// Runs on every path, including failure and empty element, so the reader always leaves
			// the relationship tag and the caller's loop resumes at the next sibling. Removing it
			// would make the parent serializer re-read this tag.
			SerializationUtilities.Skip(reader);
		}
		/// <summary>
		/// Reads in the target role of the relationship being serialized.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The relationship instance to serialize into.</param>
		/// <param name="reader">XmlReader to read serialized data from.</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			
			ModelElement targetPlayer = null;  // used to remember the target of the relationship
			DomainClassXmlSerializer targetPlayerSerializer = serializationContext.Directory.GetSerializer(DefaultMethod.DomainClassId);
			// Resolved once, before the loop, and reused for every candidate child until one is
			// accepted.
			Debug.Assert(targetPlayerSerializer != null, "Cannot find serializer for DefaultMethod!");
			
			// The target element in this case can never be a non-Xml or a File Uri,
			// since it is part of the "top level concept" of the owning document.  
			// So, we don't need to care about calling serializationContext.FileFinder.ResolveElement.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// TryCreateInstance returns null when the tag is not a DefaultMethod (or a
				// registered derived tag). That null is what sends the loop to the skip branch
				// rather than ending it.
				targetPlayer = targetPlayerSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (targetPlayer != null)
				{
					// Set our Role Player
					DomainRoleInfo.SetRolePlayer(element as ElementLink, EntityHasDefaultMethods.DefaultMethodDomainRoleId, targetPlayer);
					
					// Deserialize the target role into our object.
					DomainClassXmlSerializer impliedSerializer = serializationContext.Directory.GetSerializer((targetPlayer.GetDomainClass() as DomainClassInfo).Id);
					Debug.Assert(impliedSerializer != null, "Cannot find serializer for " + (targetPlayer.GetDomainClass() as DomainClassInfo).Name + "!");
					// The read uses the serializer of the actual class that was created, which can
					// be a class derived from DefaultMethod, so properties of the derived class
					// are not lost.
					impliedSerializer.Read(serializationContext, targetPlayer, reader);
					
					// We are done reading in the target role player, so break out of the while loop.
					break;
				}
				else
				{
					// The element is not a valid element on this relationship,
					// so skip the element and move on.
					SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader);
				}
			}
			// Still null means every child was skipped or the reader ran out of elements. The link
			// keeps only its placeholder target, so it is reported as dangling.
			if (targetPlayer == null)
			{
				// We did not find a target for this relationship,
				// so abort the deserialization process for this 
				// relationship.
				// Note that we do not delete the relationship itself,
				// because it may have become a phantom during the read.
				// If the relationship has not become a phantom, it will get deleted
				// automatically when we abort the document load.
				SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "EntityHasDefaultMethods");
			}
		}
		/// <summary>
		/// Reads in any non-element attributes for the relationship being serialized.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The relationship instance to serialize into.</param>
		/// <param name="reader">XmlReader to read serialized data from.</param>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			// no attribute reading by default.
		}
		/// <summary>
		/// Anchor override for reading in any element-based attributes for the relationship being serialized.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The relationship instance to serialize into.</param>
		/// <param name="reader">XmlReader to read serialized data from.</param>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			// no element reading by default.
		}
		/// <summary>
		/// Attempts to create an instance of EntityHasDefaultMethods from Xml representation.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Xml representation of the link instance to deserialize.</param>
		/// <param name="partition">Partition in which to create new link.</param>
		/// <returns>ModelElement</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, DslModeling::Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");
			// false lets an exact match on the base tag create this class.
			// TryCreateDerivedInstance passes true to consider derived tags only.
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}
		/// <summary>
		/// Attempts to create an instance of EntityHasDefaultMethods from Xml representation.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Xml representation of the link instance to deserialize.</param>
		/// <param name="partition">Partition in which to create new link.</param>
		/// <returns>ElementLink</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, DslModeling::Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");
			// The result is cast to ElementLink to match the base signature. The method returns
			// null when no derived tag matches.
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}
		/// <summary>
		/// Worker routine for TryCreateInstance methods.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Xml representation of the link instance to deserialize.</param>
		/// <param name="partition">Partition in which to create new link.</param>
		/// <param name="derivedTypesOnly">If true, only derived types are considered.</param>
		/// <returns>ModelElement</returns>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, DslModeling::Partition partition, bool derivedTypesOnly)
		{
			ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				//  When we are creating instances off of a derived class, we may be creating an
				//  instance with a different local name, but we should still have the
				//  same namespace.
				string readerLocalName = reader.LocalName;
				// Only an exact tag match creates this class directly. When derivedTypesOnly is
				// set, even a matching tag goes through the derived lookup, so the base link is
				// never created on that path.
				if (!derivedTypesOnly && String.Compare(readerLocalName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// See if this element is handled by a derived class serializer
					if (derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClasses != null);
					DomainClassInfo derivedClass = null;
					// An unknown tag leaves derivedClass null, and the method returns null.
					// Callers treat that as "not mine" and try other serializers.
					derivedClasses.TryGetValue(readerLocalName, out derivedClass);
					if (derivedClass != null)
					{
						EntityHasDefaultMethodsSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as EntityHasDefaultMethodsSerializer;
						Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						element = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}
		/// <summary>
		/// Create an instance to deserialize our model into.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Xml representation of the element instance to deserialize.</param>
		/// <param name="partition">Partition in which to create new element.</param>
		/// <returns>ModelElement</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, DslModeling::Partition partition)
		{
			// Both roles start as placeholders so the link can exist before its players are known.
			// Read later sets the DefaultMethod role from the nested element, and the Entity side
			// is left to the caller that owns the link.
			RoleAssignment[] rolePlayerAssignments = new RoleAssignment[]{
				RoleAssignment.CreatePlaceholderRoleAssignment(EntityHasDefaultMethods.EntityDomainRoleId),
				RoleAssignment.CreatePlaceholderRoleAssignment(EntityHasDefaultMethods.DefaultMethodDomainRoleId)
			};
			return new EntityHasDefaultMethods(partition, rolePlayerAssignments);
		}
		/// <summary>
		/// Helper routine to construct a dictionary of all of the derived class serializers
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">The domain data directory.</param>
		void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);
			// StringComparer.CurrentCulture keeps the lookup consistent with the
			// String.Compare(..., CurrentCulture) test used for the base tag.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo currentClass = domainDataDirectory.GetDomainClass(EntityHasDefaultMethods.DomainClassId);
			Debug.Assert(currentClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDescendents = currentClass.AllDescendants;
			if (allDescendents != null)
			{
				foreach (DomainClassInfo descendent in allDescendents)
				{
					Type descendentType = descendent.ImplementationClass;
					// Abstract descendants are passed over because no instance of them can be
					// created from a tag.
					if (!descendentType.IsAbstract)
					{
						DomainClassXmlSerializer descendentSerializer = serializationContext.Directory.GetSerializer((descendent as DomainObjectInfo).Id);
						if (descendentSerializer != null)
						{
							String element = descendentSerializer.XmlTagName;
							// Descendants with no tag name are left out so they cannot claim an
							// empty local name.
							if (!String.IsNullOrEmpty(element))
							{
								// Two descendant serializers sharing one tag would make creation
								// ambiguous. In release builds Dictionary.Add throws on the
								// duplicate.
								Debug.Assert(!derivedClasses.ContainsKey(element));
								derivedClasses.Add(element, descendent);
							}
						}
					}
					else
					{
						// We shouldn't have abstract descendents on relationship classes will mixins
					}
				}
			}
		}
		/// <summary>
		/// Attempts to create a moniker instance from Xml representation.  
		/// Monikers are created only for target roles; source role players are
		/// already created by the time you read the moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read serialized instance from.</param>
		/// <param name="sourceRolePlayer">The source role player in the to-be-created link.</param>
		/// <param name="relDomainClassId">The domain class for the link.</param>
		/// <param name="partition">Partition in which to create instance.</param>
		/// <returns>Moniker</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, DslModeling::Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");
			
			Moniker element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// If we don't recognize the root tag, then try to pass monikers off to our derived classes
				string readerLocalName = reader.LocalName;
				// MonikerTagName here is empty and an element's LocalName is never empty, so for
				// this class the comparison never matches and moniker creation always goes to
				// derived serializers.
				if (String.Compare(readerLocalName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					// CreateMonikerInstance throws NotSupportedException on this class, so this
					// branch is reachable only from a derived serializer that overrides
					// MonikerTagName.
					element = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// See if this element is handled by a derived class serializer
					if (derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);
					DomainClassInfo derivedClass = null;
					derivedClassMonikers.TryGetValue(readerLocalName, out derivedClass);
					if (derivedClass != null)
					{
						EntityHasDefaultMethodsSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as EntityHasDefaultMethodsSerializer;
						Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						// The derived serializer's own CreateMonikerInstance is used. It must be
						// overridden there, or it inherits the NotSupportedException below.
						element = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return element;
		}
		/// <summary>
		/// For relationships, we do not create instances from a moniker tag (only from top-level tags).
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read serialized instance from.</param>
		/// <param name="sourceRolePlayer">The source role player in the to-be-created link.</param>
		/// <param name="relDomainClassId">The domain class for the link.</param>
		/// <param name="partition">Partition in which to create instance.</param>
		/// <returns>Moniker</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, DslModeling::Partition partition)
		{
			// Relationships are read only from full top-level tags, never from a moniker
			// reference.
			throw new NotSupportedException();
		}
		/// <summary>
		/// Helper routine to construct a dictionary of all of the derived class serializers
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">The domain data directory.</param>
		void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo currentClass = domainDataDirectory.GetDomainClass(EntityHasDefaultMethods.DomainClassId);
			Debug.Assert(currentClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDescendents = currentClass.AllDescendants;
			if (allDescendents != null)
			{
				foreach (DomainClassInfo descendent in allDescendents)
				{
					// Unlike the element table, abstract descendants are not excluded here. A
					// descendant is entered only if its serializer supplies a non-empty
					// MonikerTagName.
					DomainClassXmlSerializer descendentSerializer = serializationContext.Directory.GetSerializer((descendent as DomainObjectInfo).Id);
					if (descendentSerializer != null)
					{
						String element = descendentSerializer.MonikerTagName;
						if (!String.IsNullOrEmpty(element))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(element));
							derivedClassMonikers.Add(element, descendent);
						}
					}
				}
			}
		}
		/// <summary>
		/// For relationships, we do not create monikers (only for top-level tags).
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The relationship instance to serialize into.</param>
		/// <param name="writer">XmlWriter to write serialized data to.</param>
		/// <param name="sourceRolePlayer">The source role-player which was owns this moniker.</param>
		/// <param name="relSerializer">Serializer for the relationship that this moniker may be embedded in.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// If we ever get this error message, then we are probably doing something incorrect with the serializers.
			SculptureSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "EntityHasDefaultMethods");
		}
		/// <summary>
		/// Serialize instance out as Xml.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The relationship instance to serialize.</param>
		/// <param name="writer">XmlWriter to write serialized data to.</param>
		/// <param name="rootElementSettings">Settings to use when serializing an element as a root element (for example, namespace mappings.)</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Links of this relationship are never written on their own. Any call here fails
			// immediately rather than producing a partial tag.
			throw new NotSupportedException();
		}
		/// <summary>
		/// Write attributes of relationship associated with properties of the relationship.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The relationship instance to serialize.</param>
		/// <param name="writer">XmlWriter to write serialized data to.</param>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			// no attribute writing by default.
		}
		/// <summary>
		/// Anchor override for writing out sub-elements for this element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The relationship instance to serialize.</param>
		/// <param name="writer">XmlWriter to write serialized data to.</param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer)
		{
			// no element writing by default.
		}
		#endregion
		#region Naming methods.
		/// <summary>
		/// Calculates the qualified name that can be used to identify an instance of the class associated with this Xml serializer.
		/// For example, if this serializer is for elements (and this method is supported), it should return
		/// the element instance's name along with its namespace, together all bundled into a QName instance.
		/// </summary>
		/// <param name="directory">The directory of Xml serializers.</param>
		/// <param name="element">The instance of the class associated with this Xml serializer (for example, an instance of an element).</param>
		/// <returns>The element that should be used.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			EntityHasDefaultMethods link = element as EntityHasDefaultMethods;
			Debug.Assert(link != null, "Expecting an instance of EntityHasDefaultMethods!");
			
			// Figure out the qualified name of our relationship role
			// based on the role player instance (which should only be an element or moniker)
			ModelElement rolePlayer = link.Entity;
			if (rolePlayer != null)
			{
				DomainClassXmlSerializer impliedSerializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				Debug.Assert(impliedSerializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
				return impliedSerializer.CalculateQualifiedName(directory, rolePlayer);
			}
			else
			{
				// No role player, so just return an empty string here.
				return String.Empty;
			}
		}
		/// <summary>
		/// Retrieves a string to qualify this link's moniker attribute.  This is typically used
		/// when a class has inheritance - we serialize the domain class that the instance of
		/// (the actual type) as a moniker qualifier, and then deserialize the moniker qualifier
		/// to pick the right class to deserialized into.  Implementations of this code should
		/// only return a non-empty string if the implementation as embedded inheritance.  In the
		/// case of relationship classes, the qualifier is based on the role player
		/// </summary>
		/// <param name="directory">The directory of Xml serializers.</param>
		/// <param name="element">The instance of the class associated with this Xml serializer (for example, an instance of an element).</param>
		/// <returns>The string used as the qualifier in a moniker, or an empty string</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			EntityHasDefaultMethods link = element as EntityHasDefaultMethods;
			Debug.Assert(link != null, "Expecting an instance of EntityHasDefaultMethods!");
			
			// Figure out the qualified name of our relationship role
			// based on the role player instance (which should only be an element or moniker)
			ModelElement rolePlayer = link.Entity;
			if (rolePlayer != null)
			{
				DomainClassXmlSerializer impliedSerializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				Debug.Assert(impliedSerializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
				// The qualifier is delegated to the Entity player's serializer, so the link
				// carries whatever qualifier its source element would have.
				return impliedSerializer.GetMonikerQualifier(directory, rolePlayer);
			}
			else
			{
				// No role player, so just return an empty string here.
				return String.Empty;
			}
		}
		#endregion
		#region ID and Reference Serialization methods
		/// <summary>
		/// We don't use Id's to serialize relationship classes.
		/// </summary>
		public override bool SerializesId { get { return false; } }
		/// <summary>
		/// We don't use full Id forms to serialize relationship classes.
		/// </summary>
		public override bool UsesFullForm { get { return false; } }
		#endregion
	}
}
