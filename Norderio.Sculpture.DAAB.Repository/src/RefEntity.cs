namespace Norderio.Sculpture.DAAB.Repository
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Xml.Serialization;

    #endregion

    /// <summary>
    /// A relation to another entity: the property that holds it and the key columns that join them.
    /// </summary>
    public class RefEntity
    {
        /// <summary>
        /// Name of the related entity class.
        /// </summary>
        [XmlAttribute]
        public string Name;

        /// <summary>
        /// Name of the property holding the related entity or collection.
        /// </summary>
        [XmlAttribute]
        public string Member;

        /// <summary>
        /// Key properties of this entity.
        /// </summary>
        [XmlElement("ThisKey")]
        public List<string> ThisKeys = new List<string>();

        /// <summary>
        /// The matching key properties of the related entity.
        /// </summary>
        [XmlElement("OtherKey")]
        public List<string> OtherKeys = new List<string>();
    }
}
