/*
 * Reads and writes supplier rows through an Enterprise Library Database, building SQL text from
 * table and column names that XMLHelper looks up for "Suppliers". Find runs a SELECT, turns each
 * row into a Suppliers entity with ConstructSuppliers, can load each supplier's products, and then
 * calls AcceptChanges on the entity; GetAll, GetById and FindCount build on the same query text.
 * The Save and Delete overloads share one pattern: with no transaction passed they begin one on
 * the shared connection, commit on success and roll back on failure, while a passed transaction is
 * left for the caller to commit or roll back. Saving writes the supplier row first and then its
 * product collection, through a ProductsReprository built on the same database and connection.
 * Nothing here opens _connection, so BeginTransaction and the write commands need it already open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Debugging.Entities;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data;

namespace Debugging.DataAccess
{
    public class SuppliersReprository : ISuppliersReprository
    {
        #region ISuppliersReprository Members
        /// <summary>
        /// Creates every command and adds parameters; Find and FindCount also execute through it
        /// rather than through _connection.
        /// </summary>
        Database _dataBase;
        /// <summary>
        /// Connection that transactions begin on and that saves and deletes run on; each
        /// ProductsReprository created here gets it too, so product writes can share the supplier's
        /// transaction.
        /// </summary>
        DbConnection _connection;

        public SuppliersReprository(Database dataBase, DbConnection connection)
        {
            _dataBase = dataBase;
            _connection = connection;
        }

        /// <summary>
        /// An empty condition makes Find drop the WHERE clause, so every row is returned.
        /// </summary>
        public System.Collections.ObjectModel.Collection<Suppliers> GetAll(params Type[] AttachedTypes)
        {
            return Find(string.Empty, AttachedTypes);
        }

        /// <summary>
        /// Returns the entity only when exactly one row matches; zero matches, or more than one,
        /// gives null rather than an exception.
        /// </summary>
        public Suppliers GetById(int SupplierID, params Type[] AttachedTypes)
        {
            System.Collections.ObjectModel.Collection<Debugging.Entities.Suppliers> coll = Find("SupplierID = " + Helpers.GetWhereValue(SupplierID.ToString()), AttachedTypes);
            if (coll.Count == 1)
                return coll[0];
            else
                return null;
        }



        /// <summary>
        /// The condition string is passed through XMLHelper.GetWhereClause before being placed
        /// after WHERE; the entities are built from rows first and only then are attachments loaded
        /// and changes accepted.
        /// </summary>
        public System.Collections.ObjectModel.Collection<Suppliers> Find(string ConditionString, params Type[] AttachedTypes)
        {
            #region fill the shell string
            string shelString = string.Empty;
            // Only string.Empty selects the unfiltered query; a null ConditionString is not equal
            // to it and goes down the WHERE branch.
            if (ConditionString == string.Empty)
                shelString = string.Format("SELECT {0} FROM {1}", XMLHelper.GetTableColumns("Suppliers"), XMLHelper.GetTableName("Suppliers"));
            else
                shelString = string.Format("SELECT {0} FROM {1} WHERE {2}", XMLHelper.GetTableColumns("Suppliers"), XMLHelper.GetTableName("Suppliers"), XMLHelper.GetWhereClause("Suppliers", ConditionString));
            #endregion
            DbCommand cmd = _dataBase.GetSqlStringCommand(shelString);
            System.Collections.ObjectModel.Collection<Suppliers> tmpCollection = new System.Collections.ObjectModel.Collection<Suppliers>();
            using (cmd)
            {
                using (IDataReader reader = _dataBase.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        tmpCollection.Add(ConstructSuppliers(reader));
                    }
                }
            }
            // Runs after the reader has been read to the end and disposed, so the per-supplier
            // product queries in GetAttachments never run while this reader is open.
            foreach (Suppliers order in tmpCollection)
            {
                if (AttachedTypes.Length > 0)
                    GetAttachments(order, AttachedTypes);
                // Called after GetAttachments, so the product collection assigned there is already
                // on the entity when its changes are accepted.
                order.AcceptChanges();
            }
            return tmpCollection;
        }


        /// <summary>
        /// Uses the same empty-or-WHERE rule as Find; the scalar is unboxed straight to int, so the
        /// provider must return a 32-bit value for Count(*).
        /// </summary>
        public int FindCount(string ConditionString)
        {
            #region fill the shell string
            string shelString = string.Empty;
            if (ConditionString == string.Empty)
                shelString = string.Format("SELECT Count(*) FROM {0}", XMLHelper.GetTableName("Suppliers"));
            else
                shelString = string.Format("SELECT Count(*) FROM {0} WHERE {1}", XMLHelper.GetTableName("Suppliers"), XMLHelper.GetWhereClause("Suppliers", ConditionString));
            #endregion
            DbCommand cmd = _dataBase.GetSqlStringCommand(shelString);
            int count = (int)_dataBase.ExecuteScalar(cmd);
            return count;
        }

        public void Save(System.Collections.ObjectModel.Collection<Suppliers> suppliersCollection, params Type[] AttachedTypes)
        {
            // Passing null makes the overload below own a single transaction covering the whole
            // collection.
            Save(suppliersCollection, null, AttachedTypes);
        }

        /// <summary>
        /// Every supplier is saved with tran, which is never null at that point, so the
        /// single-entity Save neither commits nor accepts changes; the commit happens once after
        /// all rows. Example: three suppliers where the second fails roll back together, the
        /// exception is rethrown and no entity has its changes accepted. When the caller supplies
        /// the transaction, AcceptChanges is skipped here and left to the caller.
        /// </summary>
        public void Save(System.Collections.ObjectModel.Collection<Suppliers> suppliersCollection, DbTransaction transaction, params Type[] AttachedTypes)
        {
            // Copies the params array into a Collection so SaveCollections and AcceptChanges can
            // test membership with Contains.
            System.Collections.ObjectModel.Collection<Type> Types = new System.Collections.ObjectModel.Collection<Type>();
            foreach (Type T in AttachedTypes)
            {
                Types.Add(T);
            }
            #region transaction
            DbTransaction tran;
            if (transaction == null)
                tran = _connection.BeginTransaction();
            else
                tran = transaction;
            #endregion
            try
            {
                foreach (Suppliers suppliers in suppliersCollection)
                {
                    Save(suppliers, tran, AttachedTypes);
                }
                if (transaction == null)
                    tran.Commit();
            }
            catch (Exception ex)
            {
                if (transaction == null)
                    tran.Rollback();
                throw ex;
            }
            if (transaction == null)
            {
                foreach (Suppliers suppliers in suppliersCollection)
                {
                    AcceptChanges(suppliers, Types);
                }
            }
        }

        public void Save(Suppliers suppliers, params Type[] AttachedTypes)
        {
            Save(suppliers, null, AttachedTypes);
        }

        /// <summary>
        /// Writes the supplier row before its collections, so an inserted supplier already carries
        /// its new SupplierID when its products are saved. AcceptChanges runs only when this call
        /// owns the transaction, and only after the commit has succeeded.
        /// </summary>
        public void Save(Suppliers suppliers, DbTransaction transaction, params Type[] AttachedTypes)
        {
            System.Collections.ObjectModel.Collection<Type> Types = new System.Collections.ObjectModel.Collection<Type>();
            foreach (Type T in AttachedTypes)
            {
                Types.Add(T);
            }
            #region transaction
            DbTransaction tran;
            if (transaction == null)
                tran = _connection.BeginTransaction();
            else
                tran = transaction;
            #endregion
            try
            {
                SaveForiegnKey(suppliers, Types, tran);
                SaveEntity(suppliers, tran);
                SaveCollections(suppliers, Types, tran);
                if (transaction == null)
                    tran.Commit();
            }
            catch (Exception ex)
            {
                if (transaction == null)
                    tran.Rollback();
                throw ex;
            }
            if (transaction == null)
                AcceptChanges(suppliers, Types);
        }

        #region private Save methods
        /// <summary>
        /// Returns without touching the database for Unchanged entities; Added entities produce an
        /// INSERT and Changed entities an UPDATE of only their changed properties.
        /// </summary>
        private void SaveEntity(Suppliers suppliers, DbTransaction transaction)
        {
            if (suppliers == null)
                throw new ArgumentException("Suppliers can not be null");
            string shellString = string.Empty;
            DbCommand cmd = null;
            if (suppliers.EntityState == EntityState.Unchanged)
                return;
            if (suppliers.EntityState == EntityState.Added)
            {
                // These names are used both as SQL parameter names and as property names read by
                // reflection, while the column list comes separately from GetNonIdentityColumns,
                // so the two must name the same columns in the same order. Joined, they give
                // "@Address,@City,…,@Region".
                string[] insertProperties = new string[] { "Address", "City", "CompanyName", "ContactName", "ContactTitle", "Country", "Fax", "HomePage", "Phone", "PostalCode", "Region" };
                // The trailing SET copies the identity value created by this insert into the
                // @SupplierID output parameter in the same batch.
                shellString = string.Format("INSERT INTO {0} ({1}) VALUES({2})SET @SupplierID = SCOPE_IDENTITY() ",
              XMLHelper.GetTableName("Suppliers"), XMLHelper.GetNonIdentityColumns("Suppliers"),
              "@" + string.Join(",@", insertProperties));
                cmd = _dataBase.GetSqlStringCommand(shellString);
                foreach (string propName in insertProperties)
                {
                    AddValueParameter(cmd, suppliers, propName);
                }
                _dataBase.AddOutParameter(cmd, XMLHelper.GetFieldName("Suppliers", "SupplierID"), DbType.Int32, 4);

            }
            else
            {
                if (suppliers.EntityState == EntityState.Changed)
                {
                    // Each changed property name becomes both a column and a parameter name.
                    // Example: City and Phone changed gives "UPDATE <table> SET City = @City,
                    // Phone = @Phone, " before the trailing two characters are removed.
                    System.Collections.ObjectModel.Collection<string> changedProperties = suppliers.ChangedProperties();
                    #region fill ShellString
                    StringBuilder strBuilder = new StringBuilder(string.Format("UPDATE {0} SET ", XMLHelper.GetTableName("Suppliers")));
                    foreach (string propName in changedProperties)
                    {
                        strBuilder.AppendFormat("{0} = @{0}, ", propName);
                    }
                    strBuilder.Remove(strBuilder.Length - 2, 2);
                    // The row is located by OriginalData.SupplierID, the key it was loaded with,
                    // so the update still finds it if SupplierID was changed on the entity.
                    strBuilder.AppendFormat(" WHERE {0}", XMLHelper.GetWhereClause("Suppliers", string.Format(" SupplierID = " + Helpers.GetWhereValue(suppliers.OriginalData.SupplierID.ToString()))));
                    #endregion
                    shellString = strBuilder.ToString();
                    cmd = _dataBase.GetSqlStringCommand(shellString);
                    foreach (string propName in changedProperties)
                    {
                        AddValueParameter(cmd, suppliers, propName);
                    }
                }
            }
            // The command is run directly on the shared connection rather than through _dataBase,
            // so that it takes part in the transaction passed in.
            cmd.Connection = _connection;
            cmd.Transaction = transaction;
            try
            {
                cmd.ExecuteNonQuery();
                // EntityState is still Added here because changes are accepted only later in Save,
                // which lets the generated key be read back into the entity.
                if (suppliers.EntityState == EntityState.Added)
                {
                    suppliers.SupplierID = (int)_dataBase.GetParameterValue(cmd, XMLHelper.GetFieldName("Suppliers", "SupplierID"));
                }
            }
            catch (DbException ex)
            {
                // Only DbException is wrapped with the entity by ExceptionHelper; any other
                // exception passes through unchanged.
                throw ExceptionHelper.FormatException(ex, suppliers);

            }
        }

        /// <summary>
        /// Reads the property by reflection; int properties become Int32 parameters and everything
        /// else String, and a null value is sent as DBNull.Value so it is stored as NULL. A name
        /// with no matching public property makes GetProperty return null, and GetValue then
        /// throws.
        /// </summary>
        private void AddValueParameter(DbCommand cmd, Suppliers suppliers, string propName)
        {
            System.Reflection.PropertyInfo property = typeof(Suppliers).GetProperty(propName);
            object value = property.GetValue(suppliers, null);
            DbType dbType = property.PropertyType == typeof(int) ? DbType.Int32 : DbType.String;
            _dataBase.AddInParameter(cmd, propName, dbType, value ?? DBNull.Value);
        }

        private void SaveForiegnKey(Suppliers suppliers, System.Collections.ObjectModel.Collection<Type> Types, DbTransaction transaction)
        {
        }

        /// <summary>
        /// Runs only when the product collection type was requested. It first saves the current
        /// products in the same transaction, then deletes each product from the loaded snapshot
        /// that has no EqualOriginal match in the current collection. Example: loaded A, B, C and
        /// current A, C means B is deleted.
        /// </summary>
        private void SaveCollections(Suppliers suppliers, System.Collections.ObjectModel.Collection<Type> Types, DbTransaction transaction)
        {
            if (Types.Contains(typeof(System.Collections.ObjectModel.Collection<Products>)))
            {
                try
                {
                    IProductsReprository _Reprository = new ProductsReprository(_dataBase, _connection);
                    _Reprository.Save(suppliers.MyProductsCollection, transaction);
                    foreach (Products Prod in suppliers.OriginalData.MyProductsCollection)
                    {
                        // Set to true when a match is found, that is, when the product is kept; a
                        // product is deleted only when this stays false.
                        bool delete = false;
                        foreach (Products Prodnew in suppliers.MyProductsCollection)
                        {
                            if (Prodnew.EqualOriginal(Prod))
                            {
                                delete = true;
                                break;
                            }
                        }
                        if (!delete)
                            _Reprository.Delete(Prod, transaction);
                    }
                }
                catch (DbException ex)
                {
                    throw ex;
                }
            }
        }
        #endregion

        public void Delete(Suppliers suppliers)
        {
            Delete(suppliers, null);
        }

        /// <summary>
        /// Deletes by OriginalData.SupplierID, the key as loaded; only a DbException triggers the
        /// rollback, and only when this call began the transaction.
        /// </summary>
        public void Delete(Suppliers suppliers, DbTransaction transaction)
        {
            string shellString = string.Format("DELETE FROM {0} WHERE {1}", XMLHelper.GetTableName("Suppliers"), XMLHelper.GetWhereClause("Suppliers", string.Format(" SupplierID = " + Helpers.GetWhereValue(suppliers.OriginalData.SupplierID.ToString()))));
            DbCommand cmd = _dataBase.GetSqlStringCommand(shellString);
            DbTransaction tran;
            if (transaction == null)
                tran = _connection.BeginTransaction();
            else
                tran = transaction;
            #region delete from database
            cmd.Connection = _connection;
            cmd.Transaction = tran;
            try
            {
                cmd.ExecuteNonQuery();
                if (transaction == null)
                    tran.Commit();
            }
            catch (DbException ex)
            {
                if (transaction == null)
                    tran.Rollback();
                throw ExceptionHelper.FormatException(ex, suppliers);
            }
            #endregion
        }

        public void Delete(System.Collections.ObjectModel.Collection<Suppliers> suppliersCollection)
        {
            Delete(suppliersCollection, null);
        }

        /// <summary>
        /// Every Delete call gets tran, so when this method owns the transaction, all rows are
        /// committed together after the loop; the rollback here is tied to InvalidEntityException.
        /// </summary>
        public void Delete(System.Collections.ObjectModel.Collection<Suppliers> suppliersCollection, DbTransaction transaction)
        {
            DbTransaction tran;
            if (transaction == null)
                tran = _connection.BeginTransaction();
            else
                tran = transaction;
            Suppliers errorSource = null;
            try
            {
                foreach (Suppliers suppliers in suppliersCollection)
                {
                    errorSource = suppliers;
                    Delete(suppliers, tran);
                }
                if (transaction == null)
                    tran.Commit();
            }
            catch (InvalidEntityException ex)
            {
                if (transaction == null)
                    tran.Rollback();
                throw ex;
            }
        }

        public void Delete(string ConditionString)
        {
            Delete(ConditionString, null);
        }

        /// <summary>
        /// Deletes every row matching the condition in one statement; with no single entity
        /// involved, a blank Suppliers is passed to ExceptionHelper when it fails.
        /// </summary>
        public void Delete(string ConditionString, DbTransaction transaction)
        {
            string shellString = string.Format("DELETE FROM {0} WHERE {1}", XMLHelper.GetTableName("Suppliers"), XMLHelper.GetWhereClause("Suppliers", ConditionString));
            DbCommand cmd = _dataBase.GetSqlStringCommand(shellString);
            DbTransaction tran;
            if (transaction == null)
                tran = _connection.BeginTransaction();
            else
                tran = transaction;
            #region delete from database
            cmd.Connection = _connection;
            cmd.Transaction = tran;
            try
            {
                cmd.ExecuteNonQuery();
                if (transaction == null)
                    tran.Commit();
            }
            catch (DbException ex)
            {
                if (transaction == null)
                    tran.Rollback();
                throw ExceptionHelper.FormatException(ex, new Suppliers());
            }
            #endregion
        }

        #region private stuff

        /// <summary>
        /// Maps each column, by the field name XMLHelper gives for the property, into the entity,
        /// and leaves the property at its default when the column is NULL. GetOrdinal throws if a
        /// column is absent, so Find's column list must include all twelve fields, and the casts
        /// require them to come back as string or int.
        /// </summary>
        private Suppliers ConstructSuppliers(IDataReader reader)
        {
            Suppliers suppliers = new Suppliers();
            int ordinal;
            ordinal = reader.GetOrdinal(XMLHelper.GetFieldName("Suppliers", "Address"));
            if (!reader.IsDBNull(ordinal))
            {
                suppliers.Address = (string)reader.GetValue(ordinal);
            }
            ordinal = reader.GetOrdinal(XMLHelper.GetFieldName("Suppliers", "City"));
            if (!reader.IsDBNull(ordinal))
            {
                suppliers.City = (string)reader.GetValue(ordinal);
            }
            ordinal = reader.GetOrdinal(XMLHelper.GetFieldName("Suppliers", "CompanyName"));
            if (!reader.IsDBNull(ordinal))
            {
                suppliers.CompanyName = (string)reader.GetValue(ordinal);
            }
            ordinal = reader.GetOrdinal(XMLHelper.GetFieldName("Suppliers", "ContactName"));
            if (!reader.IsDBNull(ordinal))
            {
                suppliers.ContactName = (string)reader.GetValue(ordinal);
            }
            ordinal = reader.GetOrdinal(XMLHelper.GetFieldName("Suppliers", "ContactTitle"));
            if (!reader.IsDBNull(ordinal))
            {
                suppliers.ContactTitle = (string)reader.GetValue(ordinal);
            }
            ordinal = reader.GetOrdinal(XMLHelper.GetFieldName("Suppliers", "Country"));
            if (!reader.IsDBNull(ordinal))
            {
                suppliers.Country = (string)reader.GetValue(ordinal);
            }
            ordinal = reader.GetOrdinal(XMLHelper.GetFieldName("Suppliers", "Fax"));
            if (!reader.IsDBNull(ordinal))
            {
                suppliers.Fax = (string)reader.GetValue(ordinal);
            }
            ordinal = reader.GetOrdinal(XMLHelper.GetFieldName("Suppliers", "HomePage"));
            if (!reader.IsDBNull(ordinal))
            {
                suppliers.HomePage = (string)reader.GetValue(ordinal);
            }
            ordinal = reader.GetOrdinal(XMLHelper.GetFieldName("Suppliers", "Phone"));
            if (!reader.IsDBNull(ordinal))
            {
                suppliers.Phone = (string)reader.GetValue(ordinal);
            }
            ordinal = reader.GetOrdinal(XMLHelper.GetFieldName("Suppliers", "PostalCode"));
            if (!reader.IsDBNull(ordinal))
            {
                suppliers.PostalCode = (string)reader.GetValue(ordinal);
            }
            ordinal = reader.GetOrdinal(XMLHelper.GetFieldName("Suppliers", "Region"));
            if (!reader.IsDBNull(ordinal))
            {
                suppliers.Region = (string)reader.GetValue(ordinal);
            }
            ordinal = reader.GetOrdinal(XMLHelper.GetFieldName("Suppliers", "SupplierID"));
            if (!reader.IsDBNull(ordinal))
            {
                suppliers.SupplierID = (int)reader.GetValue(ordinal);
            }
            return suppliers;
        }


        /// <summary>
        /// Recognises only the Products collection type and ignores every other type; it issues one
        /// products query per supplier.
        /// </summary>
        private void GetAttachments(Suppliers suppliers, Type[] AttachedTypes)
        {
            foreach (Type T in AttachedTypes)
            {

                if (T == typeof(System.Collections.ObjectModel.Collection<Products>))
                {
                    IProductsReprository _Reprository = new ProductsReprository(_dataBase, _connection);
                    suppliers.MyProductsCollection = _Reprository.GetBySuppliers(suppliers.SupplierID);
                }
            }
        }

        /// <summary>
        /// Accepts the products' changes before the supplier's, and touches the products only when
        /// their collection type was part of the save.
        /// </summary>
        private void AcceptChanges(Suppliers suppliers, System.Collections.ObjectModel.Collection<Type> Types)
        {
            if (Types.Contains(typeof(System.Collections.ObjectModel.Collection<Products>)))
            {
                foreach (Products Prod in suppliers.MyProductsCollection)
                {
                    Prod.AcceptChanges();
                }
            }
            suppliers.AcceptChanges();

        }
        #endregion

    #endregion
    }
}
