/*
 * Declares the Region repository contract for find, count, get all, get by RegionID, save and
 * delete. Unlike the orders and products contracts, it has no foreign-key lookups. Each write has
 * a DbTransaction overload, and reads and saves take a params Type[] that may be empty.
 */
using System;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Collections.ObjectModel;
using Debugging.Entities;

namespace Debugging.DataAccess
{
	public interface IRegionReprository
	{
		Collection<Region> Find(string ConditionString, params Type[] AttachedTypes);
		int FindCount(string ConditionString);
		Collection<Region> GetAll(params Type[] AttachedTypes);
		Region GetById(int RegionID, params Type[] AttachedTypes);
		void Save(Region region, params Type[] AttachedTypes);
		void Save(Region region, DbTransaction transaction, params Type[] AttachedTypes);
		void Save(Collection<Region> regionCollection, params Type[] AttachedTypes);
		void Save(Collection<Region> regionCollection, DbTransaction transaction, params Type[] AttachedTypes);
		void Delete(Region region);
		void Delete(Region region, DbTransaction transaction);
		void Delete(Collection<Region> regionCollection);
		void Delete(Collection<Region> regionCollection, DbTransaction transaction);
		/// <summary>
		/// Deletes by condition string rather than by entity.
		/// </summary>
		void Delete(string ConditionString);
		void Delete(string ConditionString, DbTransaction transaction);
	}
}
