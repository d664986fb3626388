using System;
using System.Collections.ObjectModel;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Debugging.Entities;

namespace Debugging.DataAccess
{
    /// <summary>
    /// This interface declares the Respository methods for OrderDetails
    /// </summary>
    public interface IOrderDetailsReprository
    {
        /// <summary>
        /// Gets All OrderDetailss
        /// </summary>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        /// <returns>Returns Collection of OrderDetails</returns>
        Collection<OrderDetails> GetAll(params System.Type[] AttachedTypes);
        
        /// <summary>
        /// Gets a OrderDetails by passing OrderDetails's ID
        /// </summary>
        /// <param name="OrderID">OrderID of OrderDetails</param>
        /// <param name="ProductID">ProductID of OrderDetails</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        /// <returns>Returns Instance of OrderDetails</returns>
        OrderDetails GetById(int OrderID, int ProductID, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// Gets a OrderDetails by passing Orders's ID
        /// </summary>
        /// <param name="OrderID">OrderID of Orders</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        /// <returns>Returns Collection of OrderDetails</returns>
        Collection<OrderDetails> GetByOrders(int OrderID, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// Gets a OrderDetails by passing Products's ID
        /// </summary>
        /// <param name="ProductID">ProductID of Products</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        /// <returns>Returns Collection of OrderDetails</returns>
        Collection<OrderDetails> GetByProducts(int ProductID, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// Gets a Collection of OrderDetails
        /// </summary>
        /// <param name="ConditionString">Condition using which Records are to be fetched</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        /// <returns>Returns Collection of OrderDetails</returns>
        Collection<OrderDetails> Find(string ConditionString, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// Gets Count of Records
        /// </summary>
        /// <param name="ConditionString">Condition using which Records are to be fetched</param>
        /// <returns>Count of OrderDetailss</returns>
        int FindCount(string ConditionString);
        
        /// <summary>
        /// This function saves a OrderDetails
        /// </summary>
        /// <param name="orderdetails">Instance of OrderDetails to be saved</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        void Save(OrderDetails orderdetails, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// This function saves a OrderDetails
        /// </summary>
        /// <param name="orderdetails">Instance of OrderDetails to be saved</param>
        /// <param name="transaction">DbTransaction to be used</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        void Save(OrderDetails orderdetails, DbTransaction transaction, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// This function saves the collection of OrderDetails
        /// </summary>
        /// <param name="orderdetailsCollection">Collection of OrderDetails</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        void Save(Collection<OrderDetails> orderdetailsCollection, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// This function saves the collection of OrderDetails
        /// </summary>
        /// <param name="orderdetailsCollection">Collection of OrderDetails</param>
        /// <param name="transaction">DbTransaction to be used</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        void Save(Collection<OrderDetails> orderdetailsCollection, DbTransaction transaction, params System.Type[] AttachedTypes);

        /// <summary>
        /// This function delets a OrderDetails
        /// </summary>
        /// <param name="orderdetails">Instance of OrderDetails to be deleted</param>
        void Delete(OrderDetails orderdetails);
        
        /// <summary>
        /// This function deletes a OrderDetails
        /// </summary>
        /// <param name="orderdetails">Instance of OrderDetails to be deleted</param>
        /// <param name="transaction">DbTransaction to be used</param>
        void Delete(OrderDetails orderdetails, DbTransaction transaction);
        
        /// <summary>
        /// This function deletes the collection of OrderDetails
        /// </summary>
        /// <param name="orderdetailsCollection">Collection of OrderDetails to be deleted</param>
        void Delete(Collection<OrderDetails> orderdetailsCollection);
        
        /// <summary>
        /// This function deletes the collection of OrderDetails
        /// </summary>
        /// <param name="orderdetailsCollection">Collection of OrderDetails to be deleted</param>
        /// <param name="transaction">DbTransaction to be used</param>
        void Delete(Collection<OrderDetails> orderdetailsCollection, DbTransaction transaction);
        
        /// <summary>
        /// This function deletes the collection of OrderDetails
        /// </summary>
        /// <param name="ConditionString">Condition to decide which OrderDetails are to be deleted</param>
        void Delete(string ConditionString);
        
        /// <summary>
        /// This function deletes the collection of OrderDetails
        /// </summary>
        /// <param name="ConditionString">Condition to decide which OrderDetails are to be deleted</param>
        /// <param name="transaction">DbTransaction to be used</param>
        void Delete(string ConditionString, DbTransaction transaction);
    }
}
