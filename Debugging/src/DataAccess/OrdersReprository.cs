/*
 * Reads, counts, saves and deletes order rows using SQL text built at runtime, turns reader rows
 * into Orders entities, and can also load or save the linked customer, employee, shipper and
 * order-detail records. Reads go through the Database object. Writes run on the shared connection
 * inside a transaction that a public method starts itself only when the caller passes null, and it
 * commits or rolls back only that transaction. Saves write linked parent records first, then the
 * order row, then its details, and call AcceptChanges only after a self-started transaction
 * commits. The Type values passed in choose which links are read or written.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;

using Debugging.Entities;


namespace Debugging.DataAccess {
	public class OrdersReprository : IOrdersReprository {
		/// <summary>
		/// Used to build commands and run reads (ExecuteReader, ExecuteScalar) and to declare and
		/// read output parameters.
		/// </summary>
		private Database _dataBase;
		/// <summary>
		/// Shared connection that writes run on and that transactions are started from, so
		/// BeginTransaction needs it to be open already.
		/// </summary>
		private DbConnection _connection;

		public OrdersReprository(Database dataBase, DbConnection connection) {
			_dataBase = dataBase;
			_connection = connection;
		}

		#region GetAll # Collection<Entities.Orders> GetAll(params Type[] AttachedTypes)
		public Collection<Entities.Orders> GetAll(params Type[] AttachedTypes) {
			// An empty condition makes Find leave out the WHERE clause, so every row comes back.
			return Find(string.Empty, AttachedTypes);
		}
		#endregion

		#region GetById # Entities.Orders GetById(int OrderID, params Type[] AttachedTypes)
		public Entities.Orders GetById(int OrderID, params Type[] AttachedTypes) {
			// Returns the order only when exactly one row matches; zero or several matches both
			// give null.
			Collection<Entities.Orders> ordersCollection = Find("OrderID = " + Helpers.GetWhereValue(OrderID.ToString()), AttachedTypes);
			if (ordersCollection.Count == 1) return ordersCollection[0];
			else return null;
		}
		#endregion

		#region GetByCustomers # Collection<Entities.Orders> GetByCustomers(string CustomerID, params Type[] AttachedTypes)
		public Collection<Entities.Orders> GetByCustomers(string CustomerID, params Type[] AttachedTypes) {
			return Find(" CustomerID = " + Helpers.GetWhereValue(CustomerID.ToString()), AttachedTypes);
		}
		#endregion

		#region GetByEmployees # Collection<Entities.Orders> GetByEmployees(int EmployeeID, params Type[] AttachedTypes)
		public Collection<Entities.Orders> GetByEmployees(int EmployeeID, params Type[] AttachedTypes) {
			return Find(" EmployeeID = " + Helpers.GetWhereValue(EmployeeID.ToString()), AttachedTypes);
		}
		#endregion

		#region GetByShippers # Collection<Entities.Orders> GetByShippers(int ShipVia, params Type[] AttachedTypes)
		public Collection<Entities.Orders> GetByShippers(int ShipVia, params Type[] AttachedTypes) {
			return Find(" ShipVia = " + Helpers.GetWhereValue(ShipVia.ToString()), AttachedTypes);
		}
		#endregion

		#region Find # Collection<Entities.Orders> Find(string ConditionString, params Type[] AttachedTypes)
		/// <summary>
		/// ConditionString goes through XMLHelper.GetWhereClause. Rows are read in full and the
		/// reader is closed before any attachments are loaded, so the extra repository queries do
		/// not run while this reader is open.
		/// </summary>
		public Collection<Entities.Orders> Find(string ConditionString, params Type[] AttachedTypes) {
			string sql = string.Empty;
			// Only an exactly empty string drops the WHERE clause; any other value, including
			// null, takes the WHERE branch.
			if (ConditionString == string.Empty) sql = string.Format("SELECT {0} FROM {1}", XMLHelper.GetTableColumns("Orders"),
													XMLHelper.GetTableName("Orders"));
			else sql = string.Format("SELECT {0} FROM {1} WHERE {2}", XMLHelper.GetTableColumns("Orders"),
	   XMLHelper.GetTableName("Orders"), XMLHelper.GetWhereClause("Orders", ConditionString));
			DbCommand command = _dataBase.GetSqlStringCommand(sql);
			Collection<Entities.Orders> ordersCollection = new Collection<Entities.Orders>();
			using (command) {
				using (IDataReader reader = _dataBase.ExecuteReader(command)) {
					while (reader.Read()) {
						ordersCollection.Add(ConstructOrders(reader));
					}
				}
			}

			foreach (Entities.Orders orders in ordersCollection) {
				// Attachments are loaded only when at least one type was requested.
				if (AttachedTypes.Length > 0)
					GetAttachments(orders, AttachedTypes);
				// Marks a freshly loaded order as the baseline state, which SaveEntity reads when
				// it decides whether to skip, insert or update.
				orders.AcceptChanges();
			}

			return ordersCollection;

		}
		#endregion

		#region FindCount # int FindCount(string ConditionString)
		public int FindCount(string ConditionString) {
			string sql = string.Empty;
			if (ConditionString == string.Empty) sql = string.Format("SELECT Count(*) FROM {0}",
													XMLHelper.GetTableName("Orders"));
			else sql = string.Format("SELECT Count(*) FROM {0} WHERE {1}",
	   XMLHelper.GetTableName("Orders"), XMLHelper.GetWhereClause("Orders", ConditionString));
			DbCommand command = _dataBase.GetSqlStringCommand(sql);
			// Count(*) comes back as a boxed int, which this cast unboxes.
			int numberOfRecords = (int)_dataBase.ExecuteScalar(command);
			return numberOfRecords;
		}
		#endregion

		#region Save Collection<Entities.Orders> ordersCollection, params Type[] AttachedTypes
		public void Save(Collection<Entities.Orders> ordersCollection, params Type[] AttachedTypes) {
			Save(ordersCollection, null, AttachedTypes);
		}

		#endregion

		#region Save Collection<Entities.Orders> ordersCollection, DbTransaction transaction, params Type[] AttachedTypes
		/// <summary>
		/// The params array is copied into a Collection&lt;Type&gt; because the helper methods look
		/// up requested types with Contains.
		/// </summary>
		public void Save(Collection<Entities.Orders> ordersCollection, DbTransaction transaction, params Type[] AttachedTypes) {
			Collection<Type> types = new Collection<Type>();
			foreach (Type type in AttachedTypes) {
				types.Add(type);
			}
			DbTransaction tx;
			// This method owns the transaction only when none is passed in. Every order in the
			// collection is saved on the same transaction, so a self-started save commits all of
			// them or none.
			if (transaction == null) tx = _connection.BeginTransaction();
			else tx = transaction;
			try {
				foreach (Entities.Orders orders in ordersCollection) {
					// Passing the non-null tx makes the single-order Save neither commit nor call
					// AcceptChanges for each order.
					Save(orders, tx, AttachedTypes);
				}
				if (transaction == null) tx.Commit();

			}
			catch (Entities.InvalidEntityException ie) {
				if (transaction == null) tx.Rollback();
				throw ie;
			}
			catch {
				if (transaction == null) tx.Rollback();
				throw;
			}
			finally {
				if (transaction == null) tx.Dispose();
			}
			// Entities are reset only after this method's own commit. With a caller's transaction
			// they keep their states, because that transaction may still roll back.
			if (transaction == null) {
				foreach (Entities.Orders orders in ordersCollection) {
					AcceptChanges(orders, types);
				}
			}
		}
		#endregion

		#region Save Entities.Orders orders, params Type[] AttachedTypes
		public void Save(Entities.Orders orders, params Type[] AttachedTypes) {
			Save(orders, null, AttachedTypes);

		}
		#endregion

		#region Save Entities.Orders orders, DbTransaction transaction, params Type[] AttachedTypes
		public void Save(Entities.Orders orders, DbTransaction transaction, params Type[] AttachedTypes) {
			Collection<Type> types = new Collection<Type>();
			foreach (Type type in AttachedTypes) {
				types.Add(type);
			}
			DbTransaction tx;

			// Same ownership rule as the collection overload: commit, rollback and dispose happen
			// only for a transaction started here.
			if (transaction == null) tx = _connection.BeginTransaction();
			else tx = transaction;
			try {
				// Linked parent records are written before the order row. Details are written
				// after SaveEntity, so an inserted order already holds its new OrderID when they
				// are saved.
				SaveForiegnKey(orders, types, tx);
				SaveEntity(orders, tx);
				SaveCollections(orders, types, tx);

				if (transaction == null) tx.Commit();
			}
			catch (Entities.InvalidEntityException ie) {
				if (transaction == null) tx.Rollback();
				throw ie;
			}
			catch {
				if (transaction == null) tx.Rollback();
				throw;
			}
			finally {
				if (transaction == null) tx.Dispose();
			}
			// AcceptChanges runs after commit and outside the try, so a rollback leaves entity
			// states as they were and the save can be retried.
			if (transaction == null) AcceptChanges(orders, types);

		}
		#endregion

		#region SaveEntity # void SaveEntity(Entities.Orders orders, DbTransaction transaction)
		private void SaveEntity(Entities.Orders orders, DbTransaction transaction) {

			if (orders == null) throw new ArgumentException("Orders can not be null");
			string sql = string.Empty;
			DbCommand command = null;
			// An unchanged order sends no command at all.
			if (orders.EntityState == EntityState.Unchanged)
				return;

			if (orders.EntityState == EntityState.Added) {
				// The values must come in the same order as the column list returned by
				// GetNonIdentityColumns. The trailing SET assigns SCOPE_IDENTITY(), the identity
				// value produced by this INSERT, to the output parameter.
				sql = string.Format("INSERT INTO {0} ({1}) VALUES({2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14})SET @OrderID = SCOPE_IDENTITY() ", XMLHelper.GetTableName("Orders"), XMLHelper.GetNonIdentityColumns("Orders"), 
					Helpers.GetPropertyValue(orders, "CustomerID"), 
					Helpers.GetPropertyValue(orders, "EmployeeID"), 
					Helpers.GetPropertyValue(orders, "Freight"), 
					Helpers.GetPropertyValue(orders, "OrderDate"), 
					Helpers.GetPropertyValue(orders, "RequiredDate"), 
					Helpers.GetPropertyValue(orders, "ShipAddress"), 
					Helpers.GetPropertyValue(orders, "ShipCity"), 
					Helpers.GetPropertyValue(orders, "ShipCountry"), 
					Helpers.GetPropertyValue(orders, "ShipName"), 
					Helpers.GetPropertyValue(orders, "ShippedDate"), 
					Helpers.GetPropertyValue(orders, "ShipPostalCode"), 
					Helpers.GetPropertyValue(orders, "ShipRegion"), 
					Helpers.GetPropertyValue(orders, "ShipVia"));
				command = _dataBase.GetSqlStringCommand(sql);

				// The output parameter's name comes from GetFieldName and is read back with the
				// same name after execution; 4 is the byte size of an Int32.
				_dataBase.AddOutParameter(command, XMLHelper.GetFieldName("Orders", "OrderID"), DbType.Int32, 4);
			}

			if (orders.EntityState == EntityState.Changed) {
				// Only changed columns are written. For example, if ShipCity and Freight changed,
				// the builder holds "UPDATE t SET ShipCity = x, Freight = y, " and the Remove
				// below trims the final ", ".
				Collection<string> changedProperties = orders.ChangedProperties();
				StringBuilder sqlBuilder = new StringBuilder(string.Format("UPDATE {0} SET ", 
																XMLHelper.GetTableName("Orders")));
				foreach(string column in changedProperties) {
					sqlBuilder.AppendFormat("{0} = {1}, ", column, Helpers.GetPropertyValue(orders, column));
				}
				sqlBuilder.Remove(sqlBuilder.Length - 2, 2);
				// The row is found by the OrderID held in OriginalData, which is the key as
				// loaded, not the current property value.
				sqlBuilder.AppendFormat(" WHERE {0}", XMLHelper.GetWhereClause("Orders", string.Format(" OrderID = " + Helpers.GetWhereValue(orders.OriginalData.OrderID.ToString()))));
				sql = sqlBuilder.ToString();
				command = _dataBase.GetSqlStringCommand(sql);
			}
			// The command runs directly rather than through _dataBase, so it is bound to the
			// shared connection and the transaction by hand in order to join it.
			command.Connection = _connection;
			command.Transaction = transaction;
			
			try {
				command.ExecuteNonQuery();
				// The state is still Added here because AcceptChanges runs only after the
				// transaction commits, so the new identity is copied back only for inserts.
				if (orders.EntityState == EntityState.Added) {
					orders.OrderID = (int)_dataBase.GetParameterValue(command, XMLHelper.GetFieldName("Orders", "OrderID"));
				}
			}
			catch (DbException e) {
				// Database errors are rewrapped by ExceptionHelper with the failing order; other
				// exceptions pass through unchanged.
				throw ExceptionHelper.FormatException(e, orders);
			}
		}
		#endregion
		#region SaveForiegnKey # void SaveForiegnKey(Entities.Orders orders, Collection<Type> Types, DbTransaction transaction)
		private void SaveForiegnKey(Entities.Orders orders, Collection<Type> Types, DbTransaction transaction) {
			// Each requested parent type is saved by its own repository on the same connection and
			// transaction, so it commits or rolls back together with the order.
			if (Types.Contains(typeof(Entities.Customers))) {
				try {
					ICustomersReprository customerReprository = new CustomersReprository(_dataBase, _connection);
					customerReprository.Save(orders.CustomersSource, transaction);
				}
				catch (DbException e) {
					throw e;
				}
			}
			if (Types.Contains(typeof(Entities.Employees))) {
				try {
					IEmployeesReprository employeeReprository = new EmployeesReprository(_dataBase, _connection);
					employeeReprository.Save(orders.EmployeesSource, transaction);
				}
				catch (DbException e) {
					throw e;
				}
			}
			if (Types.Contains(typeof(Entities.Shippers))) {
				try {
					IShippersReprository shipperReprository = new ShippersReprository(_dataBase, _connection);
					shipperReprository.Save(orders.ShippersSource, transaction);
				}
				catch (DbException e) {
					throw e;
				}
			}
		}

		#endregion

		#region SaveCollections # Save Collections under the entity
		private void SaveCollections(Entities.Orders orders, Collection<Type> Types, DbTransaction transaction) {
			// Details are synced in two steps: the current collection is saved, then every
			// original detail with no EqualOriginal match in the current collection is deleted.
			// For example, if the originals were A, B, C and the current set is A, C, D, the save
			// handles A, C and D and B is deleted.
			if (Types.Contains(typeof(Collection<Entities.OrderDetails>))) {
				try {
					IOrderDetailsReprository orderDetailsReprository = new OrderDetailsReprository(_dataBase, _connection);
					orderDetailsReprository.Save(orders.MyOrderDetailsCollection, transaction);
					foreach(Entities.OrderDetails orderDetails in orders.OriginalData.MyOrderDetailsCollection) {
						bool found = false;
						foreach(Entities.OrderDetails currentOrderDetails in orders.MyOrderDetailsCollection) {
							if (currentOrderDetails.EqualOriginal(orderDetails)) {
								found = true;
								break;
							}
						}
						if (!found) orderDetailsReprository.Delete(orderDetails, transaction);
					}
				}
				catch (DbException e) {
					throw e;
				}
			}
		}
		#endregion

		#region Delete Entities.Orders orders
		public void Delete(Entities.Orders orders) {
			Delete(orders, null);
		}
		#region Delete Entities.Orders orders, DbTransaction transaction
		/// <summary>
		/// The row is matched on OriginalData.OrderID. A transaction is started here only when none
		/// is passed in.
		/// </summary>
		public void Delete(Entities.Orders orders, DbTransaction transaction) {
			string sql = string.Format("DELETE FROM {0} WHERE {1}", XMLHelper.GetTableName("Orders"), 
				XMLHelper.GetWhereClause("Orders", string.Format(" OrderID = " + Helpers.GetWhereValue(orders.OriginalData.OrderID.ToString()))));
			DbCommand command = _dataBase.GetSqlStringCommand(sql);
			DbTransaction tx;
			if (transaction == null) tx = _connection.BeginTransaction();
			else tx = transaction;
			command.Connection = _connection;
			command.Transaction = tx;
			try {
				command.ExecuteNonQuery();
				if (transaction == null) tx.Commit();
			}
			catch (DbException e) {
				if (transaction == null) tx.Rollback();
				throw ExceptionHelper.FormatException(e, orders);
			}
		}

		#endregion

		#endregion

		#region Delete # Delete a Collection of Entities 
		public void Delete(Collection<Entities.Orders> ordersCollection) {
			Delete(ordersCollection, null);
		}

		#region Delete # Delete a Collection of Entities with transaction
		/// <summary>
		/// All deletions share one transaction, so a self-started run deletes every order or none.
		/// </summary>
		public void Delete(Collection<Entities.Orders> ordersCollection, DbTransaction transaction) {
			DbTransaction tx;
			if (transaction == null) tx = _connection.BeginTransaction();
			else tx = transaction;

			try {
				foreach (Entities.Orders orders in ordersCollection) {
					// Passing tx keeps the single-order Delete from committing each row on its
					// own.
					Delete(orders, tx);
				}
				if (transaction == null) tx.Commit();
			}
			catch (Entities.InvalidEntityException ie) {
				if (transaction == null) tx.Rollback();
				throw ie;
			}
		}
		#endregion
		#endregion
		#region Delete # Delete By Condition
		public void Delete(string ConditionString) {
			Delete(ConditionString, null);
		}

		#region Delete Delete By Condition With Transaction
		/// <summary>
		/// Removes every row that ConditionString selects, in a single statement.
		/// </summary>
		public void Delete(string ConditionString, DbTransaction transaction) {

			string sql = string.Format("DELETE FROM {0} WHERE {1}", XMLHelper.GetTableName("Orders"),
				XMLHelper.GetWhereClause("Orders", ConditionString));
			DbCommand command = _dataBase.GetSqlStringCommand(sql);
			DbTransaction tx;
			if (transaction == null) tx = _connection.BeginTransaction();
			else tx = transaction;
			command.Connection = _connection;
			command.Transaction = tx;
			try {
				command.ExecuteNonQuery();
				if (transaction == null) tx.Commit();
			}
			catch (DbException e) {
				if (transaction == null) tx.Rollback();
				// No entity exists for a delete by condition, so an empty Orders is passed to the
				// exception helper.
				throw ExceptionHelper.FormatException(e, new Entities.Orders());
			}
		}
		#endregion
		#endregion

		#region Construct Entities.Orders from IDataReader
		/// <summary>
		/// Each column is found by ordinal through its mapped field name. A DBNull column is
		/// skipped and leaves the property at its default. Each cast unboxes the provider value, so
		/// the column type must match, for example decimal for Freight and int for OrderID.
		/// </summary>
		private Entities.Orders ConstructOrders(IDataReader reader) {
			Entities.Orders orders = new Entities.Orders();
			int ordinalCustomerID = reader.GetOrdinal(XMLHelper.GetFieldName("Orders", "CustomerID"));
			if (!reader.IsDBNull(ordinalCustomerID)) {
				orders.CustomerID = (string)reader.GetValue(ordinalCustomerID);
			}
			int ordinalEmployeeID = reader.GetOrdinal(XMLHelper.GetFieldName("Orders", "EmployeeID"));
			if (!reader.IsDBNull(ordinalEmployeeID)) {
				orders.EmployeeID = (int?)reader.GetValue(ordinalEmployeeID);
			}
			int ordinalFreight = reader.GetOrdinal(XMLHelper.GetFieldName("Orders", "Freight"));
			if (!reader.IsDBNull(ordinalFreight)) {
				orders.Freight = (decimal?)reader.GetValue(ordinalFreight);
			}
			int ordinalOrderDate = reader.GetOrdinal(XMLHelper.GetFieldName("Orders", "OrderDate"));
			if (!reader.IsDBNull(ordinalOrderDate)) {
				orders.OrderDate = (DateTime?)reader.GetValue(ordinalOrderDate);
			}
			int ordinalOrderID = reader.GetOrdinal(XMLHelper.GetFieldName("Orders", "OrderID"));
			if (!reader.IsDBNull(ordinalOrderID)) {
				orders.OrderID = (int)reader.GetValue(ordinalOrderID);
			}
			int ordinalRequiredDate = reader.GetOrdinal(XMLHelper.GetFieldName("Orders", "RequiredDate"));
			if (!reader.IsDBNull(ordinalRequiredDate)) {
				orders.RequiredDate = (DateTime?)reader.GetValue(ordinalRequiredDate);
			}
			int ordinalShipAddress = reader.GetOrdinal(XMLHelper.GetFieldName("Orders", "ShipAddress"));
			if (!reader.IsDBNull(ordinalShipAddress)) {
				orders.ShipAddress = (string)reader.GetValue(ordinalShipAddress);
			}
			int ordinalShipCity = reader.GetOrdinal(XMLHelper.GetFieldName("Orders", "ShipCity"));
			if (!reader.IsDBNull(ordinalShipCity)) {
				orders.ShipCity = (string)reader.GetValue(ordinalShipCity);
			}
			int ordinalShipCountry = reader.GetOrdinal(XMLHelper.GetFieldName("Orders", "ShipCountry"));
			if (!reader.IsDBNull(ordinalShipCountry)) {
				orders.ShipCountry = (string)reader.GetValue(ordinalShipCountry);
			}
			int ordinalShipName = reader.GetOrdinal(XMLHelper.GetFieldName("Orders", "ShipName"));
			if (!reader.IsDBNull(ordinalShipName)) {
				orders.ShipName = (string)reader.GetValue(ordinalShipName);
			}
			int ordinalShippedDate = reader.GetOrdinal(XMLHelper.GetFieldName("Orders", "ShippedDate"));
			if (!reader.IsDBNull(ordinalShippedDate)) {
				orders.ShippedDate = (DateTime?)reader.GetValue(ordinalShippedDate);
			}
			int ordinalShipPostalCode = reader.GetOrdinal(XMLHelper.GetFieldName("Orders", "ShipPostalCode"));
			if (!reader.IsDBNull(ordinalShipPostalCode)) {
				orders.ShipPostalCode = (string)reader.GetValue(ordinalShipPostalCode);
			}
			int ordinalShipRegion = reader.GetOrdinal(XMLHelper.GetFieldName("Orders", "ShipRegion"));
			if (!reader.IsDBNull(ordinalShipRegion)) {
				orders.ShipRegion = (string)reader.GetValue(ordinalShipRegion);
			}
			int ordinalShipVia = reader.GetOrdinal(XMLHelper.GetFieldName("Orders", "ShipVia"));
			if (!reader.IsDBNull(ordinalShipVia)) {
				orders.ShipVia = (int?)reader.GetValue(ordinalShipVia);
			}
			return orders;
		}
		#endregion

		#region GetAttachments # Get The Entity Attachments 
		/// <summary>
		/// Each requested type triggers one query per order. A foreign key is followed only when it
		/// is not null, and the first returned row is attached. Details are fetched by the order's
		/// OrderID.
		/// </summary>
		private void GetAttachments(Entities.Orders orders, Type[] AttachedTypes ) {
			foreach (Type t in AttachedTypes) {
				if (t == typeof(Entities.Customers)) {
					ICustomersReprository customersReprository = new CustomersReprository(_dataBase, _connection);
					if (orders.CustomerID != null)
						orders.CustomersSource = customersReprository.Find(string.Format(" CustomerID = " + Helpers.GetWhereValue(orders.CustomerID)))[0];
				}
				if (t == typeof(Entities.Employees)) {
					IEmployeesReprository employeesReprository = new EmployeesReprository(_dataBase, _connection);
					if (orders.EmployeeID != null)
						orders.EmployeesSource = employeesReprository.Find(string.Format(" EmployeeID = " + orders.EmployeeID.ToString()))[0];
				}
				if (t == typeof(Entities.Shippers)) {
					IShippersReprository shippersReprository = new ShippersReprository(_dataBase, _connection);
					if (orders.ShipVia != null)
						orders.ShippersSource = shippersReprository.Find(string.Format(" ShipperID = " + orders.ShipVia.ToString()))[0];
				}
				if (t == typeof(Collection<Entities.OrderDetails>)) {
					IOrderDetailsReprository orderDetailsReprository = new OrderDetailsReprository(_dataBase, _connection);
					orders.MyOrderDetailsCollection = orderDetailsReprository.GetByOrders(orders.OrderID);
				}
			}
		}
		#endregion

		#region AcceptChanges # Accept the changes on the entity and any attachments
		/// <summary>
		/// Resets the requested attachments and then the order itself, so the requested parents,
		/// the details and the order all become the new baseline together.
		/// </summary>
		private void AcceptChanges(Entities.Orders orders, Collection<Type> Types) {
			if (Types.Contains(typeof(Entities.Customers))) orders.CustomersSource.AcceptChanges();
			if (Types.Contains(typeof(Entities.Employees))) orders.EmployeesSource.AcceptChanges();
			if (Types.Contains(typeof(Entities.Shippers))) orders.ShippersSource.AcceptChanges();
			if (Types.Contains(typeof(Collection<Entities.OrderDetails>))) {
				foreach(Entities.OrderDetails currentOrderDetails in orders.MyOrderDetailsCollection)
					currentOrderDetails.AcceptChanges();
			}
			orders.AcceptChanges();
		}
		#endregion

    }
}
