// Stand-in for Visual Studio's DSL Tools runtime: the XML serializer bases, their directory, context and results.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Xml;

namespace Microsoft.VisualStudio.Modeling
{
	#region Results

	public enum SerializationMessageKind
	{
		Info,
		Warning,
		Error
	}

	/// <summary>A message from reading or writing a file, with where it happened.</summary>
	public class SerializationMessage
	{
		public SerializationMessage(SerializationMessageKind kind, string message, string location, int line, int column)
		{
			this.Kind = kind;
			this.Message = message;
			this.Location = location;
			this.Line = line;
			this.Column = column;
		}

		public SerializationMessageKind Kind { get; private set; }

		public string Message { get; private set; }

		public string Location { get; private set; }

		public int Line { get; private set; }

		public int Column { get; private set; }

		public override string ToString()
		{
			return string.Format(CultureInfo.CurrentCulture, "{0}({1},{2}): {3}: {4}", this.Location, this.Line, this.Column, this.Kind, this.Message);
		}
	}

	/// <summary>The messages of a load or save; Failed once an error stopped it.</summary>
	public class SerializationResult : IEnumerable<SerializationMessage>
	{
		private List<SerializationMessage> messages = new List<SerializationMessage>();

		public bool Failed { get; set; }

		/// <summary>Adds the message; an error marks the result failed.</summary>
		public void AddMessage(SerializationMessage message)
		{
			if (message == null) throw new ArgumentNullException("message");
			this.messages.Add(message);
			if (message.Kind == SerializationMessageKind.Error)
				this.Failed = true;
		}

		public int Count
		{
			get { return this.messages.Count; }
		}

		public IEnumerator<SerializationMessage> GetEnumerator()
		{
			return this.messages.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	/// <summary>What a read or write works with: the serializer directory, the file and the result.</summary>
	public class SerializationContext
	{
		public SerializationContext(DomainXmlSerializerDirectory directory, string location, SerializationResult result)
		{
			if (directory == null) throw new ArgumentNullException("directory");
			this.Directory = directory;
			this.Location = location;
			this.Result = result ?? new SerializationResult();
		}

		public DomainXmlSerializerDirectory Directory { get; private set; }

		public string Location { get; private set; }

		public SerializationResult Result { get; private set; }

		public bool WriteOptionalPropertiesWithDefaultValue { get; set; }
	}

	/// <summary>Settings of the root element of a file: its XML namespace and format version.</summary>
	public class RootElementSettings
	{
		private Version version;

		public string SchemaTargetNamespace { get; set; }

		public Version Version
		{
			get { return this.version; }
			set { this.version = value; }
		}
	}

	/// <summary>Finds the schema files for an XML namespace.</summary>
	public interface ISchemaResolver
	{
		IList<string> ResolveSchema(string targetNamespace);
	}

	#endregion

	#region Directory

	/// <summary>A domain class id and the type of its serializer.</summary>
	public class DomainXmlSerializerDirectoryEntry
	{
		public DomainXmlSerializerDirectoryEntry(Guid domainClassId, Type serializerType)
		{
			this.DomainClassId = domainClassId;
			this.SerializerType = serializerType;
		}

		public Guid DomainClassId { get; private set; }

		public Type SerializerType { get; private set; }
	}

	/// <summary>The serializers of a domain model, listed by the generated behavior class.</summary>
	public abstract class DomainXmlSerializationBehavior
	{
		public abstract ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> AllSerializers { get; }
	}

	/// <summary>Maps domain class ids to serializer instances, made from the entries of the behaviors added.</summary>
	public class DomainXmlSerializerDirectory
	{
		private Dictionary<Guid, Type> types = new Dictionary<Guid, Type>();
		private Dictionary<Guid, DomainClassXmlSerializer> serializers = new Dictionary<Guid, DomainClassXmlSerializer>();

		public void AddBehavior(DomainXmlSerializationBehavior behavior)
		{
			if (behavior == null) throw new ArgumentNullException("behavior");
			foreach (DomainXmlSerializerDirectoryEntry entry in behavior.AllSerializers)
			{
				this.types[entry.DomainClassId] = entry.SerializerType;
				this.serializers.Remove(entry.DomainClassId);
			}
		}

		/// <summary>The serializer for the domain class, or null when none is registered.</summary>
		public DomainClassXmlSerializer GetSerializer(Guid domainClassId)
		{
			DomainClassXmlSerializer serializer;
			if (!this.serializers.TryGetValue(domainClassId, out serializer))
			{
				Type type;
				if (!this.types.TryGetValue(domainClassId, out type))
					return null;
				serializer = (DomainClassXmlSerializer)Activator.CreateInstance(type, true);
				serializer.domainClassId = domainClassId;
				this.serializers.Add(domainClassId, serializer);
			}
			return serializer;
		}

		/// <summary>The serializer whose XmlTagName is the tag, or null.</summary>
		internal DomainClassXmlSerializer FindSerializerByTag(string xmlTagName)
		{
			foreach (Guid id in new List<Guid>(this.types.Keys))
			{
				DomainClassXmlSerializer serializer = GetSerializer(id);
				if (serializer != null && serializer.XmlTagName == xmlTagName)
					return serializer;
			}
			return null;
		}
	}

	#endregion

	#region Serializer bases

	/// <summary>
	/// Reads and writes the elements of one domain class as XML. The bases read attributes and child
	/// elements in a loop, create instances (with the "Id" attribute when there is one) and write
	/// monikers from the qualified name; generated serializers override what their format needs.
	/// </summary>
	public abstract class DomainClassXmlSerializer
	{
		internal Guid domainClassId;

		protected DomainClassXmlSerializer()
		{
		}

		/// <summary>Tag of the element's XML element; empty for an abstract class.</summary>
		public virtual string XmlTagName
		{
			get { return string.Empty; }
		}

		/// <summary>Tag of a reference to the element; empty when it cannot be referred to.</summary>
		public virtual string MonikerTagName
		{
			get { return string.Empty; }
		}

		public virtual string MonikerAttributeName
		{
			get { return string.Empty; }
		}

		/// <summary>Whether Write puts the element's id in an "Id" attribute.</summary>
		public virtual bool SerializesId
		{
			get { return false; }
		}

		public virtual bool UsesFullForm
		{
			get { return false; }
		}

		#region Read

		/// <summary>Reads the attributes and the child elements of the element the reader is on, and moves past it.</summary>
		public virtual void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					ReadElements(serializationContext, element, reader);
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, "Unexpected XML element " + reader.LocalName + ".", reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			SerializationUtilities.Skip(reader);
		}

		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}

		/// <summary>Reads the child elements it knows and stops at the first it does not.</summary>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}

		/// <summary>Reads the root element of a file; validation against a schema is left to overrides.</summary>
		public virtual void ReadRootElement(SerializationContext serializationContext, ModelElement element, XmlReader reader, ISchemaResolver schemaResolver)
		{
			Read(serializationContext, element, reader);
		}

		/// <summary>Creates an element when the reader is on this class's tag, else returns null.</summary>
		public virtual ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (!serializationContext.Result.Failed && reader.NodeType == XmlNodeType.Element && !string.IsNullOrEmpty(this.XmlTagName) && reader.LocalName == this.XmlTagName)
				return CreateInstance(serializationContext, reader, partition);
			return null;
		}

		/// <summary>Creates an element of this serializer's class, with the id of the "Id" attribute when there is one; links get placeholder roles.</summary>
		protected virtual ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Guid id = Guid.NewGuid();
			string idText = reader.GetAttribute("Id");
			if (!string.IsNullOrEmpty(idText))
			{
				try
				{
					id = new Guid(idText);
				}
				catch (FormatException)
				{
					SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, "Invalid Id " + idText + "; a new one is used.", reader);
				}
			}
			DomainClassInfo domainClass = partition.DomainDataDirectory.GetDomainClass(this.domainClassId);
			DomainModel domainModel = domainClass.DomainModel.DomainModel;
			PropertyAssignment[] properties = new PropertyAssignment[] { new PropertyAssignment(ElementFactory.IdPropertyAssignment, id) };
			DomainRelationshipInfo relationship = domainClass as DomainRelationshipInfo;
			if (relationship == null)
				return domainModel.CreateElement(partition, domainClass.ImplementationClass, properties);
			RoleAssignment[] roles = new RoleAssignment[]
			{
				RoleAssignment.CreatePlaceholderRoleAssignment(relationship.DomainRoles[0].Id),
				RoleAssignment.CreatePlaceholderRoleAssignment(relationship.DomainRoles[1].Id)
			};
			return domainModel.CreateElementLink(partition, domainClass.ImplementationClass, roles, properties);
		}

		/// <summary>Creates a moniker when the reader is on this class's moniker tag, else returns null.</summary>
		public virtual Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			if (!serializationContext.Result.Failed && reader.NodeType == XmlNodeType.Element && !string.IsNullOrEmpty(this.MonikerTagName) && reader.LocalName == this.MonikerTagName)
				return CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
			return null;
		}

		/// <summary>Creates a moniker from the MonikerAttributeName attribute, qualified through the relationship's serializer.</summary>
		protected virtual Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string name = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			if (string.IsNullOrEmpty(name))
			{
				SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, "Missing moniker attribute " + this.MonikerAttributeName + ".", reader);
				return null;
			}
			DomainRelationshipXmlSerializer relationshipSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			Moniker moniker = relationshipSerializer != null
				? relationshipSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, this.domainClassId, name, partition.Store)
				: new Moniker(new MonikerKey(name, relDomainClassId, this.domainClassId, partition.Store), partition.Store);
			moniker.Location = serializationContext.Location;
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			if (lineInfo != null)
			{
				moniker.Line = lineInfo.LineNumber;
				moniker.Column = lineInfo.LinePosition;
			}
			return moniker;
		}

		#endregion

		#region Write

		public void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			Write(serializationContext, element, writer, null);
		}

		/// <summary>Writes the element: start tag (with namespace and version for a root), id, attributes, child elements.</summary>
		public virtual void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(this.XmlTagName);
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			if (this.SerializesId)
				writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.InvariantCulture));
			WritePropertiesAsAttributes(serializationContext, element, writer);
			if (!serializationContext.Result.Failed)
				WriteElements(serializationContext, element, writer);
			writer.WriteEndElement();
		}

		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}

		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}

		public virtual void WriteRootElement(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			Write(serializationContext, element, writer, new RootElementSettings());
		}

		/// <summary>Writes a reference to the element, named as the relationship serializer (if any) names it.</summary>
		public virtual void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			string name = relSerializer != null
				? relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element)
				: CalculateQualifiedName(serializationContext.Directory, element);
			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(this.MonikerAttributeName, name);
			writer.WriteEndElement();
		}

		#endregion

		#region Monikers

		/// <summary>The name monikers resolve the element by; by default its id.</summary>
		public virtual string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			return element.Id.ToString("D", CultureInfo.InvariantCulture);
		}

		/// <summary>The prefix that makes names given relative to the element fully qualified.</summary>
		public virtual string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			return string.Empty;
		}

		#endregion
	}

	/// <summary>Serializer base of a domain relationship: links and the references between their role players.</summary>
	public abstract class DomainRelationshipXmlSerializer : DomainClassXmlSerializer
	{
		protected DomainRelationshipXmlSerializer()
		{
		}

		/// <summary>Creates a link of a class derived from this relationship when the reader is on its tag.</summary>
		public virtual ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			DomainClassInfo relationship = partition.DomainDataDirectory.GetDomainClass(this.domainClassId);
			foreach (DomainClassInfo descendant in relationship.AllDescendants)
			{
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);
				if (serializer != null && !descendant.ImplementationClass.IsAbstract)
				{
					ElementLink link = serializer.TryCreateInstance(serializationContext, reader, partition) as ElementLink;
					if (link != null)
						return link;
				}
			}
			return null;
		}

		/// <summary>A moniker for a reference read from the file; a relative name is qualified by the source element's qualifier.</summary>
		public virtual Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
		{
			string name = monikerString;
			if (!SimpleMonikerResolver.IsFullyQualified(name))
			{
				DomainClassXmlSerializer sourceSerializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				string qualifier = sourceSerializer == null ? string.Empty : sourceSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				name = string.Format(CultureInfo.CurrentCulture, "{0}/{1}", qualifier, monikerString);
			}
			return new Moniker(new MonikerKey(name, this.domainClassId, domainClassId, store), store);
		}

		/// <summary>The name written for a reference from the source to the target element: the target's qualified name.</summary>
		public virtual string SerializeReference(SerializationContext serializationContext, ModelElement sourceElement, ModelElement targetElement)
		{
			DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);
			return targetSerializer.CalculateQualifiedName(serializationContext.Directory, targetElement);
		}
	}

	#endregion

	#region SerializationUtilities

	/// <summary>Helpers the serializers share: value conversion and reader movement.</summary>
	public static class SerializationUtilities
	{
		/// <summary>Converts the text to T with T's type converter (invariant culture); false when it cannot.</summary>
		public static bool TryGetValue<T>(string value, out T result)
		{
			result = default(T);
			if (value == null)
				return false;
			if (typeof(T) == typeof(string))
			{
				result = (T)(object)value;
				return true;
			}
			try
			{
				TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));
				if (converter == null || !converter.CanConvertFrom(typeof(string)))
					return false;
				result = (T)converter.ConvertFromInvariantString(value);
				return true;
			}
			catch (Exception ex)
			{
				if (ex is FormatException || ex is ArgumentException || ex is NotSupportedException || ex is OverflowException || ex.InnerException is FormatException)
					return false;
				throw;
			}
		}

		/// <summary>The text of a value, by its type converter (invariant culture).</summary>
		public static string GetString<T>(SerializationContext serializationContext, T value)
		{
			if (value == null)
				return string.Empty;
			TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));
			return converter.ConvertToInvariantString(value);
		}

		/// <summary>The element's name, or its class and id when it has no name property.</summary>
		public static string GetElementName(ModelElement element)
		{
			if (element == null) throw new ArgumentNullException("element");
			DomainPropertyInfo nameProperty = element.GetDomainClass().NameDomainProperty;
			object name = nameProperty == null ? null : nameProperty.GetValue(element);
			return name != null && name.ToString().Length > 0 ? name.ToString() : element.GetDomainClass().Name + " " + element.Id.ToString("B", CultureInfo.InvariantCulture);
		}

		/// <summary>Attribute text as the model holds it: the XmlReader has already replaced entity and character references.</summary>
		public static string UnescapeXmlString(string value)
		{
			return value;
		}

		/// <summary>Moves past the element the reader is on (or past the end tag it is on) to the next content.</summary>
		public static void Skip(XmlReader reader)
		{
			if (reader.EOF)
				return;
			if (reader.NodeType == XmlNodeType.Element)
				reader.Skip();
			else
				reader.Read();
			reader.MoveToContent();
		}

		/// <summary>Moves from a start tag to its first child element (or to its end tag).</summary>
		public static void SkipToFirstChild(XmlReader reader)
		{
			if (reader.NodeType != XmlNodeType.Element || reader.IsEmptyElement)
				return;
			reader.Read();
			while (!reader.EOF && reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
				reader.Read();
		}

		/// <summary>Adds a message placed at the reader's position; an error marks the result failed.</summary>
		public static void AddMessage(SerializationContext serializationContext, SerializationMessageKind kind, string message, XmlReader reader)
		{
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			int line = lineInfo != null ? lineInfo.LineNumber : 0;
			int column = lineInfo != null ? lineInfo.LinePosition : 0;
			serializationContext.Result.AddMessage(new SerializationMessage(kind, message, serializationContext.Location, line, column));
		}
	}

	#endregion
}
