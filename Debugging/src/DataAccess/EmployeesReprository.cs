/*
 * Loads, saves and deletes rows of the Employees table for Employees entities, with table and
 * column names supplied by XMLHelper. Find builds each entity from a reader, loads the related
 * objects named by AttachedTypes and accepts its changes. Saving writes the EmployeesSource
 * parent, then the row according to its EntityState, then the child collections, deleting children
 * no longer present. Each save and delete joins the caller's transaction when one is passed;
 * otherwise it begins one on _connection, which must be open, and commits or rolls it back itself.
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

	public class EmployeesReprository : IEmployeesReprository
	{
		/// <summary>
		/// Reads go through this object's ExecuteReader and ExecuteScalar; writes run their
		/// commands on _connection inside a transaction.
		/// </summary>
		private Database _dataBase;
		private DbConnection _connection;

		/// <summary>
		/// The columns of an insert, in the order of GetNonIdentityColumns.
		/// </summary>
		private static readonly string[] insertProperties = new string[] { "Address", "BirthDate", "City", "Country", "Extension", "FirstName", "HireDate", "HomePhone", "LastName", "Notes", "Photo", "PhotoPath", "PostalCode", "Region", "ReportsTo", "Title", "TitleOfCourtesy" };

		public EmployeesReprository(Database dataBase, DbConnection connection)
		{
			_dataBase = dataBase;
			_connection = connection;
		}

		#region Select Methods
		
		/// <summary>
		/// An empty condition makes Find leave out the WHERE clause.
		/// </summary>
		public Collection<Employees> GetAll(params Type[] AttachedTypes)
		{
			return Find(string.Empty, AttachedTypes);
		}
		
		public Employees GetById(int EmployeeID, params Type[] AttachedTypes)
		{
			// Returns null when no row or more than one row matches.
			Collection<Employees> col = Find("EmployeeID = " + Helpers.GetWhereValue(EmployeeID.ToString()), AttachedTypes);
			if(col.Count == 1)
				return col[0];
			else
				return null;
		}

		/// <summary>
		/// The direct reports of the employee whose EmployeeID equals ReportsTo; GetAttachments
		/// fills MyEmployeesCollection with it.
		/// </summary>
		public Collection<Employees> GetByEmployees(int ReportsTo, params Type[] AttachedTypes)
		{
			return Find(" ReportsTo = " + Helpers.GetWhereValue(ReportsTo.ToString()), AttachedTypes);
		}
		
		/// <summary>
		/// ConditionString goes through XMLHelper.GetWhereClause into the SQL text; only
		/// string.Empty selects the branch without WHERE, so a null condition takes the WHERE
		/// branch.
		/// </summary>
		public Collection<Employees> Find(string ConditionString, params Type[] AttachedTypes)
		{
			string queryString = string.Empty;
			if(ConditionString == string.Empty)
				queryString = String.Format("SELECT {0} FROM {1}", XMLHelper.GetTableColumns("Employees"), XMLHelper.GetTableName("Employees"));
			else
				queryString = String.Format("SELECT {0} FROM {1} WHERE {2}", XMLHelper.GetTableColumns("Employees"), XMLHelper.GetTableName("Employees"), XMLHelper.GetWhereClause("Employees", ConditionString));
					
			DbCommand command = _dataBase.GetSqlStringCommand(queryString);
			
			Collection<Employees> col = new Collection<Employees>();
			
			using(command)
			using (IDataReader reader = _dataBase.ExecuteReader(command))
			{  			
				while (reader.Read()) 
				{
					col.Add(ConstructEmployees(reader));
				} 
			}
			// Attachments are loaded only after the reader is disposed, each with its own query;
			// AcceptChanges then runs on every entity whether or not it has attachments.
			foreach(Employees employees in col)
			{
				if(AttachedTypes.Length > 0)
					GetAttachments(employees, AttachedTypes);

				employees.AcceptChanges();
			}
			
			return col;
		}
		
		public int FindCount(string ConditionString)
		{
			string queryString = string.Empty;
			if(ConditionString == string.Empty)
				queryString = String.Format("SELECT Count(*) FROM {0}", XMLHelper.GetTableName("Employees"));
			else
				queryString = String.Format("SELECT Count(*) FROM {0} WHERE {1}", XMLHelper.GetTableName("Employees"), XMLHelper.GetWhereClause("Employees", ConditionString));
			DbCommand command = _dataBase.GetSqlStringCommand(queryString);
			// SQL Server's COUNT(*) returns an int, which the cast unboxes.
			int result = (int)_dataBase.ExecuteScalar(command);
			
			return result;
		}
		
		#endregion
		
		#region Save methods
		
		/// <summary>
		/// A null transaction makes the other overload begin, commit and accept changes itself.
		/// </summary>
		public void Save(Collection<Employees> employeesCollection, params Type[] AttachedTypes)
		{
			Save(employeesCollection, null, AttachedTypes);
		}
			
		public void Save(Collection<Employees> employeesCollection, DbTransaction transaction, params Type[] AttachedTypes)
		{
			// Copies the attached types into a Collection for the Contains checks in
			// AcceptChanges.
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
				// Each entity is saved through the single-entity overload with the shared
				// transaction, so that overload neither commits nor accepts changes; both happen
				// here once for the whole collection.
				foreach(Employees employees in employeesCollection)
					Save(employees, trans, AttachedTypes);

				if(transaction == null)
					trans.Commit();
			}
			catch (Exception ex)
			{
				// Only a transaction begun here is rolled back; a caller's transaction is left to
				// the caller, and the exception is rethrown either way.
				if(transaction == null)
					trans.Rollback();

				throw ex;
			}
			// Changes are accepted only after this method's own commit, so inside a caller's
			// transaction the entities keep their states and still show as pending if the caller
			// rolls back.
			if(transaction == null)
			{
				foreach(Employees employees in employeesCollection)
					AcceptChanges(employees, Types);
			}
		}
		
		public void Save(Employees employees, params Type[] AttachedTypes)
		{
			Save(employees, null, AttachedTypes);
		}
			
		public void Save(Employees employees, DbTransaction transaction, params Type[] AttachedTypes)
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
				// The parent is written before this row and the child collections after it, so
				// rows that others point at are saved ahead of them.
				SaveForiegnKey(employees,  Types,  trans);
				
				SaveEntity(employees, trans);

				SaveCollections(employees,  Types, trans);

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
				AcceptChanges(employees, Types);
		}

		/// <summary>
		/// Writes one row by EntityState: Unchanged does nothing, Added inserts every non-identity
		/// column and reads the new identity back, Changed updates only the changed columns of the
		/// row found by the original EmployeeID.
		/// </summary>
		private void SaveEntity(Employees employees, DbTransaction transaction)
		{
			if(employees == null)
				throw new ArgumentException("Employees can not be null");

			string queryString = String.Empty;
			DbCommand command = null;

			if(employees.EntityState == EntityState.Unchanged)
				return;

			if(employees.EntityState == EntityState.Added)
			{
				// For properties A and B this gives VALUES(@A,@B)SET @EmployeeID =
				// SCOPE_IDENTITY(): Join puts "@" before every name but the first, which the
				// format's "@{2}" supplies.
				queryString = String.Format("INSERT INTO {0} ({1}) VALUES(@{2})SET @EmployeeID = SCOPE_IDENTITY() ", XMLHelper.GetTableName("Employees"), XMLHelper.GetNonIdentityColumns("Employees"), string.Join(",@", insertProperties));
				command = _dataBase.GetSqlStringCommand(queryString);
				foreach(String propertyName in insertProperties)
					AddValueParameter(command, "@" + propertyName, typeof(Employees).GetProperty(propertyName).GetValue(employees, null));
				// The same field name is used after execution to read the new identity from this
				// parameter.
				_dataBase.AddOutParameter(command, XMLHelper.GetFieldName("Employees", "EmployeeID"), DbType.Int32, 4);
			}

			else if(employees.EntityState == EntityState.Changed)
			{
				// Each name from ChangedProperties serves at once as column name, parameter name
				// and Employees property name.
				Collection<string> columnNames = employees.ChangedProperties();

				StringBuilder sb = new StringBuilder(String.Format("UPDATE {0} SET ",XMLHelper.GetTableName("Employees")));
				
				foreach(String columnName in columnNames)
					sb.AppendFormat("{0} = @{0}, ", columnName);
				
				// Cuts the ", " after the last assignment; e.g. "SET City = @City, Notes = @Notes,
				// " ends in "@Notes".
				sb.Remove(sb.Length - 2, 2);
								
				// The row is found by OriginalData's EmployeeID, the key as it was loaded.
				sb.AppendFormat(" WHERE {0}", XMLHelper.GetWhereClause("Employees", String.Format(" EmployeeID = " + Helpers.GetWhereValue(employees.OriginalData.EmployeeID.ToString()))));
											
				queryString = sb.ToString();
				command = _dataBase.GetSqlStringCommand(queryString);

				foreach(String columnName in columnNames)
					AddValueParameter(command, "@" + columnName, typeof(Employees).GetProperty(columnName).GetValue(employees, null));
			}
			
			// A command run on a connection with a pending transaction must carry that
			// transaction, so both are set before executing.
			command.Connection = _connection;
			command.Transaction = transaction;
			
			try{
				command.ExecuteNonQuery();
				// The state is still Added here, so the identity from SCOPE_IDENTITY is copied
				// into EmployeeID.
				if(employees.EntityState == EntityState.Added)
				{
					employees.EmployeeID = (int)_dataBase.GetParameterValue(command, XMLHelper.GetFieldName("Employees", "EmployeeID")); 
				}
			}
			catch (DbException dbExp)
			{
				// Database errors are rethrown as the exception ExceptionHelper.FormatException
				// builds from the error and the entity.
				throw ExceptionHelper.FormatException(dbExp, employees);
			}
		}

		/// <summary>
		/// Runs only when typeof(Employees) is attached, saving EmployeesSource through a new
		/// repository in the same transaction.
		/// </summary>
		private void SaveForiegnKey(Employees employees, Collection<Type> Types, DbTransaction transaction)
		{
			if(Types.Contains(typeof(Employees)))
			{
				try{
					IEmployeesReprository employeesReprository = new EmployeesReprository(_dataBase, _connection);
					employeesReprository.Save(employees.EmployeesSource, transaction);
				}
				catch (DbException dbExp)
				{
					throw dbExp;
				}
			}
		}

		/// <summary>
		/// For each attached collection type, saves the current children in the same transaction,
		/// then deletes each child of OriginalData's collection that no current child matches by
		/// EqualOriginal; e.g. original children 1, 2, 3 and current children 1, 3 delete 2.
		/// </summary>
		private void SaveCollections(Employees employees, Collection<Type> Types, DbTransaction transaction)
		{
			if(Types.Contains(typeof(Collection<Employees>)))
			{
				try{
					IEmployeesReprository employeesReprository = new EmployeesReprository(_dataBase, _connection);
					employeesReprository.Save(employees.MyEmployeesCollection, transaction);
				foreach(Employees child in employees.OriginalData.MyEmployeesCollection)
				{
					bool found = false;
					foreach(Employees newChild in employees.MyEmployeesCollection)
					{
						if(newChild.EqualOriginal(child))
						{
							found = true;
							break;
						}
					}
					
					if(!found)
						employeesReprository.Delete(child, transaction);
				}
				}
				catch (DbException dbExp)
				{
					throw dbExp;
				}
			}
			if(Types.Contains(typeof(Collection<EmployeeTerritories>)))
			{
				try{
					IEmployeeTerritoriesReprository employeeTerritoriesReprository = new EmployeeTerritoriesReprository(_dataBase, _connection);
					employeeTerritoriesReprository.Save(employees.MyEmployeeTerritoriesCollection, transaction);
				foreach(EmployeeTerritories employeeTerritories in employees.OriginalData.MyEmployeeTerritoriesCollection)
				{
					bool found = false;
					foreach(EmployeeTerritories newEmployeeTerritories in employees.MyEmployeeTerritoriesCollection)
					{
						if(newEmployeeTerritories.EqualOriginal(employeeTerritories))
						{
							found = true;
							break;
						}
					}
					
					if(!found)
						employeeTerritoriesReprository.Delete(employeeTerritories, transaction);
				}
				}
				catch (DbException dbExp)
				{
					throw dbExp;
				}
			}
			if(Types.Contains(typeof(Collection<Orders>)))
			{
				try{
					IOrdersReprository ordersReprository = new OrdersReprository(_dataBase, _connection);
					ordersReprository.Save(employees.MyOrdersCollection, transaction);
				foreach(Orders orders in employees.OriginalData.MyOrdersCollection)
				{
					bool found = false;
					foreach(Orders newOrders in employees.MyOrdersCollection)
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
		
		public void Delete(Employees employees)
		{
			Delete(employees, null);
		}
			
		public void Delete(Employees employees, DbTransaction transaction)
		{
			string queryString = String.Format("DELETE FROM {0} WHERE {1}", XMLHelper.GetTableName("Employees"), XMLHelper.GetWhereClause("Employees", String.Format(" EmployeeID = " + Helpers.GetWhereValue(employees.OriginalData.EmployeeID.ToString()))));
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
				throw ExceptionHelper.FormatException(dbExp, employees);
			}
		}

		public void Delete(Collection<Employees> employeesCollection)
		{
			Delete(employeesCollection, null);
		}
			
		/// <summary>
		/// All rows are deleted in one shared transaction, committed once after the last delete.
		/// </summary>
		public void Delete(Collection<Employees> employeesCollection, DbTransaction transaction)
		{
			DbTransaction trans;
			if (transaction == null)
				trans = _connection.BeginTransaction();
			else
				trans = transaction;

			try
			{
				foreach(Employees employees in employeesCollection)
				{
					Delete(employees, trans);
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
			string queryString = String.Format("DELETE FROM {0} WHERE {1}", XMLHelper.GetTableName("Employees"), XMLHelper.GetWhereClause("Employees", ConditionString));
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
				// No single entity is involved, so the error is formatted against a new, empty
				// Employees.
				throw ExceptionHelper.FormatException(dbExp, new Employees());
			}
		}
		
		#endregion
		
		#region Helper Methods
		
		/// <summary>
		/// EmployeeID is read on its own because it is the identity column and absent from
		/// insertProperties.
		/// </summary>
		private Employees ConstructEmployees(IDataReader reader)
		{
			Employees employees = new Employees();

			// GetOrdinal throws when the reader lacks the field, so the SELECT must return every
			// column read here.
			int indexEmployeeID = reader.GetOrdinal(XMLHelper.GetFieldName("Employees", "EmployeeID"));
			if(!reader.IsDBNull(indexEmployeeID))
			{
				employees.EmployeeID = (int)reader.GetValue(indexEmployeeID);
			}

			// Every non-identity column is copied by reflection into the property of the same
			// name; a DBNull leaves that property at its default.
			foreach(String propertyName in insertProperties)
			{
				int index = reader.GetOrdinal(XMLHelper.GetFieldName("Employees", propertyName));
				if(!reader.IsDBNull(index))
				{
					typeof(Employees).GetProperty(propertyName).SetValue(employees, reader.GetValue(index), null);
				}
			}
			return employees;
		}
		
		/// <summary>
		/// Each listed type loads one relation with a new repository and query: Employees loads the
		/// manager named by ReportsTo, the collection types load rows whose foreign key is this
		/// EmployeeID. Other types are ignored.
		/// </summary>
		private void GetAttachments(Employees employees, Type[] AttachedTypes)
		{
			foreach(Type Type in AttachedTypes)
			{
				if(Type == typeof(Employees))
				{
					IEmployeesReprository employeesReprository = new EmployeesReprository(_dataBase, _connection);
					if (employees.ReportsTo != null)
						employees.EmployeesSource = employeesReprository.Find(" EmployeeID = " + employees.ReportsTo.ToString())[0];
				}
				else if(Type == typeof(Collection<Employees>))
				{
					IEmployeesReprository employeesReprository = new EmployeesReprository(_dataBase, _connection);
					employees.MyEmployeesCollection = employeesReprository.GetByEmployees(employees.EmployeeID);
				}
				else if(Type == typeof(Collection<EmployeeTerritories>))
				{
					IEmployeeTerritoriesReprository employeeTerritoriesReprository = new EmployeeTerritoriesReprository(_dataBase, _connection);
					employees.MyEmployeeTerritoriesCollection = employeeTerritoriesReprository.GetByEmployees(employees.EmployeeID);
				}
				else if(Type == typeof(Collection<Orders>))
				{
					IOrdersReprository ordersReprository = new OrdersReprository(_dataBase, _connection);
					employees.MyOrdersCollection = ordersReprository.GetByEmployees(employees.EmployeeID);
				}
			}
		}
		
		private void AddValueParameter(DbCommand command, string name, object value)
		{
			DbParameter parameter = command.CreateParameter();
			parameter.ParameterName = name;
			// A null property value is sent as DBNull, that is SQL NULL.
			parameter.Value = value ?? DBNull.Value;
			command.Parameters.Add(parameter);
		}
		
		/// <summary>
		/// Accepts changes on each attached object the save covered, using the same type checks as
		/// the save, then on the entity itself in every case.
		/// </summary>
		private void AcceptChanges(Employees employees, Collection<Type> Types)
		{
			if(Types.Contains(typeof(Employees)))
				employees.EmployeesSource.AcceptChanges();
			if(Types.Contains(typeof(Collection<Employees>)))
			{
				foreach(Employees child in employees.MyEmployeesCollection)
				    child.AcceptChanges();
			}
			if(Types.Contains(typeof(Collection<EmployeeTerritories>)))
			{
				foreach(EmployeeTerritories employeeTerritories in employees.MyEmployeeTerritoriesCollection)
				    employeeTerritories.AcceptChanges();
			}
			if(Types.Contains(typeof(Collection<Orders>)))
			{
				foreach(Orders orders in employees.MyOrdersCollection)
				    orders.AcceptChanges();
			}
			employees.AcceptChanges();
		}
		#endregion
	}
}
