/*
 * Declares the Shippers repository contract: find and count by condition, get all, get by
 * ShipperID, and save or delete entities, collections or condition matches. Writes are offered
 * with and without a caller-supplied DbTransaction. Reads and saves accept a params list of
 * attached types.
 */
using System;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Collections.ObjectModel;
using Debugging.Entities;

namespace Debugging.DataAccess
{
	public interface IShippersReprository
	{
		Collection<Shippers> Find(string ConditionString, params Type[] AttachedTypes);
		int FindCount(string ConditionString);
		Collection<Shippers> GetAll(params Type[] AttachedTypes);
		/// <summary>
		/// Returns a single Shippers value for the int key rather than a collection.
		/// </summary>
		Shippers GetById(int ShipperID, params Type[] AttachedTypes);
		void Save(Shippers shippers, params Type[] AttachedTypes);
		void Save(Shippers shippers, DbTransaction transaction, params Type[] AttachedTypes);
		void Save(Collection<Shippers> shippersCollection, params Type[] AttachedTypes);
		void Save(Collection<Shippers> shippersCollection, DbTransaction transaction, params Type[] AttachedTypes);
		void Delete(Shippers shippers);
		void Delete(Shippers shippers, DbTransaction transaction);
		void Delete(Collection<Shippers> shippersCollection);
		void Delete(Collection<Shippers> shippersCollection, DbTransaction transaction);
		void Delete(string ConditionString);
		void Delete(string ConditionString, DbTransaction transaction);
	}
}
