/*
 * Reads, writes and deletes rows of the Shippers table through an Enterprise Library Database,
 * building SQL text whose table name, column lists and WHERE clauses come from XMLHelper. Find is
 * the read path for GetAll and GetById: it maps each row with ConstructShippers, can load related
 * Orders through GetAttachments, then calls AcceptChanges on each shipper. The Save and Delete
 * overloads share a pattern. Given no transaction, they begin one on the shared connection, commit
 * on success and roll back on failure; given a transaction, the caller owns commit and rollback.
 */
namespace Debugging.DataAccess
{
	using System;
	using System.Collections.ObjectModel;
	using System.Data;
	using System.Data.Common;
	using System.Text;

	using Microsoft.Practices.EnterpriseLibrary.Data;

	using Debugging.Entities;

	public class ShippersReprository : IShippersReprository
	{
		/// <summary>
		/// Builds commands and runs the Find and FindCount queries outside any transaction.
		/// </summary>
		private Database _dataBase;
		/// <summary>
		/// Carries every transaction and every insert, update and delete, so it must already be
		/// open before Save or Delete call BeginTransaction.
		/// </summary>
		private DbConnection _connection;

		public ShippersReprository(Database dataBase, DbConnection connection)
		{
			_dataBase = dataBase;
			_connection = connection;
		}

		#region Select Methods
		
		public Collection<Shippers> GetAll(params Type[] AttachedTypes)
		{
			// An empty condition makes Find take its branch with no WHERE clause.
			return Find(string.Empty, AttachedTypes);
		}
		
		public Shippers GetById(int ShipperID, params Type[] AttachedTypes)
		{
			// Returns null when no row matches and also when more than one row matches.
			Collection<Shippers> col = Find("ShipperID = " + Helpers.GetWhereValue(ShipperID.ToString()), AttachedTypes);
			if(col.Count == 1)
				return col[0];
			else
				return null;
		}
		
		public Collection<Shippers> Find(string ConditionString, params Type[] AttachedTypes)
		{
			
			string queryString = string.Empty;
			// Only the empty string skips the WHERE clause. A null condition falls into the else
			// branch and is handed to GetWhereClause.
			if(ConditionString == string.Empty)
				queryString = String.Format("SELECT {0} FROM {1}", XMLHelper.GetTableColumns("Shippers"), XMLHelper.GetTableName("Shippers"));
			else
				queryString = String.Format("SELECT {0} FROM {1} WHERE {2}", XMLHelper.GetTableColumns("Shippers"), XMLHelper.GetTableName("Shippers"), XMLHelper.GetWhereClause("Shippers", ConditionString));
					
			DbCommand command = _dataBase.GetSqlStringCommand(queryString);
			
			Collection<Shippers> col = new Collection<Shippers>();
			
			// All rows are read and the reader is closed before GetAttachments runs, so attachment
			// queries never overlap this open reader.
			using(command)
			using (IDataReader reader = _dataBase.ExecuteReader(command))
			{  			
				while (reader.Read()) 
				{
					col.Add(ConstructShippers(reader));
				} 
			}
			foreach(Shippers shippers in col)
			{
				if(AttachedTypes.Length > 0)
					GetAttachments(shippers, AttachedTypes);

				// Runs for every loaded shipper, whether or not attachments were requested.
				shippers.AcceptChanges();
			}
			
			return col;
		}
		
		public int FindCount(string ConditionString)
		{
			string queryString = string.Empty;
			if(ConditionString == string.Empty)
				queryString = String.Format("SELECT Count(*) FROM {0}", XMLHelper.GetTableName("Shippers"));
			else
				queryString = String.Format("SELECT Count(*) FROM {0} WHERE {1}", XMLHelper.GetTableName("Shippers"), XMLHelper.GetWhereClause("Shippers", ConditionString));
			DbCommand command = _dataBase.GetSqlStringCommand(queryString);
			// Runs through _dataBase, so it never joins a transaction opened on _connection.
			int result = (int)_dataBase.ExecuteScalar(command);
			
			return result;
		}
		
		#endregion
		
		#region Save methods
		
		public void Save(Collection<Shippers> shippersCollection, params Type[] AttachedTypes)
		{
			Save(shippersCollection, null, AttachedTypes);
		}
			
		public void Save(Collection<Shippers> shippersCollection, DbTransaction transaction, params Type[] AttachedTypes)
		{
			// The Type array is copied into a Collection so that SaveCollections and AcceptChanges
			// can test membership with Contains.
			Collection<Type> Types = new Collection<Type>();
			foreach(Type type in AttachedTypes)
				Types.Add(type);

			DbTransaction trans;
			if (transaction == null)
				trans = _connection.BeginTransaction();
			else
				trans = transaction;

			try
			{
				// Each shipper is passed the shared transaction, so the single-entity overload
				// neither commits nor rolls back. All rows succeed or fail together.
				foreach(Shippers shippers in shippersCollection)
					Save(shippers, trans, AttachedTypes);

				if(transaction == null)
					trans.Commit();
			}
			catch (Exception ex)
			{
				if(transaction == null)
					trans.Rollback();

				throw ex;
			}
			// AcceptChanges runs only when this method owned and committed the transaction. Under
			// a caller's transaction, pending state is kept because the caller may still roll
			// back.
			if(transaction == null)
			{
				foreach(Shippers shippers in shippersCollection)
					AcceptChanges(shippers, Types);
			}
		}
		
		public void Save(Shippers shippers, params Type[] AttachedTypes)
		{
			Save(shippers, null, AttachedTypes);
		}
			
		public void Save(Shippers shippers, DbTransaction transaction, params Type[] AttachedTypes)
		{
			Collection<Type> Types = new Collection<Type>();
			foreach(Type type in AttachedTypes)
				Types.Add(type);

			DbTransaction trans;
			if (transaction == null)
				trans = _connection.BeginTransaction();
			else
				trans = transaction;

			try
			{
				// The order is foreign keys, then the shipper row, then child collections. An
				// insert sets ShipperID on the entity before SaveCollections saves its orders.
				SaveForiegnKey(shippers,  Types,  trans);
				
				SaveEntity(shippers, trans);

				SaveCollections(shippers,  Types, trans);

				if(transaction == null)
					trans.Commit();
			}
			catch (Exception ex)
			{
				if(transaction == null)
					trans.Rollback();

				throw ex;
			}

			if(transaction == null)
				AcceptChanges(shippers, Types);
		}

		private void SaveEntity(Shippers shippers, DbTransaction transaction)
		{
			if(shippers == null)
				throw new ArgumentException("Shippers can not be null");

			string queryString = String.Empty;
			DbCommand command = null;

			// An unchanged shipper sends no command at all.
			if(shippers.EntityState == EntityState.Unchanged)
				return;

			if(shippers.EntityState == EntityState.Added)
			{
				// The VALUES list is fixed as @CompanyName and @Phone, so the column list from
				// GetNonIdentityColumns must name those two columns in that order.
				// SCOPE_IDENTITY() writes the new key to @ShipperID, and that value is read back
				// after execution.
				queryString = String.Format("INSERT INTO {0} ({1}) VALUES(@CompanyName,@Phone)SET @ShipperID = SCOPE_IDENTITY() ", XMLHelper.GetTableName("Shippers"), XMLHelper.GetNonIdentityColumns("Shippers"));
				command = _dataBase.GetSqlStringCommand(queryString);
				AddValueParameter(command, "@CompanyName", shippers.CompanyName);
				AddValueParameter(command, "@Phone", shippers.Phone);
				_dataBase.AddOutParameter(command, XMLHelper.GetFieldName("Shippers", "ShipperID"), DbType.Int32, 4);
			}

			else if(shippers.EntityState == EntityState.Changed)
			{
				// Each changed name is used both as a column in SET and as a public property of
				// Shippers read by reflection. If CompanyName and Phone changed, the text becomes
				// "UPDATE <table> SET CompanyName = @CompanyName, Phone = @Phone" plus the WHERE
				// clause.
				Collection<string> columnNames = shippers.ChangedProperties();

				StringBuilder sb = new StringBuilder(String.Format("UPDATE {0} SET ",XMLHelper.GetTableName("Shippers")));
				
				foreach(String columnName in columnNames)
					sb.AppendFormat("{0} = @{0}, ", columnName);
				
				// Strips the ", " left after the last assignment.
				sb.Remove(sb.Length - 2, 2);
								
				// The row is found by OriginalData.ShipperID, the key as it was loaded, so a
				// changed ShipperID still updates the right row.
				sb.AppendFormat(" WHERE {0}", XMLHelper.GetWhereClause("Shippers", String.Format(" ShipperID = " + Helpers.GetWhereValue(shippers.OriginalData.ShipperID.ToString()))));
			
											
				queryString = sb.ToString();
				command = _dataBase.GetSqlStringCommand(queryString);

				foreach(String columnName in columnNames)
					AddValueParameter(command, "@" + columnName, typeof(Shippers).GetProperty(columnName).GetValue(shippers, null));
			}
			
			// The command is bound to the shared connection and transaction rather than run
			// through _dataBase, so it joins the caller's transaction.
			command.Connection = _connection;
			command.Transaction = transaction;
			
			try{
				command.ExecuteNonQuery();
				if(shippers.EntityState == EntityState.Added)
				{
					shippers.ShipperID = (int)_dataBase.GetParameterValue(command, XMLHelper.GetFieldName("Shippers", "ShipperID")); 
				}
			}
			catch (DbException dbExp)
			{
				// Only a DbException is wrapped together with the entity. Other exceptions pass
				// through unchanged.
				throw ExceptionHelper.FormatException(dbExp, shippers);
			}
		}

		private void SaveForiegnKey(Shippers shippers, Collection<Type> Types, DbTransaction transaction)
		{
		}

		/// <summary>
		/// Runs only when Collection&lt;Orders&gt; was requested. It saves the current orders in
		/// the same transaction, then deletes each original order that EqualOriginal matches to no
		/// current order. With original orders A and B and current orders A and C, A and C are
		/// saved and B is deleted.
		/// </summary>
		private void SaveCollections(Shippers shippers, Collection<Type> Types, DbTransaction transaction)
		{
			if(Types.Contains(typeof(Collection<Orders>)))
			{
				try{
					IOrdersReprository ordersReprository = new OrdersReprository(_dataBase, _connection);
					ordersReprository.Save(shippers.MyOrdersCollection, transaction);
				foreach(Orders orders in shippers.OriginalData.MyOrdersCollection)
				{
					bool found = false;
					foreach(Orders newOrders in shippers.MyOrdersCollection)
					{
						if(newOrders.EqualOriginal(orders))
						{
							found = true;
							break;
						}
					}
					
					if(!found)
						ordersReprository.Delete(orders, transaction);
				}
				}
				catch (DbException dbExp)
				{
					throw dbExp;
				}
			}
		}
		
		#endregion

		#region Delete methods
		
		public void Delete(Shippers shippers)
		{
			Delete(shippers, null);
		}
			
		public void Delete(Shippers shippers, DbTransaction transaction)
		{
			// Like the update, the delete targets the original key rather than the current
			// ShipperID.
			string queryString = String.Format("DELETE FROM {0} WHERE {1}", XMLHelper.GetTableName("Shippers"), XMLHelper.GetWhereClause("Shippers", String.Format(" ShipperID = " + Helpers.GetWhereValue(shippers.OriginalData.ShipperID.ToString()))));
			DbCommand command = _dataBase.GetSqlStringCommand(queryString);

			DbTransaction trans;
			if (transaction == null)
				trans = _connection.BeginTransaction();
			else
				trans = transaction;

			command.Connection = _connection;
			command.Transaction = trans;

			try
			{
				command.ExecuteNonQuery();
				if(transaction == null)
					trans.Commit();
			}
			catch(DbException dbExp)
			{
				if(transaction == null)
					trans.Rollback();
				throw ExceptionHelper.FormatException(dbExp, shippers);
			}
		}

		public void Delete(Collection<Shippers> shippersCollection)
		{
			Delete(shippersCollection, null);
		}
			
		public void Delete(Collection<Shippers> shippersCollection, DbTransaction transaction)
		{
			DbTransaction trans;
			if (transaction == null)
				trans = _connection.BeginTransaction();
			else
				trans = transaction;

			try
			{
				foreach(Shippers shippers in shippersCollection)
				{
					// Passing the shared transaction makes each single delete skip its own commit,
					// so the whole collection commits once.
					Delete(shippers, trans);
				}

				if(transaction == null)
					trans.Commit();
			}
			catch (InvalidEntityException ex)
			{
				if(transaction == null)
					trans.Rollback();

				throw ex;
			}
		}
		
		public void Delete(string ConditionString)
		{
			Delete(ConditionString, null);
		}
			
		public void Delete(string ConditionString, DbTransaction transaction)
		{
			// The condition string is passed through GetWhereClause, and the WHERE clause is
			// always present, whatever the condition.
			string queryString = String.Format("DELETE FROM {0} WHERE {1}", XMLHelper.GetTableName("Shippers"), XMLHelper.GetWhereClause("Shippers", ConditionString));
			DbCommand command = _dataBase.GetSqlStringCommand(queryString);

			DbTransaction trans;
			if (transaction == null)
				trans = _connection.BeginTransaction();
			else
				trans = transaction;

			command.Connection = _connection;
			command.Transaction = trans;

			try
			{
				command.ExecuteNonQuery();
				if(transaction == null)
					trans.Commit();
			}
			catch(DbException dbExp)
			{
				if(transaction == null)
					trans.Rollback();
				// With no entity to report, a new empty Shippers is given to the exception
				// formatter.
				throw ExceptionHelper.FormatException(dbExp, new Shippers());
			}
		}
		
		
		#endregion
		
		#region Helper Methods
		
		private Shippers ConstructShippers(IDataReader reader)
		{
			Shippers shippers = new Shippers();
		
			// Columns are found by the name GetFieldName returns rather than by position. A DBNull
			// value leaves the property at its default.
			int indexCompanyName = reader.GetOrdinal(XMLHelper.GetFieldName("Shippers", "CompanyName"));
			if(!reader.IsDBNull(indexCompanyName))
			{
				shippers.CompanyName = (string)reader.GetValue(indexCompanyName);
			}

			int indexPhone = reader.GetOrdinal(XMLHelper.GetFieldName("Shippers", "Phone"));
			if(!reader.IsDBNull(indexPhone))
			{
				shippers.Phone = (string)reader.GetValue(indexPhone);
			}

			int indexShipperID = reader.GetOrdinal(XMLHelper.GetFieldName("Shippers", "ShipperID"));
			if(!reader.IsDBNull(indexShipperID))
			{
				shippers.ShipperID = (int)reader.GetValue(indexShipperID);
			}
			return shippers;
		}
		
		private void GetAttachments(Shippers shippers, Type[] AttachedTypes)
		{
			foreach(Type Type in AttachedTypes)
			{
				// Collection<Orders> is the only attachment type recognised, and any other type in
				// the array is ignored.
				if(Type == typeof(Collection<Orders>))
				{
					// The orders repository shares this repository's Database and connection.
					IOrdersReprository ordersReprository = new OrdersReprository(_dataBase, _connection);
					shippers.MyOrdersCollection = ordersReprository.GetByShippers(shippers.ShipperID);
				}
			}
		}
		
		private void AddValueParameter(DbCommand command, string name, object value)
		{
			DbParameter parameter = command.CreateParameter();
			parameter.ParameterName = name;
			// ADO.NET needs DBNull.Value rather than null to send SQL NULL, so null property
			// values are converted here.
			parameter.Value = value ?? DBNull.Value;
			command.Parameters.Add(parameter);
		}
		
		private void AcceptChanges(Shippers shippers, Collection<Type> Types)
		{
			// Attached orders are accepted along with their shipper, so both stay in step after a
			// commit.
			if(Types.Contains(typeof(Collection<Orders>)))
			{
				foreach(Orders orders in shippers.MyOrdersCollection)
				    orders.AcceptChanges();
			}
			shippers.AcceptChanges();
		}
		#endregion
	}
}
