using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;

using Microsoft.VisualStudio.Modeling;

namespace Norderio.Sculpture
{
	/// <summary>
	/// Reads Relation links from the diagram XML. Each link element holds a reference to its target
	/// entity as its first child, and any further children come after it. Writing is rejected, so
	/// this serializer is only used on load.
	/// </summary>
	public class RelationSerializer : DomainRelationshipXmlSerializer
	{
		/// <summary>
		/// Maps an element tag name to the concrete Relation subclass that uses it. It is built on
		/// first use and then kept for the life of this serializer instance.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps a moniker tag name to the Relation subclass that uses it. It is built lazily and
		/// cached in the same way as derivedClasses.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#region Constructor
		public RelationSerializer()
		{
		}

		#endregion Constructor


		#region DomainClassXmlSerializer overrides
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "relation"; }
		}

		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				return String.Empty;
			}
		}

		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return String.Empty; }
		}

		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			// Attributes must be read while the reader is still on the relation element itself,
			// before it moves to the children.
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					// The target reference must come first, so the reader moves onto the first
					// child before the target is read.
					SerializationUtilities.SkipToFirstChild(reader);
					this.ReadTargetRolePlayer(serializationContext, element, reader);
					// Whatever is left after the target goes to ReadElements. If that leaves the
					// reader on an element, that element is reported and skipped so the loop
					// cannot stall.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						this.ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					// An empty element cannot carry a target reference, so the link is reported as
					// dangling.
					SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Relation");
				}
			}

			// This always runs, even after a failure or an empty element, so the caller resumes at
			// the next sibling of this relation element.
			SerializationUtilities.Skip(reader);
		}

		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			Moniker monikerRolePlayer = null;
			DomainClassXmlSerializer rolePlayerSerializer = serializationContext.Directory.GetSerializer(Entity.DomainClassId);
			Debug.Assert(rolePlayerSerializer != null, "Cannot find serializer for Entity!");
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Only the target end is read from the XML. The relation's existing SourceEntity
				// is passed as the source role player when the reference is turned into a moniker.
				monikerRolePlayer = rolePlayerSerializer.TryCreateMonikerInstance(serializationContext, reader, ((Relation)element).SourceEntity, Relation.DomainClassId, element.Partition);
				if (monikerRolePlayer != null)
				{
					// The target is stored as a moniker rather than a resolved element, so the
					// entity it names is looked up only when monikers are resolved.
					DomainRoleInfo.SetRolePlayerMoniker((ElementLink)element, Relation.TargetEntityDomainRoleId, monikerRolePlayer);
					// This consumes the reference element so the reader stands on the next child.
					// Only the first child that yields a moniker is taken as the target.
					SerializationUtilities.Skip(reader);
					break;
				}
				// A child that cannot be read as a reference is reported and skipped. The loop
				// then tries the next child, so it always moves forward.
				SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				SerializationUtilities.Skip(reader);
			}
			if (monikerRolePlayer == null)
			{
				// This is reached when no child gave a target moniker, including when the element
				// had no children or a failure stopped the loop early.
				SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Relation");
			}
		}

		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}

		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}

		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			// The result of the shared lookup is cast down to ElementLink, because this override
			// must return a link.
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}

		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			// Postpone the construction of the derivedClasses hash set till here, since there is no need to 
			// build it if it won't be used.
			ModelElement result = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string name = reader.LocalName;
				// An exact match on "relation" builds a plain Relation. Any other tag, or every
				// tag when derivedTypesOnly is true, is looked up among the subclasses.
				if (!derivedTypesOnly && String.Compare(name, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					result = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built only on the first call that needs it.
					if (this.derivedClasses == null) this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(this.derivedClasses != null);
					DomainClassInfo domainClass = null;
					// A tag with no entry returns null, and the caller then treats the element as
					// not handled here.
					if (this.derivedClasses.TryGetValue(name, out domainClass) && domainClass != null)
					{
						// The matched subclass's own serializer creates the instance, so the
						// subclass type is what gets constructed.
						RelationSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(domainClass.Id) as RelationSerializer;
						Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + domainClass.Name + "!");
						result = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return result;

		}

		// override this in your derived serializer if you need to construct subclasses.
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Both ends start as placeholders. The target is filled in later from the moniker that
			// ReadTargetRolePlayer sets.
			return new Relation(partition, new RoleAssignment[] 
			{ 
				// These are typed, so we can just use the static roleid
				RoleAssignment.CreatePlaceholderRoleAssignment(Relation.SourceEntityDomainRoleId),
				RoleAssignment.CreatePlaceholderRoleAssignment(Relation.TargetEntityDomainRoleId)
			});
		}

		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClasses == null);
			// This comparer matches the String.Compare culture used when tags are checked, so
			// lookups and direct comparisons agree.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture); // CurrentCulture used when actually deserializing, so use it here as well
			DomainClassInfo modelRoot = domainDataDirectory.GetDomainClass(Relation.DomainClassId);
			Debug.Assert(modelRoot != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedClassInfos = modelRoot.AllDescendants;
			if (derivedClassInfos != null)
			{
				foreach (DomainClassInfo info in derivedClassInfos)
				{
					Type implementationClass = info.ImplementationClass;
					// Abstract subclasses cannot be instantiated, so they never get a tag entry.
					if (!implementationClass.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(info.Id);
						if (serializer != null)
						{
							string tagName = serializer.XmlTagName;
							// Subclasses whose serializer has an empty tag cannot be told apart by
							// tag and are left out.
							if (!String.IsNullOrEmpty(tagName))
							{
								Debug.Assert(!this.derivedClasses.ContainsKey(tagName));  // There should be no duplicates...
								// Add throws if two subclasses share a tag. In a release build,
								// where Debug.Assert does nothing, that exception is the only
								// check for duplicates.
								this.derivedClasses.Add(tagName, info);
							}
						}
					}
				}
			}
		}
		#endregion //DomainClassXmlSerializer overrides

		#region DomainRelationshipXmlSerializer overrides
		/// <summary>
		/// Try to parse the instance of a DesignSurface Model Element.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext to provide any message or name resolution</param>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			Moniker result = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string name = reader.LocalName;
				// MonikerTagName is empty for this class, so an element's local name can match
				// here only in a subclass serializer that overrides it.
				if (String.Compare(name, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					result = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Built on first use, like the element tag table.
					if (this.derivedClassMonikers == null) this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(this.derivedClassMonikers != null);
					DomainClassInfo domainClass = null;
					if (this.derivedClassMonikers.TryGetValue(name, out domainClass) && domainClass != null)
					{
						RelationSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(domainClass.Id) as RelationSerializer;
						Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + domainClass.Name + "!");
						result = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return result;
		}

		// override this in your derived serializer if you need to construct subclasses.
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// A Relation cannot be read from a moniker element.
			throw new NotSupportedException();
		}

		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClassMonikers == null);
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture); // CurrentCulture used when actually deserializing, so use it here as well
			DomainClassInfo modelRoot = domainDataDirectory.GetDomainClass(Relation.DomainClassId);
			Debug.Assert(modelRoot != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedClassInfos = modelRoot.AllDescendants;
			if (derivedClassInfos != null)
			{
				foreach (DomainClassInfo info in derivedClassInfos)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(info.Id);
					if (serializer != null)
					{
						string tagName = serializer.MonikerTagName;
						if (!String.IsNullOrEmpty(tagName))
						{
							Debug.Assert(!this.derivedClassMonikers.ContainsKey(tagName));  // There should be no duplicates...
							this.derivedClassMonikers.Add(tagName, info);
						}
					}
				}
			}
		}

		#endregion DomainRelationshipXmlSerializer overrides


		#region DomainRelationshipXmlSerializer overrides

		/// <summary>
		/// Reports that a Relation cannot be written as a moniker.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext to report the message to.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// A message is reported to the context and no exception is thrown, so the load can go
			// on.
			SculptureSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "Relation");
		}

		/// <summary>
		/// Writing a Relation is not supported.
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Only Read is supported, so any attempt to save a Relation throws.
			throw new NotSupportedException();
		}

		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}

		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}

		/// <summary>
		/// Calculates the qualified name for this element from the source entity of the relation.
		/// </summary>
		/// <param name="directory">The serializer directory</param>
		/// <param name="element">Encapsulated Element</param>
		/// <returns>The qualified name of the source entity, or an empty string if there is none</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Relation relation = element as Relation;
			Debug.Assert(relation != null, "Expecting an instance of Relation!");
			// A relation's name and moniker qualifier are taken from its source entity. A relation
			// with no source gives an empty string.
			ModelElement targetElement = relation.SourceEntity;
			if (targetElement != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(targetElement.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + targetElement.GetDomainClass().Name + "!");
				return serializer.CalculateQualifiedName(directory, targetElement);
			}
			else
			{
				return String.Empty;
			}
		}

		/// <summary>
		/// Calculates the monikerString for this element from the source entity of the relation.
		/// </summary>
		/// <param name="directory">SerializationContext to fetch serializers.</param>
		/// <param name="element">targetElement</param>
		/// <returns>
		/// the monikerString to be added for this target
		/// </returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Relation relation = element as Relation;
			Debug.Assert(relation != null, "Expecting an instance of Relation!");
			ModelElement targetElement = relation.SourceEntity;
			if (targetElement != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(targetElement.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + targetElement.GetDomainClass().Name + "!");
				return serializer.GetMonikerQualifier(directory, targetElement);
			}
			else
			{
				return String.Empty;
			}
		}

		/// <summary>
		/// Suppose that the source element has a string containing a moniker or simple moniker, this
		/// method converts that into a full namespace moniker.
		/// </summary>
		/// <param name="serializationContext">Need for name resolution to turn a local moniker to fully qualified namespace moniker</param>
		/// <param name="sourceElement">Element that contains the reference</param>
		/// <param name="domainClassId">The target element's domain class</param>
		/// <param name="monikerString">Moniker reference</param>
		/// <param name="store">Store holding sourceElement</param>
		public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(sourceElement != null);
			if (sourceElement == null) throw new ArgumentNullException("sourceElement");
			Debug.Assert(sourceElement is Entity, "Expecting an instance of Entity!");
			Debug.Assert(!String.IsNullOrEmpty(monikerString));
			// An empty moniker string is rejected in the same way as a null one.
			if (String.IsNullOrEmpty(monikerString)) throw new ArgumentNullException("monikerString");
			Debug.Assert(store != null);
			if (store == null) throw new ArgumentNullException("store");

			MonikerKey key = null;
			// A fully qualified reference is used as the key unchanged, and the source entity's
			// qualifier is ignored.
			if (SimpleMonikerResolver.IsFullyQualified(monikerString))
			{
				key = new MonikerKey(monikerString, Relation.DomainClassId, domainClassId, store);
			}
			else
			{
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + sourceElement.GetDomainClass().Name + "!");
				string qualifier = serializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				// A relative reference is resolved against the source entity's qualifier. For
				// example, a qualifier of "Model" and a reference of "Customer" become the key
				// "Model/Customer".
				key = new MonikerKey(String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}/{1}", qualifier, monikerString), Relation.DomainClassId, domainClassId, store);
			}
			return new Moniker(key, store);
		}

		/// <summary>
		/// Calculates the monikerString to use for the target of this element.
		/// This string is used when calculating a Moniker for this element. The moniker string may be fully qualified or relative,
		/// depending on the needs of the calling code.
		/// </summary>
		/// <param name="serializationContext">SerializationContext to fetch serializers.</param>
		/// <param name="sourceElement">The source</param>
		/// <param name="targetElement">The target</param>
		/// <returns>
		/// the monikerString to be added for this target
		/// </returns>
		/// <remarks>The return value from this method can be any string</remarks>
		public override string SerializeReference(SerializationContext serializationContext, ModelElement sourceElement, ModelElement targetElement)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(sourceElement != null);
			if (sourceElement == null) throw new ArgumentNullException("sourceElement");
			Debug.Assert(sourceElement is Entity, "Expecting an instance of Entity!");
			Debug.Assert(targetElement != null);
			if (targetElement == null) throw new ArgumentNullException("targetElement");
			Debug.Assert(targetElement is Entity, "Expecting an instance of Entity!");

			DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);
			Debug.Assert(targetSerializer != null, "Cannot find serializer for " + targetElement.GetDomainClass().Name + "!");
			string fullString = targetSerializer.CalculateQualifiedName(serializationContext.Directory, targetElement);
			string targetQualifier = targetSerializer.GetMonikerQualifier(serializationContext.Directory, targetElement);
			// An empty target qualifier always leaves the full name in place.
			if (!String.IsNullOrEmpty(targetQualifier))
			{
				DomainClassXmlSerializer sourceSerializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				Debug.Assert(sourceSerializer != null, "Cannot find serializer for " + sourceElement.GetDomainClass().Name + "!");
				string sourceQualifier = sourceSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				// The target qualifier and source qualifier both need to exist to use a simple moniker
				if (0 == String.Compare(targetQualifier, sourceQualifier, StringComparison.CurrentCulture))
				{
					// We should only be calling this code from a root, make sure that we do not
					// have an embedded '/' in here
					Debug.Assert(fullString.StartsWith(targetQualifier + "/", StringComparison.CurrentCulture));
					// The target qualifier and its separating slash are cut off the front to get
					// the short form. For example, a qualifier of "Model" and a full name of
					// "Model/Customer" give "Customer". The short form replaces the full name only
					// if it does not itself read as fully qualified.
					string decomposedString = fullString.Substring(targetQualifier.Length + 1);
					if (!SimpleMonikerResolver.IsFullyQualified(decomposedString))
						fullString = decomposedString;
				}
			}
			return fullString;
		}

		/// <summary>
		/// Flags if the reference to the target element is stored in the serialized as an id.
		/// </summary>
		public override bool SerializesId
		{
			// References are written as names, not as element ids.
			get { return false; }
		}

		/// <summary>
		/// Flags to generated ModelingResolvers if the target element should be considered as a resolution candidate for monikers
		/// that contain namespaces.
		/// </summary>
		public override bool UsesFullForm
		{
			// Returning false keeps these links out of the candidates that resolvers consider for
			// monikers containing namespaces.
			get { return false; }
		}
		#endregion //DomainRelationshipXmlSerializer overrides
	}
}
