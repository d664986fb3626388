/*
 * Rejects a schema column whose provider type is spatial geography or spatial geometry, and treats
 * a missing column as invalid. The column comes from the constructor or the settable property, and
 * must be set before IsValid is called.
 */
using Microsoft.Practices.RepositoryFactory.SchemaDiscovery;

namespace Microsoft.Practices.RepositoryFactory.CustomPages.Validators
{
    internal class ColumnValidator : IValidator
    {
        Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Column column;

        public Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Column Column
        {
            get { return column; }
            set { column = value; }
        }

        public ColumnValidator()
        {
        }

        public ColumnValidator(Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Column column)
        {
            this.column = column;
        }

        #region IValidator Members
        /// <summary>
        /// Returns false when no column is set; otherwise true for any provider type except the two
        /// spatial ones, so a geometry column yields false.
        /// </summary>
        public bool IsValid()
        {
            if (column != null)
            {
                return column.DbDataType.ProviderType != Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.DatabaseType.SpatialGeography
                    && column.DbDataType.ProviderType != Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.DatabaseType.SpatialGeometry;
            }
            return false;
        }
        #endregion
    }
    
}
