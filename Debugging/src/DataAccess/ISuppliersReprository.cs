/*
 * Declares the Suppliers repository contract with the same member set as the shippers one: find
 * and count by condition, get all, get by SupplierID, save and delete. The DbTransaction overloads
 * let one caller transaction span several saves or deletes, and the other overloads take no
 * transaction.
 */
using System;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Collections.ObjectModel;
using Debugging.Entities;

namespace Debugging.DataAccess
{
	public interface ISuppliersReprository
	{
		Collection<Suppliers> Find(string ConditionString, params Type[] AttachedTypes);
		int FindCount(string ConditionString);
		Collection<Suppliers> GetAll(params Type[] AttachedTypes);
		Suppliers GetById(int SupplierID, params Type[] AttachedTypes);
		void Save(Suppliers suppliers, params Type[] AttachedTypes);
		void Save(Suppliers suppliers, DbTransaction transaction, params Type[] AttachedTypes);
		/// <summary>
		/// A single attached-type list is given for the whole collection.
		/// </summary>
		void Save(Collection<Suppliers> suppliersCollection, params Type[] AttachedTypes);
		void Save(Collection<Suppliers> suppliersCollection, DbTransaction transaction, params Type[] AttachedTypes);
		void Delete(Suppliers suppliers);
		void Delete(Suppliers suppliers, DbTransaction transaction);
		void Delete(Collection<Suppliers> suppliersCollection);
		void Delete(Collection<Suppliers> suppliersCollection, DbTransaction transaction);
		void Delete(string ConditionString);
		void Delete(string ConditionString, DbTransaction transaction);
	}
}
