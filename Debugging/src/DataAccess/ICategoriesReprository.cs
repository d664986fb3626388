using System;
using System.Collections.ObjectModel;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Debugging.Entities;

namespace Debugging.DataAccess
{
    /// <summary>
    /// This interface declares the Respository methods for Categories
    /// </summary>
    public interface ICategoriesReprository
    {
        /// <summary>
        /// Gets All Categoriess
        /// </summary>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        /// <returns>Returns Collection of Categories</returns>
        Collection<Categories> GetAll(params System.Type[] AttachedTypes);
        
        /// <summary>
        /// Gets a Categories by passing Categories's ID
        /// </summary>
        /// <param name="CategoryID">CategoryID of Categories</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        /// <returns>Returns Instance of Categories</returns>
        Categories GetById(int CategoryID, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// Gets a Collection of Categories
        /// </summary>
        /// <param name="ConditionString">Condition using which Records are to be fetched</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        /// <returns>Returns Collection of Categories</returns>
        Collection<Categories> Find(string ConditionString, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// Gets Count of Records
        /// </summary>
        /// <param name="ConditionString">Condition using which Records are to be fetched</param>
        /// <returns>Count of Categoriess</returns>
        int FindCount(string ConditionString);
        
        /// <summary>
        /// This function saves a Categories
        /// </summary>
        /// <param name="categories">Instance of Categories to be saved</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        void Save(Categories categories, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// This function saves a Categories
        /// </summary>
        /// <param name="categories">Instance of Categories to be saved</param>
        /// <param name="transaction">DbTransaction to be used</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        void Save(Categories categories, DbTransaction transaction, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// This function saves the collection of Categories
        /// </summary>
        /// <param name="categoriesCollection">Collection of Categories</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        void Save(Collection<Categories> categoriesCollection, params System.Type[] AttachedTypes);
        
        /// <summary>
        /// This function saves the collection of Categories
        /// </summary>
        /// <param name="categoriesCollection">Collection of Categories</param>
        /// <param name="transaction">DbTransaction to be used</param>
        /// <param name="AttachedTypes">Type of objects to be attached</param>
        void Save(Collection<Categories> categoriesCollection, DbTransaction transaction, params System.Type[] AttachedTypes);

        /// <summary>
        /// This function delets a Categories
        /// </summary>
        /// <param name="categories">Instance of Categories to be deleted</param>
        void Delete(Categories categories);
        
        /// <summary>
        /// This function deletes a Categories
        /// </summary>
        /// <param name="categories">Instance of Categories to be deleted</param>
        /// <param name="transaction">DbTransaction to be used</param>
        void Delete(Categories categories, DbTransaction transaction);
        
        /// <summary>
        /// This function deletes the collection of Categories
        /// </summary>
        /// <param name="categoriesCollection">Collection of Categories to be deleted</param>
        void Delete(Collection<Categories> categoriesCollection);
        
        /// <summary>
        /// This function deletes the collection of Categories
        /// </summary>
        /// <param name="categoriesCollection">Collection of Categories to be deleted</param>
        /// <param name="transaction">DbTransaction to be used</param>
        void Delete(Collection<Categories> categoriesCollection, DbTransaction transaction);
        
        /// <summary>
        /// This function deletes the collection of Categories
        /// </summary>
        /// <param name="ConditionString">Condition to decide which Categories are to be deleted</param>
        void Delete(string ConditionString);
        
        /// <summary>
        /// This function deletes the collection of Categories
        /// </summary>
        /// <param name="ConditionString">Condition to decide which Categories are to be deleted</param>
        /// <param name="transaction">DbTransaction to be used</param>
        void Delete(string ConditionString, DbTransaction transaction);
    }
}
