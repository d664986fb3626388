using System;
using System.Collections.ObjectModel;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Debugging.Entities;

namespace Debugging.DataAccess
{
    /// <summary>
    /// This interface declares the Respository methods for Employees
    /// </summary>
    public interface IEmployeesReprository
    {
        /// <summary>
        /// Gets All Employeess
        /// </summary>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        /// <returns>Returns Collection of Employees</returns>
        Collection<Employees> GetAll(params System.Type[] AttachedTypes);
        
        /// <summary>
        /// Gets a Employees by passing Employees's ID
        /// </summary>
        /// <param name="EmployeeID">EmployeeID of Employees</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        /// <returns>Returns Instance of Employees</returns>
        Employees GetById(int EmployeeID, params System.Type[] AttachedTypes);

        /// <summary>
        /// Gets a Employees by passing Employees's ID
        /// </summary>
        /// <param name="ReportsTo">ReportsTo of Employees</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        /// <returns>Returns Collection of Employees</returns>
        Collection<Employees> GetByEmployees(int ReportsTo, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// Gets a Collection of Employees
        /// </summary>
        /// <param name="ConditionString">Condition using which Records are to be fetched</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        /// <returns>Returns Collection of Employees</returns>
        Collection<Employees> Find(string ConditionString, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// Gets Count of Records
        /// </summary>
        /// <param name="ConditionString">Condition using which Records are to be fetched</param>
        /// <returns>Count of Employeess</returns>
        int FindCount(string ConditionString);
        
        /// <summary>
        /// This function saves a Employees
        /// </summary>
        /// <param name="employees">Instance of Employees to be saved</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        void Save(Employees employees, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// This function saves a Employees
        /// </summary>
        /// <param name="employees">Instance of Employees to be saved</param>
        /// <param name="transaction">DbTransaction to be used</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        void Save(Employees employees, DbTransaction transaction, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// This function saves the collection of Employees
        /// </summary>
        /// <param name="employeesCollection">Collection of Employees</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        void Save(Collection<Employees> employeesCollection, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// This function saves the collection of Employees
        /// </summary>
        /// <param name="employeesCollection">Collection of Employees</param>
        /// <param name="transaction">DbTransaction to be used</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        void Save(Collection<Employees> employeesCollection, DbTransaction transaction, params System.Type[] AttachedTypes);

        /// <summary>
        /// This function delets a Employees
        /// </summary>
        /// <param name="employees">Instance of Employees to be deleted</param>
        void Delete(Employees employees);
        
        /// <summary>
        /// This function deletes a Employees
        /// </summary>
        /// <param name="employees">Instance of Employees to be deleted</param>
        /// <param name="transaction">DbTransaction to be used</param>
        void Delete(Employees employees, DbTransaction transaction);
        
        /// <summary>
        /// This function deletes the collection of Employees
        /// </summary>
        /// <param name="employeesCollection">Collection of Employees to be deleted</param>
        void Delete(Collection<Employees> employeesCollection);
        
        /// <summary>
        /// This function deletes the collection of Employees
        /// </summary>
        /// <param name="employeesCollection">Collection of Employees to be deleted</param>
        /// <param name="transaction">DbTransaction to be used</param>
        void Delete(Collection<Employees> employeesCollection, DbTransaction transaction);
        
        /// <summary>
        /// This function deletes the collection of Employees
        /// </summary>
        /// <param name="ConditionString">Condition to decide which Employees are to be deleted</param>
        void Delete(string ConditionString);
        
        /// <summary>
        /// This function deletes the collection of Employees
        /// </summary>
        /// <param name="ConditionString">Condition to decide which Employees are to be deleted</param>
        /// <param name="transaction">DbTransaction to be used</param>
        void Delete(string ConditionString, DbTransaction transaction);
    }
}
