namespace SQLServerMold.Properties
{
    /// <summary>
    /// The queries that read a SQL Server database's foreign keys from its catalog.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// One row per foreign key: Association, its name.
        /// </summary>
        internal const string DiscoverRelations =
            "SELECT CONSTRAINT_NAME AS Association FROM INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS ORDER BY CONSTRAINT_NAME";

        /// <summary>
        /// One row per column pair of a foreign key: Association, the referenced ParentEntity and
        /// ParentMember, the referencing ChildEntity and ChildMember.
        /// </summary>
        internal const string DiscoverRelationDetails =
            "SELECT rc.CONSTRAINT_NAME AS Association, pk.TABLE_NAME AS ParentEntity, pk.COLUMN_NAME AS ParentMember, " +
            "fk.TABLE_NAME AS ChildEntity, fk.COLUMN_NAME AS ChildMember " +
            "FROM INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS rc " +
            "JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE fk ON fk.CONSTRAINT_SCHEMA = rc.CONSTRAINT_SCHEMA AND fk.CONSTRAINT_NAME = rc.CONSTRAINT_NAME " +
            "JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE pk ON pk.CONSTRAINT_SCHEMA = rc.UNIQUE_CONSTRAINT_SCHEMA AND pk.CONSTRAINT_NAME = rc.UNIQUE_CONSTRAINT_NAME " +
            "AND pk.ORDINAL_POSITION = fk.ORDINAL_POSITION";
    }
}
