namespace Norderio.Sculpture.DAAB.Repository
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Xml.Serialization;

    #endregion

    /// <summary>
    /// The mapping of an entity class to its table, read from Mapping.Sculpture.xml.
    /// </summary>
    public class Entity
    {
        /// <summary>
        /// Name of the entity class.
        /// </summary>
        [XmlAttribute]
        public string Name;

        /// <summary>
        /// Name of the table.
        /// </summary>
        [XmlAttribute]
        public string TableName;

        /// <summary>
        /// The mapped properties, in column order.
        /// </summary>
        [XmlElement("Member")]
        public List<Member> Members = new List<Member>();

        /// <summary>
        /// The entities this one refers to by foreign key.
        /// </summary>
        [XmlElement("Parent")]
        public List<RefEntity> Parents = new List<RefEntity>();

        /// <summary>
        /// The entities that refer to this one by foreign key.
        /// </summary>
        [XmlElement("Child")]
        public List<RefEntity> Childs = new List<RefEntity>();
    }
}
