/*
 * Reads, counts, saves and deletes CustomerDemographics rows through an Enterprise Library
 * Database. SQL text is built from the table, column and where-clause mappings that XMLHelper
 * returns. Find is the single read path, and GetAll and GetById both go through it. Every write
 * runs on the shared _connection and either joins a transaction the caller passes in, or begins,
 * commits and rolls back its own. A Save runs the foreign key step, then the entity row, then the
 * CustomerCustomerDemo children when AttachedTypes asks for them, and it calls AcceptChanges only
 * after a commit it made itself.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;

using Microsoft.Practices.EnterpriseLibrary.Data;

using Debugging.Entities;

namespace Debugging.DataAccess
{
    public class CustomerDemographicsReprository : ICustomerDemographicsReprository
    {

        #region Private Members
        /// <summary>
        /// Builds the commands and runs the Find and FindCount queries without any transaction.
        /// </summary>
        private Database _dataBase;
        /// <summary>
        /// Connection on which every write transaction is begun; it is also handed to the child
        /// repositories, so all nested writes share it.
        /// </summary>
        private DbConnection _connection;
        #endregion
        public CustomerDemographicsReprository(Database dataBase, DbConnection connection)
        {
            _dataBase = dataBase;
            _connection = connection;
        }

        /// <summary>
        /// An empty condition makes Find leave out the WHERE clause, so every row comes back.
        /// </summary>
        public Collection<CustomerDemographics> GetAll(params Type[] AttachedTypes)
        {
            return Find(String.Empty, AttachedTypes);
        }

        /// <summary>
        /// Returns null both when no row matches and when more than one row matches the ID.
        /// </summary>
        public CustomerDemographics GetById(String CustomerTypeID, params Type[] AttachedTypes)
        {
            Collection<CustomerDemographics> customerdemographicsCollection = Find("CustomerTypeID = " + Helpers.GetWhereValue(CustomerTypeID.ToString()), AttachedTypes);
            if (customerdemographicsCollection.Count == 1)
                return customerdemographicsCollection[0];
            else
                return null;
        }
        /// <summary>
        /// ConditionString is passed through XMLHelper.GetWhereClause, and String.Empty selects the
        /// unfiltered query. AttachedTypes names the related collections to load, such as
        /// typeof(Collection&lt;CustomerCustomerDemo&gt;).
        /// </summary>
        public Collection<CustomerDemographics> Find(String ConditionString, params Type[] AttachedTypes)
        {
            String SQLString = String.Empty;
            if (ConditionString == String.Empty)
                SQLString = String.Format("SELECT {0} FROM {1}", XMLHelper.GetTableColumns("CustomerDemographics"), XMLHelper.GetTableName("CustomerDemographics"));
            else
                SQLString = String.Format("SELECT {0} FROM {1} WHERE {2}", XMLHelper.GetTableColumns("CustomerDemographics"), XMLHelper.GetTableName("CustomerDemographics"), XMLHelper.GetWhereClause("CustomerDemographics", ConditionString));
            DbCommand dbCommand = _dataBase.GetSqlStringCommand(SQLString);

            // All rows are read and the reader is disposed before any attachments are fetched,
            // because GetAttachments runs further queries of its own.
            Collection<CustomerDemographics> customerdemographicsCollection = new Collection<CustomerDemographics>();
            using (dbCommand)
            using (IDataReader reader = _dataBase.ExecuteReader(dbCommand))
            {
                while (reader.Read())
                {
                    customerdemographicsCollection.Add(ConstructCustomerDemographics(reader));
                }

            }

            // AcceptChanges runs on each loaded entity, the same call Save makes after a commit,
            // so a freshly loaded entity counts as the stored baseline.
            foreach (CustomerDemographics customerdemographics in customerdemographicsCollection)
            {
                if (AttachedTypes.Length > 0)
                    GetAttachments(customerdemographics, AttachedTypes);
                customerdemographics.AcceptChanges();
            }

            return customerdemographicsCollection;

        }
        /// <summary>
        /// Uses the same condition handling as Find. The result is cast straight to int from
        /// ExecuteScalar.
        /// </summary>
        public int FindCount(string ConditionString)
        {
            String SQLString = String.Empty;

            if (ConditionString == String.Empty)
                SQLString = String.Format("SELECT Count(*) FROM {0}", XMLHelper.GetTableName("CustomerDemographics"));
            else
                SQLString = String.Format("SELECT Count(*) FROM {0} WHERE {1}", XMLHelper.GetTableName("CustomerDemographics"), XMLHelper.GetWhereClause("CustomerDemographics", ConditionString));

            DbCommand dbCommand = _dataBase.GetSqlStringCommand(SQLString);
            int count = (int)_dataBase.ExecuteScalar(dbCommand);

            return count;
        }

        /// <summary>
        /// Same as the overload below with no outer transaction, so the whole collection is saved
        /// in one transaction of its own.
        /// </summary>
        public void Save(Collection<CustomerDemographics> customerdemographicsCollection, params Type[] AttachedTypes)
        {
            Save(customerdemographicsCollection, null, AttachedTypes);
        }

        public void Save(Collection<CustomerDemographics> customerdemographicsCollection, DbTransaction transaction, params Type[] AttachedTypes)
        {
            // Copies the params array into a Collection so AcceptChanges and SaveCollections can
            // test membership with Contains.
            Collection<Type> Types = new Collection<Type>();
            foreach (Type tpe in AttachedTypes)
            {
                Types.Add(tpe);
            }
            // A transaction begun here is owned by this method. A transaction passed in belongs to
            // the caller, who must commit it or roll it back.
            DbTransaction TempTransaction;
            if (transaction == null)
                TempTransaction = _connection.BeginTransaction();
            else
                TempTransaction = transaction;
            try
            {
                foreach (CustomerDemographics customerdemographics in customerdemographicsCollection)
                {
                    // Each item is saved under TempTransaction, so the inner Save never commits or
                    // accepts changes itself. One failure rolls back every item saved so far.
                    Save(customerdemographics, TempTransaction, AttachedTypes);
                }
                if (transaction == null)
                    TempTransaction.Commit();
            }
            catch (Exception ex)
            {
                if (transaction == null)
                    TempTransaction.Rollback();
                throw ex;
            }
            // Changes are accepted only after this method's own commit. Under a caller's
            // transaction, entity states are left as they are, because that transaction may still
            // roll back.
            if (transaction == null)
            {
                foreach (CustomerDemographics customerdemographics in customerdemographicsCollection)
                {
                    AcceptChanges(customerdemographics, Types);

                }
            }

        }


        public void Save(CustomerDemographics customerdemographics, params Type[] AttachedTypes)
        {
            Save(customerdemographics, null, AttachedTypes);
        }

        /// <summary>
        /// The order matters: the foreign key step, then the entity row, then the child
        /// collections, all under one transaction.
        /// </summary>
        public void Save(CustomerDemographics customerdemographics, DbTransaction transaction, params Type[] AttachedTypes)
        {
            Collection<Type> Types = new Collection<Type>();
            foreach (Type tpe in AttachedTypes)
            {
                Types.Add(tpe);
            }
            DbTransaction TempTransaction;
            if (transaction == null)
                TempTransaction = _connection.BeginTransaction();
            else
                TempTransaction = transaction;
            try
            {
                SaveForiegnKey(customerdemographics, Types, TempTransaction);
                SaveEntity(customerdemographics, TempTransaction);
                SaveCollections(customerdemographics, Types, TempTransaction);
                if (transaction == null)
                    TempTransaction.Commit();
            }
            catch (Exception ex)
            {
                if (transaction == null)
                    TempTransaction.Rollback();
                throw ex;
            }
            if (transaction == null)
                AcceptChanges(customerdemographics, Types);

        }

        /// <summary>
        /// Writes one row based on EntityState. Unchanged does nothing, Added issues an INSERT, and
        /// Changed issues an UPDATE of only the properties that changed.
        /// </summary>
        private void SaveEntity(CustomerDemographics customerdemographics, DbTransaction transaction)
        {
            if (customerdemographics == null)
                throw new ArgumentException("CustomerDemographics can not be null");

            String sqlCommand = String.Empty;
            DbCommand dbCommand = null;
            if (customerdemographics.EntityState == EntityState.Unchanged)
            {
                return;
            }

            if (customerdemographics.EntityState == EntityState.Added)
            {
                // The VALUES list is filled in CustomerDesc, CustomerTypeID order, and must match
                // the column order that GetNonIdentityColumns returns.
                sqlCommand = String.Format("INSERT INTO {0} ({1}) VALUES({2},{3})",
                    XMLHelper.GetTableName("CustomerDemographics"),
                    XMLHelper.GetNonIdentityColumns("CustomerDemographics"),
Helpers.GetPropertyValue(customerdemographics,"CustomerDesc"), Helpers.GetPropertyValue(customerdemographics,"CustomerTypeID"));
                dbCommand = _dataBase.GetSqlStringCommand(sqlCommand);
            }
            else if (customerdemographics.EntityState == EntityState.Changed)
            {
                Collection<string> ChangedProperties = customerdemographics.ChangedProperties();
                StringBuilder UpdateString = new StringBuilder(String.Format("UPDATE {0} SET ", XMLHelper.GetTableName("CustomerDemographics")));
                foreach (string PropertyName in ChangedProperties)
                {
                    UpdateString.AppendFormat("{0} = {1}, ", PropertyName, Helpers.GetPropertyValue(customerdemographics, PropertyName));
                }
                // Drops the trailing ", " left by the loop. For example, "UPDATE T SET A = 1, B =
                // 2, " becomes "UPDATE T SET A = 1, B = 2".
                UpdateString.Remove(UpdateString.Length - 2, 2);
                // The row is found by OriginalData.CustomerTypeID, so an edited key still updates
                // the row stored under the old key.
                UpdateString.AppendFormat(" WHERE {0}", XMLHelper.GetWhereClause("CustomerDemographics", String.Format(" CustomerTypeID = " + Helpers.GetWhereValue(customerdemographics.OriginalData.CustomerTypeID.ToString()) + "")));

                sqlCommand = UpdateString.ToString();
                dbCommand = _dataBase.GetSqlStringCommand(sqlCommand);
            }

            // Commands from GetSqlStringCommand are bound here to the shared connection and
            // transaction, so the write takes part in the current transaction.
            dbCommand.Connection = _connection;
            dbCommand.Transaction = transaction;
            try
            {
                dbCommand.ExecuteNonQuery();
            }
            catch (DbException dbex)
            {
                // A database error is rethrown through ExceptionHelper.FormatException together
                // with the entity that failed.
                throw ExceptionHelper.FormatException(dbex, customerdemographics);
            }
        }
        private void SaveForiegnKey(CustomerDemographics customerdemographics, Collection<Type> Types, DbTransaction transaction)
        {

        }
        /// <summary>
        /// Runs only when AttachedTypes named Collection&lt;CustomerCustomerDemo&gt;. It saves the
        /// current children, then deletes every original child that no longer has a match.
        /// </summary>
        private void SaveCollections(CustomerDemographics customerdemographics, Collection<Type> Types, DbTransaction transaction)
        {

            if (Types.Contains(typeof(Collection<CustomerCustomerDemo>)))
            {
                try
                {
                    ICustomerCustomerDemoReprository customercustomerdemoReprository = new CustomerCustomerDemoReprository(_dataBase, _connection);
                    // The child repository writes under the same transaction, so a child failure
                    // also undoes the parent row.
                    customercustomerdemoReprository.Save(customerdemographics.MyCustomerCustomerDemoCollection, transaction);

                    // Each original child is matched against the current children with
                    // EqualOriginal. For example, originals {A, B} and current {A, C}: C is saved
                    // above, A is found, and B is deleted.
                    foreach (CustomerCustomerDemo customercustomerdemoOriginal in customerdemographics.OriginalData.MyCustomerCustomerDemoCollection)
                    {
                        Boolean found = false;
                        foreach (CustomerCustomerDemo customercustomerdemo in customerdemographics.MyCustomerCustomerDemoCollection)
                        {
                            if (customercustomerdemo.EqualOriginal(customercustomerdemoOriginal))
                            {
                                found = true;
                                break;
                            }
                        }
                        if (!found)
                            customercustomerdemoReprository.Delete(customercustomerdemoOriginal, transaction);
                    }
                }
                catch (DbException dbex)
                {
                    throw dbex;
                }

            }


        }


        public void Delete(CustomerDemographics customerdemographics)
        {
            Delete(customerdemographics, null);

        }

        /// <summary>
        /// Deletes by OriginalData.CustomerTypeID, so it removes the row as it was loaded even if
        /// the key was edited. It does not call AcceptChanges on the entity.
        /// </summary>
        public void Delete(CustomerDemographics customerdemographics, DbTransaction transaction)
        {
            String SQLString = String.Format("DELETE FROM {0} WHERE {1}", XMLHelper.GetTableName("CustomerDemographics"), XMLHelper.GetWhereClause("CustomerDemographics", String.Format(" CustomerTypeID = " + Helpers.GetWhereValue(customerdemographics.OriginalData.CustomerTypeID.ToString()) + "")));
            DbCommand dbCommand = _dataBase.GetSqlStringCommand(SQLString);

            DbTransaction TempTransaction;
            // A transaction begun here is committed or rolled back here. A transaction passed in
            // is left to the caller.
            if (transaction == null)
                TempTransaction = _connection.BeginTransaction();
            else
                TempTransaction = transaction;


            dbCommand.Connection = _connection;
            dbCommand.Transaction = TempTransaction;
            try
            {
                dbCommand.ExecuteNonQuery();
                if (transaction == null)
                    TempTransaction.Commit();
            }
            catch (DbException dbex)
            {
                if (transaction == null)
                    TempTransaction.Rollback();
                throw ExceptionHelper.FormatException(dbex, customerdemographics);
            }
        }

        public void Delete(Collection<CustomerDemographics> customerdemographicsCollection)
        {
            Delete(customerdemographicsCollection, null);
        }
        /// <summary>
        /// Deletes every item under one transaction, reusing the single-entity Delete for each row.
        /// </summary>
        public void Delete(Collection<CustomerDemographics> customerdemographicsCollection, DbTransaction transaction)
        {
            DbTransaction TempTransaction;
            if (transaction == null)
                TempTransaction = _connection.BeginTransaction();
            else
                TempTransaction = transaction;
            try
            {
                foreach (CustomerDemographics tempcustomerdemographics in customerdemographicsCollection)
                {
                    // Each inner Delete receives TempTransaction, so it neither commits nor rolls
                    // back, and the outcome is decided here.
                    Delete(tempcustomerdemographics, TempTransaction);
                }
                if (transaction == null)
                    TempTransaction.Commit();
            }
            catch (InvalidEntityException ex)
            {
                if (transaction == null)
                    TempTransaction.Rollback();
                throw ex;
            }
        }

        public void Delete(String ConditionString)
        {
            Delete(ConditionString, null);
        }
        /// <summary>
        /// Removes every row matching the raw condition, passed through GetWhereClause. No entities
        /// are loaded, and no child rows are touched.
        /// </summary>
        public void Delete(String ConditionString, DbTransaction transaction)
        {
            String SQLString = String.Format("DELETE FROM {0} WHERE {1}", XMLHelper.GetTableName("CustomerDemographics"), XMLHelper.GetWhereClause("CustomerDemographics", ConditionString));
            DbCommand dbCommand = _dataBase.GetSqlStringCommand(SQLString);

            DbTransaction TempTransaction;
            if (transaction == null)
                TempTransaction = _connection.BeginTransaction();
            else
                TempTransaction = transaction;

            dbCommand.Connection = _connection;
            dbCommand.Transaction = TempTransaction;
            try
            {
                dbCommand.ExecuteNonQuery();
                if (transaction == null)
                    TempTransaction.Commit();
            }
            catch (DbException dbex)
            {
                if (transaction == null)
                    TempTransaction.Rollback();
                // No specific entity is involved here, so a new empty CustomerDemographics is
                // passed for the error formatting.
                throw ExceptionHelper.FormatException(dbex, new CustomerDemographics());
            }
        }
        /// <summary>
        /// Resolves each column ordinal through the XMLHelper field-name mapping. A database NULL
        /// leaves the matching property at its default value.
        /// </summary>
        private CustomerDemographics ConstructCustomerDemographics(IDataReader reader)
        {
            CustomerDemographics customerdemographics = new CustomerDemographics();
            int CustomerDescOrdinal = reader.GetOrdinal(XMLHelper.GetFieldName("CustomerDemographics", "CustomerDesc"));
            if (!reader.IsDBNull(CustomerDescOrdinal))
            {
                customerdemographics.CustomerDesc = (String)reader.GetValue(CustomerDescOrdinal);
            }
            int CustomerTypeIDOrdinal = reader.GetOrdinal(XMLHelper.GetFieldName("CustomerDemographics", "CustomerTypeID"));
            if (!reader.IsDBNull(CustomerTypeIDOrdinal))
            {
                customerdemographics.CustomerTypeID = (String)reader.GetValue(CustomerTypeIDOrdinal);
            }
            return customerdemographics;
        }
        /// <summary>
        /// Loads the child CustomerCustomerDemo rows by this entity's CustomerTypeID. Types other
        /// than Collection&lt;CustomerCustomerDemo&gt; are ignored.
        /// </summary>
        private void GetAttachments(CustomerDemographics customerdemographics, params Type[] AttachedTypes)
        {
            foreach (Type tpe in AttachedTypes)
            {
                if (tpe == typeof(Collection<CustomerCustomerDemo>))
                {
                    ICustomerCustomerDemoReprository customercustomerdemoReprository = new CustomerCustomerDemoReprository(_dataBase, _connection);
                    customerdemographics.MyCustomerCustomerDemoCollection = customercustomerdemoReprository.GetByCustomerDemographics(customerdemographics.CustomerTypeID);
                }
            }
        }
        /// <summary>
        /// Accepts the children first, and only when they were part of the save, then the parent.
        /// Children that were not attached keep whatever state they had.
        /// </summary>
        private void AcceptChanges(CustomerDemographics customerdemographics, Collection<Type> Types)
        {

            if (Types.Contains(typeof(Collection<CustomerCustomerDemo>)))
            {
                foreach (CustomerCustomerDemo customercustomerdemo in customerdemographics.MyCustomerCustomerDemoCollection)
                {
                    customercustomerdemo.AcceptChanges();
                }
            }

            customerdemographics.AcceptChanges();


        }
    }
}
