/*
 * Turns .NET values into SQL literal text and maps the repository's DatabaseType column types onto
 * ADO.NET DbType values. GetPropertyValue reads one property by name through reflection and passes
 * its value to GetWhereValue, which picks a literal form from the value's runtime type.
 * GetGenericDBType is an independent switch and shares no state with them.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;

using Dravivo.Sculpture.Reprository;
using System.Data.Common;
using System.Data.SqlClient;

using Dravivo.Sculpture;
using Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base;

namespace Dravivo.Sculpture.Reprository
{
    public static class SculptureHelpers
    {
        /// <summary>
        /// GetProperty returns null for an unknown name, so the GetValue call then throws
        /// NullReferenceException, as it also does when ClassName is null.
        /// </summary>
        public static string GetPropertyValue(object ClassName, string PropertyName)
        {
            return GetWhereValue(ClassName.GetType().GetProperty(PropertyName).GetValue(ClassName, null));

        }

        /// <summary>
        /// Checks run in order: null, then DateTime, then bool, then everything else. Every
        /// non-null result is wrapped in single quotes, so numbers are quoted too, for example 42
        /// becomes '42'.
        /// </summary>
        public static string GetWhereValue(object data)
        {
            // Null gives the bare keyword null, with no quotes.
            if (data == null)
                return "null";
            // The invariant G pattern gives month/day/year and 24-hour time with seconds, whatever
            // the thread's culture is.
            if (data is DateTime)
                return "'" + ((DateTime)data).ToString("G", System.Globalization.DateTimeFormatInfo.InvariantInfo) + "'";
            // Booleans become quoted 1 or 0, not the True or False text that ToString would give.
            if (data is bool)
                return (bool)data ? "'1'" : "'0'";

            // Embedded single quotes are doubled, so O'Brien becomes 'O''Brien'. Other values,
            // numbers included, use ToString with the current culture.
            return "'" + data.ToString().Replace("'", "''") + "'";
        }

        /// <summary>
        /// Several SQL types share one target: Char, Text, VarChar, NVarChar, NChar, SysName and
        /// Xml all become String, and Float, Real, Money, Numeric and Decimal all become Decimal.
        /// </summary>
        public static System.Data.DbType GetGenericDBType(DatabaseType type)
        {
            switch (type)
            {
                case DatabaseType.Binary:
                    {
                        return System.Data.DbType.Binary;
                    }
                case DatabaseType.Image:
                    {
                        return System.Data.DbType.Object;
                    }
                case DatabaseType.Bit:
                    {
                        return System.Data.DbType.Boolean;
                    }
                case DatabaseType.Char:
                    {
                        return System.Data.DbType.String;
                    }
                case DatabaseType.Text:
                    {
                        return System.Data.DbType.String;
                    }
                case DatabaseType.SmallMoney:
                    {
                        return System.Data.DbType.Currency;
                    }
                case DatabaseType.DateTime:
                    {
                        return System.Data.DbType.DateTime;
                    }
                case DatabaseType.Float:
                    {
                        return System.Data.DbType.Decimal;
                    }
                case DatabaseType.Money:
                    {
                        return System.Data.DbType.Decimal;
                    }
                case DatabaseType.Numeric:
                    {
                        return System.Data.DbType.Decimal;
                    }
                case DatabaseType.Int:
                    {
                        return System.Data.DbType.Int32;
                    }
                case DatabaseType.SmallInt:
                    {
                        return System.Data.DbType.Int16;
                    }
                case DatabaseType.VarChar:
                    {
                        return System.Data.DbType.String;
                    }
                case DatabaseType.NVarChar:
                    {
                        return System.Data.DbType.String;
                    }
                case DatabaseType.NChar:
                    {
                        return System.Data.DbType.String;
                    }
                case DatabaseType.NText:
                    {
                        // NText goes to Object, like Image, while Text goes to String.
                        return System.Data.DbType.Object;
                    }
                case DatabaseType.Decimal:
                    {
                        return System.Data.DbType.Decimal;
                    }
                case DatabaseType.SmallDate:
                    {
                        // Date carries no time part, unlike the DateTime mapping above.
                        return System.Data.DbType.Date;
                    }
                case DatabaseType.Real:
                    {
                        return System.Data.DbType.Decimal;
                    }
                case DatabaseType.SysName:
                    {
                        return System.Data.DbType.String;
                    }
                case DatabaseType.Timestamp:
                    {
                        return System.Data.DbType.Binary;
                    }
                case DatabaseType.UniqueIdentifier:
                    {
                        return System.Data.DbType.Guid;
                    }
                case DatabaseType.VarBinary:
                    {
                        return System.Data.DbType.Binary;
                    }
                case DatabaseType.Xml:
                    {
                        return System.Data.DbType.String;
                    }



            }

            // Any DatabaseType not named in the switch ends up here as Object.
            return DbType.Object;
        }
    }

}
