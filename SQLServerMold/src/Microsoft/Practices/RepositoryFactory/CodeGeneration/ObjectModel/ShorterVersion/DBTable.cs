/*
 * Extends the schema Table with a list of stored procedure mappings, which the constructor starts
 * empty so callers can add to it without a null check.
 */
using System.Collections.Generic;
using Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base;
using Microsoft.Practices.RepositoryFactory.CodeGeneration.ObjectModel.Mappings;

namespace Microsoft.Practices.RepositoryFactory.CodeGeneration.ObjectModel
{
    public class DBTable : Table
    {
        /// <summary>
        /// Replaced wholesale by the setter, which may assign null.
        /// </summary>
        List<TableStoredProcedureMapping> storedProcedureMappings;
        public DBTable()
        {
            //inits
            storedProcedureMappings = new List<TableStoredProcedureMapping>();
        }
        public List<TableStoredProcedureMapping> StoredProcedureMappings
        {
            get { return storedProcedureMappings; }
            set { storedProcedureMappings = value; }
        }
    }
}
