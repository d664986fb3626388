/*
 * Maps Member model elements to and from XML. A member is written as a member tag with properties
 * as attributes followed by child elements. A reference to a member is a memberMoniker tag with a
 * name attribute. When loading, TryCreateInstance and TryCreateMonikerInstance take their own tag
 * directly. For other tags they look up two lazily filled tables that map descendant domain
 * classes' tags to those classes, so the descendant's serializer creates the object, and Read then
 * fills the new member. Moniker text is formed by climbing to the owning Entity and appending the
 * member's Name to its qualified name.
 */
namespace Norderio.Sculpture
{
	using System;
	using System.Diagnostics;
	using System.Collections.Generic;
	using Microsoft.VisualStudio.Modeling;
	using System.Globalization;
	using System.Xml;

	/// <summary>
	/// MemberSerializer reads and writes the Member elements of a Entity, named by their qualified name.
	/// </summary>
	public class MemberSerializer : CommentDisconnectableElementSerializer
	{
		/// <summary>
		/// Maps the element tag of each non-abstract descendant of Member to its DomainClassInfo.
		/// It remains null until TryCreateInstance sees a tag other than member, is then built
		/// once, and is reused by this serializer from then on.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Counterpart of derivedClasses keyed by moniker tags. It is built separately on the first
		/// unmatched tag in TryCreateMonikerInstance.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		public MemberSerializer()
			: base()
		{}

		/// <summary>
		/// Matched against reader.LocalName in TryCreateInstance and used as the start tag in
		/// Write.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				return "member";
			}
		}

		/// <summary>
		/// Tag for a reference to a Member. It is produced by WriteMoniker and recognised by
		/// TryCreateMonikerInstance.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				return "memberMoniker";
			}
		}

		/// <summary>
		/// Attribute on the moniker tag that carries the qualified name. WriteMoniker writes it and
		/// CreateMonikerInstance reads it.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return "name";
			}
		}

		#region Read methods

		/// <summary>
		/// Starts on the member's start tag and finishes with the reader positioned after the whole
		/// element.
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			// Must come before SkipToFirstChild, because the attributes belong to the start tag
			// that the reader then leaves.
			ReadPropertiesFromAttributes(serializationContext, element, reader);

			if (!serializationContext.Result.Failed)
			{
				// A self-closing tag such as <member name="x"/> has no children, so the reader
				// goes straight to the final Skip.
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);

					// ReadElements takes the children it knows. When it returns while still on an
					// element, that child is unknown: it is reported and skipped, and reading
					// continues. The loop stops at a non-element node such as the closing tag, at
					// EOF, or after a failure.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}

			// Executed on every path, including failure, so the caller never sees the reader
			// inside this element.
			SerializationUtilities.Skip(reader);
		}

		#endregion //Read methods

		#region Create methods
		/// <summary>
		/// Yields null and leaves the reader untouched when the result has failed, when the reader
		/// is not on an element, or when the tag is neither member nor a known descendant tag.
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");
			ModelElement rtn = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// The exact member tag creates a plain Member. Every other tag is looked up in the
				// descendant table.
				if (string.Compare(localName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					rtn = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					if(derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClasses != null);
					DomainClassInfo actualInstanceDomainClassInfo = null;
					// Unknown tags leave rtn null.
					if(derivedClasses.TryGetValue(localName, out actualInstanceDomainClassInfo) && (actualInstanceDomainClassInfo != null))
					{
						// The descendant serializer's CreateInstance is used so that the derived
						// domain class, not Member, gets constructed.
						MemberSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(actualInstanceDomainClassInfo.Id) as MemberSerializer;
						Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + actualInstanceDomainClassInfo.Name + "!");
						rtn = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return rtn;
		}

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Creates the element in the partition with no property values taken from the reader.
			return new Member(partition);
		}

		/// <summary>
		/// Enumerates every descendant of Member from the domain data directory. It skips abstract
		/// implementation classes, which cannot be constructed, and skips descendants with no
		/// serializer or an empty tag. The table uses the same current-culture comparison as
		/// TryCreateInstance, and Dictionary.Add throws on a repeated tag.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo rootDomainClassInfo = domainDataDirectory.GetDomainClass(Member.DomainClassId);
			Debug.Assert(rootDomainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			ICollection<DomainClassInfo> descendants = rootDomainClassInfo.AllDescendants;
			if (descendants != null)
			{
				Type domainClassInfoImpType;
				DomainClassXmlSerializer derivedClassSerializer;
				string xmlTagName;
				foreach (DomainClassInfo classInfo in descendants)
				{
					domainClassInfoImpType = classInfo.ImplementationClass;
					if(!domainClassInfoImpType.IsAbstract)
					{
						derivedClassSerializer = serializationContext.Directory.GetSerializer(classInfo.Id);
						if (derivedClassSerializer != null)
						{
							xmlTagName = derivedClassSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								Debug.Assert(!derivedClasses.ContainsKey(xmlTagName));
								derivedClasses.Add(xmlTagName, classInfo);
							}
						}
					}
				}
			}
		}

		#endregion // Create methods

		#region Create Monikers
		/// <summary>
		/// Mirrors TryCreateInstance for moniker tags and returns an unresolved Moniker. The result
		/// is null after a failure, off an element, or for an unknown tag.
		/// </summary>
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

			Moniker rtn = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				if (string.Compare(localName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					rtn = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if(derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);
					DomainClassInfo actualInstanceDomainClassInfo = null;
					if(derivedClassMonikers.TryGetValue(localName, out actualInstanceDomainClassInfo) && (actualInstanceDomainClassInfo != null))
					{
						MemberSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(actualInstanceDomainClassInfo.Id) as MemberSerializer;
						Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + actualInstanceDomainClassInfo.Name + "!");
						rtn = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			return rtn;
		}

		/// <summary>
		/// Reads and unescapes the name attribute, then asks the serializer registered for
		/// relDomainClassId to turn that text into a Moniker in the store that targets Member.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string monikerString = SerializationUtilities.UnescapeXmlString( reader.GetAttribute(MonikerAttributeName) );
			// An absent or empty name is reported and null is returned, so no reference is
			// recorded.
			if (string.IsNullOrEmpty(monikerString))
			{
				SculptureSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			DomainRelationshipXmlSerializer overloadedSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			Debug.Assert(overloadedSerializer != null, "Cannot find serializer for DomainRelationship with Id " + relDomainClassId + "!");
			Moniker mk = overloadedSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, Member.DomainClassId, monikerString, partition.Store);

			// Records the file location, plus line and column when the reader supplies
			// IXmlLineInfo, on the moniker.
			mk.Location = serializationContext.Location;
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			if (lineInfo != null)
			{
				mk.Line = lineInfo.LineNumber;
				mk.Column = lineInfo.LinePosition;
			}

			return mk;
		}

		/// <summary>
		/// Abstract descendants are not excluded here, unlike in the instance table. Every
		/// descendant with a serializer and a non-empty moniker tag is added, and repeated moniker
		/// tags make Add throw.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo rootDomainClassInfo = domainDataDirectory.GetDomainClass(Member.DomainClassId);
			Debug.Assert(rootDomainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			ICollection<DomainClassInfo> descendants = rootDomainClassInfo.AllDescendants;
			if (descendants != null)
			{
				DomainClassXmlSerializer derivedClassSerializer;
				string monikerTagName;
				foreach (DomainClassInfo classInfo in descendants)
				{
					derivedClassSerializer = serializationContext.Directory.GetSerializer(classInfo.Id);
					if (derivedClassSerializer != null)
					{
						monikerTagName = derivedClassSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(monikerTagName));
							derivedClassMonikers.Add(monikerTagName, classInfo);
						}
					}
				}
			}
		}
		#endregion //Create Monikers

		#region WriteMoniker methods
		/// <summary>
		/// Emits one empty tag, for example &lt;memberMoniker name="..."/&gt;. The name text is
		/// whatever SerializeReference returns for the link from sourceRolePlayer to element.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null) throw new ArgumentNullException("writer");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(relSerializer != null);
			if (relSerializer == null) throw new ArgumentNullException("relSerializer");

			string monikerString = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			Debug.Assert( !string.IsNullOrEmpty( monikerString ) );

			writer.WriteStartElement(MonikerTagName);
			writer.WriteAttributeString(MonikerAttributeName, monikerString);
			writer.WriteEndElement();
		}

		#endregion //WriteMoniker methods

		#region Write methods

		/// <summary>
		/// Order is start tag, attributes, child elements, end tag, since XmlWriter only accepts
		/// attributes before child content.
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null) throw new ArgumentNullException("writer");
			// The start tag gets the schema target namespace only when rootElementSettings carries
			// a non-empty one.
			if ((rootElementSettings != null) && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(XmlTagName);
			if ((rootElementSettings != null) && (rootElementSettings.Version != null))
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

			WritePropertiesAsAttributes(serializationContext, element, writer);

			// Child elements are skipped after a property-writing failure, while the end tag below
			// still closes the element.
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}

			writer.WriteEndElement();
		}

		#endregion //Write methods

		#region Qualified/Monikers methods
		/// <summary>
		/// Combines the member's Name with the qualified name of its owning Entity, which that
		/// entity's serializer computes, so the result reflects the full chain of owners. Passing
		/// anything other than a Member leaves member null, and reading Name then throws.
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			Member member = element as Member;
			Debug.Assert(member != null, "Expecting an instance of Member!");
			string elementName = member.Name;

			string parentMonikerQualifier = null;
			ModelElement parent = member.Entity;
			if (parent != null)
			{
				DomainClassXmlSerializer parentSerializer = directory.GetSerializer(parent.GetDomainClass().Id);
				Debug.Assert(parentSerializer != null, "Cannot find serializer for " + parent.GetDomainClass().Name + "!");
				parentMonikerQualifier = parentSerializer.CalculateQualifiedName(directory, parent);
			}

			// For a Name of "Id" and a parent qualified name P: with no Entity or an empty P the
			// result is "/Id"; if IsFullyQualified accepts P it is "P/Id"; otherwise it is
			// "/P/Id".
			if (string.IsNullOrEmpty(parentMonikerQualifier))
			{
				return String.Format(CultureInfo.CurrentCulture, "/{0}", elementName);
			}
			if (SimpleMonikerResolver.IsFullyQualified(parentMonikerQualifier))
				return String.Format(CultureInfo.CurrentCulture, "{0}/{1}", parentMonikerQualifier, elementName);
			return String.Format(CultureInfo.CurrentCulture, "/{0}/{1}", parentMonikerQualifier, elementName);
		}

		/// <summary>
		/// Delegates to the owning Entity's serializer and returns its qualifier, or an empty
		/// string for a member with no Entity. The member's own Name plays no part.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			Member member = element as Member;
			Debug.Assert(member != null, "Expecting an instance of Member!");
			ModelElement parent = member.Entity;
			if (parent != null)
			{
				DomainClassXmlSerializer parentSerializer = directory.GetSerializer(parent.GetDomainClass().Id);
				Debug.Assert(parentSerializer != null, "Cannot find serializer for " + parent.GetDomainClass().Name + "!");
				return parentSerializer.GetMonikerQualifier(directory, parent);
			}

			return String.Empty;
		}

		#endregion //Qualified/Monikers methods
	}
}
