/*
 * Extends the schema-discovery table model with a list of stored procedure mappings for code
 * generation. The constructor starts the list empty, so it is null only if a caller assigns null
 * through the setter.
 */
using System.Collections.Generic;
using Microsoft.Practices.RepositoryFactory.CodeGeneration.ObjectModel.Mappings;

namespace Microsoft.Practices.RepositoryFactory.CodeGeneration.ObjectModel
{
	public class DBTable : SchemaDiscovery.ObjectModel.Base.Table
	{
		#region Private Fields

		private List<Microsoft.Practices.RepositoryFactory.CodeGeneration.ObjectModel.Mappings.TableStoredProcedureMapping> storedProcedureMappings;

		#endregion

		#region Constructor

		public DBTable()
		{
			storedProcedureMappings = new List<Mappings.TableStoredProcedureMapping>();
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the stored procedure mappings for this table.
		/// </summary>
		/// <value>The stored procedure mappings.</value>
		/// <type>System.Collections.Generic.List&lt;Microsoft.Practices.RepositoryFactory.CodeGeneration.ObjectModel.Mappings.TableStoredProcedureMapping&gt;</type>
		public List<TableStoredProcedureMapping> StoredProcedureMappings
		{
			get
			{
				return this.storedProcedureMappings;
			}
			set
			{
				// This replaces the list reference without copying its entries, so the caller and
				// the table share one list afterwards.
				this.storedProcedureMappings = value;
			}
		}
		#endregion
	}
}
