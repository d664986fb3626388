using System;
using System.Text;
using Debugging.Entities;
using Debugging.Interfaces;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Collections.ObjectModel;

namespace Debugging.DataAccess
{
    /// <summary>
    /// This object represents the properties and methods of a EmployeeTerritoriesReprository.<br />
    /// </summary>
    public class EmployeeTerritoriesReprository : IEmployeeTerritoriesReprository
    {
        private Database _dataBase=null;
        private DbConnection _connection=null;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dataBase">DataBase object.</param>
        /// <param name="connection">DbConnection object.</param>
        public EmployeeTerritoriesReprository(Database dataBase, DbConnection connection)
        {
            _dataBase = dataBase;
            _connection = connection;
        }
    
        /// <summary>
        /// This method Gets a collection of all EmployeeTerritories objects.
        /// </summary>
        /// <param name="AttachedTypes">A list of types that will affect the method result.Sending Type of an entity, will force populating the property containing an entity of the passed type. Example : Passing typeof(Employees) would populate EmployeeTerritories.EmployeesSource.</param>
        public Collection<EmployeeTerritories> GetAll(params Type[] AttachedTypes)
        {
            return Find(string.Empty, AttachedTypes);
        }

        /// <summary>
        /// This method Gets a EmployeeTerritories object  based on the arguments.
        /// </summary>
        /// <param name="EmployeeID">a valid EmployeeID of Employees.</param>
        /// <param name="TerritoryID">a valid TerritoryID of Territories.</param>
        /// <param name="AttachedTypes">A list of types that will affect the method result.Sending Type of an entity, will force populating the property containing an entity of the passed type. Example : Passing typeof(Employees) would populate EmployeeTerritories.EmployeesSource.</param>
        public EmployeeTerritories GetById(int EmployeeID, string TerritoryID, params Type[] AttachedTypes)
        {
            Collection<EmployeeTerritories> coll = Find("EmployeeID = " + Helpers.GetWhereValue(EmployeeID.ToString()) + " And TerritoryID = " + Helpers.GetWhereValue(TerritoryID.ToString()), AttachedTypes);
            if (coll.Count == 1)
                return coll[0];
            return null;
        }

        /// <summary>
        /// This method Gets a Collection of EmployeeTerritories object based on the arguments.
        /// </summary>
        /// <param name="EmployeeID">a valid EmployeeID of Employees.</param>
        /// <param name="AttachedTypes">A list of types that will affect the method result.Sending Type of an entity, will force populating the property containing an entity of the passed type. Example : Passing typeof(Employees) would populate EmployeeTerritories.EmployeesSource.</param>
        public Collection<EmployeeTerritories> GetByEmployees(int EmployeeID, params Type[] AttachedTypes)
        {
            return Find(" EmployeeID = " + Helpers.GetWhereValue(EmployeeID.ToString()), AttachedTypes);
        }
    
        /// <summary>
        /// This method Gets a Collection of EmployeeTerritories object based on the arguments.
        /// </summary>
        /// <param name="TerritoryID">a valid TerritoryID of Territories.</param>
        /// <param name="AttachedTypes">A list of types that will affect the method result.Sending Type of an entity, will force populating the property containing an entity of the passed type. Example : Passing typeof(Employees) would populate EmployeeTerritories.EmployeesSource.</param>
        public Collection<EmployeeTerritories> GetByTerritories(string TerritoryID, params Type[] AttachedTypes)
        {
            return Find(" TerritoryID = " + Helpers.GetWhereValue(TerritoryID.ToString()), AttachedTypes);
        }
    
        /// <summary>
        /// This method Gets a Collection of EmployeeTerritories objects based on the ConditionString.
        /// </summary>
        /// <param name="ConditionString">A ConditionString based on which the query will be fired.the ConditionString should not contain The Where Keyword</param>
        /// <param name="AttachedTypes">A list of types that will affect the method result.Sending Type of an entity, will force populating the property containing an entity of the passed type. Example : Passing typeof(Employees) would populate EmployeeTerritories.EmployeesSource.</param>
        public Collection<EmployeeTerritories> Find(string ConditionString, params Type[] AttachedTypes)
        {
            //initializing query string
            string SqlCmd  = string.Empty;
        
        
            // check for conditionstring.If condition string is empty then create a command without where clause
            if (ConditionString == string.Empty)
                SqlCmd = string.Format("SELECT {0} FROM {1}", 
                            XMLHelper.GetTableColumns("EmployeeTerritories"),
                            XMLHelper.GetTableName("EmployeeTerritories"));
            // If supplied,append the condition string to the command with where class   
            else
                SqlCmd = string.Format("SELECT {0} FROM {1} WHERE {2}", 
                            XMLHelper.GetTableColumns("EmployeeTerritories"),
                            XMLHelper.GetTableName("EmployeeTerritories"),
                            XMLHelper.GetWhereClause("EmployeeTerritories", ConditionString));
     
            DbCommand command = _dataBase.GetSqlStringCommand(SqlCmd);
    
            //calling the construct function to create an populated collection of EmployeeTerritories objects from the datareader
            Collection<EmployeeTerritories> coll = new Collection<EmployeeTerritories>();
    
            using (command)
            using (IDataReader reader = _dataBase.ExecuteReader(command))
            {
                while(reader.Read())
                {
                    coll.Add(ConstructEmployeeTerritories(reader));
                }
            }
            
            foreach (EmployeeTerritories temp in coll)
            {
                //calling the method that will populate the associated entities with the supplied objects
                if (AttachedTypes.Length > 0)
                    GetAttachments(temp, AttachedTypes);
                temp.AcceptChanges();
            }
        
            return coll;
        }

        /// <summary>
        /// This method Counts a Collection of EmployeeTerritories objects based on the ConditionString.
        /// </summary>
        /// <param name="ConditionString">A ConditionString based on which the query will be fired.the ConditionString should not contain The Where Keyword</param>
        public int FindCount(string ConditionString)
        {
            //initializing query string
            string SqlCmd  = string.Empty;
        
        
            // check for conditionstring.If condition string is empty then create a command without where clause
            if (ConditionString == string.Empty)
                SqlCmd = string.Format("SELECT Count(*) FROM {0}", 
                            XMLHelper.GetTableName("EmployeeTerritories"));
            // If supplied,append the condition string to the command with where class   
            else
                SqlCmd = string.Format("SELECT Count(*) FROM {0} WHERE {1}", 
                            XMLHelper.GetTableName("EmployeeTerritories"),
                            XMLHelper.GetWhereClause("EmployeeTerritories", ConditionString));
     
            DbCommand command = _dataBase.GetSqlStringCommand(SqlCmd);
    
            int count = (int) _dataBase.ExecuteScalar(command);
        
            return count;
        }

        /// <summary>
        /// This method saves a collection of Debugging.Entities.EmployeeTerritories.If the Primary Key exists then executes update method else executes insert method.
        /// </summary>
        public void Save(Collection<EmployeeTerritories> employeeterritoriesCollection, params Type[] AttachedTypes)
        {
            Save(employeeterritoriesCollection, null, AttachedTypes);
        }

        /// <summary>
        /// This method saves a collection of Debugging.Entities.EmployeeTerritories.If the Primary Key exists then executes update method else executes insert method.
        /// </summary>
        public void Save(Collection<EmployeeTerritories> employeeterritoriesCollection, DbTransaction transaction, params Type[] AttachedTypes)
        {
            Collection<Type> Types = new Collection<Type>();
    
            foreach (Type t in AttachedTypes)
            {
                Types.Add(t);
            }
    
            DbTransaction currentTransaction = transaction;
            if (transaction == null)
                currentTransaction = this._connection.BeginTransaction();
    
            try
            {
                foreach (EmployeeTerritories temp in employeeterritoriesCollection)
                {
                    Save(temp, currentTransaction, AttachedTypes);
                }
                if (transaction == null)
                    currentTransaction.Commit();
            }
            catch (Exception ex)
            {
                if (transaction == null)
                    currentTransaction.Rollback();
                throw ex;
            }
    
            if (transaction == null)
            {
                foreach (EmployeeTerritories temp in employeeterritoriesCollection)
                {
                    AcceptChanges(temp, Types);
                }
            }
        }

        /// <summary>
        /// This method saves a Debugging.Entities.EmployeeTerritories.If the Primary Key exists then executes update method else executes insert method.
        /// </summary>
        public void Save(EmployeeTerritories employeeterritories, params Type[] AttachedTypes)
        {
            Save(employeeterritories, null, AttachedTypes);
        }

        /// <summary>
        /// This method saves a Debugging.Entities.EmployeeTerritories.If the Primary Key exists then executes update method else executes insert method.
        /// </summary>
        public void Save(EmployeeTerritories employeeterritories, DbTransaction transaction, params Type[] AttachedTypes)
        {
            Collection<Type> Types = new Collection<Type>();
    
            foreach (Type t in AttachedTypes)
            {
                Types.Add(t);
            }
    
            DbTransaction currentTransaction = transaction;
            if (transaction == null)
                currentTransaction = this._connection.BeginTransaction();
    
            try
            {
                SaveForiegnKey(employeeterritories, Types, currentTransaction);
                    SaveEntity(employeeterritories, currentTransaction);
                    SaveCollections(employeeterritories, Types, currentTransaction);
                if (transaction == null)
                    currentTransaction.Commit();
            }
            catch (Exception ex)
            {
                if (transaction == null)
                    currentTransaction.Rollback();
                throw ex;
            }
    
            if (transaction == null)
                AcceptChanges(employeeterritories, Types);
        }
    
        private void SaveEntity(EmployeeTerritories employeeterritories, DbTransaction transaction)
        {
            if (employeeterritories == null)
                throw new System.ArgumentException("EmployeeTerritories can not be null");
    
            string SqlCmd = string.Empty;
            DbCommand command = null;
            if (employeeterritories.EntityState == EntityState.Unchanged)
                return;
    
            if (employeeterritories.EntityState == EntityState.Added)
            {
                SqlCmd = string.Format(
                    "INSERT INTO {0} ({1}) VALUES({2},{3})",
                    XMLHelper.GetTableName("EmployeeTerritories"),
                    XMLHelper.GetNonIdentityColumns("EmployeeTerritories"),
                    Helpers.GetPropertyValue(employeeterritories, "EmployeeID"),
                    Helpers.GetPropertyValue(employeeterritories, "TerritoryID"));
    
                //get the database specific command object by passing the insert query
                command = _dataBase.GetSqlStringCommand(SqlCmd);
            }
    
            if (employeeterritories.EntityState == EntityState.Changed)
            {
                Collection<string> ChangedProperties = employeeterritories.ChangedProperties();
                
                // Begin building the SqlCommand object
                // Pass in the column name and the paramter name
                StringBuilder tempCmdString = new StringBuilder(string.Format(
                                                        "UPDATE {0} SET ", 
                                                        XMLHelper.GetTableName("EmployeeTerritories")));
                
                foreach(string DirtyProperty in ChangedProperties)
                    tempCmdString.AppendFormat("{0} = {1}, ", DirtyProperty, Helpers.GetPropertyValue(employeeterritories, DirtyProperty));
                
                tempCmdString.Remove(tempCmdString.Length - 2, 2);                             
    
                // append the identity where clause
                tempCmdString.AppendFormat(" WHERE {0}", 
                    XMLHelper.GetWhereClause("EmployeeTerritories", string.Format(" EmployeeID = " + Helpers.GetWhereValue(employeeterritories.OriginalData.EmployeeID.ToString()) + " And  TerritoryID = " + Helpers.GetWhereValue(employeeterritories.OriginalData.TerritoryID.ToString()))));
                
                //get the database specific command object by passing the update query
                SqlCmd = tempCmdString.ToString();
                command = _dataBase.GetSqlStringCommand(SqlCmd);
            }
    
            command.Connection = _connection;
            command.Transaction = transaction;
    
            try
            {
                command.ExecuteNonQuery();
            }
            catch (DbException dbException)
            {
                throw ExceptionHelper.FormatException(dbException, employeeterritories);
            }
        }
    
        private void SaveForiegnKey(EmployeeTerritories employeeterritories, Collection<Type> Types, DbTransaction transaction)
        {
            if (Types.Contains(typeof(Employees)))
            {
                try
                {
                    IEmployeesReprository employeesReprository = new EmployeesReprository(_dataBase, _connection);
                    employeesReprository.Save(employeeterritories.EmployeesSource, transaction);
                }
                catch (DbException dbException)
                {
                    throw dbException;
                }
            }
    
            if (Types.Contains(typeof(Territories)))
            {
                try
                {
                    ITerritoriesReprository territoriesReprository = new TerritoriesReprository(_dataBase, _connection);
                    territoriesReprository.Save(employeeterritories.TerritoriesSource, transaction);
                }
                catch (DbException dbException)
                {
                    throw dbException;
                }
            }
        }
    
    
        private void SaveCollections(EmployeeTerritories employeeterritories, Collection<Type> Types, DbTransaction transaction)
        {
    
        }

        /// <summary>
        /// This method deletes a Debugging.Entities.EmployeeTerritories from the database.
        /// </summary>
        public void Delete(EmployeeTerritories employeeterritories)
        {
            Delete(employeeterritories, null);
        }

        /// <summary>
        /// This method deletes a Debugging.Entities.EmployeeTerritories from the database.
        /// </summary>
        public void Delete(EmployeeTerritories employeeterritories, DbTransaction transaction)
        {
            //create the delete command
            string SqlCmd = string.Format("DELETE FROM {0} WHERE {1}",
                        XMLHelper.GetTableName("EmployeeTerritories"),
                        XMLHelper.GetWhereClause("EmployeeTerritories", string.Format(" EmployeeID = " + Helpers.GetWhereValue(employeeterritories.OriginalData.EmployeeID.ToString()) + " And  TerritoryID = " + Helpers.GetWhereValue(employeeterritories.OriginalData.TerritoryID.ToString()))));
            DbCommand command = _dataBase.GetSqlStringCommand(SqlCmd);
            DbTransaction currentTransaction = transaction;
            if (transaction == null)
                currentTransaction = this._connection.BeginTransaction();
    
            command.Connection = _connection;
            command.Transaction = currentTransaction;
            try
            {
                command.ExecuteNonQuery();
                if (transaction == null)
                    currentTransaction.Commit();
            }
            catch (DbException dbException)
            {
                if (transaction == null)
                    currentTransaction.Rollback();
                throw ExceptionHelper.FormatException(dbException, employeeterritories);
            }
        }

        /// <summary>
        /// This method deletes a collection of EmployeeTerritories from the database.
        /// </summary>
        public void Delete(Collection<EmployeeTerritories> employeeterritoriesCollection)
        {
            Delete(employeeterritoriesCollection, null);
        }

        /// <summary>
        /// This method deletes a collection of EmployeeTerritories from the database.
        /// </summary>
        public void Delete(Collection<EmployeeTerritories> employeeterritoriesCollection, DbTransaction transaction)
        {
            DbTransaction currentTransaction = transaction;
            if (transaction == null)
                currentTransaction = this._connection.BeginTransaction();
            EmployeeTerritories employeeterritories = null;
            try
            {
                foreach (EmployeeTerritories temp in employeeterritoriesCollection)
                {
                    employeeterritories = temp;
                    Delete(temp, currentTransaction);
                }
                if (transaction == null)
                    currentTransaction.Commit();
            }
            catch (InvalidEntityException ex)
            {
                if (transaction == null)
                    currentTransaction.Rollback();
                throw ex;
            }
        }

        /// <summary>
        /// This method deletes the EmployeeTerritories matching the ConditionString from the database.
        /// </summary>
        public void Delete(string ConditionString)
        {
            Delete(ConditionString, null);
        }

        /// <summary>
        /// This method deletes the EmployeeTerritories matching the ConditionString from the database.
        /// </summary>
        public void Delete(string ConditionString, DbTransaction transaction)
        {
            //create the delete command
            string SqlCmd = string.Format("DELETE FROM {0} WHERE {1}",
                        XMLHelper.GetTableName("EmployeeTerritories"),
                        XMLHelper.GetWhereClause("EmployeeTerritories", ConditionString));
            DbCommand command = _dataBase.GetSqlStringCommand(SqlCmd);
            DbTransaction currentTransaction = transaction;
            if (transaction == null)
                currentTransaction = this._connection.BeginTransaction();

            command.Connection = _connection;
            command.Transaction = currentTransaction;
            try
            {
                command.ExecuteNonQuery();
                if (transaction == null)
                    currentTransaction.Commit();
            }
            catch (DbException dbException)
            {
                if (transaction == null)
                    currentTransaction.Rollback();
                throw ExceptionHelper.FormatException(dbException, new EmployeeTerritories());
            }
        }

        /// <summary>
        /// This method constructs a EmployeeTerritories object from the current record of the datareader.
        /// </summary>
        /// <param name="reader">reader containing records from EmployeeTerritories.</param>
        private EmployeeTerritories ConstructEmployeeTerritories(IDataReader reader)
        {
            EmployeeTerritories employeeterritories = new EmployeeTerritories();
            int indexEmployeeID = reader.GetOrdinal(XMLHelper.GetFieldName("EmployeeTerritories", "EmployeeID"));
            if (!reader.IsDBNull(indexEmployeeID))
            {
                employeeterritories.EmployeeID = (int) reader.GetValue(indexEmployeeID);
            }
            
            int indexTerritoryID = reader.GetOrdinal(XMLHelper.GetFieldName("EmployeeTerritories", "TerritoryID"));
            if (!reader.IsDBNull(indexTerritoryID))
            {
                employeeterritories.TerritoryID = (string) reader.GetValue(indexTerritoryID);
            }
            
                return employeeterritories;
        }

        /// <summary>
        /// This method populates the associated entities of the EmployeeTerritories object.
        /// </summary>
        /// <param name="employeeterritories">temp EmployeeTerritories.</param>
        /// <param name="AttachedTypes">attached types, based on which the object will be retrieved.</param>
        private void GetAttachments(EmployeeTerritories employeeterritories, Type[] AttachedTypes)
        {
            foreach (Type temp in AttachedTypes)
            {
                if(temp == typeof(Employees))
                {
                    IEmployeesReprository employeesReprository = new EmployeesReprository(_dataBase, _connection);
                    employeeterritories.EmployeesSource = employeesReprository.Find(string.Format(" EmployeeID = " + employeeterritories.EmployeeID.ToString()))[0];
                }
                else if (temp == typeof(Territories))
                {
                    ITerritoriesReprository territoriesReprository = new TerritoriesReprository(_dataBase, _connection);
                    employeeterritories.TerritoriesSource = territoriesReprository.Find(" TerritoryID = " + Helpers.GetWhereValue(employeeterritories.TerritoryID.ToString()))[0];
                }
            }
        }

        /// <summary>
        /// This method accempts teh changes for all the associated entities and the EmployeeTerritories.
        /// </summary>
        /// <param name="employeeterritories">EmployeeTerritories.</param>
        /// <param name="Types">attached types, tells the method which associated entities and the EmployeeTerritories to accept changes for.</param>
        private void AcceptChanges(EmployeeTerritories employeeterritories, Collection<Type> Types)
        {
            if (Types.Contains(typeof(Employees)))
                employeeterritories.EmployeesSource.AcceptChanges();
            if (Types.Contains(typeof(Territories)))
                employeeterritories.TerritoriesSource.AcceptChanges();
            employeeterritories.AcceptChanges();
        }

    }
}
