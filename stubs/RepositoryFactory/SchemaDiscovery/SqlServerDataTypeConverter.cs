// Stand-in for the Repository Factory's SQL Server type translator: .NET type names to SQL Server column types.
using System.Data;

namespace Microsoft.Practices.RepositoryFactory.SchemaDiscovery.Translators.SqlServer.Data
{
    public static class SqlServerDataTypeConverter
    {
        /// <summary>
        /// Takes a C# or CLR type name ("int", "System.Int32", "int?"); an unknown type gives Variant.
        /// </summary>
        public static SqlDbType NetType2SqlDbType(string netType)
        {
            switch (netType.Replace("System.", string.Empty).TrimEnd('?').ToLowerInvariant())
            {
                case "string": return SqlDbType.NVarChar;
                case "char": return SqlDbType.NChar;
                case "bool": case "boolean": return SqlDbType.Bit;
                case "byte": return SqlDbType.TinyInt;
                case "short": case "int16": return SqlDbType.SmallInt;
                case "int": case "int32": return SqlDbType.Int;
                case "long": case "int64": return SqlDbType.BigInt;
                case "float": case "single": return SqlDbType.Real;
                case "double": return SqlDbType.Float;
                case "decimal": return SqlDbType.Decimal;
                case "datetime": return SqlDbType.DateTime;
                case "timespan": return SqlDbType.Time;
                case "guid": return SqlDbType.UniqueIdentifier;
                case "byte[]": return SqlDbType.VarBinary;
                default: return SqlDbType.Variant;
            }
        }

        /// <summary>
        /// The storage size in bytes, or the default length of a variable-length type; 0 where none applies.
        /// </summary>
        public static int GetSqlDbTypeDefaultSize(SqlDbType type)
        {
            switch (type)
            {
                case SqlDbType.Bit: case SqlDbType.TinyInt: return 1;
                case SqlDbType.SmallInt: return 2;
                case SqlDbType.Int: case SqlDbType.Real: case SqlDbType.SmallDateTime: case SqlDbType.SmallMoney: return 4;
                case SqlDbType.BigInt: case SqlDbType.Float: case SqlDbType.DateTime: case SqlDbType.Money: case SqlDbType.Timestamp: return 8;
                case SqlDbType.Decimal: return 9;
                case SqlDbType.UniqueIdentifier: return 16;
                case SqlDbType.Char: case SqlDbType.NChar: return 10;
                case SqlDbType.VarChar: case SqlDbType.NVarChar: case SqlDbType.Binary: case SqlDbType.VarBinary: return 50;
                default: return 0;
            }
        }
    }
}
