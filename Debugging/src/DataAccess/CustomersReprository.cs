using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Text;

using Microsoft.Practices.EnterpriseLibrary.Data;

using Debugging.Entities;

namespace Debugging.DataAccess
{
	/// <summary>
	/// Implementation of the Customers reposiotry class
	/// </summary>
	public class CustomersReprository : ICustomersReprository
	{
		#region Private Members
		
		/// <summary>
		/// Database object
		/// </summary>
		private Database _dataBase;
		/// <summary>
		/// Connection based on transaction
		/// </summary>
		private DbConnection _connection;
		
		#endregion
		
		#region Constructors

		/// <summary>
		/// Initalizes a new instance of the <see cref="CustomersReprository"/> class.
		/// </summary>
		/// <param name="dataBase">Database object.</param>
		/// <param name="connection">Connection based on transaction.</param>
		public CustomersReprository(Database dataBase, DbConnection connection)
		{
			// Every transaction this class begins is begun on this connection, and all write
			// commands run on it.
			_dataBase = dataBase;
			_connection = connection;
		}

		#endregion
		
		#region Fetch Methods

		/// <summary>
		/// Gets all Customers.
		/// </summary>
		/// <param name="AttachedTypes">Attached types.</param>
		/// <returns><see cref="Collection&lt;&gt;"/>.</returns>
		public Collection<Customers> GetAll(params Type[] AttachedTypes)
		{
			return Find(string.Empty,AttachedTypes);
		}
		
		/// <summary>
		/// Gets the by id.
		/// </summary>
		/// <param name="CustomerID">The Customer ID.</param>
		/// <param name="AttachedTypes">Attached types.</param>
		/// <returns><see cref="Customers"/>.</returns>
		public Customers GetById(string CustomerID, params Type[] AttachedTypes)
		{
			// A null result covers both no matching row and more than one.
			Collection<Customers> temp = Find("CustomerID = " + Helpers.GetWhereValue(CustomerID.ToString()), AttachedTypes);
			if(temp.Count == 1)
				return temp[0];
			else
				return null;
		}
				
		/// <summary>
		/// Finds the specified Customers.
		/// </summary>
		/// <param name="ConditionString">Search criteria string.</param>
		/// <param name="AttachedTypes">Attached types.</param>
		/// <returns><see cref="Collection&lt;&gt;"/>.</returns>
		public Collection<Customers> Find(string ConditionString, params Type[] AttachedTypes)
		{
			string statement = string.Empty;		
			
			// An empty condition selects every row; GetAll relies on this.
			if(ConditionString == string.Empty)
				statement = string.Format("SELECT {0} FROM {1}",XMLHelper.GetTableColumns("Customers"),XMLHelper.GetTableName("Customers"));
			else
				statement = string.Format("SELECT {0} FROM {1} WHERE {2}",XMLHelper.GetTableColumns("Customers"),XMLHelper.GetTableName("Customers"),XMLHelper.GetWhereClause("Customers",ConditionString));	

			DbCommand cmd = _dataBase.GetSqlStringCommand(statement);			
			Collection<Customers> temp = new Collection<Customers>();
			// Disposing the command after the reader releases both even when reading throws.
			using(cmd)
			{
				using (IDataReader reader = _dataBase.ExecuteReader(cmd))
				{
					while (reader.Read())
					{
						temp.Add(ConstructCustomers(reader));
					}
				}
			}

			// Attachments are loaded only after the reader is closed, so their queries never run
			// while this reader is open. AcceptChanges comes last so that freshly loaded entities
			// start as unchanged.
			foreach(Customers customers in temp)
			{
				if(AttachedTypes.Length > 0)
					GetAttachments(customers,AttachedTypes);
				customers.AcceptChanges();
			}
			
			return temp;		
		}
		
		/// <summary>
		/// Finds the Count of Customers
		/// </summary>
		/// <param name="ConditionString">Search criteria string.</param>
		/// <returns>Customers found int count</returns>
		public int FindCount(string ConditionString)
		{
			string statement = string.Empty;
			
			if(ConditionString == string.Empty)
				statement = string.Format("SELECT Count(*) FROM {0}",XMLHelper.GetTableName("Customers"));
			else
				statement = string.Format("SELECT Count(*) FROM {0} WHERE {1}",XMLHelper.GetTableName("Customers"),XMLHelper.GetWhereClause("Customers",ConditionString));
				
			DbCommand cmd = _dataBase.GetSqlStringCommand(statement);
			// Count(*) comes back boxed from ExecuteScalar and is unboxed as int here.
			int count = (int)_dataBase.ExecuteScalar(cmd);
			
			return count;
		}

		#endregion

		#region Update Methods

		/// <summary>
		/// Saves the specified Customers collection.
		/// </summary>
		/// <param name="customersCollection">Customers collection.</param>
		/// <exception cref="EntityException">If enable to save.</exception>
		/// <param name="AttachedTypes">Attached types.</param>
		public void Save(Collection<Customers> customersCollection, params Type[] AttachedTypes)
		{
			// A null transaction makes the overload below begin, commit and accept changes on its
			// own.
			Save(customersCollection,null,AttachedTypes);
		}

		/// <summary>
		/// Saves the specified <see cref="Collection&lt;&gt;"/>.
		/// </summary>
		/// <param name="customersCollection">Customers collection.</param>
		/// <param name="transaction">transaction.</param>
		/// <param name="AttachedTypes">Attached types.</param>
		/// <exception cref="EntityException">If enable to save.</exception>
		public void Save(Collection<Customers> customersCollection, DbTransaction transaction, params Type[] AttachedTypes)
		{
			// The types are copied into a Collection so the helpers can use Contains on them.
			Collection<Type> Types = new Collection<Type>();
			foreach(Type type in AttachedTypes)
				Types.Add(type);
			
			DbTransaction tran;
			if(transaction == null)
				tran = _connection.BeginTransaction();
			else
				tran = transaction;
				
			try
			{
				// Passing a non-null transaction means the per-entity Save neither commits nor
				// accepts changes. The whole collection stays one unit of work and is accepted
				// only at the end.
				foreach(Customers customers in customersCollection)
					Save(customers,tran,AttachedTypes);
				// A transaction supplied by the caller is committed or rolled back by the caller,
				// never here.
				if (transaction == null) 
					tran.Commit();
			}
			catch(Exception ex)
			{
				// Only a transaction begun in this call is rolled back here; the exception is
				// always rethrown.
				if(transaction == null)
	            		tran.Rollback();
	            		
	            	throw ex;
			}
				
			if(transaction == null)
			{
				foreach(Customers customers in customersCollection)
					AcceptChanges(customers,Types);
			}
		}

		/// <summary>
		/// Saves the specified customers.
		/// </summary>
		/// <param name="customers">The customers.</param>
		/// <param name="AttachedTypes">Attached types.</param>
		/// <exception cref="EntityException">If unable to save</exception>
		public void Save(Customers customers, params Type[] AttachedTypes)
		{
			// With a null transaction this save runs in its own transaction and accepts changes
			// after commit.
			Save(customers,null,AttachedTypes);
		}		

		/// <summary>
		/// Saves the specified customers.
		/// </summary>
		/// <param name="customers">The customers.</param>
		/// <param name="transaction">transaction.</param>
		/// <param name="AttachedTypes">Attached types.</param>
		/// <exception cref="EntityException">Customers could not be saved</exception>
		public void Save(Customers customers, DbTransaction transaction, params Type[] AttachedTypes)
		{
			Collection<Type> Types = new Collection<Type>();
			foreach(Type type in AttachedTypes)
				Types.Add(type);
			
			DbTransaction tran;
			if(transaction == null)
				tran = _connection.BeginTransaction();
			else
				tran = transaction;
			
			try
			{
				//Save foriegn key children
				SaveForiegnKey(customers,Types,tran);
				
				//Save entity 
				SaveEntity(customers,tran);
				
				//Save children collections
				SaveCollections(customers,Types,tran);
				if (transaction == null) 
					tran.Commit();
			}
			catch(Exception ex)
			{
				if(transaction == null)
	            		tran.Rollback();
	            	throw ex;
			}
			if(transaction == null)
				AcceptChanges(customers,Types);
		}

		#region Private methods

		/// <summary>
		/// Saves the entity.
		/// </summary>
		/// <param name="customers">The Customers entity.</param>
		/// <param name="transaction">Database transaction.</param>
		/// <exception cref="EntityException">Entity could not be saved</exception>
		private void SaveEntity(Customers customers, DbTransaction transaction)
		{
			if(customers == null) throw new ArgumentException("Customers can not be null");
			
			string statement = string.Empty;
			DbCommand cmd = null;
			
			// Unchanged entities write nothing and skip the command setup below.
			if(customers.EntityState == EntityState.Unchanged)
				return;
				
			//Create insert command
			if(customers.EntityState == EntityState.Added)
			{
                		// The value order here has to match the column order returned by
                		// GetNonIdentityColumns, or values land in the wrong columns.
                		statement = String.Format("INSERT INTO {0} ({1}) VALUES({2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12})",
XMLHelper.GetTableName("Customers"),
XMLHelper.GetNonIdentityColumns("Customers"),
Helpers.GetPropertyValue(customers,"Address") , 
Helpers.GetPropertyValue(customers,"City") , 
Helpers.GetPropertyValue(customers,"CompanyName") , 
Helpers.GetPropertyValue(customers,"ContactName") , 
Helpers.GetPropertyValue(customers,"ContactTitle") , 
Helpers.GetPropertyValue(customers,"Country") , 
                        	Helpers.GetPropertyValue(customers,"CustomerID") , 
Helpers.GetPropertyValue(customers,"Fax") , 
Helpers.GetPropertyValue(customers,"Phone") , 
Helpers.GetPropertyValue(customers,"PostalCode") , 
Helpers.GetPropertyValue(customers,"Region") );
			
				cmd = _dataBase.GetSqlStringCommand(statement);
			}
			
			//Create update command
			if(customers.EntityState == EntityState.Changed)
			{
				Collection<string> changedProperties = customers.ChangedProperties();
				StringBuilder sb = new StringBuilder(String.Format("UPDATE {0} SET ",XMLHelper.GetTableName("Customers")));
				foreach(string propertyName in changedProperties)
					sb.AppendFormat("{0} = {1}, ",propertyName,Helpers.GetPropertyValue(customers,propertyName));
				// This drops the trailing ", " after the last SET pair, e.g. "City = x, Fax = y, "
				// becomes "City = x, Fax = y".
				sb.Remove(sb.Length -2,2);
				
// The WHERE uses the original CustomerID, so an update that changes the key still matches the
// stored row.
sb.AppendFormat(" WHERE {0}",XMLHelper.GetWhereClause("Customers",string.Format(" CustomerID = " + Helpers.GetWhereValue(customers.OriginalData.CustomerID.ToString()))));

				
				statement = sb.ToString();
				
				cmd = _dataBase.GetSqlStringCommand(statement);
			}
			
			// The command is bound to the shared connection, because the transaction belongs to
			// that connection.
			cmd.Connection = _connection;
			cmd.Transaction = transaction;
			
			try
			{
				cmd.ExecuteNonQuery();
			}
			catch (DbException ex)
			{
				throw ExceptionHelper.FormatException(ex,customers);
			}

		}

		/// <summary>
		/// Saves the foriegn key.
		/// </summary>
		/// <param name="customers">The Customers entity.</param>
		/// <param name="Types">The types.</param>
		/// <param name="transaction">Database transaction.</param>
		/// <exception cref="EntityException">Children entity could not be saved</exception>
		private void SaveForiegnKey(Customers customers, Collection<Type> Types, DbTransaction transaction)
		{
		
		}

		/// <summary>
		/// Saves the collections.
		/// </summary>
		/// <param name="customers">The Customers entity.</param>
		/// <param name="Types">The types.</param>
		/// <param name="transaction">Database transaction.</param>
		/// <exception cref="EntityException">Children entity could not be saved</exception>
		private void SaveCollections(Customers customers, Collection<Type> Types, DbTransaction transaction)
		{
			// Save Children Collections

			//Save the MyOrdersCollection collection
			if(Types.Contains(typeof(Collection<Orders>)))
			{
				try
				{
					IOrdersReprository OrdersRep = new OrdersReprository(_dataBase, _connection);
					// The caller's transaction is passed on so the child rows commit or roll back
					// together with the customer.
					OrdersRep.Save(customers.MyOrdersCollection,transaction);
			
					//Check deleted orders
					foreach(Orders OrdersOriginal in customers.OriginalData.MyOrdersCollection)
					{
						bool flag = false;
						foreach(Orders Orders in customers.MyOrdersCollection)
						{
							if(Orders.EqualOriginal(OrdersOriginal))
							{
								flag = true;
								break;
							}
						}
						if(!flag)
							OrdersRep.Delete(OrdersOriginal,transaction);
					}
				}
				catch (DbException ex)
				{
					throw ex;
				}
			}

			//Save the MyCustomerCustomerDemoCollection collection
			if(Types.Contains(typeof(Collection<CustomerCustomerDemo>)))
			{
				try
				{
					ICustomerCustomerDemoReprository CustomerCustomerDemoRep = new CustomerCustomerDemoReprository(_dataBase, _connection);
					CustomerCustomerDemoRep.Save(customers.MyCustomerCustomerDemoCollection,transaction);
			
					//Check deleted customer demographics
					foreach(CustomerCustomerDemo CustomerCustomerDemoOriginal in customers.OriginalData.MyCustomerCustomerDemoCollection)
					{
						bool flag = false;
						foreach(CustomerCustomerDemo CustomerCustomerDemo in customers.MyCustomerCustomerDemoCollection)
						{
							if(CustomerCustomerDemo.EqualOriginal(CustomerCustomerDemoOriginal))
							{
								flag = true;
								break;
							}
						}
						if(!flag)
							CustomerCustomerDemoRep.Delete(CustomerCustomerDemoOriginal,transaction);
					}
				}
				catch (DbException ex)
				{
					throw ex;
				}
			}
		}


		#endregion

		#endregion

		#region Delete Methods
		/// <summary>
		/// Deletes the supplied customers.
		/// </summary>
		/// <param name="customers">The customers.</param>
		/// <exception cref="EntityException">Customers could not be deleted</exception>
		public void Delete(Customers customers)
		{
			// With a null transaction the delete commits on its own.
			Delete(customers,null);
		}

		/// <summary>
		/// Deletes the supplied customers.
		/// </summary>
		/// <param name="customers">The customers.</param>
		/// <param name="transaction">transaction.</param>
		/// <exception cref="EntityException">Customers could not be deleted</exception>
		public void Delete(Customers customers, DbTransaction transaction)
		{
			string statement = string.Empty;
						
			// The row is located by the original key, so a pending key change does not redirect
			// the delete.
			statement = string.Format("DELETE FROM {0} WHERE {1}",XMLHelper.GetTableName("Customers"),XMLHelper.GetWhereClause("Customers",string.Format(" CustomerID = " + Helpers.GetWhereValue(customers.OriginalData.CustomerID.ToString()))));
			
			DbCommand cmd = _dataBase.GetSqlStringCommand(statement);

			DbTransaction tran;
			if(transaction == null)
				tran = _connection.BeginTransaction();
			else
				tran = transaction;

			cmd.Connection = _connection;
			// The command is enlisted in whichever transaction is in effect, the caller's or the
			// one begun above.
			cmd.Transaction = tran;
			try
			{
				cmd.ExecuteNonQuery();
				if(transaction == null)
					tran.Commit();
			}
			catch (DbException ex)
			{
				if(transaction == null)
					tran.Rollback();
				throw ExceptionHelper.FormatException(ex,customers);
			}
		}

		/// <summary>
		/// Deletes the specified Customers collection.
		/// </summary>
		/// <param name="customersCollection">Customers collection.</param>
		/// <exception cref="EntityException">If delete fail</exception>
		public void Delete(Collection<Customers> customersCollection)
		{
			// With a null transaction the whole batch is deleted in one transaction begun below.
			Delete(customersCollection,null);
		}
		
		/// <summary>
		/// Deletes the specified Customers collection.
		/// </summary>
		/// <param name="customersCollection">The customers collection.</param>
		/// <param name="transaction">transaction.</param>
		/// <exception cref="EntityException">If delete fail</exception>
		public void Delete(Collection<Customers> customersCollection, DbTransaction transaction)
		{
			DbTransaction tran;
			if(transaction == null)
				tran = _connection.BeginTransaction();
			else
				tran = transaction;

			Customers customers = null;
			try
			{
				foreach(Customers _customers in customersCollection)
				{
					customers = _customers;
					// Each delete receives tran, so a single row never commits on its own and the
					// batch commits once.
					Delete(_customers,tran);
				}
				if (transaction == null) 
					tran.Commit();
			}
			catch(InvalidEntityException ex)
			{
				if(transaction == null)
	            		tran.Rollback();
	           	throw ex;
			}
		}
		
		/// <summary>
		/// Deletes the specified <see cref="Collection&lt;&gt;"/>.
		/// </summary>
		/// <param name="ConditionString">Search condition string.</param>
		/// <exception cref="EntityException">If unable to delete</exception>
		public void Delete(string ConditionString)
		{
			// With a null transaction the delete commits on its own.
			Delete(ConditionString,null);
		}
		
		/// <summary>
		/// Deletes the specified <see cref="Collection&lt;&gt;"/>.
		/// </summary>
		/// <param name="ConditionString">Search condition string.</param>
		/// <param name="transaction">transaction.</param>
		/// <exception cref="EntityException">If unable to delete</exception>
		public void Delete(string ConditionString, DbTransaction transaction)
		{
			
			string statement = string.Empty;
						
			// The condition goes through GetWhereClause, the same path Find and FindCount use.
			statement = string.Format("DELETE FROM {0} WHERE {1}",XMLHelper.GetTableName("Customers"),XMLHelper.GetWhereClause("Customers",ConditionString));
			
			DbCommand cmd = _dataBase.GetSqlStringCommand(statement);

			DbTransaction tran;
			if(transaction == null)
				tran = _connection.BeginTransaction();
			else
				tran = transaction;
				
			cmd.Connection = _connection;
			cmd.Transaction = tran;
			
			try
			{
				cmd.ExecuteNonQuery();
				if(transaction == null)
					tran.Commit();
			}
			catch(DbException ex)
			{
				if(transaction == null)
            			tran.Rollback();
            		// A condition-based delete has no single entity, so a blank Customers is
            		// passed for the error message.
            		throw ExceptionHelper.FormatException(ex,new Customers());
			}
		}
		
		#endregion
		
		#region Private Helper Methods

		/// <summary>
		/// Constructs <see cref="Customers">Customers</see> object from <see cref="IDataReader">IDataReader</see>.
		/// </summary>
		/// <param name="reader"><see cref="IDataReader">IDataReader</see> object to construct <see cref="Customers">Customers</see> object from.</param>
		/// <returns><see cref="Customers">Customers</see> object.</returns>
		private Customers ConstructCustomers(IDataReader reader)
		{
			// Builds a Customers entity from the current reader row. Columns are located through
			// the mapped field names. A DBNull column leaves that property at its default.
			Customers customers = new Customers();

			int addressIndex = reader.GetOrdinal(XMLHelper.GetFieldName("Customers","Address"));
			if(!(reader.IsDBNull(addressIndex)))
			{
				customers.Address = (string)reader.GetValue(addressIndex);
			}
			int cityIndex = reader.GetOrdinal(XMLHelper.GetFieldName("Customers","City"));
			if(!(reader.IsDBNull(cityIndex)))
			{
				customers.City = (string)reader.GetValue(cityIndex);
			}
			int companyNameIndex = reader.GetOrdinal(XMLHelper.GetFieldName("Customers","CompanyName"));
			if(!(reader.IsDBNull(companyNameIndex)))
			{
				customers.CompanyName = (string)reader.GetValue(companyNameIndex);
			}
			int contactNameIndex = reader.GetOrdinal(XMLHelper.GetFieldName("Customers","ContactName"));
			if(!(reader.IsDBNull(contactNameIndex)))
			{
				customers.ContactName = (string)reader.GetValue(contactNameIndex);
			}
			int contactTitleIndex = reader.GetOrdinal(XMLHelper.GetFieldName("Customers","ContactTitle"));
			if(!(reader.IsDBNull(contactTitleIndex)))
			{
				customers.ContactTitle = (string)reader.GetValue(contactTitleIndex);
			}
			int countryIndex = reader.GetOrdinal(XMLHelper.GetFieldName("Customers","Country"));
			if(!(reader.IsDBNull(countryIndex)))
			{
				customers.Country = (string)reader.GetValue(countryIndex);
			}
			// The key column is read like the others; GetAttachments later uses it to fetch
			// children.
			int customerIDIndex = reader.GetOrdinal(XMLHelper.GetFieldName("Customers","CustomerID"));
			if(!(reader.IsDBNull(customerIDIndex)))
			{
				customers.CustomerID = (string)reader.GetValue(customerIDIndex);
			}
			int faxIndex = reader.GetOrdinal(XMLHelper.GetFieldName("Customers","Fax"));
			if(!(reader.IsDBNull(faxIndex)))
			{
				customers.Fax = (string)reader.GetValue(faxIndex);
			}
			int phoneIndex = reader.GetOrdinal(XMLHelper.GetFieldName("Customers","Phone"));
			if(!(reader.IsDBNull(phoneIndex)))
			{
				customers.Phone = (string)reader.GetValue(phoneIndex);
			}
			int postalCodeIndex = reader.GetOrdinal(XMLHelper.GetFieldName("Customers","PostalCode"));
			if(!(reader.IsDBNull(postalCodeIndex)))
			{
				customers.PostalCode = (string)reader.GetValue(postalCodeIndex);
			}
			int regionIndex = reader.GetOrdinal(XMLHelper.GetFieldName("Customers","Region"));
			if(!(reader.IsDBNull(regionIndex)))
			{
				customers.Region = (string)reader.GetValue(regionIndex);
			}
			
			return customers;
		}

		/// <summary>
		/// Retrieves the attachments of the object.
		/// </summary>
		/// <param name="customers">The Customers Entity.</param>
		/// <param name="AttachedTypes">The Types to Retrieve.</param>
		private void GetAttachments(Customers customers,Type[] AttachedTypes)
		{
			// Requested types other than the two collection types are ignored.
			foreach(Type type in AttachedTypes)
			{
				if(type == typeof(Collection<Orders>))
				{
					IOrdersReprository OrdersRep = new OrdersReprository(_dataBase, _connection);
					// Each attachment is fetched through its own repository, sharing this database
					// and connection.
					customers.MyOrdersCollection = OrdersRep.GetByCustomers(customers.CustomerID);
				}
				else if(type == typeof(Collection<CustomerCustomerDemo>))
				{
					ICustomerCustomerDemoReprository CustomerCustomerDemoRep = new CustomerCustomerDemoReprository(_dataBase, _connection);
					customers.MyCustomerCustomerDemoCollection = CustomerCustomerDemoRep.GetByCustomers(customers.CustomerID);
				}
			}
		}

		/// <summary>
		/// Accepts the changes recursively on all collections, pass list of Types to filter.
		/// </summary>
		/// <param name="customers">The Customers Entity</param>
		/// <param name="Types">The types.</param>
		private void AcceptChanges(Customers customers, Collection<Type> Types)
		{
			// Orders are accepted only when they were part of this save.
			if(Types.Contains(typeof(Collection<Orders>)))
			{
				foreach(Orders Orders in customers.MyOrdersCollection)
					Orders.AcceptChanges();
			}
			if(Types.Contains(typeof(Collection<CustomerCustomerDemo>)))
			{
				foreach(CustomerCustomerDemo CustomerCustomerDemo in customers.MyCustomerCustomerDemoCollection)
					CustomerCustomerDemo.AcceptChanges();
			}
			customers.AcceptChanges();
		}
		
		#endregion
	}
}
