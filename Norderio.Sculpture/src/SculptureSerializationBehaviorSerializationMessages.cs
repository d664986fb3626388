#pragma warning disable 1591

namespace Norderio.Sculpture
{
	using System;
	using System.Globalization;
	using System.Resources;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;

	/// <summary>
	/// The messages the serializers and the moniker resolver of the language record in a
	/// SerializationResult. Their texts are the resource strings of the same name; an Error makes
	/// the load or save fail, a Warning lets it go on.
	/// </summary>
	public static class SculptureSerializationBehaviorSerializationMessages
	{
		/// <summary>
		/// The resources that hold the message texts.
		/// </summary>
		public static ResourceManager ResourceManager
		{
			get { return SculptureDomainModel.SingletonResourceManager; }
		}

		/// <summary>
		/// A Warning: the element is reported by its name, and Read then skips it and loading goes
		/// on.
		/// </summary>
		public static void UnexpectedXmlElement(SerializationContext serializationContext, XmlReader reader)
		{
			AddMessage(serializationContext, reader, SerializationMessageKind.Warning, "UnexpectedXmlElement", reader.Name);
		}

		public static void DanglingRelationship(SerializationContext serializationContext, XmlReader reader, string relationshipName)
		{
			AddMessage(serializationContext, reader, SerializationMessageKind.Error, "DanglingRelationship", relationshipName);
		}

		public static void IgnoredPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, Type propertyType, string value)
		{
			// The resource text gets the value as {0}, the property name as {1} and the type name
			// as {2}.
			AddMessage(serializationContext, reader, SerializationMessageKind.Warning, "IgnoredPropertyValue", value, propertyName, propertyType.Name);
		}

		public static void InvalidPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, Type propertyType, string value)
		{
			AddMessage(serializationContext, reader, SerializationMessageKind.Error, "InvalidPropertyValue", value, propertyName, propertyType.Name);
		}

		public static void CannotMonikerizeElement(SerializationContext serializationContext, string className)
		{
			AddMessage(serializationContext, null, SerializationMessageKind.Error, "CannotMonikerizeElement", className);
		}

		public static void MissingMoniker(SerializationContext serializationContext, XmlReader reader, string attributeName)
		{
			// Reports the element that has no moniker and the attribute that was expected to hold
			// it.
			AddMessage(serializationContext, reader, SerializationMessageKind.Warning, "MissingMoniker", reader.Name, attributeName);
		}

		public static void ExpectingShortFormRelationship(SerializationContext serializationContext, XmlReader reader, Type relationshipType)
		{
			AddMessage(serializationContext, reader, SerializationMessageKind.Warning, "ExpectingShortFormRelationship", relationshipType.Name);
		}

		public static void ExpectingFullFormRelationship(SerializationContext serializationContext, XmlReader reader, Type relationshipType)
		{
			AddMessage(serializationContext, reader, SerializationMessageKind.Warning, "ExpectingFullFormRelationship", relationshipType.Name);
		}

		/// <summary>
		/// The id reported is the new Guid that CreateInstance gave the element in place of the
		/// missing one.
		/// </summary>
		public static void MissingId(SerializationContext serializationContext, XmlReader reader, Guid id)
		{
			AddMessage(serializationContext, reader, SerializationMessageKind.Warning, "MissingId", reader.Name, id);
		}

		public static void NoSchema(SerializationContext serializationContext, XmlReader reader, string targetNamespace)
		{
			AddMessage(serializationContext, reader, SerializationMessageKind.Warning, "NoSchema", targetNamespace);
		}

		public static void AmbiguousSchema(SerializationContext serializationContext, XmlReader reader, string targetNamespace, string schemaLocation)
		{
			AddMessage(serializationContext, reader, SerializationMessageKind.Warning, "AmbiguousSchema", targetNamespace, schemaLocation);
		}

		public static void SchemaValidationError(SerializationContext serializationContext, XmlReader reader, string message)
		{
			AddMessage(serializationContext, reader, SerializationMessageKind.Warning, "SchemaValidationError", message);
		}

		/// <summary>
		/// The found version is passed before the expected one, so the resource text gets the
		/// version from the file as {0}.
		/// </summary>
		public static void VersionMismatch(SerializationContext serializationContext, XmlReader reader, Version expectedVersion, Version actualVersion)
		{
			AddMessage(serializationContext, reader, SerializationMessageKind.Error, "VersionMismatch", actualVersion, expectedVersion);
		}

		public static void UnresolvedMoniker(SerializationResult serializationResult, Moniker moniker)
		{
			AddMessage(serializationResult, moniker, SerializationMessageKind.Warning, "UnresolvedMoniker");
		}

		public static void MissingMold(SerializationResult serializationResult, string location, string moldName)
		{
			serializationResult.AddMessage(new SerializationMessage(SerializationMessageKind.Warning, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("MissingMold"), moldName), location, 0, 0));
		}

		public static void MonikerResolvedToDuplicateLink(SerializationResult serializationResult, Moniker moniker)
		{
			AddMessage(serializationResult, moniker, SerializationMessageKind.Warning, "MonikerResolvedToDuplicateLink");
		}

		/// <summary>
		/// An Error: a moniker that names two elements fails the load, and the message names both
		/// of them.
		/// </summary>
		public static void AmbiguousMoniker(SerializationContext serializationContext, string moniker, ModelElement element1, ModelElement element2)
		{
			AddMessage(serializationContext, null, SerializationMessageKind.Error, "AmbiguousMoniker", moniker, SerializationUtilities.GetElementName(element1), SerializationUtilities.GetElementName(element2));
		}

		/// <summary>
		/// Records a message at the reader's line and column, or at the start of the file when
		/// there is no reader.
		/// </summary>
		private static void AddMessage(SerializationContext serializationContext, XmlReader reader, SerializationMessageKind kind, string name, params object[] args)
		{
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			serializationContext.Result.AddMessage(new SerializationMessage(kind, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString(name), args),
				serializationContext.Location, lineInfo != null ? lineInfo.LineNumber : 0, lineInfo != null ? lineInfo.LinePosition : 0));
		}

		/// <summary>
		/// Reports at the place the moniker was read, not where it was resolved, with the moniker's
		/// name as {0}.
		/// </summary>
		private static void AddMessage(SerializationResult serializationResult, Moniker moniker, SerializationMessageKind kind, string name)
		{
			serializationResult.AddMessage(new SerializationMessage(kind, string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString(name), moniker.MonikerKey.MonikerName),
				moniker.Location, moniker.Line, moniker.Column));
		}
	}
}
