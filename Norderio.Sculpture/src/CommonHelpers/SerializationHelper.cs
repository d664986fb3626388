using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Norderio.Sculpture.CommonHelpers
{
    /// <summary>
    /// XmlSerializer round trips of the objects kept as XML strings in the model.
    /// </summary>
    public static class SerializationHelper
    {
        /// <summary>
        /// Serializes to one line of XML with no declaration and no namespace attributes.
        /// </summary>
        public static string Serialize(object value)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
            namespaces.Add(string.Empty, string.Empty);
            using (StringWriter text = new StringWriter())
            {
                using (XmlWriter writer = XmlWriter.Create(text, settings))
                    new XmlSerializer(value.GetType()).Serialize(writer, value, namespaces);
                return text.ToString();
            }
        }

        /// <summary>
        /// Returns null for an empty string or for XML that is not of the given type.
        /// </summary>
        public static object Deserialize(string xml, Type type)
        {
            if (string.IsNullOrEmpty(xml))
                return null;
            try
            {
                using (StringReader reader = new StringReader(xml))
                    return new XmlSerializer(type).Deserialize(reader);
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }
    }
}
