/*
 * Declares the contract for reading, counting, saving and deleting Orders records, one at a time,
 * as collections, or by a condition string. Each read and save takes a params Type[] list that
 * callers may leave empty. Each write also has an overload that takes a DbTransaction, so several
 * calls can share one caller-owned transaction.
 */
using System;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Collections.ObjectModel;
using Debugging.Entities;

namespace Debugging.DataAccess
{
	public interface IOrdersReprository
	{
		Collection<Orders> Find(string ConditionString, params Type[] AttachedTypes);
		int FindCount(string ConditionString);
		Collection<Orders> GetAll(params Type[] AttachedTypes);
		Orders GetById(int OrderID, params Type[] AttachedTypes);
		/// <summary>
		/// The customer key is a string, unlike the int keys used by the other lookups here.
		/// </summary>
		Collection<Orders> GetByCustomers(string CustomerID, params Type[] AttachedTypes);
		Collection<Orders> GetByEmployees(int EmployeeID, params Type[] AttachedTypes);
		Collection<Orders> GetByShippers(int ShipVia, params Type[] AttachedTypes);
		void Save(Orders orders, params Type[] AttachedTypes);
		void Save(Orders orders, DbTransaction transaction, params Type[] AttachedTypes);
		void Save(Collection<Orders> ordersCollection, params Type[] AttachedTypes);
		void Save(Collection<Orders> ordersCollection, DbTransaction transaction, params Type[] AttachedTypes);
		void Delete(Orders orders);
		void Delete(Orders orders, DbTransaction transaction);
		void Delete(Collection<Orders> ordersCollection);
		void Delete(Collection<Orders> ordersCollection, DbTransaction transaction);
		void Delete(string ConditionString);
		void Delete(string ConditionString, DbTransaction transaction);
	}
}
