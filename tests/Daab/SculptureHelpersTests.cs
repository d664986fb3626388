/*
 * Checks two static helpers with fixed inputs and no database: how values become SQL literals for
 * conditions, and how schema column types map to DbType.
 */
using System;
using System.Data;
using Dravivo.Sculpture.Reprository;
using Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base;
using Xunit;

namespace Sculpture.Tests.Daab
{
    /// <summary>
    /// Dravivo.Sculpture.Reprository's SQL literals and column-type mapping, which Norderio.Sculpture.DAAB.Repository builds its conditions and parameters from.
    /// </summary>
    public class SculptureHelpersTests
    {
        /// <summary>
        /// Its one property's value contains an apostrophe, so the test can check that a property
        /// read by name is quoted with the apostrophe doubled.
        /// </summary>
        private class Row
        {
            public string Name { get { return "O'Brien"; } }
        }

        [Fact]
        public void WhereValuesAreQuotedLiteralsExceptNull()
        {
            // Null becomes the bare keyword, unquoted; other values are wrapped in single quotes,
            // booleans as 1 and 0, and date-times with month before day and a 24-hour clock.
            Assert.Equal("null", SculptureHelpers.GetWhereValue(null));
            Assert.Equal("'42'", SculptureHelpers.GetWhereValue(42));
            Assert.Equal("'1'", SculptureHelpers.GetWhereValue(true));
            Assert.Equal("'0'", SculptureHelpers.GetWhereValue(false));
            Assert.Equal("'03/05/2024 14:07:09'", SculptureHelpers.GetWhereValue(new DateTime(2024, 3, 5, 14, 7, 9)));
            Assert.Equal("'O''Brien'", SculptureHelpers.GetPropertyValue(new Row(), "Name"));
        }

        [Fact]
        public void ColumnTypesMapToParameterTypesAndUnmappedOnesToObject()
        {
            Assert.Equal(DbType.Int32, SculptureHelpers.GetGenericDBType(DatabaseType.Int));
            Assert.Equal(DbType.String, SculptureHelpers.GetGenericDBType(DatabaseType.NVarChar));
            Assert.Equal(DbType.String, SculptureHelpers.GetGenericDBType(DatabaseType.Char));
            Assert.Equal(DbType.Decimal, SculptureHelpers.GetGenericDBType(DatabaseType.Numeric));
            Assert.Equal(DbType.Currency, SculptureHelpers.GetGenericDBType(DatabaseType.SmallMoney));
            Assert.Equal(DbType.Guid, SculptureHelpers.GetGenericDBType(DatabaseType.UniqueIdentifier));
            // BigInt has no mapping and falls back to DbType.Object, not Int64.
            Assert.Equal(DbType.Object, SculptureHelpers.GetGenericDBType(DatabaseType.BigInt));
        }
    }
}
