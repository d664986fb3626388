using System;
using System.Collections.ObjectModel;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Debugging.Entities;

namespace Debugging.DataAccess
{
    /// <summary>
    /// This interface declares the Respository methods for CustomerCustomerDemo
    /// </summary>
    public interface ICustomerCustomerDemoReprository
    {
        /// <summary>
        /// Gets All CustomerCustomerDemos
        /// </summary>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        /// <returns>Returns Collection of CustomerCustomerDemo</returns>
        Collection<CustomerCustomerDemo> GetAll(params System.Type[] AttachedTypes);
        
        /// <summary>
        /// Gets a CustomerCustomerDemo by passing CustomerCustomerDemo's ID
        /// </summary>
        /// <param name="CustomerID">CustomerID of CustomerCustomerDemo</param>
        /// <param name="CustomerTypeID">CustomerTypeID of CustomerCustomerDemo</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        /// <returns>Returns Instance of CustomerCustomerDemo</returns>
        CustomerCustomerDemo GetById(string CustomerID, string CustomerTypeID, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// Gets a CustomerCustomerDemo by passing Customers's ID
        /// </summary>
        /// <param name="CustomerID">CustomerID of Customers</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        /// <returns>Returns Collection of CustomerCustomerDemo</returns>
        Collection<CustomerCustomerDemo> GetByCustomers(string CustomerID, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// Gets a CustomerCustomerDemo by passing CustomerDemographics's ID
        /// </summary>
        /// <param name="CustomerTypeID">CustomerTypeID of CustomerDemographics</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        /// <returns>Returns Collection of CustomerCustomerDemo</returns>
        Collection<CustomerCustomerDemo> GetByCustomerDemographics(string CustomerTypeID, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// Gets a Collection of CustomerCustomerDemo
        /// </summary>
        /// <param name="ConditionString">Condition using which Records are to be fetched</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        /// <returns>Returns Collection of CustomerCustomerDemo</returns>
        Collection<CustomerCustomerDemo> Find(string ConditionString, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// Gets Count of Records
        /// </summary>
        /// <param name="ConditionString">Condition using which Records are to be fetched</param>
        /// <returns>Count of CustomerCustomerDemos</returns>
        int FindCount(string ConditionString);
        
        /// <summary>
        /// This function saves a CustomerCustomerDemo
        /// </summary>
        /// <param name="customercustomerdemo">Instance of CustomerCustomerDemo to be saved</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        void Save(CustomerCustomerDemo customercustomerdemo, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// This function saves a CustomerCustomerDemo
        /// </summary>
        /// <param name="customercustomerdemo">Instance of CustomerCustomerDemo to be saved</param>
        /// <param name="transaction">DbTransaction to be used</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        void Save(CustomerCustomerDemo customercustomerdemo, DbTransaction transaction, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// This function saves the collection of CustomerCustomerDemo
        /// </summary>
        /// <param name="customercustomerdemoCollection">Collection of CustomerCustomerDemo</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        void Save(Collection<CustomerCustomerDemo> customercustomerdemoCollection, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// This function saves the collection of CustomerCustomerDemo
        /// </summary>
        /// <param name="customercustomerdemoCollection">Collection of CustomerCustomerDemo</param>
        /// <param name="transaction">DbTransaction to be used</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        void Save(Collection<CustomerCustomerDemo> customercustomerdemoCollection, DbTransaction transaction, params System.Type[] AttachedTypes);

        /// <summary>
        /// This function delets a CustomerCustomerDemo
        /// </summary>
        /// <param name="customercustomerdemo">Instance of CustomerCustomerDemo to be deleted</param>
        void Delete(CustomerCustomerDemo customercustomerdemo);
        
        /// <summary>
        /// This function deletes a CustomerCustomerDemo
        /// </summary>
        /// <param name="customercustomerdemo">Instance of CustomerCustomerDemo to be deleted</param>
        /// <param name="transaction">DbTransaction to be used</param>
        void Delete(CustomerCustomerDemo customercustomerdemo, DbTransaction transaction);
        
        /// <summary>
        /// This function deletes the collection of CustomerCustomerDemo
        /// </summary>
        /// <param name="customercustomerdemoCollection">Collection of CustomerCustomerDemo to be deleted</param>
        void Delete(Collection<CustomerCustomerDemo> customercustomerdemoCollection);
        
        /// <summary>
        /// This function deletes the collection of CustomerCustomerDemo
        /// </summary>
        /// <param name="customercustomerdemoCollection">Collection of CustomerCustomerDemo to be deleted</param>
        /// <param name="transaction">DbTransaction to be used</param>
        void Delete(Collection<CustomerCustomerDemo> customercustomerdemoCollection, DbTransaction transaction);
        
        /// <summary>
        /// This function deletes the collection of CustomerCustomerDemo
        /// </summary>
        /// <param name="ConditionString">Condition to decide which CustomerCustomerDemo are to be deleted</param>
        void Delete(string ConditionString);
        
        /// <summary>
        /// This function deletes the collection of CustomerCustomerDemo
        /// </summary>
        /// <param name="ConditionString">Condition to decide which CustomerCustomerDemo are to be deleted</param>
        /// <param name="transaction">DbTransaction to be used</param>
        void Delete(string ConditionString, DbTransaction transaction);
    }
}
