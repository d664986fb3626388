/*
 * Reads and writes rows of the Categories table as Categories entities, building SQL text from the
 * table, column and where-clause mappings that XMLHelper reads from ORMMapper.xml. Reads go
 * through Find, which runs a SELECT through the Database object, turns each row into an entity in
 * ConstructCategories, optionally loads related products, and calls AcceptChanges on each entity.
 * Writes pick INSERT or UPDATE from the entity's EntityState and run on the shared connection,
 * inside either the caller's transaction or one the method opens, commits and rolls back itself.
 * When Collection<Products> is among the attached types, related products are loaded, saved or
 * deleted through a ProductsReprository that shares the same Database and connection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Text;

using Microsoft.Practices.EnterpriseLibrary.Data;

using Debugging.Entities;

namespace Debugging.DataAccess
{
    /// <summary>
    /// No documentation available for tableCategories
    /// </summary>
    public class CategoriesReprository : ICategoriesReprository
    {
    
        #region Member Variables
        /// <summary>
        /// Builds every command and runs the SELECT, COUNT and identity-parameter calls; reads go
        /// through it rather than through _connection.
        /// </summary>
        private Database _dataBase;
        /// <summary>
        /// Connection on which transactions begin and INSERT, UPDATE and DELETE commands run;
        /// BeginTransaction needs it open before any write method is called.
        /// </summary>
        private DbConnection _connection;
        #endregion //Private Member Variables


        #region Constructors

        /// <summary>
        /// Default constructor for the CategoriesReprository class.
        /// </summary>
        public CategoriesReprository(Database dataBase,DbConnection connection)
        {
            // Both dependencies are stored as given and are also passed to every
            // ProductsReprository this class creates.
            _dataBase = dataBase;
            _connection = connection;
        }
        #endregion //Constructors


        #region Public Methods 
        
        /// <summary>
        /// Returns all the data in the database for tableCategories
        /// </summary>
        /// <param name="AttachedTypes">Other methods associated with this Type (i.e., Collection<Video>)</param>
        public Collection<Categories> GetAll(params Type[] AttachedTypes)
        {
             // An empty condition makes Find leave out the WHERE clause, so every row is returned.
             return Find(string.Empty,AttachedTypes);
        }

        /// <summary>
        /// Returns the Categories associated with the primary key.
        /// </summary>
        /// <param name="CategoryID">CategoryID</param>
        /// <param name="AttachedTypes">Other methods associated with this Type (i.e., Collection<Video>)</param>
        public Categories GetById(int CategoryID, params Type[] AttachedTypes)
        {
            // The condition uses the property name CategoryID; Find passes it through
            // XMLHelper.GetWhereClause, which swaps property names for mapped field names.
            Collection<Categories> result = Find("CategoryID = " + Helpers.GetWhereValue(CategoryID.ToString()), AttachedTypes);
            
            // Zero rows and more than one row both give null, so a caller cannot tell a missing
            // key from a duplicate.
            if (result.Count == 1)
                return result[0];
            else
                return null;
        }

        
        /// <summary>
        /// Returns any of the data in the database
        /// </summary>
        /// <param name="AttachedTypes">Other methods associated with this Type (i.e., Collection<Video>)</param>
        public Collection<Categories> Find(string ConditionString, params Type[] AttachedTypes)
        {
            //Build command text
            string strSQL = string.Empty;
            
            // Only an exactly empty string skips the WHERE clause; any other condition is mapped
            // and appended, e.g. "CategoryID = 3" becomes SELECT <mapped columns> FROM <mapped
            // table> WHERE followed by the condition with property names replaced by field names.
            if (ConditionString == string.Empty)
                strSQL = string.Format("SELECT {0} FROM {1}", XMLHelper.GetTableColumns("Categories"), XMLHelper.GetTableName("Categories"));
            else
                strSQL = string.Format("SELECT {0} FROM {1} WHERE {2}", XMLHelper.GetTableColumns("Categories"), XMLHelper.GetTableName("Categories"), XMLHelper.GetWhereClause("Categories", ConditionString));

            // The command is not given any transaction opened on _connection.
            DbCommand dbCommand = _dataBase.GetSqlStringCommand(strSQL);
            
            Collection<Categories> categoriesCollection = new Collection<Categories>();
            // The command and reader are disposed before attachments load, so the related product
            // queries run only after this reader is closed.
            using (dbCommand)
            {
                using (IDataReader reader = _dataBase.ExecuteReader(dbCommand))
                {
                    //Add all the data to the generic collection of Categories
                    while (reader.Read())
                    {
                        // Each row becomes one entity; attachments are loaded only after the whole
                        // result set has been read.
                        categoriesCollection.Add(ConstructCategories(reader));
                    }
                }
            }

            //Get all foreign keys
            foreach (Categories entity in categoriesCollection)
            {
                // With no attached types the related product collection is not loaded.
                if (AttachedTypes.Length > 0)
                    GetAttachments(entity, AttachedTypes);
    
                // AcceptChanges is called last, after any attachments are set, just before the
                // entity is returned.
                entity.AcceptChanges();
            }
            return categoriesCollection;
        }

        /// <summary>
        /// Returns the number of rows in the database that match the condition
        /// </summary>
        /// <param name="ConditionString">Condition String</param>
        public int FindCount(string ConditionString)
        {
            //Build command text
            string strSQL = string.Empty;
            // Same empty-string rule as Find: only an empty condition counts the whole table.
            if (ConditionString == string.Empty)
                strSQL = string.Format("SELECT Count(*) FROM {0}", XMLHelper.GetTableName("Categories"));
            else
                strSQL = string.Format("SELECT Count(*) FROM {0} WHERE {1}", XMLHelper.GetTableName("Categories"), XMLHelper.GetWhereClause("Categories", ConditionString));

            DbCommand dbCommand = _dataBase.GetSqlStringCommand(strSQL);
            // The ExecuteScalar result is unboxed straight to int, so the provider must return
            // COUNT(*) as a 32-bit integer.
            int result = (int)_dataBase.ExecuteScalar(dbCommand);
            return result;
        }

        #region Save methods

        public void Save(Collection<Categories> categoriesCollection, params Type[] AttachedTypes)
        {
            // A null transaction makes the overload below open, commit and roll back its own.
            Save(categoriesCollection, null, AttachedTypes);
        }

        public void Save(Collection<Categories> categoriesCollection, DbTransaction transaction, params Type[] AttachedTypes)
        {
            //Building list of attached types
            Collection<Type> Types = new Collection<Type>();
            // The params array is copied into a Collection so SaveCollections and AcceptChanges
            // can test membership with Contains.
            foreach (Type U in AttachedTypes)
           {
                Types.Add(U);
            }

            DbTransaction useTransaction;
            // Ownership rule used throughout: with no transaction passed in, this method begins
            // one on _connection and is the only one that commits or rolls it back; a passed-in
            // transaction is left for the caller to finish.
            if(transaction == null)
                useTransaction = _connection.BeginTransaction();
            else
                useTransaction = transaction;

            try
            {
                //Execute master insert procedure
                foreach (Categories categories in categoriesCollection)
                {
                    // Passing the non-null transaction means each per-item Save neither commits
                    // nor accepts changes, so the whole collection commits or rolls back together.
                    Save(categories, useTransaction, AttachedTypes);
                }
                
                if (transaction == null)
                    useTransaction.Commit();
            }
            catch (Exception ex)
            {
                // Rolls back only when this method began the transaction; a caller's transaction
                // is left for the caller.
                if (transaction == null)
                    useTransaction.Rollback();
                
                throw ex;
            }
        
            //The following section was added to accomodate IsDirty/IsNew
            if (transaction == null)
            {
                // Changes are accepted only after a commit this method made itself; with a
                // caller's transaction the entities keep their pending state, because that
                // transaction may still be rolled back.
                foreach (Categories categories in categoriesCollection)
                {
                    AcceptChanges(categories, Types);
                }
            }
        }

        public void Save(Categories categories, params Type[] AttachedTypes)
        {
            // Delegates with a null transaction, so the save runs in a transaction of its own.
            Save(categories, null, AttachedTypes);
        }
        #region Save
        public void Save(Categories categories, DbTransaction transaction, params Type[] AttachedTypes)
        {
            //Building list of attached types
            Collection<Type> Types = new Collection<Type>();
            foreach (Type U in AttachedTypes)
            {
                Types.Add(U);
            }

            DbTransaction useTransaction;
            // Same transaction ownership rule as the collection overload.
            if (transaction == null)
                useTransaction = _connection.BeginTransaction();
            else
                useTransaction = transaction;

            try
            {
                //Execute save on original entity and on all child entities
                SaveForiegnKey(categories, Types, useTransaction);
                // The category is saved before its products, so an inserted category already has
                // its new CategoryID when SaveCollections runs.
                SaveEntity(categories, useTransaction);
                SaveCollections(categories,Types,useTransaction);

                if (transaction == null)
                    useTransaction.Commit();
            }
            catch (Exception ex)
            {
                if (transaction == null)
                    useTransaction.Rollback();
                
                throw ex;
            }
            
            //The following section was added to accomodate IsDirty/IsNew
            if (transaction == null)
                AcceptChanges(categories, Types);
        }

        private void SaveEntity(Categories categories, DbTransaction transaction)
        {
            // A null entity raises ArgumentException before any SQL is built.
            if (categories == null) throw new ArgumentException("Categories can not be null");

            string strSQL = string.Empty;

            DbCommand dbCommand = null;
            // Unchanged entities cost no database call.
            if (categories.EntityState == EntityState.Unchanged)
                return;

            if (categories.EntityState == EntityState.Added) // Adding
            {
                // The three values go in the order CategoryName, Description, Picture, so
                // GetNonIdentityColumns must list the mapped columns in that same order; the
                // trailing SET stores SCOPE_IDENTITY(), the identity generated by this INSERT in
                // the current scope, into @CategoryID.
                strSQL = string.Format("INSERT INTO {0} ({1}) VALUES({2},{3},{4})SET @CategoryID = SCOPE_IDENTITY() ",
                                      XMLHelper.GetTableName("Categories"),
                                      XMLHelper.GetNonIdentityColumns("Categories"),
                                      Helpers.GetPropertyValue(categories, "CategoryName"),
                                      Helpers.GetPropertyValue(categories, "Description"),
                                      Helpers.GetPropertyValue(categories, "Picture")
                  );

                dbCommand = _dataBase.GetSqlStringCommand(strSQL);
                // The out parameter is named from the CategoryID field mapping while the SQL text
                // names @CategoryID, so the mapping and the text must agree for the new key to
                // come back.
                _dataBase.AddOutParameter(dbCommand, XMLHelper.GetFieldName("Categories", "CategoryID"), DbType.Int32, 4);
            }
            else if(categories.EntityState == EntityState.Changed) // Editing
            {
                // Only properties reported by ChangedProperties are written, e.g. with
                // CategoryName and Description changed the builder holds "UPDATE <table> SET
                // CategoryName = a, Description = b, " and the Remove below drops the final ", ".
                Collection<string> changedProperties = categories.ChangedProperties();
                StringBuilder query = new StringBuilder(string.Format("UPDATE {0} SET ",XMLHelper.GetTableName("Categories")));

                foreach (string propertyName in changedProperties)
                {
                    // Property names go into the SET list as written; unlike the WHERE clause they
                    // are not passed through the field-name mapping, so each changed property name
                    // must equal its column name.
                    query.AppendFormat("{0} = {1}, ", propertyName, Helpers.GetPropertyValue(categories, propertyName));
                }
                query.Remove(query.Length - 2, 2);

                // The row is found by the OriginalData key, so an UPDATE that also changes
                // CategoryID still targets the stored row.
                query.AppendFormat(" WHERE {0}",XMLHelper.GetWhereClause("Categories", string.Format(" CategoryID = " + Helpers.GetWhereValue(categories.OriginalData.CategoryID.ToString()))));
                        
                strSQL = query.ToString();
                dbCommand = _dataBase.GetSqlStringCommand(strSQL);
            }
            
            // Attaching the shared connection and the transaction makes this write part of the
            // same unit as the other writes in the Save.
            dbCommand.Connection = _connection;
            dbCommand.Transaction = transaction;

            try
            {
                dbCommand.ExecuteNonQuery();

                // EntityState is still Added here because AcceptChanges runs later in Save, so the
                // identity is read back only for inserts.
                if (categories.EntityState == EntityState.Added)
                {
                    categories.CategoryID = (int)_dataBase.GetParameterValue(dbCommand, XMLHelper.GetFieldName("Categories", "CategoryID"));
                }
            }
            catch (DbException ex)
            {
                // Database errors are rethrown as whatever ExceptionHelper.FormatException builds
                // from the error and the entity.
                throw ExceptionHelper.FormatException(ex, categories);
            }
        }

        private void SaveForiegnKey(Categories categories, Collection<Type> Types, DbTransaction transaction)
        {
           // None
        }

        private void SaveCollections(Categories categories, Collection<Type> Types, DbTransaction transaction)
        {
    
            // Products are saved and pruned only when Collection<Products> was among the attached
            // types; otherwise child rows are left as they are.
            if (Types.Contains(typeof(Collection<Products>)))
            {
                try
                {
                    IProductsReprository products = new ProductsReprository(_dataBase, _connection);
                    // The current products collection is saved in the same transaction as the
                    // category.
                    products.Save(categories.MyProductsCollection, transaction);      
                     
                    //Delete Children
                    foreach (Products categoriesProduct in categories.OriginalData.MyProductsCollection)
                    {
                        // An original product counts as kept when some current product's
                        // EqualOriginal matches it, e.g. original A and B with current A only: A
                        // matches, B does not, so B is deleted.
                        bool found = false;
                        foreach (Products entity in categories.MyProductsCollection)
                        {
                            if (entity.EqualOriginal(categoriesProduct))
                            {
                                found = true;
                                break;
                            }
                        }
                        // Deletes run after the save above and in the same transaction.
                        if (!found)
                            products.Delete(categoriesProduct, transaction);
                     }                           
                }
                catch (DbException ex)
                {
                    throw ex;
                }
            }
    
        }
        #endregion //Save

        #endregion //Save methods
        #region Delete methods

        public void Delete(Categories categories)
        {
            // With a null transaction the overload below owns and finishes its own transaction.
            Delete(categories, null);
        }

        public void Delete(Categories categories, DbTransaction transaction)
        {  
            // The key comes from OriginalData, so an entity whose CategoryID was edited in memory
            // still deletes the row it was loaded from.
            string strSQL = string.Format("DELETE FROM {0} WHERE {1}", 
                                  XMLHelper.GetTableName("Categories"),
                                  XMLHelper.GetWhereClause("Categories", string.Format(" CategoryID = " + Helpers.GetWhereValue(categories.OriginalData.CategoryID.ToString()))));
            
            DbCommand dbCommand = _dataBase.GetSqlStringCommand(strSQL);

            DbTransaction useTransaction;
            if(transaction == null)
                useTransaction = _connection.BeginTransaction();
            else
                useTransaction = transaction;

            dbCommand.Connection = _connection;
            dbCommand.Transaction = useTransaction;
            
            try
            {
                dbCommand.ExecuteNonQuery();

                // Commits only a transaction this method began.
                if(transaction == null) useTransaction.Commit();
            }
            catch (DbException ex)
            {
                // On a database error a self-opened transaction is rolled back before the wrapped
                // exception is thrown.
                if(transaction == null) useTransaction.Rollback();

                throw ExceptionHelper.FormatException(ex,categories);
            }
        }

        public void Delete(Collection<Categories> categoriesCollection)
        {
           Delete(categoriesCollection, null);
        }

        public void Delete(Collection<Categories> categoriesCollection, DbTransaction transaction)
        {
            //Start transaction
            DbTransaction useTransaction;
            // One transaction covers every delete in the collection, since each inner Delete gets
            // it non-null and so never commits on its own.
            if(transaction == null)
                useTransaction = _connection.BeginTransaction();
            else
                useTransaction = transaction;

            Categories referenceEntity = null;
            
            try
            {
                //Delete each categories entity
                foreach(Categories categories in categoriesCollection)
                {
                    referenceEntity = categories;
                    Delete(categories, useTransaction);
                }

                if(transaction == null) useTransaction.Commit();
            }
            catch (InvalidEntityException ex)
            {
                if(transaction == null) useTransaction.Rollback();
                throw ex;
            }
        }

        public void Delete(string ConditionString)
        {
            Delete(ConditionString, null);
        }
        
        public void Delete(string ConditionString, DbTransaction transaction)
        {            
            // ConditionString is written with property names and mapped to field names by
            // GetWhereClause; unlike Find there is no branch for an empty condition, so the WHERE
            // keyword is always emitted.
            string strSQL = string.Format("DELETE FROM {0} WHERE {1}",
                                  XMLHelper.GetTableName("Categories"),
                                  XMLHelper.GetWhereClause("Categories", ConditionString));

            DbCommand dbCommand = _dataBase.GetSqlStringCommand(strSQL);

            DbTransaction useTransaction;
            if(transaction == null)
                useTransaction = _connection.BeginTransaction();
            else
                useTransaction = transaction;
        
            dbCommand.Connection = _connection;
            dbCommand.Transaction = useTransaction;
            
            try
            {
                dbCommand.ExecuteNonQuery();
            
                if(transaction == null) useTransaction.Commit();
            }
            catch (DbException ex)
            {
                if(transaction == null) useTransaction.Rollback();

                // No specific entity exists for a condition delete, so a new empty Categories is
                // passed to the exception helper.
                throw ExceptionHelper.FormatException(ex,new Categories());
            }
        }
        #endregion //Delete methods
        #endregion //Public Methods


        #region Private Methods       

        /// <summary>
        /// Maps one reader row to an entity by looking up each column's ordinal through its mapped
        /// field name, so the SELECT list from GetTableColumns must include all four fields or
        /// GetOrdinal throws.
        /// </summary>
        private Categories ConstructCategories(IDataReader reader)
        {
            Categories categories = new Categories();
            int indexID;
    	    // A DBNull column leaves the property at its default; otherwise the value is cast
    	    // directly, so the columns must come back as int, string, string and byte[] as cast
    	    // here.
    	    indexID = reader.GetOrdinal(XMLHelper.GetFieldName("Categories","CategoryID"));if(!reader.IsDBNull(indexID))
			{categories.CategoryID = (int)reader.GetValue(indexID);}
    	    int indexCategoryName;
    	    indexCategoryName = reader.GetOrdinal(XMLHelper.GetFieldName("Categories","CategoryName"));if(!reader.IsDBNull(indexCategoryName))
			{categories.CategoryName = (string)reader.GetValue(indexCategoryName);}
    	    int indexDescription;
    	    indexDescription = reader.GetOrdinal(XMLHelper.GetFieldName("Categories","Description"));if(!reader.IsDBNull(indexDescription))
			{categories.Description = (string)reader.GetValue(indexDescription);}
    	    int indexPicture;
    	    indexPicture = reader.GetOrdinal(XMLHelper.GetFieldName("Categories","Picture"));if(!reader.IsDBNull(indexPicture))
			{categories.Picture = (byte[])reader.GetValue(indexPicture);}
    			
            return categories;
        }

        private void GetAttachments(Categories categories, Type[] AttachedTypes)
        {
            //Building list of attached types
            foreach (Type type in AttachedTypes)
            {
                // Only Collection<Products> is recognized; other attached types are ignored here.
                if (type == typeof(Collection<Products>))
                {
                    IProductsReprository products = new ProductsReprository(_dataBase, _connection);
                    // Products are looked up by the category's key, so this depends on
                    // ConstructCategories having already set CategoryID.
                    categories.MyProductsCollection = products.GetByCategories(categories.CategoryID);}    
            }
        }

        private void AcceptChanges(Categories categories, Collection<Type> Types)
        {
            // Products are accepted before the category itself; MyProductsCollection must be
            // non-null whenever Collection<Products> is in Types.
            if (Types.Contains(typeof(Collection<Products>))){
                foreach (Products entity in categories.MyProductsCollection){
                    entity.AcceptChanges();}}
        
            categories.AcceptChanges();
        }
        #endregion //Private Methods
    }
}
