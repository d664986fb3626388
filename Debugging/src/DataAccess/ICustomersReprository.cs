using System;
using System.Collections.ObjectModel;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Debugging.Entities;

namespace Debugging.DataAccess
{
    /// <summary>
    /// This interface declares the Respository methods for Customers
    /// </summary>
    public interface ICustomersReprository
    {
        /// <summary>
        /// Gets All Customerss
        /// </summary>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        /// <returns>Returns Collection of Customers</returns>
        Collection<Customers> GetAll(params System.Type[] AttachedTypes);
        
        /// <summary>
        /// Gets a Customers by passing Customers's ID
        /// </summary>
        /// <param name="CustomerID">CustomerID of Customers</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        /// <returns>Returns Instance of Customers</returns>
        Customers GetById(string CustomerID, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// Gets a Collection of Customers
        /// </summary>
        /// <param name="ConditionString">Condition using which Records are to be fetched</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        /// <returns>Returns Collection of Customers</returns>
        Collection<Customers> Find(string ConditionString, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// Gets Count of Records
        /// </summary>
        /// <param name="ConditionString">Condition using which Records are to be fetched</param>
        /// <returns>Count of Customerss</returns>
        int FindCount(string ConditionString);
        
        /// <summary>
        /// This function saves a Customers
        /// </summary>
        /// <param name="customers">Instance of Customers to be saved</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        void Save(Customers customers, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// This function saves a Customers
        /// </summary>
        /// <param name="customers">Instance of Customers to be saved</param>
        /// <param name="transaction">DbTransaction to be used</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        void Save(Customers customers, DbTransaction transaction, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// This function saves the collection of Customers
        /// </summary>
        /// <param name="customersCollection">Collection of Customers</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        void Save(Collection<Customers> customersCollection, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// This function saves the collection of Customers
        /// </summary>
        /// <param name="customersCollection">Collection of Customers</param>
        /// <param name="transaction">DbTransaction to be used</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        void Save(Collection<Customers> customersCollection, DbTransaction transaction, params System.Type[] AttachedTypes);

        /// <summary>
        /// This function delets a Customers
        /// </summary>
        /// <param name="customers">Instance of Customers to be deleted</param>
        void Delete(Customers customers);
        
        /// <summary>
        /// This function deletes a Customers
        /// </summary>
        /// <param name="customers">Instance of Customers to be deleted</param>
        /// <param name="transaction">DbTransaction to be used</param>
        void Delete(Customers customers, DbTransaction transaction);
        
        /// <summary>
        /// This function deletes the collection of Customers
        /// </summary>
        /// <param name="customersCollection">Collection of Customers to be deleted</param>
        void Delete(Collection<Customers> customersCollection);
        
        /// <summary>
        /// This function deletes the collection of Customers
        /// </summary>
        /// <param name="customersCollection">Collection of Customers to be deleted</param>
        /// <param name="transaction">DbTransaction to be used</param>
        void Delete(Collection<Customers> customersCollection, DbTransaction transaction);
        
        /// <summary>
        /// This function deletes the collection of Customers
        /// </summary>
        /// <param name="ConditionString">Condition to decide which Customers are to be deleted</param>
        void Delete(string ConditionString);
        
        /// <summary>
        /// This function deletes the collection of Customers
        /// </summary>
        /// <param name="ConditionString">Condition to decide which Customers are to be deleted</param>
        /// <param name="transaction">DbTransaction to be used</param>
        void Delete(string ConditionString, DbTransaction transaction);
    }
}
