/*
 * Declares the Products repository contract: find and count by condition, fetch all or by
 * ProductID, look up by CategoryID or SupplierID, and save or delete one item or a collection.
 * Reads and saves accept optional attached types through params. Writes come in pairs, with and
 * without a DbTransaction.
 */
using System;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Collections.ObjectModel;
using Debugging.Entities;

namespace Debugging.DataAccess
{
	public interface IProductsReprository
	{
		Collection<Products> Find(string ConditionString, params Type[] AttachedTypes);
		/// <summary>
		/// Returns only a count for the condition and takes no attached-type list.
		/// </summary>
		int FindCount(string ConditionString);
		Collection<Products> GetAll(params Type[] AttachedTypes);
		Products GetById(int ProductID, params Type[] AttachedTypes);
		Collection<Products> GetByCategories(int CategoryID, params Type[] AttachedTypes);
		Collection<Products> GetBySuppliers(int SupplierID, params Type[] AttachedTypes);
		void Save(Products products, params Type[] AttachedTypes);
		void Save(Products products, DbTransaction transaction, params Type[] AttachedTypes);
		void Save(Collection<Products> productsCollection, params Type[] AttachedTypes);
		void Save(Collection<Products> productsCollection, DbTransaction transaction, params Type[] AttachedTypes);
		void Delete(Products products);
		void Delete(Products products, DbTransaction transaction);
		void Delete(Collection<Products> productsCollection);
		void Delete(Collection<Products> productsCollection, DbTransaction transaction);
		void Delete(string ConditionString);
		void Delete(string ConditionString, DbTransaction transaction);
	}
}
