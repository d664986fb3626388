using System;
using System.Collections.ObjectModel;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Debugging.Entities;

namespace Debugging.DataAccess
{
    /// <summary>
    /// This interface declares the Respository methods for CustomerDemographics
    /// </summary>
    public interface ICustomerDemographicsReprository
    {
        /// <summary>
        /// Gets All CustomerDemographicss
        /// </summary>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        /// <returns>Returns Collection of CustomerDemographics</returns>
        Collection<CustomerDemographics> GetAll(params System.Type[] AttachedTypes);
        
        /// <summary>
        /// Gets a CustomerDemographics by passing CustomerDemographics's ID
        /// </summary>
        /// <param name="CustomerTypeID">CustomerTypeID of CustomerDemographics</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        /// <returns>Returns Instance of CustomerDemographics</returns>
        CustomerDemographics GetById(string CustomerTypeID, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// Gets a Collection of CustomerDemographics
        /// </summary>
        /// <param name="ConditionString">Condition using which Records are to be fetched</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        /// <returns>Returns Collection of CustomerDemographics</returns>
        Collection<CustomerDemographics> Find(string ConditionString, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// Gets Count of Records
        /// </summary>
        /// <param name="ConditionString">Condition using which Records are to be fetched</param>
        /// <returns>Count of CustomerDemographicss</returns>
        int FindCount(string ConditionString);
        
        /// <summary>
        /// This function saves a CustomerDemographics
        /// </summary>
        /// <param name="customerdemographics">Instance of CustomerDemographics to be saved</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        void Save(CustomerDemographics customerdemographics, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// This function saves a CustomerDemographics
        /// </summary>
        /// <param name="customerdemographics">Instance of CustomerDemographics to be saved</param>
        /// <param name="transaction">DbTransaction to be used</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        void Save(CustomerDemographics customerdemographics, DbTransaction transaction, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// This function saves the collection of CustomerDemographics
        /// </summary>
        /// <param name="customerdemographicsCollection">Collection of CustomerDemographics</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        void Save(Collection<CustomerDemographics> customerdemographicsCollection, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// This function saves the collection of CustomerDemographics
        /// </summary>
        /// <param name="customerdemographicsCollection">Collection of CustomerDemographics</param>
        /// <param name="transaction">DbTransaction to be used</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        void Save(Collection<CustomerDemographics> customerdemographicsCollection, DbTransaction transaction, params System.Type[] AttachedTypes);

        /// <summary>
        /// This function delets a CustomerDemographics
        /// </summary>
        /// <param name="customerdemographics">Instance of CustomerDemographics to be deleted</param>
        void Delete(CustomerDemographics customerdemographics);
        
        /// <summary>
        /// This function deletes a CustomerDemographics
        /// </summary>
        /// <param name="customerdemographics">Instance of CustomerDemographics to be deleted</param>
        /// <param name="transaction">DbTransaction to be used</param>
        void Delete(CustomerDemographics customerdemographics, DbTransaction transaction);
        
        /// <summary>
        /// This function deletes the collection of CustomerDemographics
        /// </summary>
        /// <param name="customerdemographicsCollection">Collection of CustomerDemographics to be deleted</param>
        void Delete(Collection<CustomerDemographics> customerdemographicsCollection);
        
        /// <summary>
        /// This function deletes the collection of CustomerDemographics
        /// </summary>
        /// <param name="customerdemographicsCollection">Collection of CustomerDemographics to be deleted</param>
        /// <param name="transaction">DbTransaction to be used</param>
        void Delete(Collection<CustomerDemographics> customerdemographicsCollection, DbTransaction transaction);
        
        /// <summary>
        /// This function deletes the collection of CustomerDemographics
        /// </summary>
        /// <param name="ConditionString">Condition to decide which CustomerDemographics are to be deleted</param>
        void Delete(string ConditionString);
        
        /// <summary>
        /// This function deletes the collection of CustomerDemographics
        /// </summary>
        /// <param name="ConditionString">Condition to decide which CustomerDemographics are to be deleted</param>
        /// <param name="transaction">DbTransaction to be used</param>
        void Delete(string ConditionString, DbTransaction transaction);
    }
}
