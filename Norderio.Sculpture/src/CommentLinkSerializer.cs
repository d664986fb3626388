/*
 * Reads and writes CommentLink relationships as XML for the modeling store. Reading starts in
 * TryCreateInstance or TryCreateDerivedInstance, which create a link with placeholder role
 * players. Read then fills the target side with a moniker taken from a child element, and the
 * store resolves that moniker later. Writing emits a commentLink element around the target's
 * moniker. Lookups from a tag to a derived link type are built once per serializer instance and
 * cached in two dictionaries. MonikerizeReference and SerializeReference turn a target reference
 * into a moniker and back, shortening it to a path relative to the comment when both share a
 * qualifier.
 */
#pragma warning disable 1591

namespace Norderio.Sculpture
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Diagnostics;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;

	#region CommentLink serializer

	/// <summary>
	/// Serializer for CommentLink, the reference from a comment to the element it annotates: the full form holds
	/// the moniker of that element; a Comment writes its links in short form, as the monikers alone.
	/// </summary>
	public class CommentLinkSerializer : DomainRelationshipXmlSerializer
	{
		#region Fields

		/// <summary>
		/// Maps the XML tag of each concrete descendant of CommentLink to its class. It stays null
		/// until InternalTryCreateInstance first needs it, and is then built once and reused.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// The same kind of map, keyed by moniker tag and built lazily by TryCreateMonikerInstance;
		/// unlike the table above, it also keeps abstract descendants.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#endregion

		/// <summary>
		/// The element name that Write emits and InternalTryCreateInstance matches; derived
		/// serializers report their own tags through this property into the lookup tables.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "commentLink"; }
		}

		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}

		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}

		#region CommentLink deserializer Overridden Member

		/// <summary>
		/// Reads one commentLink element into a link made by TryCreateInstance. Attributes come
		/// first. Then the first child that yields a moniker becomes the target, and any later
		/// children go to ReadElements. A child that ReadElements leaves unread is reported and
		/// skipped, so the loop always moves on. An empty element has no moniker child, so it is
		/// reported as a dangling relationship.
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if( serializationContext == null )
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if( element == null )
				throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if( reader == null )
				throw new ArgumentNullException("reader");

			this.ReadPropertiesFromAttributes(serializationContext, element, reader);

			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					// Moves into the element's content so the target reader below starts on a
					// child element.
					SerializationUtilities.SkipToFirstChild(reader);

					this.ReadTargetRolePlayer(serializationContext, element, reader);

					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);

						if (!serializationContext.Result.Failed && !reader.EOF &&
							reader.NodeType == XmlNodeType.Element)
						{
							SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);

							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "CommentLink");
				}
			}

			// Runs even after a failure, so the reader always ends past this element and the
			// caller can continue with the next sibling.
			SerializationUtilities.Skip(reader);
		}
		/// <summary>
		/// Sets the CommentConnectableElement end of the link from the first child element that the
		/// target's serializer can turn into a moniker, passing the link's Comment as the source.
		/// Children before that one are reported and skipped. After a match the loop stops with the
		/// reader past that child. If no child matches, the link is reported as dangling.
		/// </summary>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if( serializationContext == null )
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if( element == null )
				throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if( reader == null )
				throw new ArgumentNullException("reader");

			Moniker targetRolePlayerMoniker = null;
			DomainClassXmlSerializer rolePlayerSerializer = serializationContext.Directory.GetSerializer(CommentConnectableElement.DomainClassId);
			Debug.Assert(rolePlayerSerializer != null, "Cannot find serializer for CommentConnectableElement!");
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				targetRolePlayerMoniker = rolePlayerSerializer.TryCreateMonikerInstance(
					serializationContext, reader, ((CommentLink)element).Comment, CommentLink.DomainClassId, element.Partition);
				if (null != targetRolePlayerMoniker)
				{
					// Only a moniker is stored here; the store binds it to the real element when
					// monikers are resolved, so the target need not be loaded yet.
					DomainRoleInfo.SetRolePlayerMoniker(element as ElementLink, CommentLink.CommentConnectableElementDomainRoleId, targetRolePlayerMoniker);

					SerializationUtilities.Skip(reader);
					break;
				}
				else
				{
					SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);

					SerializationUtilities.Skip(reader);
				}
			}

			if (targetRolePlayerMoniker == null)
			{
				SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "CommentLink");
			}
		}
		/// <summary>
		/// Empty hook; a derived serializer can override it to read its own attributes.
		/// </summary>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}
		/// <summary>
		/// Empty hook; a derived serializer can override it to read extra child elements after the
		/// target moniker.
		/// </summary>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}
		/// <summary>
		/// Creates a CommentLink when the reader is on a commentLink element, or a derived link
		/// when it is on the tag of a concrete descendant; otherwise returns null.
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if( serializationContext == null )
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if( reader == null )
				throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if( partition == null )
				throw new ArgumentNullException("partition");

			return this.InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Like TryCreateInstance, but matches only the tags of descendants, so a plain commentLink
		/// element gives null.
		/// </summary>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if( reader == null )
				throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if( partition == null )
				throw new ArgumentNullException("partition");

			return this.InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}

		/// <summary>
		/// Shared body of the two factory methods. Nothing is created when the context has already
		/// failed or the reader is not on an element. A tag found in the descendant table is handed
		/// to that descendant's serializer, which must derive from CommentLinkSerializer for the
		/// cast to succeed. Example: with derivedTypesOnly false, "commentLink" creates a
		/// CommentLink here, and a tag found nowhere returns null.
		/// </summary>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement element = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;

				if (!derivedTypesOnly && string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					if (null == this.derivedClasses)
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);

					Debug.Assert(this.derivedClasses != null);
					DomainClassInfo theClass = null;
					if (this.derivedClasses.TryGetValue(localName, out theClass) && null != theClass)
					{
						CommentLinkSerializer derivedSerializer = serializationContext.Directory.GetSerializer(theClass.Id) as CommentLinkSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + theClass.Name + "!");
						element = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return element;
		}

		/// <summary>
		/// Both role players start as placeholders so the link can exist before either end is
		/// known; ReadTargetRolePlayer later gives the target end a moniker.
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new CommentLink(partition, RoleAssignment.CreatePlaceholderRoleAssignment(CommentLink.CommentDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(CommentLink.CommentConnectableElementDomainRoleId));
		}

		/// <summary>
		/// Collects the tag of each concrete descendant that has a serializer and a non-empty tag.
		/// Abstract classes are left out because no instance of them can be created. Two
		/// descendants with the same tag make Dictionary.Add throw.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClasses == null);

			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(CommentLink.DomainClassId);
			Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;
			if(allDescendants != null)
			{
				foreach(DomainClassInfo descendant in allDescendants)
				{
					Type descendantType = descendant.ImplementationClass;
					if(!descendantType.IsAbstract)
					{
						DomainClassXmlSerializer descendantSerializer = serializationContext.Directory.GetSerializer(descendant.Id);
						if (null != descendantSerializer)
						{
							string descendantTag = descendantSerializer.XmlTagName;

							if (!string.IsNullOrEmpty(descendantTag))
							{
								Debug.Assert(!this.derivedClasses.ContainsKey(descendantTag));
								this.derivedClasses.Add(descendantTag, descendant);
							}
						}
					}
					else
					{
					}
				}
			}
		}

		/// <summary>
		/// Reads a moniker element that refers to a link. A tag equal to MonikerTagName goes to
		/// CreateMonikerInstance here. Any other tag is looked up among the descendants' moniker
		/// tags and handed to that descendant's serializer. Returns null when nothing matches, when
		/// the context has failed, or when the reader is not on an element.
		/// </summary>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if( serializationContext == null )
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if( reader == null )
				throw new ArgumentNullException("reader");
			Debug.Assert(sourceRolePlayer != null);
			if( sourceRolePlayer == null )
				throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(partition != null);
			if( partition == null )
				throw new ArgumentNullException("partition");

			Moniker retMoniker = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;

				if(string.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					retMoniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (null == this.derivedClassMonikers)
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);

					Debug.Assert(this.derivedClassMonikers != null);
					DomainClassInfo theClass = null;
					if (this.derivedClassMonikers.TryGetValue(localName, out theClass) && null != theClass)
					{
						CommentLinkSerializer derivedSerializer = serializationContext.Directory.GetSerializer(theClass.Id) as CommentLinkSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + theClass.Name + "!");
						retMoniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return retMoniker;
		}

		/// <summary>
		/// A CommentLink is not referred to by moniker, and WriteMoniker reports the same, so there
		/// is nothing to build here.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Walks the descendants the same way as ConstructDerivedClassesLookupTable, but keys them
		/// by MonikerTagName and does not filter out abstract classes; duplicate tags make Add
		/// throw.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClassMonikers == null);

			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(CommentLink.DomainClassId);
			Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;
			if(allDescendants != null)
			{
				foreach(DomainClassInfo descendant in allDescendants)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);
					if (null != serializer)
					{
						string monikerTag = serializer.MonikerTagName;

						if (!string.IsNullOrEmpty(monikerTag))
						{
							Debug.Assert(!this.derivedClassMonikers.ContainsKey(monikerTag));
							this.derivedClassMonikers.Add(monikerTag, descendant);
						}
					}
				}
			}
		}
		#endregion

		#region CommentLink serializer Overridden Properties (Serialization)

		/// <summary>
		/// Records an error in the context instead of writing anything, since a CommentLink cannot
		/// be written as a moniker.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			SculptureSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "CommentLink");
		}

		/// <summary>
		/// Writes the link as a commentLink element. Its child is the target's moniker, written by
		/// the target's own serializer, with the Comment as the source and this serializer as the
		/// relationship serializer.
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			Debug.Assert(serializationContext != null);
			if( serializationContext == null )
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if( element == null )
				throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if( writer == null )
				throw new ArgumentNullException("writer");

			// When the root settings carry a namespace, the element goes into the schema
			// namespace; otherwise it gets no explicit namespace.
			if (null != rootElementSettings && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(XmlTagName);

			// ToString(4) writes all four version parts, for example 1.0.0.0.
			if (null != rootElementSettings && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

			this.WritePropertiesAsAttributes(serializationContext, element, writer);

			CommentLink relElement = element as CommentLink;
			Debug.Assert(relElement != null, "Expecting an instance of CommentLink!");

			ModelElement commentConnectableElement = relElement.CommentConnectableElement;
			DomainClassXmlSerializer commentConnectableElementSerializer = serializationContext.Directory.GetSerializer(commentConnectableElement.GetDomainClass().Id);
			Debug.Assert(commentConnectableElementSerializer != null, "Cannot find serializer for " + commentConnectableElement.GetDomainClass().Name + "!");
			commentConnectableElementSerializer.WriteMoniker(serializationContext, commentConnectableElement, writer, relElement.Comment, this);

			// Extra elements are skipped after a failure, but WriteEndElement below still runs, so
			// the open element is always closed.
			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}

		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}

		/// <summary>
		/// A link has no name of its own, so its qualified name is that of its Comment; with no
		/// Comment the result is empty.
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if( directory == null )
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if( element == null )
				throw new ArgumentNullException("element");

			CommentLink  relElement = element as CommentLink;
			Debug.Assert(relElement != null, "Expecting an instance of CommentLink!");

			ModelElement sourceRolePlayer = relElement.Comment;
			if(sourceRolePlayer != null)
			{
				DomainClassXmlSerializer sourceSerializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				Debug.Assert(sourceSerializer != null, "Cannot find serializer for " + sourceRolePlayer.GetDomainClass().Name + "!");
				return sourceSerializer.CalculateQualifiedName(directory, sourceRolePlayer);
			}

			return string.Empty;
		}

		/// <summary>
		/// Likewise, the moniker qualifier comes from the Comment, or is empty when there is none.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if( directory == null )
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if( element == null )
				throw new ArgumentNullException("element");

			CommentLink  relElement = element as CommentLink;
			Debug.Assert(relElement != null, "Expecting an instance of CommentLink!");

			ModelElement sourceRolePlayer = relElement.Comment;
			if(sourceRolePlayer != null)
			{
				DomainClassXmlSerializer sourceSerializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				Debug.Assert(sourceSerializer != null, "Cannot find serializer for " + sourceRolePlayer.GetDomainClass().Name + "!");
				return sourceSerializer.GetMonikerQualifier(directory, sourceRolePlayer);
			}

			return string.Empty;
		}

		/// <summary>
		/// Turns a reference read from a Comment's short form into a moniker key on CommentLink for
		/// a target of class domainClassId. A fully qualified string is used as it is; any other
		/// string is taken as relative to the Comment and prefixed with the Comment's qualifier.
		/// Example: qualifier "Model1" and reference "Orders" give "Model1/Orders". The store
		/// resolves the moniker to an element later.
		/// </summary>
		public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
		{
			Debug.Assert(serializationContext != null);
			if( serializationContext == null )
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(sourceElement != null);
			if( sourceElement == null )
				throw new ArgumentNullException("sourceElement");
			Debug.Assert(sourceElement is Comment, "Expecting an instance of Comment!");
			Debug.Assert(!string.IsNullOrEmpty(monikerString));
			if( string.IsNullOrEmpty(monikerString) )
				throw new ArgumentNullException("monikerString");
			Debug.Assert(store != null);
			if( store == null )
				throw new ArgumentNullException("store");

			MonikerKey key = null;

			if (SimpleMonikerResolver.IsFullyQualified(monikerString))
			{
				key = new MonikerKey(monikerString, CommentLink.DomainClassId, domainClassId, store);
			}
			else
			{
				DomainClassXmlSerializer sourceSerializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				Debug.Assert(sourceSerializer != null, "Cannot find serializer for " + sourceElement.GetDomainClass().Name + "!");
				string sourceMonikerQualifier = sourceSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				key = new MonikerKey(string.Format(System.Globalization.CultureInfo.CurrentCulture,"{0}/{1}", sourceMonikerQualifier, monikerString), CommentLink.DomainClassId, domainClassId, store);
			}

			Moniker deserializedMoniker = new Moniker(key, store);
			return deserializedMoniker;
		}

		/// <summary>
		/// Inverse of MonikerizeReference: starts from the target's full qualified name and drops
		/// the qualifier when the target and the Comment share it. Example: target "Model1/Orders"
		/// with both qualifiers "Model1" gives "Orders", which MonikerizeReference turns back into
		/// "Model1/Orders".
		/// </summary>
		public override string SerializeReference(SerializationContext serializationContext, ModelElement sourceElement, ModelElement targetElement)
		{
			Debug.Assert(serializationContext != null);
			if( serializationContext == null )
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(sourceElement != null);
			if( sourceElement == null )
				throw new ArgumentNullException("sourceElement");
			Debug.Assert(sourceElement is Comment, "Expecting an instance of Comment!");
			Debug.Assert(targetElement != null);
			if( targetElement == null )
				throw new ArgumentNullException("targetElement");
			Debug.Assert(targetElement is CommentConnectableElement, "Expecting an instance of CommentConnectableElement!");

			DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);
			Debug.Assert(targetSerializer != null, "Cannot find serializer for " + targetElement.GetDomainClass().Name + "!");
			string qualifiedReference = targetSerializer.CalculateQualifiedName(serializationContext.Directory, targetElement);
			string qualifier = targetSerializer.GetMonikerQualifier(serializationContext.Directory, targetElement);
			if (!string.IsNullOrEmpty(qualifier))
			{
				DomainClassXmlSerializer sourceSerializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				Debug.Assert(sourceSerializer != null, "Cannot find serializer for " + sourceElement.GetDomainClass().Name + "!");
				string sourceQualifier = sourceSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				if (0 == string.Compare(qualifier, sourceQualifier, StringComparison.CurrentCulture))
				{
					Debug.Assert(qualifiedReference.StartsWith(qualifier + "/", StringComparison.CurrentCulture));

					// The +1 also removes the "/" after the qualifier. A sub path that would
					// itself read as fully qualified is kept in full, because MonikerizeReference
					// would take it as it is and lose the qualifier.
					string subPath = qualifiedReference.Substring(qualifier.Length+1);
					if (!SimpleMonikerResolver.IsFullyQualified(subPath))
						qualifiedReference = subPath;
				}
			}

			return qualifiedReference;
		}

		/// <summary>
		/// No Id attribute is written or expected for these links.
		/// </summary>
		public override bool SerializesId
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// In the short form, SerializeReference and MonikerizeReference above write the target
		/// reference and rebuild it.
		/// </summary>
		public override bool UsesFullForm
		{
			get
			{
				return false;
			}
		}
		#endregion
	}
	#endregion // CommentLink serializer
}
#pragma warning restore 1591
