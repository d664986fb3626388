/*
 * Reads and writes SculptureDiagram elements as 'sculptureDiagram' XML elements that carry the
 * element's Id as a GUID. References to them are 'sculptureDiagramMoniker' elements whose 'Id'
 * attribute holds the same GUID. TryCreateInstance either creates the diagram with the Id from the
 * file or passes a subclass tag to that subclass's serializer, and Read then fills in attributes
 * and children. Monikers are keyed by the GUID alone, with no parent qualifier. Write,
 * WriteMoniker and CreateMonikerInstance all put the GUID in 'D' form, so a reference written by
 * one matches the key read back by the other.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace Norderio.Sculpture
{
	/// <summary>
	/// Serializes SculptureDiagram under its own tag with an Id attribute, and hands tags owned by descendant classes to their serializers.
	/// </summary>
	public class SculptureDiagramSerializer : DiagramSerializer
	{
		/// <summary>
		/// Maps a tag name to a non-abstract SculptureDiagram subclass; built on first use and then
		/// cached for this serializer.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps a moniker tag name to a SculptureDiagram subclass, abstract ones included; built on
		/// first use.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		public SculptureDiagramSerializer()
		{
		}

		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				return "sculptureDiagram";
			}
		}

		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				return "sculptureDiagramMoniker";
			}
		}

		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return "Id";
			}
		}

		/// <summary>
		/// Reads attributes, then children until a non-element node, reporting and skipping any
		/// child that ReadElements does not consume. It always ends with the reader past this
		/// element.
		/// </summary>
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

			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						base.ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}
			SerializationUtilities.Skip(reader);
		}

		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				var xmlNodeName = reader.LocalName;
				// The own tag returns at once without touching the lookup table; only a foreign
				// tag causes the table to be built.
				if (string.Compare(xmlNodeName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = this.CreateInstance(serializationContext, reader, partition);
					return element;
				}

				if (derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);

				Debug.Assert(derivedClasses != null);
				DomainClassInfo domainClass = null;
				// A tag the table does not know leaves element null, so the caller can try
				// something else.
				if (derivedClasses.TryGetValue(xmlNodeName, out domainClass) && domainClass != null)
				{
					// Subclass serializers must derive from SculptureDiagramSerializer, since
					// CreateInstance is reached through this type.
					SculptureDiagramSerializer newSerializer = serializationContext.Directory.GetSerializer(domainClass.Id) as SculptureDiagramSerializer;
					Debug.Assert(newSerializer != null, "Cannot find serializer for " + domainClass.Name + "!");
					element = newSerializer.CreateInstance(serializationContext, reader, partition);
				}
			}
			return element;
		}

		/// <summary>
		/// Creates the diagram with the GUID from the 'Id' attribute, so monikers in the file that
		/// carry the same GUID resolve to it. A missing or empty Id is not fatal: a fresh GUID is
		/// used and MissingId is reported. An Id that cannot be parsed, e.g. 'abc', is reported as
		/// an invalid Guid value and null is returned.
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			string idStr = reader.GetAttribute("Id");
			Guid newElementId;
			ModelElement result = null;
			try
			{
				if (string.IsNullOrEmpty(idStr))
				{
					newElementId = Guid.NewGuid();
					SculptureSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, newElementId);
				}
				else
				{
					// new Guid accepts the usual spellings, such as with or without braces or
					// hyphens; anything else throws FormatException, which is caught below.
					newElementId = new Guid(idStr);
				}
				result = new SculptureDiagram(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, newElementId));
			}
			catch (ArgumentNullException)
			{
				SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idStr);
			}
			catch (FormatException)
			{
				SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idStr);
			}
			catch (OverflowException)
			{
				SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idStr);
			}
			return result;
		}

		/// <summary>
		/// Fills derivedClasses once from every descendant of SculptureDiagram that is not abstract
		/// and has a serializer with a non-empty tag. A duplicate tag asserts in debug builds and
		/// makes Add throw.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo rootClass = domainDataDirectory.GetDomainClass(SculptureDiagram.DomainClassId);
			Debug.Assert(rootClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derived = rootClass.AllDescendants;
			if (derived != null)
			{
				foreach (DomainClassInfo info in derived)
				{
					Type type = info.ImplementationClass;
					if (!type.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(info.Id);
						if (serializer != null)
						{
							string tagName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(tagName))
							{
								Debug.Assert(!derivedClasses.ContainsKey(tagName));
								derivedClasses.Add(tagName, info);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Uses the same dispatch as TryCreateInstance, but on moniker tags:
		/// 'sculptureDiagramMoniker' is read here, a subclass moniker tag goes to that subclass's
		/// serializer, and anything else gives null.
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

			Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string monikerTagName = reader.LocalName;
				if (string.Compare(monikerTagName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					return moniker;
				}

				if (derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);

				Debug.Assert(derivedClassMonikers != null);
				DomainClassInfo domainClass = null;
				if (derivedClassMonikers.TryGetValue(monikerTagName, out domainClass) && domainClass != null)
				{
					SculptureDiagramSerializer newSerializer = serializationContext.Directory.GetSerializer(domainClass.Id) as SculptureDiagramSerializer;
					Debug.Assert(newSerializer != null, "Cannot find serializer for " + domainClass.Name + "!");
					moniker = newSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
			}
			return moniker;
		}

		/// <summary>
		/// Turns the 'Id' attribute into a moniker key for a SculptureDiagram target of the given
		/// relationship. A missing or empty attribute is reported and gives null, and so does a
		/// value that is not a GUID.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string newMoniker = reader.GetAttribute(MonikerAttributeName);
			newMoniker = SerializationUtilities.UnescapeXmlString(newMoniker);
			if (string.IsNullOrEmpty(newMoniker))
			{
				SculptureSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			try
			{
				Guid monikerId = new Guid(newMoniker);
				// Reformatting to 'D' form (lowercase hex in hyphenated groups of 8-4-4-4-12
				// digits) makes braced and unbraced spellings of one GUID produce the same key,
				// matching what CalculateQualifiedName writes.
				newMoniker = monikerId.ToString("D", CultureInfo.CurrentCulture);
				Moniker result = new Moniker(new MonikerKey(newMoniker, relDomainClassId, SculptureDiagram.DomainClassId, partition.Store), partition.Store);

				// Location, line and column let a later resolution message point at this element.
				result.Location = serializationContext.Location;
				IXmlLineInfo lineInfo = reader as IXmlLineInfo;
				if (lineInfo != null)
				{
					result.Line = lineInfo.LineNumber;
					result.Column = lineInfo.LinePosition;
				}

				return result;
			}
			catch (FormatException)
			{
				SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), newMoniker);
				return null;
			}
			catch (OverflowException)
			{
				SculptureSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), newMoniker);
				return null;
			}
		}

		/// <summary>
		/// Fills derivedClassMonikers once from every descendant that has a serializer with a
		/// non-empty moniker tag; unlike the tag table, abstract classes are kept.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo rootClass = domainDataDirectory.GetDomainClass(SculptureDiagram.DomainClassId);
			Debug.Assert(rootClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derived = rootClass.AllDescendants;
			if (derived != null)
			{
				foreach (DomainClassInfo info in derived)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(info.Id);
					if (serializer != null)
					{
						string tagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tagName))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(tagName));
							derivedClassMonikers.Add(tagName, info);
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes the reference as an empty 'sculptureDiagramMoniker' element whose 'Id' attribute
		/// is the target's GUID, which CreateMonikerInstance reads back. relSerializer is only
		/// checked for null.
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
			string name = CalculateQualifiedName(serializationContext.Directory, element);
			Debug.Assert(!string.IsNullOrEmpty(name));
			writer.WriteStartElement(MonikerTagName);
			writer.WriteAttributeString(MonikerAttributeName, name);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes the start tag (in the target namespace when one is set), an optional four-part
		/// dslVersion and the Id ahead of all other attributes. Child elements follow only if
		/// writing the attributes succeeded.
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null) throw new ArgumentNullException("writer");

			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(this.XmlTagName);

			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

			// CreateInstance reads this attribute back, so a diagram keeps its identity across
			// save and load; without it, loading would generate a new GUID and stored references
			// would not match.
			writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.CurrentCulture));
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// The qualified name is just the GUID in 'D' form; no parent contributes to it.
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			SculptureDiagram typedElement = element as SculptureDiagram;
			Debug.Assert(typedElement != null, "Expecting an instance of SculptureDiagram!");

			return typedElement.Id.ToString("D", CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Diagram monikers are not scoped by any parent, so the qualifier is always empty.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			return string.Empty;
		}
	}
}
