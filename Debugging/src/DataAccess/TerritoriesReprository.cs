using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Debugging.Entities;

namespace Debugging.DataAccess
{
    /// <summary>
    /// This object Respository object for Territories and is having methods to Get and Save Territories
    /// </summary>
    public class TerritoriesReprository : ITerritoriesReprository
    {
        #region Class Members

        /// <summary>
        /// Declaring the Database object
        /// </summary>
        private Database _dataBase;
        /// <summary>
        /// Declaring the DBConnection
        /// </summary>
        private DbConnection _connection;
        #endregion

        #region Constructor

        /// <summary>
        /// /Constructor for TerritoriesReprository
        /// </summary>
        /// <param name="dataBase">Database Instance.</param>
        /// <param name="connection">Connection object.</param>
        public TerritoriesReprository(Database dataBase, DbConnection connection)
        {
            // _connection is used for BeginTransaction and is assigned to every save and delete
            // command. DbConnection.BeginTransaction needs it to be open.
            _dataBase = dataBase;
            _connection = connection;
        }
        #endregion

        #region Methods To Get Data Of Territories

        /// <summary>
        /// Gets All Territoriess
        /// </summary>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        /// <returns>Returns Collection of Territories</returns>
        public Collection<Territories> GetAll(params System.Type[] AttachedTypes)
        {
            // An empty condition makes Find select every row with no WHERE clause.
            return (Find(string.Empty, AttachedTypes));
        }

        /// <summary>
        /// Gets a Territories by passing Territories's ID
        /// </summary>
        /// <param name="TerritoryID">TerritoryID of Territories</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        /// <returns>Returns Instance of Territories</returns>
        public Territories GetById(string TerritoryID, params System.Type[] AttachedTypes)
        {
            // A TerritoryID that matches no rows, or more than one, yields null rather than an
            // exception.
            Collection<Territories> TerritoriesCollection = Find("TerritoryID = " + Helpers.GetWhereValue(TerritoryID.ToString()), AttachedTypes);
            // if only one Territories is found then return
            if (TerritoriesCollection.Count == 1)
                return TerritoriesCollection[0];
            // else return nothing
            else return null;
        }

        /// <summary>
        /// Gets a Territories by passing Regions's ID
        /// </summary>
        /// <param name="RegionID">RegionID of Regions</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        /// <returns>Returns Collection of Territories</returns>
        public Collection<Territories> GetByRegion(int RegionID, params System.Type[] AttachedTypes)
        {
            // This returns every Territories row whose RegionID equals the given value, which may
            // be none.
            return Find(" RegionID = " + Helpers.GetWhereValue(RegionID.ToString()), AttachedTypes);
        }

        /// <summary>
        /// Gets a Collection of Territories
        /// </summary>
        /// <param name="ConditionString">Condition using which Records are to be fetched</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        /// <returns>Returns Collection of Territories</returns>
        public Collection<Territories> Find(string ConditionString, params System.Type[] AttachedTypes)
        {
            // Only exactly string.Empty omits the WHERE clause; any other value, null included,
            // goes through GetWhereClause.
            string CommandString = string.Empty;
            // if no condition then its a Get All
            if (ConditionString == string.Empty)
                CommandString = string.Format("SELECT {0} FROM {1}",
                    XMLHelper.GetTableColumns("Territories"), XMLHelper.GetTableName("Territories"));
            // else its a Get Records with the specified condition
            else
                CommandString = string.Format("SELECT {0} FROM {1} WHERE {2}",
                   XMLHelper.GetTableColumns("Territories"), XMLHelper.GetTableName("Territories"),
                   XMLHelper.GetWhereClause("Territories", ConditionString));
            // Create a command object            
            DbCommand TerritoriesCommand = _dataBase.GetSqlStringCommand(CommandString);
            // Create a collection to hold Territoriess
            Collection<Territories> TerritoriesCollection = new Collection<Territories>();
            // Using the Data base object get a reader
            using (TerritoriesCommand)
            using (IDataReader reader = _dataBase.ExecuteReader(TerritoriesCommand))
            {
                // Use Read method to extract all the records
                while (reader.Read())
                {
                    // All rows are read, and the reader is disposed, before attachments are
                    // loaded. Their queries therefore never run while this reader is still open.
                    TerritoriesCollection.Add(ConstructTerritories(reader));
                }
            }
            // For all the Territoriess 
            foreach (Territories territories in TerritoriesCollection)
            {
                // If attachments are to be loaded
                if (AttachedTypes.Length > 0)
                    GetAttachments(territories, AttachedTypes);
                // This runs for every loaded item, with or without attachments, and only after its
                // attachments are set.
                territories.AcceptChanges();
            }
            // return Collection
            return TerritoriesCollection;
        }

        /// <summary>
        /// Gets Count of Records
        /// </summary>
        /// <param name="ConditionString">Condition using which Records are to be fetched</param>
        /// <returns>Count of Territoriess</returns>
        public int FindCount(string ConditionString)
        {
            // This uses the same empty-string rule as Find. The unboxing cast below needs
            // ExecuteScalar to return an Int32; any other numeric type throws
            // InvalidCastException.
            string CommandString = string.Empty;
            if (ConditionString == string.Empty)
                CommandString = string.Format("SELECT Count(*) FROM {0}", XMLHelper.GetTableName("Territories"));
            else
                CommandString = string.Format("SELECT Count(*) FROM {0} WHERE {1}", XMLHelper.GetTableName("Territories"),
                    XMLHelper.GetWhereClause("Territories", ConditionString));
            // Create a command object
            DbCommand TerritoriesCommand = _dataBase.GetSqlStringCommand(CommandString);
            // Get Count
            int result = (int)_dataBase.ExecuteScalar(TerritoriesCommand);
            // return Count
            return result;
        }
        #endregion

        #region Methods To Save Territories

        /// <summary>
        /// This function saves the collection of Territories
        /// </summary>
        /// <param name="territoriesCollection">Collection of Territories</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        public void Save(Collection<Territories> territoriesCollection, params System.Type[] AttachedTypes)
        {
            // A null transaction makes the called overload begin, commit or roll back its own.
            Save(territoriesCollection, null, AttachedTypes);
        }

        /// <summary>
        /// This function saves the collection of Territories
        /// </summary>
        /// <param name="territoriesCollection">Collection of Territories</param>
        /// <param name="transaction">DbTransaction to be used</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        public void Save(Collection<Territories> territoriesCollection, DbTransaction transaction, params System.Type[] AttachedTypes)
        {
            // This ensures that the Types are non duplicate and are accepted changes later
            Collection<System.Type> Types = new Collection<System.Type>();
            // Types is a copy of AttachedTypes that is passed on to the save helpers and to
            // AcceptChanges.
            foreach (System.Type t in AttachedTypes)
                Types.Add(t);
            // A transaction is declared to provide transaction support
            DbTransaction SaveTransaction;
            // Check if a transaction exists 
            if (transaction == null)
                // if no transaction exists begin transaction
                SaveTransaction = _connection.BeginTransaction();
            // if transaction exists use the transaction
            else SaveTransaction = transaction;
            // Ensure that Data Base Exceptions are caught
            try
            {
                // For Each Territories Save the Territories
                foreach (Territories territories in territoriesCollection)
                    Save(territories, SaveTransaction, AttachedTypes);
                // if no transaction existed before end the transaction
                if (transaction == null)
                    SaveTransaction.Commit();
            }
            // If violations exist 
            catch (Exception Ex)
            {
                // if no transaction existed before rollback transaction
                if (transaction == null)
                    SaveTransaction.Rollback();
                // Propogate Exception
                throw Ex;
            }
            // if no transaction existed before and all operations happened properly ,accept the changes
            if (transaction == null)
                // For Each Territories Accept Changes
                foreach (Territories territories in territoriesCollection)
                    AcceptChanges(territories, Types);
        }

        /// <summary>
        /// This function saves a Territories
        /// </summary>
        /// <param name="territories">Instance of Territories to be saved</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        public void Save(Territories territories, params System.Type[] AttachedTypes)
        {
            // A null transaction makes the called overload begin, commit or roll back its own.
            Save(territories, null, AttachedTypes);
        }

        /// <summary>
        /// This function saves a Territories
        /// </summary>
        /// <param name="territories">Instance of Territories to be saved</param>
        /// <param name="transaction">DbTransaction to be used</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        public void Save(Territories territories, DbTransaction transaction, params System.Type[] AttachedTypes)
        {
            // This ensures that the Types are non duplicate and are accepted changes later
            Collection<System.Type> Types = new Collection<System.Type>();
            // Types is filled from AttachedTypes and decides what is saved around the row. Region
            // is saved before the Territories row so the row it references exists first. The
            // EmployeeTerritories children are saved after it so their parent row exists. Contains
            // only tests membership, so a type listed twice has the same effect as once.
            foreach (System.Type t in AttachedTypes)
                Types.Add(t);
            // A transaction is declared to provide transaction support
            DbTransaction SaveTransaction;
            // Check if a transaction exists 
            if (transaction == null)
            // if no transaction exists begin transaction
            SaveTransaction = _connection.BeginTransaction();
            // if transaction exists use the transaction
            else SaveTransaction = transaction;
            // Ensure that Data Base Exceptions are caught
            try
            {
                // Save ForiegnKey reference entities
                SaveForiegnKey(territories, Types, SaveTransaction);
                // Save the Territories
                SaveEntity(territories, SaveTransaction);
                // Save all the collections
                SaveCollections(territories, Types, SaveTransaction);
                // Commit happens only when this call opened the transaction. With a caller's
                // transaction, commit, rollback and the AcceptChanges call below are all left to
                // the caller. Entity states therefore stay as they are until the outer call
                // accepts them.
                if (transaction == null)
                    SaveTransaction.Commit();
            }
            // If violations exist 
            catch (Exception Ex)
            {
                // if no transaction existed before rollback transaction
                if (transaction == null)
                    SaveTransaction.Rollback();
                // Propogate Exception
                throw Ex;
            }
            // if no transaction existed before and all operations happened properly ,accept the changes
            if (transaction == null) AcceptChanges(territories, Types);
        }
        #endregion

        #region Methods Called By Save

        /// <summary>
        /// This function Constructed Database Command to Save the specified Territories
        /// </summary>
        /// <param name="territories">Instance of Territories to be saved.</param>
        /// <param name="transaction">the transaction to be used.</param>
        private void SaveEntity(Territories territories, DbTransaction transaction)
        {
            string CommandString = string.Empty;
            // Only the Added and Changed branches below assign a command; an Unchanged entity has
            // already returned before it is used.
            DbCommand TerritoriesCommand = null;
            // Check if Territories is Null
            if (territories == null) throw new System.ArgumentException("Territories can not be null");
            // If the entity is unchanged no further processing is required
            if (territories.EntityState == EntityState.Unchanged) return;
            // If the entity is added create a command using GenerateAddParams
            if (territories.EntityState == EntityState.Added)
            {
                // The three values are positional. They line up only if GetNonIdentityColumns
                // lists RegionID, TerritoryDescription and TerritoryID in this same order.
                CommandString = string.Format("INSERT INTO {0} ({1}) VALUES({2},{3},{4})",
                     XMLHelper.GetTableName("Territories"), XMLHelper.GetNonIdentityColumns("Territories"),
                     Helpers.GetPropertyValue(territories, "RegionID"),Helpers.GetPropertyValue(territories, "TerritoryDescription"),Helpers.GetPropertyValue(territories, "TerritoryID"));
                TerritoriesCommand = _dataBase.GetSqlStringCommand(CommandString);
            }
            // Else if the entity is changed create a command using GenerateUpdateParams
            else
                if (territories.EntityState == EntityState.Changed)
                {
                    // Each changed property name is written directly as a column name in the SET
                    // list.
                    Collection<string> Properties = territories.ChangedProperties();
                    StringBuilder SetString = new StringBuilder(string.Format("UPDATE {0} SET ", XMLHelper.GetTableName("Territories")));
                    foreach (string property in Properties)
                        SetString.AppendFormat("{0} = {1}, ", property, Helpers.GetPropertyValue(territories, property));
                    // This strips the trailing ", " left by the loop, so "UPDATE T SET A = 1, B =
                    // 2, " becomes "UPDATE T SET A = 1, B = 2". It relies on ChangedProperties
                    // returning at least one name; with none, the two characters would come off
                    // "SET " itself.
                    SetString.Remove(SetString.Length - 2, 2);
                    // The WHERE uses OriginalData.TerritoryID rather than the current value, so
                    // the row is still found when the update itself changes TerritoryID.
                    SetString.AppendFormat(" WHERE {0}", XMLHelper.GetWhereClause("Territories", string.Format(" TerritoryID = " + Helpers.GetWhereValue(territories.OriginalData.TerritoryID.ToString()))));
                    CommandString = SetString.ToString();
                    TerritoriesCommand = _dataBase.GetSqlStringCommand(CommandString);
                }
            // Assign this connection to the command
            TerritoriesCommand.Connection = _connection;
            // Assign the transaction to the command
            TerritoriesCommand.Transaction = transaction;
            // Ensure that Data Base Exceptions are caught
            try
            {
                // Only DbException is converted through ExceptionHelper.FormatException together
                // with the entity; other exceptions pass through unchanged.
                TerritoriesCommand.ExecuteNonQuery();
            }
            // Catch Data Base Exception
            catch (DbException Ex)
            {
                // Create EntityViolationException 
                throw ExceptionHelper.FormatException(Ex, territories);
            }
        }

        /// <summary>
        /// This function saves attachments which have a foriegn key reference
        /// </summary>
        /// <param name="territories">Instance of Territories to be saved.</param>
        /// <param name="Types">Collection of Types the dispatched from Respective Save Functions</param>
        /// <param name="transaction">the transaction to be used.</param>
        private void SaveForiegnKey(Territories territories, System.Collections.ObjectModel.Collection<System.Type> Types, System.Data.Common.DbTransaction transaction)
        {
            // Routine to save Region
            if (Types.Contains(typeof(Region)))
            {
                // Ensure that Data Base Exceptions are caught
                try
                {
                    // The Region repository shares this Database and connection, so its save runs
                    // inside the same transaction.
                    Debugging.DataAccess.IRegionReprository RegionRepro = new Debugging.DataAccess.RegionReprository(_dataBase, _connection);
                    RegionRepro.Save(territories.RegionSource, transaction);
                }
                catch (DbException Ex)
                {
                    // Propogate Exception
                    throw Ex;
                }
            }
        }

        /// <summary>
        /// This function saves collections.
        /// </summary>
        /// <param name="territories">Instance of Territories to be saved.</param>
        /// <param name="Types">Collection of Types the dispatched from Respective Save Functions</param>
        /// <param name="transaction">the transaction to be used.</param>
        private void SaveCollections(Territories territories, System.Collections.ObjectModel.Collection<System.Type> Types, System.Data.Common.DbTransaction transaction)
        {
            //################## BEGIN Save Blocks for Collection child objects ######################
            // Routine to save MyEmployeeTerritoriesCollection
            if (Types.Contains(typeof(Collection<EmployeeTerritories>)))
            {
                // Ensure that Data Base Exceptions are caught                
                try
                {
                    // This repository shares this Database and connection, so child saves and
                    // deletes run inside the transaction passed in.
                    Debugging.DataAccess.IEmployeeTerritoriesReprository EmployeeTerritoriesRepro = new Debugging.DataAccess.EmployeeTerritoriesReprository(_dataBase, _connection);
                    // Current children are saved before stale originals are deleted, all under one
                    // transaction.
                    EmployeeTerritoriesRepro.Save(territories.MyEmployeeTerritoriesCollection, transaction);
                    // After the current children are saved, every original child with no match in
                    // the current collection is deleted in the same transaction. For example,
                    // original {A, B} and current {A, C} saves C and deletes B.
                    foreach (EmployeeTerritories originalEmployeeTerritoriesCollection in territories.OriginalData.MyEmployeeTerritoriesCollection)
                    {
                        bool bItemFound = false;
                        foreach (EmployeeTerritories currentEmployeeTerritoriesCollection in territories.MyEmployeeTerritoriesCollection)
                        {
                            // Matching uses EqualOriginal rather than reference equality, so a
                            // child reloaded or copied into the current collection still counts as
                            // present.
                            if (currentEmployeeTerritoriesCollection.EqualOriginal(originalEmployeeTerritoriesCollection))
                            {
                                bItemFound = true;
                                break;
                            }
                        }
                        if (!bItemFound)
                            EmployeeTerritoriesRepro.Delete(originalEmployeeTerritoriesCollection, transaction);
                    }
                }
                // Propogate Exception
                catch (DbException Ex)
                {
                    throw Ex;
                }
            }
            //################## END Save Blocks for Collection child objects ######################
        }
        #endregion

        #region Methods To Delete Territories

        /// <summary>
        /// This function delets a Territories
        /// </summary>
        /// <param name="territories">Instance of Territories to be deleted</param>
        public void Delete(Territories territories)
        {
            // A null transaction makes the called overload begin and commit its own.
            Delete(territories, null);
        }

        /// <summary>
        /// This function deletes a Territories
        /// </summary>
        /// <param name="territories">Instance of Territories to be deleted</param>
        /// <param name="transaction">DbTransaction to be used</param>
        public void Delete(Territories territories, DbTransaction transaction)
        {
            // Create a DeleteString using DeleteParams
            string CommandString = string.Format("DELETE FROM {0} WHERE {1}",
               XMLHelper.GetTableName("Territories"),XMLHelper.GetWhereClause("Territories", string.Format(" TerritoryID = " + Helpers.GetWhereValue(territories.OriginalData.TerritoryID.ToString()))));
            // Create a command object using DeleteString
            DbCommand TerritoriesCommand = _dataBase.GetSqlStringCommand(CommandString);
            // A transaction is declared to provide transaction support
            DbTransaction DeleteTransaction;
            // Check if transaction exists
            if (transaction == null)
                // if No transaction exists begin transaction
                DeleteTransaction = _connection.BeginTransaction();
            // if transaction exists use the transaction
            else DeleteTransaction = transaction;
            // Assign this connection to the command
            TerritoriesCommand.Connection = _connection;
            // Assign the transaction to the command
            TerritoriesCommand.Transaction = DeleteTransaction;
            // Ensure that Data Base Exceptions are caught
            try
            {
                // Execute the command
                TerritoriesCommand.ExecuteNonQuery();
                // if No transaction exists commit the transaction
                if (transaction == null)
                    DeleteTransaction.Commit();
            }
            // If violations exist
            catch (DbException Ex)
            {
                // if No transaction exists rollback the transaction
                if (transaction == null)
                    DeleteTransaction.Rollback();
                // A DbException is converted together with the entity being deleted, after any
                // rollback this call owns.
                throw ExceptionHelper.FormatException(Ex, territories);
            }
        }

        /// <summary>
        /// This function deletes the collection of Territories
        /// </summary>
        /// <param name="territoriesCollection">Collection of Territories to be deleted</param>
        public void Delete(Collection<Territories> territoriesCollection)
        {
            // A null transaction makes the called overload open one transaction for the whole
            // collection.
            Delete(territoriesCollection, null);
        }

        /// <summary>
        /// This function deletes the collection of Territories
        /// </summary>
        /// <param name="territoriesCollection">Collection of Territories to be deleted</param>
        /// <param name="transaction">DbTransaction to be used</param>
        public void Delete(Collection<Territories> territoriesCollection, DbTransaction transaction)
        {
            // A transaction is declared to provide transaction support
            DbTransaction DeleteTransaction;
            Territories ErrorTerritories = null;
            // Check if transaction exists
            if (transaction == null)
                // if No transaction exists begin transaction
                DeleteTransaction = _connection.BeginTransaction();
            // if transaction exists use the transaction
            else DeleteTransaction = transaction;
            // Ensure that Data Base Exceptions are caught
            try
            {
                // For Each Territories Delete the Territories
                    foreach (Territories territories in territoriesCollection)
                    {
                        ErrorTerritories = territories;
                        // Each item is deleted under the shared transaction, so the whole set
                        // commits together when this call owns it.
                        Delete(territories, DeleteTransaction);
                    }
                // if No transaction exists commit the transaction
                if (transaction == null)
                    DeleteTransaction.Commit();
            }
            // If violations exist
            catch (InvalidEntityException Ex)
            {
                // if No transaction exists rollback the transaction
                if (transaction == null)
                    DeleteTransaction.Rollback();
                // Format and throw exception
                throw Ex;
            }
        }

        /// <summary>
        /// This function deletes the collection of Territories
        /// </summary>
        /// <param name="ConditionString">Condition to decide which Territories are to be deleted</param>
        public void Delete(string ConditionString)
        {
            // A null transaction makes the called overload begin and commit its own.
            Delete(ConditionString, null);
        }

        /// <summary>
        /// This function deletes the collection of Territories
        /// </summary>
        /// <param name="ConditionString">Condition to decide which Territories are to be deleted</param>
        /// <param name="transaction">DbTransaction to be used</param>
        public void Delete(string ConditionString, DbTransaction transaction)
        {
            // Create a DeleteString using DeleteParams
            string CommandString = string.Format("DELETE FROM {0} WHERE {1}",
               XMLHelper.GetTableName("Territories"), XMLHelper.GetWhereClause("Territories", ConditionString));
            // Create a command object using DeleteString
            DbCommand TerritoriesCommand = _dataBase.GetSqlStringCommand(CommandString);
            // A transaction is declared to provide transaction support
            DbTransaction DeleteTransaction;
            // Check if transaction exists
            if (transaction == null)
                // if No transaction exists begin transaction
                DeleteTransaction = _connection.BeginTransaction();
            // if transaction exists use the transaction
            else DeleteTransaction = transaction;
            // Assign this connection to the command
            TerritoriesCommand.Connection = _connection;
            // Assign the transaction to the command
            TerritoriesCommand.Transaction = DeleteTransaction;
            // Ensure that Data Base Exceptions are caught
            try
            {
                // Execute the command
                TerritoriesCommand.ExecuteNonQuery();
                // if No transaction exists commit the transaction
                if (transaction == null)
                    DeleteTransaction.Commit();
            }
            // If violations exist
            catch (DbException Ex)
            {
                // if No transaction exists rollback the transaction
                if (transaction == null)
                    DeleteTransaction.Rollback();
                // A delete by condition has no single entity, so a new empty Territories is passed
                // for the exception.
                throw ExceptionHelper.FormatException(Ex, new Territories());
            }
        }
        #endregion

        #region Methods Called By Get

        /// <summary>
        /// This function Constructs Territories
        /// </summary>
        /// <param name="reader">DataReader with the record</param>
        /// <returns>Returns Populated Territories</returns>
        private Territories ConstructTerritories(IDataReader reader)
        {
            Territories territories = new Territories();
            // Column names come through XMLHelper.GetFieldName. A database NULL leaves the
            // property at its default value.
            int Ordinal_RegionID = reader.GetOrdinal(XMLHelper.GetFieldName("Territories", "RegionID"));
            if (!reader.IsDBNull(Ordinal_RegionID))
            {
                // This unboxing cast needs the column value to be an Int32.
                territories.RegionID= (int)reader.GetValue(Ordinal_RegionID);
            }
            int Ordinal_TerritoryDescription = reader.GetOrdinal(XMLHelper.GetFieldName("Territories", "TerritoryDescription"));
            if (!reader.IsDBNull(Ordinal_TerritoryDescription))
            {
                territories.TerritoryDescription= (string)reader.GetValue(Ordinal_TerritoryDescription);
            }
            int Ordinal_TerritoryID = reader.GetOrdinal(XMLHelper.GetFieldName("Territories", "TerritoryID"));
            if (!reader.IsDBNull(Ordinal_TerritoryID))
            {
                territories.TerritoryID= (string)reader.GetValue(Ordinal_TerritoryID);
            }
            return territories;
        }

        /// <summary>
        /// This function retrieves attachments
        /// </summary>
        /// <param name="territories">Territories entity for whom attachments are to be loaded</param>
        /// <param name="AttachedTypes">Types to be attached</param>
        private void GetAttachments(Territories territories, System.Type[] AttachedTypes)
        {
            // For each attachable type check the Type and load using appt property
            // Please Note the error checks are not being made to avoid complexity
            // of the generated code. In case of an error the error is propogated 
            // back to the function call.
            foreach (System.Type Type in AttachedTypes)
            {
                if (Type == typeof(Region))
                {
                    Debugging.DataAccess.IRegionReprository RegionRepro = new RegionReprository(_dataBase, _connection);
                    // This takes the first matching Region. If no Region row has this RegionID,
                    // the indexer throws ArgumentOutOfRangeException.
                    territories.RegionSource = RegionRepro.Find(string.Format(" RegionID = " + territories.RegionID.ToString()))[0];
                }
                else
                    if (Type == typeof(Collection<EmployeeTerritories>))
                    {
                        Debugging.DataAccess.IEmployeeTerritoriesReprository EmployeeTerritoriesRepro = new EmployeeTerritoriesReprository(_dataBase, _connection);
                        // The collection is replaced, not merged, so entries previously held in
                        // MyEmployeeTerritoriesCollection are dropped.
                        territories.MyEmployeeTerritoriesCollection = EmployeeTerritoriesRepro.GetByTerritories(territories.TerritoryID);
                    }
            }
        }

        /// <summary>
        /// This function accepts changes for Territories and its related objects
        /// </summary>
        /// <param name="territories">Territories entity for whom changes are to be accepted</param>
        /// <param name="Types">Types to be accepted changes</param>
        private void AcceptChanges(Territories territories, Collection<System.Type> Types)
        {
            // For each attachable or collection type check the Type and Accept changes for that object
            // Please Note the error checks are not being made to avoid complexity 
            // of the generated code. In case of an error the error is propogated 
            // back to the function call.
            if (Types.Contains(typeof(Region)))
                territories.RegionSource.AcceptChanges();
            // Attached children are accepted along with the entity so they match the committed
            // rows. This runs only for types that were part of the save.
            if (Types.Contains(typeof(Collection<EmployeeTerritories>)))
                foreach (EmployeeTerritories EmployeeTerritoriesCollectionItem in territories.MyEmployeeTerritoriesCollection)
                    EmployeeTerritoriesCollectionItem.AcceptChanges();            
            // The Territories entity itself is accepted last, after its Region and children.
            territories.AcceptChanges();
        }
        #endregion
    }
}
