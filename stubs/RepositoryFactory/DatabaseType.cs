// Stand-in for the Repository Factory's schema discovery objects: the column types of a discovered database.
namespace Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base
{
    /// <summary>
    /// SQL Server column types.
    /// </summary>
    public enum DatabaseType
    {
        BigInt,
        Binary,
        Bit,
        Char,
        DateTime,
        Decimal,
        Float,
        Image,
        Int,
        Money,
        NChar,
        NText,
        Numeric,
        NVarChar,
        Real,
        SmallDate,
        SmallInt,
        SmallMoney,
        SpatialGeography,
        SpatialGeometry,
        SysName,
        Text,
        Timestamp,
        TinyInt,
        UniqueIdentifier,
        VarBinary,
        VarChar,
        Xml
    }
}
