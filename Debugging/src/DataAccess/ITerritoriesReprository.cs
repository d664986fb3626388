/*
 * Declares the Territories repository contract: find and count by condition, get all, get by
 * TerritoryID, look up by RegionID, and save or delete entities, collections or condition matches.
 * Each write has an overload that takes a DbTransaction, and reads and saves take optional
 * attached types.
 */
using System;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Collections.ObjectModel;
using Debugging.Entities;

namespace Debugging.DataAccess
{
	public interface ITerritoriesReprository
	{
		Collection<Territories> Find(string ConditionString, params Type[] AttachedTypes);
		int FindCount(string ConditionString);
		Collection<Territories> GetAll(params Type[] AttachedTypes);
		/// <summary>
		/// Territories use a string key, while their RegionID link is an int.
		/// </summary>
		Territories GetById(string TerritoryID, params Type[] AttachedTypes);
		/// <summary>
		/// Returns a collection, since one RegionID can match many territories.
		/// </summary>
		Collection<Territories> GetByRegion(int RegionID, params Type[] AttachedTypes);
		void Save(Territories territories, params Type[] AttachedTypes);
		void Save(Territories territories, DbTransaction transaction, params Type[] AttachedTypes);
		void Save(Collection<Territories> territoriesCollection, params Type[] AttachedTypes);
		void Save(Collection<Territories> territoriesCollection, DbTransaction transaction, params Type[] AttachedTypes);
		void Delete(Territories territories);
		void Delete(Territories territories, DbTransaction transaction);
		void Delete(Collection<Territories> territoriesCollection);
		void Delete(Collection<Territories> territoriesCollection, DbTransaction transaction);
		void Delete(string ConditionString);
		void Delete(string ConditionString, DbTransaction transaction);
	}
}
