using System;
using System.Diagnostics;
using System.Xml;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;

namespace Norderio.Sculpture
{
	/// <summary>
	/// Serializer for the ManagedEntityHasCustomMethods link. Only reading is supported: Write
	/// throws NotSupportedException, WriteMoniker reports an error, and both moniker tag names are
	/// empty, so a link can never be read back from a reference.
	/// </summary>
	public class ManagedEntityHasCustomMethodsSerializer : DomainRelationshipXmlSerializer
	{
		// Derived classes lookup tables
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// ManagedEntityHasCustomMethodsSerializer constructor
		/// </summary>
		public ManagedEntityHasCustomMethodsSerializer()
		{
		}


		#region XmlTag Properties
		/// <summary>
		/// Tag name for serialization.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "managedEntityHasCustomMethods"; }
		}

		/// <summary>
		/// Tag name for monikerized elements.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// Name of the XML attribute used to look up the element being monikerized.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}
		#endregion

		#region Read Methods
		/// <summary>
		/// Initializes an ElementLink from a segment of Xml.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ManagedEntityHasCustomMethods to be serialized.</param>
		/// <param name="reader">XmlReader positioned on the header node for this element.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region Standard argument checks
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			#endregion
			// Let's start reading...

			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);

					// The first child element must be the Method. ReadTargetRolePlayer consumes it
					// before the loop, so anything after it goes to ReadElements or is reported as
					// unexpected.
					ReadTargetRolePlayer(serializationContext, element, reader);

					//Pick elements however they're ordered in the file
					while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
					{
						// ReadElements is empty here, so every child after the Method is reported
						// and skipped. The loop still ends, because Skip moves the reader forward
						// each time round.
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
						{
							// Skip anything the element reader did not consume
							SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					// A self-closing link element has no child to supply the Method, so the link
					// would have no target. It is reported as dangling, and the empty element is
					// then skipped at the end of Read.
					SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ManagedEntityHasCustomMethods");
				}
			}

			// This runs on every path, including failure, so the caller always gets a reader moved
			// past this relationship element. Without it, the caller's loop would see the same
			// element again.
			SerializationUtilities.Skip(reader); // Move off the relationship
		}

		/// <summary>
		/// Reads the TargetRolePlayer information from Xml.
		/// </summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="element">ManagedEntityHasCustomMethods to be serialized.</param>
		/// <param name="reader">XmlReader positioned on the header node for this element.</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			ModelElement targetRolePlayer = null;
			DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Method.DomainClassId);
			Debug.Assert(serializer != null, "Cannot find serializer for Method!");
			// Child elements that no Method serializer recognises are reported and skipped one by
			// one until one creates a Method. Only that first Method is taken as the target; the
			// break leaves any later children to Read's loop.
			while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				// Use the Serializer Directory to Create a ModelElement of the appropriate type
				// Create the appropriate serializer that can read the type
				targetRolePlayer = serializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (targetRolePlayer != null)
				{
					// The Method role is set before the Method's own content is read, so the link
					// already points to the element while that element's XML is read.
					DomainRoleInfo.SetRolePlayer(element as ElementLink, ManagedEntityHasCustomMethods.MethodDomainRoleId, targetRolePlayer);
					// The serializer is looked up again from the created element's actual class,
					// which may be a subclass of Method. That class's serializer, not the base
					// Method serializer, then reads the XML.
					DomainClassXmlSerializer readSerializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
					Debug.Assert(readSerializer != null, "Cannot find serializer for " + targetRolePlayer.GetDomainClass().Name + "!");
					readSerializer.Read(serializationContext, targetRolePlayer, reader);
					break;
				}
				else
				{
					SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader);
				}
			}
			// This is also reached when the loop stops early because of an earlier failure, end of
			// file or a non-element node. In each of those cases the link is reported as dangling.
			if (targetRolePlayer == null)
			{
				SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ManagedEntityHasCustomMethods");
			}
		}

		/// <summary>
		/// Reads all properties made from Xml attributes that are defined on ManagedEntityHasCustomMethods.
		/// </summary>
		/// <remarks>This method is empty because ManagedEntityHasCustomMethods has no Xml attribute properties.</remarks>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ManagedEntityHasCustomMethods to be serialized.</param>
		/// <param name="reader">XmlReader positioned on the node for this element.</param>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}

		/// <summary>
		/// Reads all elements that are defined on ManagedEntityHasCustomMethods.
		/// </summary>
		/// <remarks>This method is empty because ManagedEntityHasCustomMethods has no Xml elements.</remarks>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="element">ManagedEntityHasCustomMethods to be deserialized.</param>
		/// <param name="reader">XmlReader positioned on the node for this element.</param>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}

		/// <summary>
		/// If possible creates a ManagedEntityHasCustomMethods instance from Xml.
		/// If this method fails to create an instance then the reader is not advanced.
		/// </summary>
		/// <remarks>Exactly one instance will be returned by this call.</remarks>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader positioned on node for pending ManagedEntityHasCustomMethods.</param>
		/// <param name="partition">Partition in which to create instance.</param>
		/// <returns>Instance of ManagedEntityHasCustomMethods, or null if one cannot be created.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Standard argument checks
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");
			#endregion
			return InternalTryCreateInstance(serializationContext, reader, partition, false /*derivedTypesOnly*/);
		}

		/// <summary>
		/// If possible creates a ManagedEntityHasCustomMethods instance from Xml.
		/// If this method fails to create an instance then the reader is not advanced.
		/// </summary>
		/// <remarks>Exactly one instance will be returned by this call.</remarks>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader positioned on node for pending ManagedEntityHasCustomMethods.</param>
		/// <param name="partition">Partition in which to create instance.</param>
		/// <returns>Instance of ManagedEntityHasCustomMethods, or null if one cannot be created.</returns>
		/// <remarks>Only derived types of ManagedEntityHasCustomMethods will be returned.</remarks>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Standard argument checks
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");
			#endregion
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}

		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement result = null;
			// Check for Serialization errors before continuing...
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string localName = reader.LocalName;
				// With derivedTypesOnly set, even the exact tag of this relationship is sent to
				// the derived lookup table. A plain ManagedEntityHasCustomMethods element
				// therefore gives null from TryCreateDerivedInstance.
				if (!derivedTypesOnly && string.Compare(localName, this.XmlTagName, System.StringComparison.CurrentCulture) == 0)
					result = CreateInstance(serializationContext, reader, partition);
				else
				{
					// Look through all of the derived instances of these serializers to find
					// a serializer that will return true if given this xml.
					// If we've never created the lookup table, we will create one...
					if (derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClasses != null);

					// Look up the serializer for this node and create its element
					DomainClassInfo derivedClass = null;
					// A tag with no entry leaves result null and the reader is not moved. The
					// caller decides whether to report or skip the element.
					if ((derivedClasses.TryGetValue(localName, out derivedClass) && derivedClass != null))
					{
						// use the serializer
						ManagedEntityHasCustomMethodsSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ManagedEntityHasCustomMethodsSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						result = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Creates an instance that is not subject to Xml. Called from TryCreateInstance.
		/// </summary>
		/// <param name="serializationContext">Deserialization context.</param>
		/// <param name="reader">Current XmlReader.</param>
		/// <param name="partition">Partition in which to create instance.</param>
		/// <returns>Created instance, or null if the instance should be discarded.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Both roles start as placeholders so the link can exist before either end is known.
			// The Method end is filled in by ReadTargetRolePlayer. The ManagedEntity end is not
			// set anywhere in this class.
			RoleAssignment[] roleAssignments = new RoleAssignment[]{
				RoleAssignment.CreatePlaceholderRoleAssignment(ManagedEntityHasCustomMethods.ManagedEntityDomainRoleId),
				RoleAssignment.CreatePlaceholderRoleAssignment(ManagedEntityHasCustomMethods.MethodDomainRoleId)};
			return new ManagedEntityHasCustomMethods(partition, roleAssignments);
		}

		/// <summary>
		/// Constructs a lookup table containing the XML tag names of this relationship and its derived relationships
		/// against their corresponding DomainClassInfo. This will improve performance when looking up the serializer to read the XML based
		/// on the XML tag name in ReadElements, etc.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);
			// The tags are compared with CurrentCulture, the same comparison used for the
			// XmlTagName check above.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(ManagedEntityHasCustomMethods.DomainClassId);
			Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDerivedClasses = domainClass.AllDescendants;
			if (allDerivedClasses != null)
			{
				foreach (DomainClassInfo derivedClass in allDerivedClasses)
				{
					Type derivedTypeWalker = derivedClass.ImplementationClass;
					// Abstract classes are left out because they cannot be instantiated from XML.
					// Their concrete descendants are still listed, since AllDescendants covers
					// every level below.
					if (!derivedTypeWalker.IsAbstract)
					{
						// Finally...do some work
						DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (derivedSerializer != null)
						{
							string serializerTagName = derivedSerializer.XmlTagName;
							// A derived serializer with no tag name cannot be matched by any
							// element, so it is not added.
							if (!string.IsNullOrEmpty(serializerTagName))
							{
								// Two derived classes with the same tag would make Add throw
								// ArgumentException in release builds. The assert only catches
								// this earlier in debug builds.
								Debug.Assert(!derivedClasses.ContainsKey(serializerTagName));
								derivedClasses.Add(serializerTagName, derivedClass);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// If possible creates a ManagedEntityHasCustomMethods instance for the moniker from Xml.
		/// If this method fails to create an instance then the reader is not advanced.
		/// </summary>
		/// <remarks>Exactly one instance will be returned by this call.</remarks>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader positioned on start element of instance.</param>
		/// <param name="sourceRolePlayer">Owner of the elements with this monikerized subtree.</param>
		/// <param name="relDomainClassId">The ClassId of the relationship this element is monikerized through.</param>
		/// <param name="partition">Partition in which to create instance.</param>
		/// <returns>Non-null monikerized instance of ManagedEntityHasCustomMethods.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			#region Standard argument checks
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");
			#endregion
			Moniker result = null;
			// Check for Serialization errors before continuing...
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string localName = reader.LocalName;
				// MonikerTagName is empty, and an element's LocalName is never empty. So this
				// branch is never taken, and CreateMonikerInstance, which throws, is only reached
				// through a derived serializer.
				if (string.Compare(localName, this.MonikerTagName, System.StringComparison.CurrentCulture) == 0)
					result = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				else
				{
					// Look through all of the derived instances of these serializers to find
					// a serializer that will return true if given this xml.
					// If we've never created the lookup table, we will create one...
					if (derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);

					// Look up the serializer for this node and create its element
					DomainClassInfo derivedClass = null;
					if ((derivedClassMonikers.TryGetValue(localName, out derivedClass) && derivedClass != null))
					{
						// use the serializer
						ManagedEntityHasCustomMethodsSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ManagedEntityHasCustomMethodsSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						result = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Creates the instance of a ManagedEntityHasCustomMethods moniker that is not subject to Xml.
		/// Called from TryCreateMonikerInstance.
		/// </summary>
		/// <param name="serializationContext">Deserialization context.</param>
		/// <param name="reader">Current XmlReader.</param>
		/// <param name="sourceRolePlayer">Owner of the elements with this monikerized subtree.</param>
		/// <param name="relDomainClassId">The ClassId of the relationship this element is monikerized through.</param>
		/// <param name="partition">Partition in which to create moniker.</param>
		/// <returns>Non-null monikerized instance.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Constructs a lookup table containing the XML tag names of this relationship and its derived relationships
		/// against their corresponding DomainClassInfo. This will improve performance when looking up the serializer to read the XML based
		/// on the XML tag name in TryCreateMonikerInstance, etc.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(ManagedEntityHasCustomMethods.DomainClassId);
			Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDerivedClasses = domainClass.AllDescendants;
			// Unlike the element table, abstract classes are not filtered out here. Their
			// serializers are still looked up, and only a non-empty MonikerTagName adds them.
			if (allDerivedClasses != null)
			{
				foreach (DomainClassInfo derivedClass in allDerivedClasses)
				{
					// Finally...do some work
					DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (derivedSerializer != null)
					{
						string serializerTagName = derivedSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(serializerTagName))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(serializerTagName));
							derivedClassMonikers.Add(serializerTagName, derivedClass);
						}
					}
				}
			}
		}
		#endregion

		#region Write Methods
		/// <summary>
		/// Defines how to monikerize an instance (write the special-cased Moniker).
		/// </summary>
		/// <param name="serializationContext">Current serialization context.</param>
		/// <param name="element">ManagedEntityHasCustomMethods element to monikerize.</param>
		/// <param name="writer">XmlWriter in which to be write monikerized instance.</param>
		/// <param name="sourceRolePlayer">Owner of the elements with this monikerized subtree.</param>
		/// <param name="relSerializer">The relationship through which the element was reached/monikerized.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// We shouldn't be asked to write monikerized elements of these elements
			SculptureSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ManagedEntityHasCustomMethods");
		}

		/// <summary>
		/// Write the ElementLink (and its target rolePlayer) to Xml.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Instance of ManagedEntityHasCustomMethods to save.</param>
		/// <param name="writer">XmlWriter positioned appropriately for serialized element.</param>
		/// <param name="rootElementSettings">Root settings for this element. Note that the rootElementSettings are
		/// for forward compatibility and can be ignored by most DomainRelationshipXmlSerializers (or passed back to base calls).</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			//We shouldn't be asked to write elements of this type
			throw new NotSupportedException();
		}

		/// <summary>
		/// Writes the properties of ManagedEntityHasCustomMethods as Xml attributes
		/// </summary>
		/// <remarks>This method is empty because ManagedEntityHasCustomMethods has no Xml attribute properties.</remarks>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ManagedEntityHasCustomMethods instance to be serialized.</param>
		/// <param name="writer">Serialization XmlWriter.</param>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{

		}

		/// <summary>
		/// Writes the elements of ManagedEntityHasCustomMethods as child elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ManagedEntityHasCustomMethods instance to be serialized.</param>
		/// <param name="writer">Serialization XmlWriter.</param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{

		}
		#endregion

		#region Qualified Name Methods
		/// <summary>
		/// Calculate the fully-qualified name of an instance of ManagedEntityHasCustomMethods from the grandparent down.
		/// This name is used for links, for bookkeeping information, etc.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory.</param>
		/// <param name="element">ManagedEntityHasCustomMethods instance to name.</param>
		/// <returns>Qualifier string.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			ManagedEntityHasCustomMethods elementLink = element as ManagedEntityHasCustomMethods;
			Debug.Assert(elementLink != null, "Expecting an instance of ManagedEntityHasCustomMethods!");
			// The qualified name and moniker qualifier come from the ManagedEntity end, not the
			// Method. A link with no ManagedEntity yet gets an empty string.
			ModelElement targetRolePlayer = elementLink.ManagedEntity;
			if (targetRolePlayer != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + targetRolePlayer.GetDomainClass().Name + "!");
				return serializer.CalculateQualifiedName(directory, targetRolePlayer);
			}
			else
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Get the qualifier for an instance of ManagedEntityHasCustomMethods side that is used to look it up for linking purposes.
		/// The kind of linking needed defines the structure of the qualifier, but is typically the element's own name or GUID.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory.</param>
		/// <param name="element">ManagedEntityHasCustomMethods instance to name.</param>
		/// <returns>Qualifier string.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			ManagedEntityHasCustomMethods elementLink = element as ManagedEntityHasCustomMethods;
			Debug.Assert(elementLink != null, "Expecting an instance of ManagedEntityHasCustomMethods!");
			ModelElement targetRolePlayer = elementLink.ManagedEntity;
			if (targetRolePlayer != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + targetRolePlayer.GetDomainClass().Name + "!");
				return serializer.GetMonikerQualifier(directory, targetRolePlayer);
			}
			else
			{
				return string.Empty;
			}
		}
		#endregion

		#region Serializer Metadata
		/// <summary>
		/// ManagedEntityHasCustomMethods does not serialize an Id.
		/// </summary>
		/// <returns>False.</returns>
		public override bool SerializesId
		{
			// No Id attribute is read or written for this link, so links cannot be
			// cross-referenced by Id.
			get { return false; }
		}

		/// <summary>
		/// Indicates that this serializer uses the "Simple Form" for its id monikers. The "Simple Form" is
		/// everything but the domain model name and type name. Because this serializer's monikers do
		/// not serialize Id, this property is set to false.
		/// </summary>
		public override bool UsesFullForm
		{
			get { return false; }
		}
		#endregion
	}
}
