using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;
using System.Xml;
using System.Diagnostics;

namespace Norderio.Sculpture
{
	#region DomainRelationshipXmlSerializer

	/// <summary>
	/// Serializes the embedding link between an entity and one custom method. The link is written
	/// inside its owner, so it has no root element, no id and no moniker. On reading, a derived
	/// link type is chosen by its XML tag.
	/// </summary>
	public class EntityHasCustomMethodsSerializer : DomainRelationshipXmlSerializer
	{
		#region Cached data used for deserialization

		/// <summary>
		/// Keep track of mappings between xml tags and derived domain classes.
		/// If xml tag is empty string, creates a mapping for zero-length tags.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		/// <summary>
		/// Keeps track of mappings between monikers and derived domain classes.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#endregion

		#region Constructor

		/// <summary>
		/// Public constructor - create an instance of EntityHasCustomMethodsSerializer
		/// </summary>
		public EntityHasCustomMethodsSerializer() :
			base()
		{
		}

		#endregion

		#region Read Methods

		#region XmlTagName and MonikerTagName member implementations

		/// <summary>
		/// Implements DomainXmlSerializer.XmlTagName
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				// This is the tag InternalTryCreateInstance compares against when deciding to
				// create the base link type.
				return "entityHasCustomMethods";
			}
		}

		/// <summary>
		/// Implements DomainXmlSerializer.MonikerTagName
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				// --- Return String.Empty as Tag Name of Embedding Elements. ---
				return string.Empty;
			}
		}

		/// <summary>
		/// Implement DomainXmlSerializer.MonikerAttributeName
		/// </summary>
		public override String MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				// --- Return String.Empty as Attribute Name of Embedding Elements. ---
				return string.Empty;
			}
		}

		#endregion

		#region DomainRelationshipXmlSerializer Read methods overrides

		/// <summary>
		/// Implements DomainRelationshipXmlSerializer.Read
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region Parameter Validations

			// The asserts break into the debugger in debug builds. The following throws still
			// apply in release builds, where the asserts are removed.
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			#endregion

			#region STEP 1: Read properties from xml attributes

			// --- Read properties ---
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);

			#endregion

			#region STEP 2: Read target role player and all child elements

			// If reading the attributes failed, the children are not read, but the skip at the end
			// still consumes the element.
			if (!serializationContext.Result.Failed)  // continue?
			{
				// An empty element has no child to name the custom method, so the link would have
				// no target. It is reported as dangling instead.
				if (!reader.IsEmptyElement)
				{
					// --- Instead of reader.Skip(), we else check that current node == element node. ---
					SerializationUtilities.SkipToFirstChild(reader);

					// --- Read target role player. ---
					this.ReadTargetRolePlayer(serializationContext, element, reader);

					// --- Read child elements. ---
					while (!serializationContext.Result.Failed // continue?
						&& !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						// In this class ReadElements reads nothing. Each remaining child therefore
						// falls into the unexpected branch below, where it is reported and
						// skipped. That skip is what keeps the loop moving.
						this.ReadElements(serializationContext, element, reader);

						// --- Unexpected Xml Element? ---
						if (!serializationContext.Result.Failed // continue?
							&& !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							// The skip must follow the report. Otherwise the same element would be
							// seen again and the loop would never end.
							SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "EntityHasCustomMethods");
				}
			}

			#endregion

			// Runs on every path, including failure and the empty-element case, so the reader
			// always leaves this link's element and the caller's loop resumes at the next sibling.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Implements Read of role player.
		/// </summary>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region Parameter Validations

			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			#endregion

			ModelElement targetRolePlayer = null;

			// --- Get serializer for target role player. ---
			DomainClassXmlSerializer serializerForCustomMethod = serializationContext.Directory.GetSerializer(CustomMethod.DomainClassId);
			// If no CustomMethod serializer is registered, the loop below fails on its first call.
			Debug.Assert(serializerForCustomMethod != null, "Cannot find serializer for CustomMethod!");

			// Children that cannot be created as a CustomMethod are reported and skipped until one
			// can. Only the first match becomes the target.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// --- Try deserializing target role player. ---
				targetRolePlayer = serializerForCustomMethod.TryCreateInstance(serializationContext, reader, element.Partition);

				if (targetRolePlayer != null)
				{
					// --- Set role player ---
					DomainRoleInfo.SetRolePlayer(element as ElementLink, EntityHasCustomMethods.CustomMethodDomainRoleId, targetRolePlayer);

					#region Deserialize target role player

					// --- Get serializer for target role player. ---
					DomainClassXmlSerializer domainClassXmlSerializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
					Debug.Assert(domainClassXmlSerializer != null, "Cannot find serializer for " + targetRolePlayer.GetDomainClass().Name + "!");

					// --- Deserialize data about role player. ---
					domainClassXmlSerializer.Read(serializationContext, targetRolePlayer, reader);

					#endregion

					// Only one role player is read. Any further children go back to the
					// child-element loop in Read.
					break;
				}
				else // unexpected xml element
				{
					SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader);
				}
			}

			// --- Unexpected Xml Element? ---
			if (targetRolePlayer == null)
			{
				// This is reached when no child produced a CustomMethod, whether because there
				// were none, none matched, or reading failed.
				SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "EntityHasCustomMethods");
			}
		}

		/// <summary>
		/// Deserialize properties from xml attributes.
		/// </summary>
		/// <param name="serializationContext">Deserialization context.</param>
		/// <param name="element">Current element (relationship).</param>
		/// <param name="reader">Xml reader.</param>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// nothing to do here...
		}

		/// <summary>
		/// Deserialize child elements of element.
		/// This implementation deserializes all embedded relationship points.
		/// </summary>
		/// <param name="serializationContext">Deserialization context.</param>
		/// <param name="element">Current element.</param>
		/// <param name="reader">Xml reader.</param>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// nothing to do here...
		}

		/// <summary>
		/// Cannot/Should not implement <see cref="DomainRelationshipXmlSerializer.Read">DomainRelationshipXmlSerializer.Read</see>.
		/// Try deserializing any derived types first, and if that fails, create an instance of EntityHasCustomMethods.
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Parameter Validations

			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			#endregion

			return this.InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Cannot/Should not implement <see cref="DomainRelationshipXmlSerializer.Read">DomainRelationshipXmlSerializer.Read</see>.
		/// Try deserializing any derived types.
		/// </summary>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Parameter Validations

			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			#endregion

			// The result of the "as" cast is null if the instance is not an ElementLink.
			return this.InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}

		/// <summary>
		/// Try create an instance of EntityHasCustomMethods, or an instance of a derived type.
		/// </summary>
		/// <param name="serializationContext">Deserialization context.</param>
		/// <param name="reader">Xml reader.</param>
		/// <param name="partition">Model Partition in which to create EntityHasCustomMethods instance.</param>
		/// <param name="derivedTypesOnly">If true then only try deserializing types derived from EntityHasCustomMethods.</param>
		/// <returns>Newly created instance of EntityHasCustomMethods, or instance of derived type.</returns>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement newInstance = null;

			if (!serializationContext.Result.Failed // continue?
				&& !reader.EOF && reader.NodeType == XmlNodeType.Element // expecting Xml Element in XML?
				)
			{
				// Only the local name is compared, and the namespace is not checked.
				String xmlLocalName = reader.LocalName;

				// --- If not deserializing derived types, try to deserialize EntityHasCustomMethods ---
				if (!derivedTypesOnly && String.Compare(xmlLocalName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					newInstance = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// --- Keep track of mappings between xml tags and derived domain classes. ---
					if (derivedClasses == null)
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);

					Debug.Assert(derivedClasses != null);

					// --- Try to deserialize derived types. ---
					DomainClassInfo domainClassInfo = null;
					// A tag with no mapping, or a null entry, leaves newInstance null. Callers
					// treat null as "not this element".
					if (derivedClasses.TryGetValue(xmlLocalName, out domainClassInfo) &&
						domainClassInfo != null)
					{
						// --- Get serializer for derived type. ---
						EntityHasCustomMethodsSerializer domainClassXmlSerializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as EntityHasCustomMethodsSerializer;
						Debug.Assert(domainClassXmlSerializer != null, "Cannot find serializer for " + domainClassInfo.Name + "!");

						newInstance = domainClassXmlSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return newInstance;
		}

		/// <summary>
		/// Create an instance of EntityHasCustomMethods in the partition specified.
		/// </summary>
		/// <param name="serializationContext">Deserialization context.</param>
		/// <param name="reader">Xml reader.</param>
		/// <param name="partition">Model partition.</param>
		/// <returns>EntityHasCustomMethods.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Both roles start as placeholders because the role players are not known when the
			// link's own tag is read.
			return new EntityHasCustomMethods(partition, new RoleAssignment[2]
			{
				RoleAssignment.CreatePlaceholderRoleAssignment(EntityHasCustomMethods.EntityDomainRoleId),
				RoleAssignment.CreatePlaceholderRoleAssignment(EntityHasCustomMethods.CustomMethodDomainRoleId)
			});
		}

		/// <summary>
		/// Construct the Xml tag-to-derived class mappings.
		/// </summary>
		/// <param name="serializationContext">Deserialization context.</param>
		/// <param name="domainDataDirectory">A DomainDataDirectory.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null); // not already created
			// Keys are compared with the current culture, the same comparison
			// InternalTryCreateInstance uses for the base tag.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// --- Get all descendants of EntityHasCustomMethods ---
			DomainClassInfo thisDomainClass = domainDataDirectory.GetDomainClass(EntityHasCustomMethods.DomainClassId);
			Debug.Assert(thisDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> descendants = thisDomainClass.AllDescendants;
			if (descendants != null)
			{
				Type derivedType;
				DomainClassXmlSerializer serializerForDerivedClass;

				foreach (DomainClassInfo domainClassInfo in descendants)
				{
					derivedType = domainClassInfo.ImplementationClass;

					// --- We are only interested in deriving with Xml elements, i.e. ignore abstract types. ---
					if (!derivedType.IsAbstract)
					{
						// --- Get serializer for derived class. ---
						serializerForDerivedClass = serializationContext.Directory.GetSerializer(domainClassInfo.Id);
						if (serializerForDerivedClass != null)
						{
							// --- Add mapping between xml local name and derived class to hashtable. ---
							String xmlLocalName = serializerForDerivedClass.XmlTagName;

							// --- Do not add if xml local name is empty string, because this would equate to EntityHasCustomMethods' xml tag. ---
							if (!String.IsNullOrEmpty(xmlLocalName))
							{
								// --- Cannot handle derived classes with same nodename. ---
								Debug.Assert(!derivedClasses.ContainsKey(xmlLocalName));
								// Dictionary.Add throws on a duplicate key. Two derived classes
								// with the same tag will fail here even when asserts are compiled
								// out.
								derivedClasses.Add(xmlLocalName, domainClassInfo);
							}
						}
					}
					else
					{
						// --- Domain class does not have an implementation, ignore. ---
					}
				}
			}
		}

		#region Monikers: not supported for embedding relationships

		/// <summary>
		/// Try create an instance of EntityHasCustomMethods, or an instance of a derived type, by moniker.
		/// </summary>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			#region Parameter Validations

			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			#endregion

			#region Get qualified name.

			// --- Test we have correct element node type and that it is in correct namespace. --- 

			Moniker newInstance = null;

			if (!serializationContext.Result.Failed // continue?
				&& !reader.EOF && reader.NodeType == XmlNodeType.Element // expecting Xml Element in XML?
				)
			{
				String xmlLocalName = reader.LocalName;

				#region Get serializer for element pointed at by moniker.

				// --- Test if we are deserializing EntityHasCustomMethods, or one of its derived types. ---
				if (String.Compare(xmlLocalName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					// In this class CreateMonikerInstance throws NotSupportedException, because
					// the link can only be embedded.
					newInstance = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (derivedClassMonikers == null)
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);

					Debug.Assert(derivedClassMonikers != null);

					// --- Do we have a mapping from xmlLocalName to a domain class? ---
					DomainClassInfo domainClassInfo = null;

					if (derivedClassMonikers.TryGetValue(xmlLocalName, out domainClassInfo) &&
						domainClassInfo != null)
					{
						// --- Get serializer for derived type. ---
						EntityHasCustomMethodsSerializer domainClassXmlSerializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as EntityHasCustomMethodsSerializer;
						Debug.Assert(domainClassXmlSerializer != null, "Cannot find serializer for " + domainClassInfo.Name + "!");

						// --- TryCreateMonikerInstance() ---
						newInstance = domainClassXmlSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
				#endregion
			}
			#endregion

			return newInstance;
		}

		/// <summary>
		/// Create an instance of EntityHasCustomMethods, or an instance of a derived type, by moniker.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Embedding links are never referenced by moniker, so there is nothing to create.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Construct the moniker-to-derived class mappings.
		/// </summary>
		/// <param name="serializationContext">Deserialization context.</param>
		/// <param name="domainDataDirectory">A DomainDataDirectory.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null); // not already created
			// Unlike the tag table, this table does not skip abstract classes. Any descendant with
			// a non-empty moniker tag is mapped.
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// --- Get all descendants of EntityHasCustomMethods ---
			DomainClassInfo thisDomainClass = domainDataDirectory.GetDomainClass(EntityHasCustomMethods.DomainClassId);
			Debug.Assert(thisDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> descendants = thisDomainClass.AllDescendants;
			if (descendants != null)
			{
				DomainClassXmlSerializer serializerForDerivedClass;

				foreach (DomainClassInfo domainClassInfo in descendants)
				{
					// --- Get serializer for derived class. ---
					serializerForDerivedClass = serializationContext.Directory.GetSerializer(domainClassInfo.Id);
					if (serializerForDerivedClass != null)
					{
						// --- Add mapping between xml local name and derived class to hashtable. ---
						String xmlLocalName = serializerForDerivedClass.MonikerTagName;
						if (!String.IsNullOrEmpty(xmlLocalName))
						{
							// --- Cannot deal with having a moniker name be the same for more than one element type. ---
							Debug.Assert(!derivedClassMonikers.ContainsKey(xmlLocalName));
							// Dictionary.Add throws on a duplicate moniker tag, even in builds
							// without asserts.
							derivedClassMonikers.Add(xmlLocalName, domainClassInfo);
						}
					}
				}
			}
		}

		#endregion

		#endregion

		#endregion

		#region Write Methods

		#region DomainRelationshipXmlSerializer Write methods overrides

		/// <summary>
		/// Implements DomainRelationshipXmlSerializer.WriteMoniker
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// This records a serialization message instead of throwing, so saving continues while
			// the context reports the problem.
			SculptureSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "EntityHasCustomMethods");
		}

		/// <summary>
		/// Implements DomainRelationshipXmlSerializer.Write()
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// --- Embedding requires no root element. ---
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Write attributes to XmlWriter.
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="element">EntityHasCustomMethods</param>
		/// <param name="writer">XmlWriter</param>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// nothing to do here...
		}

		/// <summary>
		/// Write elements to XmlWriter.
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="element">EntityHasCustomMethods</param>
		/// <param name="writer">XmlWriter</param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// nothing to do here...
		}

		#endregion

		#endregion

		#region Qualified Name and Moniker Qualifier methods

		/// <summary>
		/// Implements DomainXmlSerializer.CalculateQualifiedName()
		/// </summary>
		public override String CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Parameter Validations

			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			#endregion

			EntityHasCustomMethods link = element as EntityHasCustomMethods;
			Debug.Assert(link != null, "Expecting an instance of EntityHasCustomMethods!");

			// --- Use serializer for embedding type to calculate qualified name. ---
			ModelElement rolePlayer = link.Entity;
			// A link with no Entity has no owner to qualify it, so an empty string is returned.
			if (rolePlayer != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
				// The link has no name of its own. It takes its qualified name from the owning
				// entity, so it changes whenever the owner's name changes.
				return serializer.CalculateQualifiedName(directory, rolePlayer);
			}
			else
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Implements DomainXmlSerializer.GetMonikerQualifier()
		/// </summary>
		public override String GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Parameter Validations

			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			#endregion

			EntityHasCustomMethods link = element as EntityHasCustomMethods;
			Debug.Assert(link != null, "Expecting an instance of EntityHasCustomMethods!");

			// --- Use serializer for embedding type to calculate qualified name. ---
			ModelElement rolePlayer = link.Entity;
			if (rolePlayer != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
				// The moniker qualifier is borrowed from the owning entity, just as the qualified
				// name is above.
				return serializer.GetMonikerQualifier(directory, rolePlayer);
			}
			else
			{
				return string.Empty;
			}
		}

		#endregion

		#region Identifying xml traits.

		/// <summary>
		/// Implements DomainRelationshipXmlSerializer.SerializesId
		/// </summary>
		public override bool SerializesId
		{
			get
			{
				// No id attribute is written for this link. It is identified only by its position
				// inside the owner.
				return false;
			}
		}

		/// <summary>
		/// Implements DomainRelationshipXmlSerializer.UsesFullForm
		/// </summary>
		public override bool UsesFullForm
		{
			get
			{
				// False means the short form is used when writing.
				return false;
			}
		}

		#endregion
	}

	#endregion
}
