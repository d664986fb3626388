/*
 * Reads and writes rows of the CustomerCustomerDemo link table through an Enterprise Library
 * Database, building SQL text whose table names, column lists and where clauses come from
 * XMLHelper. Every read goes through Find, which maps each row with ConstructCustomerCustomerDemo,
 * can load the matching CustomerDemographics and Customers rows through GetAttachments, and then
 * accepts the loaded values. Save writes any requested parent rows first, then this row through
 * SaveEntity. Every write method follows one transaction rule: with no transaction passed, it
 * begins one on the stored connection and commits or rolls back itself; with a transaction passed,
 * the caller owns the commit, the rollback and any later AcceptChanges.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Data;
using System.Data.Common;

using System.Collections.ObjectModel;

using Microsoft.Practices.EnterpriseLibrary.Data;

using Debugging.Entities;

namespace Debugging.DataAccess
{
    /// <summary>
    /// Repository for the composite-key rows (CustomerID, CustomerTypeID); it has no identity
    /// column, so both key values are always written and matched explicitly.
    /// </summary>
    public class CustomerCustomerDemoReprository : ICustomerCustomerDemoReprository
    {

        /// <summary>
        /// Builds every command and runs the reads in Find and FindCount on its own execution path.
        /// </summary>
        private Database _dataBase;
        /// <summary>
        /// Every write command and transaction is bound to this connection, so it must be open
        /// before any Save or Delete begins its own transaction.
        /// </summary>
        private DbConnection _connection;

        /// <summary>
        /// Nested repositories for attached types are created from this same pair, so their writes
        /// run on the same connection and inside the same transaction.
        /// </summary>
        public CustomerCustomerDemoReprository(Database dataBase, DbConnection connection)
        {
            _dataBase = dataBase;
            _connection = connection;

        }

        #region ICustomerCustomerDemoReprository Members

        /// <summary>
        /// Get all the Records in CustomerCustomerDemo Table
        /// </summary>
        /// <param name="AttachedTypes">
        ///  Types of the Type for which the collection of CustomerCustomerDemo is being retreived from database 
        /// </param>
        /// <returns>
        /// List of CustomerCustomerDemo
        /// </returns>
        public Collection<CustomerCustomerDemo> GetAll(params Type[] AttachedTypes)
        {
            // An empty condition makes Find omit the WHERE clause, so every row is returned.
            return Find(string.Empty, AttachedTypes);
        }

        /// <summary>
        /// Get the CustomerCustomerDemo by its ID
        /// </summary>
        /// <returns>
        /// CustomerCustomerDemo
        /// </returns>
        public CustomerCustomerDemo GetById( string CustomerID, string CustomerTypeID, params Type[] AttachedTypes)
        {
            // Both key parts pass through Helpers.GetWhereValue and are joined with " And ". A
            // null key argument throws NullReferenceException from ToString before any query runs.
            // Zero matches, or more than one, yields null rather than an exception.
            Collection<CustomerCustomerDemo> customercustomerdemoCollection = Find("CustomerID = " + Helpers.GetWhereValue( CustomerID.ToString() ) + " And " + "CustomerTypeID = " + Helpers.GetWhereValue( CustomerTypeID.ToString() ), AttachedTypes);
            if (customercustomerdemoCollection.Count == 1)
                return customercustomerdemoCollection[0];
            else
                return null;
        }

        /// <summary>
        /// Get CustomerCustomerDemo by CustomerTypeID
        /// </summary>
        /// <returns>
        /// List of CustomerCustomerDemo
        /// </returns>
        public Collection<CustomerCustomerDemo> GetByCustomerDemographics( string CustomerTypeID, params Type[] AttachedTypes)
        {
            // Returns every link row for one demographic type, or an empty collection when none
            // match.
            return Find(" CustomerTypeID = " + Helpers.GetWhereValue( CustomerTypeID.ToString() ), AttachedTypes);
        }

        /// <summary>
        /// Get CustomerCustomerDemo by CustomerID
        /// </summary>
        /// <returns>
        /// List of CustomerCustomerDemo
        /// </returns>
        public Collection<CustomerCustomerDemo> GetByCustomers( string CustomerID, params Type[] AttachedTypes)
        {
            // Returns every link row for one customer, or an empty collection when none match.
            return Find(" CustomerID = " + Helpers.GetWhereValue( CustomerID.ToString() ), AttachedTypes);
        }


        /// <summary>
        /// Find CustomerCustomerDemo by Condition
        /// </summary>
        /// <returns>
        /// List of CustomerCustomerDemo
        /// </returns>
        public Collection<CustomerCustomerDemo> Find(string ConditionString, params Type[] AttachedTypes)
        {
            string SQl = string.Empty;

            // Only an exact empty string skips the WHERE clause; a null condition is not equal to
            // string.Empty and takes the WHERE branch.
            if (ConditionString == string.Empty)
                SQl = string.Format("SELECT {0} FROM {1}", XMLHelper.GetTableColumns("CustomerCustomerDemo"), XMLHelper.GetTableName("CustomerCustomerDemo"));
            else
                SQl = string.Format("SELECT {0} FROM {1} WHERE {2}", XMLHelper.GetTableColumns("CustomerCustomerDemo"), XMLHelper.GetTableName("CustomerCustomerDemo"), XMLHelper.GetWhereClause("CustomerCustomerDemo", ConditionString));

            DbCommand command = _dataBase.GetSqlStringCommand(SQl);

            Collection<CustomerCustomerDemo> customercustomerdemoCollection = new Collection<CustomerCustomerDemo>();

            // The reader is closed before the second pass below begins, so the nested Find calls
            // made by GetAttachments never run while this reader is still open.
            using (DbCommand debugCommand = command)
            {
                using (IDataReader reader = _dataBase.ExecuteReader(command))
                {
                    while (reader.Read())
                    {
                        customercustomerdemoCollection.Add(ConstructCustomerCustomerDemo(reader));
                    }
                }
            }
            foreach (CustomerCustomerDemo customercustomerdemo in customercustomerdemoCollection)
            {

                // A second query per attached type runs for every row, so loading 10 rows with
                // both types attached issues 20 extra queries.
                if (AttachedTypes.Length > 0)
                    GetAttachments(customercustomerdemo, AttachedTypes);
                // Runs after the attachments are assigned, so the loaded values and sources become
                // the entity's accepted baseline.
                customercustomerdemo.AcceptChanges();
            }
            return customercustomerdemoCollection;
        }

        /// <summary>
        /// Find count of CustomerCustomerDemo by Condition
        /// </summary>
        /// <returns>
        /// Count of CustomerCustomerDemo
        /// </returns>
        public int FindCount(string ConditionString)
        {
            string SQl = string.Empty;

            if (ConditionString == string.Empty)
                SQl = string.Format("SELECT Count(*) FROM {0}", XMLHelper.GetTableName("CustomerCustomerDemo"));
            else
                SQl = string.Format("SELECT Count(*) FROM {0} WHERE {1}", XMLHelper.GetTableName("CustomerCustomerDemo"), XMLHelper.GetWhereClause("CustomerCustomerDemo", ConditionString));

            DbCommand command = _dataBase.GetSqlStringCommand(SQl);

            // The unboxing cast needs ExecuteScalar to return a boxed Int32; any other numeric
            // type makes the cast throw InvalidCastException.
            int Count = (int)_dataBase.ExecuteScalar(command);
            return Count;
        }



        /// <summary>
        /// Save the collection of CustomerCustomerDemo in a Transaction
        /// </summary>
        /// <param name="AttachedTypes">
        /// Types of the Type for which the collection of CustomerCustomerDemo is being retreived from database
        /// </param>
        public void Save(Collection<CustomerCustomerDemo> customercustomerdemoCollection, params Type[] AttachedTypes)
        {
            // Passing null makes the overload below own the transaction, so it commits and accepts
            // the changes itself.
            Save(customercustomerdemoCollection, null, AttachedTypes);

        }

        /// <summary>
        /// Save the collection of CustomerCustomerDemo in a Transaction
        /// </summary>
        /// <param name="AttachedTypes">
        /// Types of the Type for which the collection of CustomerCustomerDemo is being retreived from database
        /// </param>
        public void Save(Collection<CustomerCustomerDemo> customercustomerdemoCollection, DbTransaction transaction, params Type[] AttachedTypes)
        {
            // The params array is copied into a Collection so that SaveForiegnKey and
            // AcceptChanges can test membership with Contains.
            Collection<Type> Types = new Collection<Type>();
            foreach (Type type in AttachedTypes)
                Types.Add(type);

            DbTransaction _transaction;

            // Only a transaction begun here is committed, rolled back or disposed here; a caller's
            // transaction is used but left open.
            if (transaction == null)
                _transaction = _connection.BeginTransaction();
            else
                _transaction = transaction;
            try
            {
                foreach (CustomerCustomerDemo customercustomerdemo in customercustomerdemoCollection)
                {
                    // Each item is saved with the shared transaction, so the inner calls neither
                    // commit nor accept changes. For example, if the second of three items fails,
                    // the first item's write is rolled back together with the rest and the
                    // exception is rethrown.
                    Save(customercustomerdemo, _transaction, AttachedTypes);
                }

                if (transaction == null)
                    _transaction.Commit();
            }
            catch (Exception)
            {
                if (transaction == null)
                    _transaction.Rollback();
                throw;
            }
            finally
            {
                if (transaction == null)
                    _transaction.Dispose();
            }

            // Changes are accepted only after this method's own commit has succeeded. With a
            // caller's transaction, the entities keep their pending state, and the caller must
            // accept them after its own commit.
            if (transaction == null)
            {
                foreach (CustomerCustomerDemo customercustomerdemo in customercustomerdemoCollection)
                {
                    AcceptChanges(customercustomerdemo, Types);
                }
            }
        }

        /// <summary>
        /// Save CustomerCustomerDemo in a Transaction
        /// </summary>
        /// <param name="AttachedTypes">
        /// Types of the Type for which the CustomerCustomerDemo is being retreived from database
        /// </param>
        public void Save(CustomerCustomerDemo customercustomerdemo, params Type[] AttachedTypes)
        {
            Save(customercustomerdemo, null, AttachedTypes);
        }

        /// <summary>
        /// Save CustomerCustomerDemo in a Transaction
        /// </summary>
        /// <param name="AttachedTypes">
        /// Types of the Type for which the CustomerCustomerDemo is being retreived from database
        /// </param>
        public void Save(CustomerCustomerDemo customercustomerdemo, DbTransaction transaction, params Type[] AttachedTypes)
        {
            Collection<Type> Types = new Collection<Type>();
            foreach (Type type in AttachedTypes)
                Types.Add(type);

            DbTransaction _transaction;

            if (transaction == null)
                _transaction = _connection.BeginTransaction();
            else
                _transaction = transaction;
            try
            {
                // Parent rows are saved before this row, so the CustomerDemographics and Customers
                // rows that this row refers to by CustomerTypeID and CustomerID are written first
                // in the same transaction.
                SaveForiegnKey(customercustomerdemo, Types, _transaction);

                SaveEntity(customercustomerdemo, _transaction);

                SaveCollections(customercustomerdemo, Types, _transaction);

                if (transaction == null)
                    _transaction.Commit();
            }
            catch (Exception)
            {
                if (transaction == null)
                    _transaction.Rollback();
                throw;
            }
            finally
            {
                if (transaction == null)
                    _transaction.Dispose();
            }

            if (transaction == null)
                AcceptChanges(customercustomerdemo, Types);
        }

        /// <summary>
        /// Chooses the SQL from EntityState: Unchanged writes nothing, Added builds an INSERT and
        /// Changed builds an UPDATE of only the changed properties. A null entity is rejected with
        /// ArgumentException before the state is read.
        /// </summary>
        private void SaveEntity(CustomerCustomerDemo customercustomerdemo, DbTransaction transaction)
        {
            if (customercustomerdemo == null)
                throw new ArgumentException("CustomerCustomerDemo can not be null");
            string SQL = string.Empty;
            DbCommand command = null;
            if (customercustomerdemo.EntityState == EntityState.Unchanged)
            {
                return;
            }
            if (customercustomerdemo.EntityState == EntityState.Added)
            {
                // The VALUES list always has CustomerID first and CustomerTypeID second, so the
                // column list from GetNonIdentityColumns must name the same two columns in that
                // order.
                SQL = string.Format(@"INSERT INTO {0} ({1}) VALUES({2},{3})", XMLHelper.GetTableName("CustomerCustomerDemo"),
                            XMLHelper.GetNonIdentityColumns("CustomerCustomerDemo"),  Helpers.GetPropertyValue(customercustomerdemo, "CustomerID") ,  Helpers.GetPropertyValue(customercustomerdemo, "CustomerTypeID") );

                command = _dataBase.GetSqlStringCommand(SQL);
            }
            else if (customercustomerdemo.EntityState == EntityState.Changed)
            {
                Collection<string> ChangedPropertyNames = customercustomerdemo.ChangedProperties();
                StringBuilder SQLBuilder = new StringBuilder(string.Format("UPDATE {0} SET ", XMLHelper.GetTableName("CustomerCustomerDemo")));
                foreach (string ChangedPropertyName in ChangedPropertyNames)
                {
                    // Each changed property name is used directly as the column name, followed by
                    // ", ". For example, a change to CustomerTypeID alone builds "UPDATE t SET
                    // CustomerTypeID = v, ".
                    SQLBuilder.AppendFormat("{0} = {1}, ", ChangedPropertyName, Helpers.GetPropertyValue(customercustomerdemo, ChangedPropertyName));
                }
                // Drops the trailing ", " left after the last assignment, so the example becomes
                // "UPDATE t SET CustomerTypeID = v" before the WHERE clause is appended.
                SQLBuilder.Remove(SQLBuilder.Length - 2, 2);
                // The row is matched on the OriginalData keys, so an edit that changes a key
                // property still updates the row as it was loaded.
                SQLBuilder.AppendFormat(" WHERE {0}", XMLHelper.GetWhereClause("CustomerCustomerDemo", string.Format(" CustomerID = " + Helpers.GetWhereValue(customercustomerdemo.OriginalData.CustomerID.ToString()) + " And " + " CustomerTypeID = " + Helpers.GetWhereValue(customercustomerdemo.OriginalData.CustomerTypeID.ToString()))));
                SQL = SQLBuilder.ToString();
                command = _dataBase.GetSqlStringCommand(SQL);

            }

            // Unlike the reads in Find, the write is bound explicitly to the shared connection and
            // transaction, so it commits or rolls back together with the related parent saves.
            command.Connection = _connection;
            command.Transaction = transaction;
            try
            {
                command.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                // Only a DbException is wrapped with the failing entity through ExceptionHelper;
                // any other exception passes up unchanged.
                throw ExceptionHelper.FormatException(ex, customercustomerdemo);
            }
        }

        /// <summary>
        /// Saves a parent only when its type was requested. Each parent is saved through a fresh
        /// repository with the transaction passed in, so the nested Save neither commits nor
        /// accepts that parent's changes.
        /// </summary>
        private void SaveForiegnKey(CustomerCustomerDemo customercustomerdemo, Collection<Type> Types, DbTransaction transaction)
        {
            if (Types.Contains(typeof(CustomerDemographics)))
            {
                try
                {
                    ICustomerDemographicsReprository customerdemographicsRepository = new CustomerDemographicsReprository(_dataBase, _connection);
                    customerdemographicsRepository.Save(customercustomerdemo.CustomerDemographicsSource, transaction);
                }
                catch (DbException ex)
                {
                    throw ex;
                }
            }
            if (Types.Contains(typeof(Customers)))
            {
                try
                {
                    ICustomersReprository customersRepository = new CustomersReprository(_dataBase, _connection);
                    customersRepository.Save(customercustomerdemo.CustomersSource, transaction);
                }
                catch (DbException ex)
                {
                    throw ex;
                }
            }
        }

        private void SaveCollections(CustomerCustomerDemo customercustomerdemo, Collection<Type> Types, DbTransaction transaction)
        {

        }
        /// <summary>
        /// Detete CustomerCustomerDemo in Transaction
        /// </summary>
        public void Delete(CustomerCustomerDemo customercustomerdemo)
        {
            // A null transaction makes the overload below begin, commit or roll back its own
            // transaction.
            Delete(customercustomerdemo, null);
        }

        /// <summary>
        /// Detete CustomerCustomerDemo in Transaction
        /// </summary>
        public void Delete(CustomerCustomerDemo customercustomerdemo, DbTransaction transaction)
        {
            string SQL;
            // The row is matched on the OriginalData keys, so the row deleted is the one as loaded
            // even if its key properties were edited; the entity's state is not checked.
            SQL = string.Format("DELETE FROM {0} WHERE {1}", XMLHelper.GetTableName("CustomerCustomerDemo"), XMLHelper.GetWhereClause("CustomerCustomerDemo", string.Format(" CustomerID = " + Helpers.GetWhereValue(customercustomerdemo.OriginalData.CustomerID.ToString()) + " And " + " CustomerTypeID = " + Helpers.GetWhereValue(customercustomerdemo.OriginalData.CustomerTypeID.ToString()))));

            DbCommand command = _dataBase.GetSqlStringCommand(SQL);
            DbTransaction _transaction;
            if (transaction == null)
                _transaction = _connection.BeginTransaction();
            else
                _transaction = transaction;

            command.Connection = _connection;
            command.Transaction = _transaction;
            try
            {
                command.ExecuteNonQuery();
                if (transaction == null)
                    _transaction.Commit();

            }
            catch (DbException ex)
            {
                if (transaction == null)
                    _transaction.Rollback();
                throw ExceptionHelper.FormatException(ex, customercustomerdemo);
            }
        }

        /// <summary>
        /// Delete the collection of CustomerCustomerDemo in Transaction
        /// </summary>
        public void Delete(Collection<CustomerCustomerDemo> customercustomerdemoCollection)
        {
            Delete(customercustomerdemoCollection, null);
        }

        /// <summary>
        /// Delete the collection of CustomerCustomerDemo in Transaction
        /// </summary>
        public void Delete(Collection<CustomerCustomerDemo> customercustomerdemoCollection, DbTransaction transaction)
        {
            DbTransaction _transaction;

            if (transaction == null)
                _transaction = _connection.BeginTransaction();
            else
                _transaction = transaction;

            try
            {

                // Every item is deleted inside the same transaction, which is committed once after
                // the last item.
                foreach (CustomerCustomerDemo customercustomerdemo in customercustomerdemoCollection)
                {
                    Delete(customercustomerdemo, _transaction);
                }
                if (transaction == null)
                    _transaction.Commit();
            }
            catch (InvalidEntityException ex)
            {
                if (transaction == null)
                    _transaction.Rollback();
                throw ex;
            }

        }

        /// <summary>
        /// Delete the CustomerCustomerDemo matching the Condition in Transaction
        /// </summary>
        public void Delete(string ConditionString)
        {
            Delete(ConditionString, null);
        }

        /// <summary>
        /// Delete the CustomerCustomerDemo matching the Condition in Transaction
        /// </summary>
        public void Delete(string ConditionString, DbTransaction transaction)
        {
            // The caller's condition goes through GetWhereClause unchanged and can match any
            // number of rows, each deleted in this single statement.
            string SQL = string.Format("DELETE FROM {0} WHERE {1}", XMLHelper.GetTableName("CustomerCustomerDemo"), XMLHelper.GetWhereClause("CustomerCustomerDemo", ConditionString));

            DbCommand command = _dataBase.GetSqlStringCommand(SQL);
            DbTransaction _transaction;
            if (transaction == null)
                _transaction = _connection.BeginTransaction();
            else
                _transaction = transaction;

            command.Connection = _connection;
            command.Transaction = _transaction;
            try
            {
                command.ExecuteNonQuery();
                if (transaction == null)
                    _transaction.Commit();

            }
            catch (DbException ex)
            {
                if (transaction == null)
                    _transaction.Rollback();
                // No single entity is involved here, so a new empty CustomerCustomerDemo is passed
                // when the error is wrapped.
                throw ExceptionHelper.FormatException(ex, new CustomerCustomerDemo());
            }
        }
        #endregion


        /// <summary>
        /// Column ordinals are looked up by the field names that XMLHelper maps to each property. A
        /// DB null leaves that property at its default, and a non-null value must be a string for
        /// the cast to succeed.
        /// </summary>
        private CustomerCustomerDemo ConstructCustomerCustomerDemo(IDataReader reader)
        {
            CustomerCustomerDemo customercustomerdemo = new CustomerCustomerDemo();

            int _CustomerID = reader.GetOrdinal(XMLHelper.GetFieldName("CustomerCustomerDemo", "CustomerID"));

            if (!reader.IsDBNull(_CustomerID))
            {
                customercustomerdemo.CustomerID = (string)reader.GetValue(_CustomerID);
            }

            int _CustomerTypeID = reader.GetOrdinal(XMLHelper.GetFieldName("CustomerCustomerDemo", "CustomerTypeID"));

            if (!reader.IsDBNull(_CustomerTypeID))
            {
                customercustomerdemo.CustomerTypeID = (string)reader.GetValue(_CustomerTypeID);
            }
            return customercustomerdemo;
        }

        /// <summary>
        /// For each requested type, the parent row is found with this row's key and the first match
        /// is assigned as its source. If no parent row matches, indexing the empty result throws
        /// ArgumentOutOfRangeException. Types other than the two shown are ignored.
        /// </summary>
        private void GetAttachments(CustomerCustomerDemo customercustomerdemo, Type[] AttachedTypes)
        {
            foreach (Type type in AttachedTypes)
            {
                if (type == typeof(CustomerDemographics))
                {
                    ICustomerDemographicsReprository customerdemoRepository = new CustomerDemographicsReprository(_dataBase, _connection);
                    customercustomerdemo.CustomerDemographicsSource = customerdemoRepository.Find(" CustomerTypeID = " + Helpers.GetWhereValue(customercustomerdemo.CustomerTypeID.ToString()))[0];
                }
                else if (type == typeof(Customers))
                {
                    ICustomersReprository customersRepository = new CustomersReprository(_dataBase, _connection);
                    customercustomerdemo.CustomersSource = customersRepository.Find(" CustomerID = " + Helpers.GetWhereValue(customercustomerdemo.CustomerID.ToString()))[0];
                }
            }
        }



        /// <summary>
        /// Parent sources are accepted here because their nested Save calls received a transaction
        /// and so did not accept their own changes. This row is accepted last.
        /// </summary>
        private void AcceptChanges(CustomerCustomerDemo customercustomerdemo, Collection<Type> Types)
        {
            if (Types.Contains(typeof(CustomerDemographics)))
                customercustomerdemo.CustomerDemographicsSource.AcceptChanges();

            if (Types.Contains(typeof(Customers)))
                customercustomerdemo.CustomersSource.AcceptChanges();

            customercustomerdemo.AcceptChanges();
        }

    }
}
