// Stand-in for Visual Studio's DSL Tools runtime: serializer bases of shapes, connectors and diagrams.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	/// <summary>
	/// Reads and writes what every shape holds: its size, its subject and its nested shapes, and the
	/// end shapes of a connector. A subject is written by domain class and qualified name (a link by
	/// its class only, found again between the subjects of the connector's end shapes); it is looked
	/// up in the store when read, so the model must be loaded before its diagram.
	/// </summary>
	public abstract class ShapeElementSerializer : DomainClassXmlSerializer
	{
		protected ShapeElementSerializer()
		{
		}

		public override bool SerializesId
		{
			get { return true; }
		}

		#region Read

		/// <summary>
		/// Only the shape's size is read, as two invariant-culture numbers such as "2, 0.75", and
		/// an unparsable pair keeps the old size with a warning; Visual Studio's shape serializer
		/// keeps the shape's absolute bounds, its position as well as its size, so shapes read by
		/// this stub have no position.
		/// </summary>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ShapeElement shape = (ShapeElement)element;
			string size = reader.GetAttribute("size");
			if (size != null)
			{
				string[] parts = size.Split(',');
				double width, height;
				if (parts.Length == 2 && double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out width)
					&& double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out height))
					shape.Size = new SizeD(width, height);
				else
					SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, "Invalid shape size '" + size + "' ignored.", reader);
			}
			// The connector's ends come from fromShape and toShape attributes holding node-shape
			// ids, found only if those shapes are already in the store; Visual Studio writes a
			// connector's ends as a nodes element of shape monikers instead.
			BinaryLinkShapeBase link = element as BinaryLinkShapeBase;
			if (link != null)
			{
				link.FromShape = FindShape(serializationContext, reader, "fromShape", element.Store);
				link.ToShape = FindShape(serializationContext, reader, "toShape", element.Store);
			}
		}

		private static NodeShape FindShape(SerializationContext serializationContext, XmlReader reader, string attributeName, Store store)
		{
			string id = reader.GetAttribute(attributeName);
			if (string.IsNullOrEmpty(id))
				return null;
			NodeShape shape = null;
			try
			{
				shape = store.ElementDirectory.FindElement(new Guid(id)) as NodeShape;
			}
			catch (FormatException)
			{
			}
			if (shape == null)
				SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, "The connector's " + attributeName + " " + id + " is not in the diagram.", reader);
			return shape;
		}

		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ShapeElement shape = (ShapeElement)element;
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				if (reader.LocalName == "subject")
				{
					ReadSubject(serializationContext, shape, reader);
					SerializationUtilities.Skip(reader);
				}
				else if (reader.LocalName == "nestedChildShapes")
				{
					if (!reader.IsEmptyElement)
					{
						SerializationUtilities.SkipToFirstChild(reader);
						ReadNestedChildShapes(serializationContext, shape, reader);
					}
					SerializationUtilities.Skip(reader);
				}
				else
					return;
			}
		}

		private static void ReadSubject(SerializationContext serializationContext, ShapeElement shape, XmlReader reader)
		{
			DomainClassInfo domainClass = null;
			string name = reader.GetAttribute("name");
			try
			{
				domainClass = shape.Partition.DomainDataDirectory.GetDomainClass(new Guid(reader.GetAttribute("domainClass")));
			}
			catch (Exception ex)
			{
				if (!(ex is FormatException || ex is ArgumentException))
					throw;
			}
			ModelElement subject = null;
			if (domainClass is DomainRelationshipInfo)
				subject = FindLink((DomainRelationshipInfo)domainClass, shape as BinaryLinkShapeBase);
			else if (domainClass != null)
				subject = FindElement(serializationContext, domainClass, name, shape.Store);
			if (subject == null)
				SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, "The subject " + name + " of a " + shape.GetType().Name + " is not in the model; the shape has none.", reader);
			else
				new PresentationViewsSubject(subject, shape);
		}

		private static ModelElement FindElement(SerializationContext serializationContext, DomainClassInfo domainClass, string name, Store store)
		{
			foreach (ModelElement candidate in store.ElementDirectory.AllElements)
			{
				DomainClassInfo candidateClass = candidate.GetDomainClass();
				if (!candidateClass.IsDerivedFrom(domainClass.Id))
					continue;
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(candidateClass.Id);
				if (serializer != null && serializer.CalculateQualifiedName(serializationContext.Directory, candidate) == name)
					return candidate;
			}
			return null;
		}

		/// <summary>The link of the class between the subjects of the end shapes that no connector presents yet.</summary>
		private static ModelElement FindLink(DomainRelationshipInfo relationship, BinaryLinkShapeBase connector)
		{
			if (connector == null || connector.FromShape == null || connector.ToShape == null)
				return null;
			ModelElement from = connector.FromShape.ModelElement;
			ModelElement to = connector.ToShape.ModelElement;
			if (from == null || to == null)
				return null;
			foreach (ElementLink link in from.links)
			{
				if (relationship.ImplementationClass.IsInstanceOfType(link) && link.players[0] == from && link.players[1] == to
					&& PresentationViewsSubject.GetPresentation(link).Count == 0)
					return link;
			}
			return null;
		}

		private static void ReadNestedChildShapes(SerializationContext serializationContext, ShapeElement shape, XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				DomainClassXmlSerializer serializer = serializationContext.Directory.FindSerializerByTag(reader.LocalName);
				ShapeElement child = serializer == null ? null : serializer.TryCreateInstance(serializationContext, reader, shape.Partition) as ShapeElement;
				if (child == null)
				{
					SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, "Unexpected XML element " + reader.LocalName + ".", reader);
					SerializationUtilities.Skip(reader);
					continue;
				}
				shape.NestedChildShapes.Add(child);
				serializer.Read(serializationContext, child, reader);
			}
		}

		#endregion

		#region Write

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			ShapeElement shape = (ShapeElement)element;
			writer.WriteAttributeString("size", string.Format(CultureInfo.InvariantCulture, "{0}, {1}", shape.Size.Width, shape.Size.Height));
			BinaryLinkShapeBase link = element as BinaryLinkShapeBase;
			if (link != null && link.FromShape != null && link.ToShape != null)
			{
				writer.WriteAttributeString("fromShape", link.FromShape.Id.ToString("D", CultureInfo.InvariantCulture));
				writer.WriteAttributeString("toShape", link.ToShape.Id.ToString("D", CultureInfo.InvariantCulture));
			}
		}

		/// <summary>Writes the subject, then the nested shapes: node shapes before connectors, which refer to them.</summary>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			ShapeElement shape = (ShapeElement)element;
			ModelElement subject = shape.ModelElement;
			if (subject != null)
			{
				DomainClassInfo subjectClass = subject.GetDomainClass();
				writer.WriteStartElement("subject");
				writer.WriteAttributeString("domainClass", subjectClass.Id.ToString("D", CultureInfo.InvariantCulture));
				DomainClassXmlSerializer subjectSerializer = serializationContext.Directory.GetSerializer(subjectClass.Id);
				if (!(subject is ElementLink) && subjectSerializer != null)
					writer.WriteAttributeString("name", subjectSerializer.CalculateQualifiedName(serializationContext.Directory, subject));
				writer.WriteEndElement();
			}
			List<ShapeElement> children = new List<ShapeElement>();
			foreach (ShapeElement child in shape.NestedChildShapes)
			{
				if (child is LinkShape)
					children.Add(child);
				else
					children.Insert(children.FindAll(delegate(ShapeElement s) { return !(s is LinkShape); }).Count, child);
			}
			if (children.Count == 0)
				return;
			writer.WriteStartElement("nestedChildShapes");
			foreach (ShapeElement child in children)
			{
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(child.GetDomainClass().Id);
				if (serializer != null)
					serializer.Write(serializationContext, child, writer);
			}
			writer.WriteEndElement();
		}

		#endregion
	}

	public abstract class NodeShapeSerializer : ShapeElementSerializer
	{
	}

	public abstract class CompartmentShapeSerializer : NodeShapeSerializer
	{
	}

	public abstract class DiagramSerializer : NodeShapeSerializer
	{
	}

	public abstract class BinaryLinkShapeSerializer : ShapeElementSerializer
	{
	}
}
