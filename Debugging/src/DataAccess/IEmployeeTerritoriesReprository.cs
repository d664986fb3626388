using System;
using System.Collections.ObjectModel;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Debugging.Entities;

namespace Debugging.DataAccess
{
    /// <summary>
    /// This interface declares the Respository methods for EmployeeTerritories
    /// </summary>
    public interface IEmployeeTerritoriesReprository
    {
        /// <summary>
        /// Gets All EmployeeTerritoriess
        /// </summary>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        /// <returns>Returns Collection of EmployeeTerritories</returns>
        Collection<EmployeeTerritories> GetAll(params System.Type[] AttachedTypes);
        
        /// <summary>
        /// Gets a EmployeeTerritories by passing EmployeeTerritories's ID
        /// </summary>
        /// <param name="EmployeeID">EmployeeID of EmployeeTerritories</param>
        /// <param name="TerritoryID">TerritoryID of EmployeeTerritories</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        /// <returns>Returns Instance of EmployeeTerritories</returns>
        EmployeeTerritories GetById(int EmployeeID, string TerritoryID, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// Gets a EmployeeTerritories by passing Employees's ID
        /// </summary>
        /// <param name="EmployeeID">EmployeeID of Employees</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        /// <returns>Returns Collection of EmployeeTerritories</returns>
        Collection<EmployeeTerritories> GetByEmployees(int EmployeeID, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// Gets a EmployeeTerritories by passing Territories's ID
        /// </summary>
        /// <param name="TerritoryID">TerritoryID of Territories</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        /// <returns>Returns Collection of EmployeeTerritories</returns>
        Collection<EmployeeTerritories> GetByTerritories(string TerritoryID, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// Gets a Collection of EmployeeTerritories
        /// </summary>
        /// <param name="ConditionString">Condition using which Records are to be fetched</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        /// <returns>Returns Collection of EmployeeTerritories</returns>
        Collection<EmployeeTerritories> Find(string ConditionString, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// Gets Count of Records
        /// </summary>
        /// <param name="ConditionString">Condition using which Records are to be fetched</param>
        /// <returns>Count of EmployeeTerritoriess</returns>
        int FindCount(string ConditionString);
        
        /// <summary>
        /// This function saves a EmployeeTerritories
        /// </summary>
        /// <param name="employeeterritories">Instance of EmployeeTerritories to be saved</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        void Save(EmployeeTerritories employeeterritories, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// This function saves a EmployeeTerritories
        /// </summary>
        /// <param name="employeeterritories">Instance of EmployeeTerritories to be saved</param>
        /// <param name="transaction">DbTransaction to be used</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        void Save(EmployeeTerritories employeeterritories, DbTransaction transaction, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// This function saves the collection of EmployeeTerritories
        /// </summary>
        /// <param name="employeeterritoriesCollection">Collection of EmployeeTerritories</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        void Save(Collection<EmployeeTerritories> employeeterritoriesCollection, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// This function saves the collection of EmployeeTerritories
        /// </summary>
        /// <param name="employeeterritoriesCollection">Collection of EmployeeTerritories</param>
        /// <param name="transaction">DbTransaction to be used</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        void Save(Collection<EmployeeTerritories> employeeterritoriesCollection, DbTransaction transaction, params System.Type[] AttachedTypes);

        /// <summary>
        /// This function delets a EmployeeTerritories
        /// </summary>
        /// <param name="employeeterritories">Instance of EmployeeTerritories to be deleted</param>
        void Delete(EmployeeTerritories employeeterritories);
        
        /// <summary>
        /// This function deletes a EmployeeTerritories
        /// </summary>
        /// <param name="employeeterritories">Instance of EmployeeTerritories to be deleted</param>
        /// <param name="transaction">DbTransaction to be used</param>
        void Delete(EmployeeTerritories employeeterritories, DbTransaction transaction);
        
        /// <summary>
        /// This function deletes the collection of EmployeeTerritories
        /// </summary>
        /// <param name="employeeterritoriesCollection">Collection of EmployeeTerritories to be deleted</param>
        void Delete(Collection<EmployeeTerritories> employeeterritoriesCollection);
        
        /// <summary>
        /// This function deletes the collection of EmployeeTerritories
        /// </summary>
        /// <param name="employeeterritoriesCollection">Collection of EmployeeTerritories to be deleted</param>
        /// <param name="transaction">DbTransaction to be used</param>
        void Delete(Collection<EmployeeTerritories> employeeterritoriesCollection, DbTransaction transaction);
        
        /// <summary>
        /// This function deletes the collection of EmployeeTerritories
        /// </summary>
        /// <param name="ConditionString">Condition to decide which EmployeeTerritories are to be deleted</param>
        void Delete(string ConditionString);
        
        /// <summary>
        /// This function deletes the collection of EmployeeTerritories
        /// </summary>
        /// <param name="ConditionString">Condition to decide which EmployeeTerritories are to be deleted</param>
        /// <param name="transaction">DbTransaction to be used</param>
        void Delete(string ConditionString, DbTransaction transaction);
    }
}
