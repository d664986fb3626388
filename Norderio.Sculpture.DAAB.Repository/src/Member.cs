namespace Norderio.Sculpture.DAAB.Repository
{
    #region Using Directives

    using System;
    using System.Xml.Serialization;
    using Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base;

    #endregion

    /// <summary>
    /// The mapping of an entity property to its column.
    /// </summary>
    public class Member
    {
        /// <summary>
        /// Name of the property.
        /// </summary>
        [XmlAttribute]
        public string Name;

        /// <summary>
        /// Name of the column.
        /// </summary>
        [XmlAttribute]
        public string ColumnName;

        /// <summary>
        /// Column type.
        /// </summary>
        [XmlAttribute]
        public DatabaseType DbType;

        /// <summary>
        /// Column size, used for output parameters.
        /// </summary>
        [XmlAttribute]
        public int DbSize;

        /// <summary>
        /// Whether the column is part of the primary key.
        /// </summary>
        [XmlAttribute]
        public bool IsPrimaryKey;

        /// <summary>
        /// Whether the database fills the column (SCOPE_IDENTITY after an insert).
        /// </summary>
        [XmlAttribute]
        public bool IsIdentity;

        /// <summary>
        /// Whether the column takes null.
        /// </summary>
        [XmlAttribute]
        public bool IsNullable;

        /// <summary>
        /// Full name of the property's type (without Nullable), e.g. System.Int32.
        /// </summary>
        [XmlAttribute("Type")]
        public string TypeName;

        /// <summary>
        /// The property's type.
        /// </summary>
        [XmlIgnore]
        public Type Type
        {
            get { return System.Type.GetType(TypeName); }
        }
    }
}
