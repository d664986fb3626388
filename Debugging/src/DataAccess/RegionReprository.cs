using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Debugging.Entities;
using System.Collections.ObjectModel;
using System.Text;
using System.Data.Common;

namespace Debugging.DataAccess
{
	///<summary>
	///Provides a strongly-typed repository to the <see cref="Debugging.Entities.Region"/> object.
	///</summary>	
	public class RegionReprository : IRegionReprository
	{
		#region Internal Data Members
		private Database _dataBase;
		private DbConnection _connection;
		#endregion
		
		#region CTor
		///<summary>
		/// CTor
		///</summary>
		///<param name="dataBase"><see cref="Microsoft.Practices.EnterpriseLibrary.Data.Database"/>Type</param>
		///<param name="connection"><see cref="System.Data.Common.DbConnection"/> Type</param>
		public RegionReprository(Database dataBase, DbConnection connection)
		{
			// Reads go through dataBase, while writes and transactions use connection, so both
			// should point at the same database.
			_dataBase = dataBase;
			_connection = connection;
		}
		#endregion


		#region IRegionReprository Members

		///<summary>
		///Finds and returns all <see cref="Debugging.Entities.Region"/> objects.
		///</summary>
		///<param name="AttachedTypes">
		///Optional list of <see cref="System.Type"/> objects to retrieve from 
		///the database along with the <see cref="Debugging.Entities.Region"/>.
		///</param>
		///<returns><see cref="System.Collections.ObjectModel.Collection&lt;Region&gt;"/></returns>
		public Collection<Region> GetAll(params Type[] AttachedTypes)
		{
			return Find(string.Empty, AttachedTypes);
		}

		///<summary>
		///Finds and returns the <see cref="Debugging.Entities.Region"/> object with the given id.
		///</summary>
		///<param name="RegionID"></param>
		///<param name="AttachedTypes">
		///Optional list of <see cref="System.Type"/> objects to retrieve from 
		///the database along with the <see cref="Debugging.Entities.Region"/>.
		///</param>
		///<returns>
		///<see cref="Debugging.Entities.Region"/>
		///</returns>
		public Region GetById(int RegionID, params Type[] AttachedTypes)
		{
			Collection<Region> region = Find("RegionID = " + Helpers.GetWhereValue(RegionID.ToString()), AttachedTypes);
			// This returns null both when no row matches and when more than one does.
			if(region.Count == 1)
				return region[0];
			return null;
		}

		
		///<summary>
		///Finds and returns all <see cref="Debugging.Entities.Region"/> objects with the given search condition.
		///</summary>
		///<param name="ConditionString">
		///Find Condition Search String.
		///</param>
		///<param name="AttachedTypes">
		///Optional list of <see cref="System.Type"/> objects to retrieve from 
		///the database along with the <see cref="Debugging.Entities.Region"/>.
		///</param>
		///<returns>
		///fills <see cref="Debugging.Entities.Region"/> and 
		///returns <see cref="System.Collections.ObjectModel.Collection&lt;Region&gt;"/>.
		///</returns>
		public Collection<Region> Find(string ConditionString, params Type[] AttachedTypes)
		{
			string stringCommand = string.Empty;
			// Only an exactly empty string omits the WHERE clause. Any other value goes through
			// GetWhereClause.
			if (ConditionString == string.Empty)
				stringCommand = string.Format("SELECT {0} FROM {1}", XMLHelper.GetTableColumns("Region"), XMLHelper.GetTableName("Region"));
			else
				stringCommand = string.Format("SELECT {0} FROM {1} WHERE {2}", XMLHelper.GetTableColumns("Region"), XMLHelper.GetTableName("Region"), XMLHelper.GetWhereClause("Region", ConditionString));
			DbCommand cmd = _dataBase.GetSqlStringCommand(stringCommand);
			Collection<Region> coll = new Collection<Region>();
			using (cmd)
			{
				// This runs through _dataBase with no transaction attached, so it reads
				// independently of any transaction that Save or Delete is using.
				using (IDataReader reader = _dataBase.ExecuteReader(cmd))
				{
					while (reader.Read())
						coll.Add(ConstructRegion(reader));
				}
			}

			// Attachments are loaded with one extra query per region. AcceptChanges runs
			// afterwards so a freshly loaded region starts as Unchanged.
			foreach(Region region in coll)
			{
				if (AttachedTypes.Length > 0)
					GetAttachments(region, AttachedTypes);
				region.AcceptChanges();
			}
			return coll;
		}

		
		///<summary>
		///Finds and returns all <see cref="Debugging.Entities.Region"/> objects count with the given search condition.
		///</summary>
		///<param name="ConditionString">
		///Find Condition Search String.
		///</param>
		///<returns><see cref="Debugging.Entities.Region"/> objects count</returns>
		public int FindCount(string ConditionString)
		{
			string stringCommand = string.Empty;
			if (ConditionString == string.Empty)
				stringCommand = string.Format("SELECT Count(*) FROM {0}",XMLHelper.GetTableName("Region"));
			else
				stringCommand = string.Format("SELECT Count(*) FROM {0} WHERE {1}", XMLHelper.GetTableName("Region"), XMLHelper.GetWhereClause("Region", ConditionString));
			DbCommand cmd = _dataBase.GetSqlStringCommand(stringCommand);
			// The cast assumes COUNT(*) comes back as a 32-bit integer.
			int count = (int)_dataBase.ExecuteScalar(cmd);
			return count;
		}
		
		///<summary>
		///Saves a <see cref="System.Collections.ObjectModel.Collection&lt;Region&gt;"/> collection, detects and takes the required action for every <see cref="Debugging.Entities.Region"/>.
		///</summary>
		///<param name="regionCollection"><see cref="System.Collections.ObjectModel.Collection&lt;Region&gt;"/></param>
		///<param name="AttachedTypes"><see cref="System.Collections.ObjectModel.Collection&lt;Type&gt;"/></param>
		public void Save(Collection<Region> regionCollection, params Type[] AttachedTypes)
		{
			Save(regionCollection, null, AttachedTypes);
		}

		///<summary>
		///Saves a <see cref="System.Collections.ObjectModel.Collection&lt;Region&gt;"/> collection, detects and takes the required action for every <see cref="Debugging.Entities.Region"/>.
		///</summary>
		///<param name="regionCollection"><see cref="System.Collections.ObjectModel.Collection&lt;Region&gt;"/></param>
		///<param name="transaction"><see cref="System.Data.Common.DbTransaction"/></param>
		///<param name="AttachedTypes"><see cref="System.Collections.ObjectModel.Collection&lt;Type&gt;"/></param>
		public void Save(Collection<Region> regionCollection, DbTransaction transaction, params Type[] AttachedTypes)
		{
			// The attached types are copied into a Collection so later steps can use Contains.
			Collection<Type> Types = new Collection<Type>();
			foreach (Type t in AttachedTypes)
				Types.Add(t);

			DbTransaction my_transaction;
			// When no transaction is passed, _connection must already be open and this call owns
			// the whole transaction.
			if (transaction == null)
				my_transaction = _connection.BeginTransaction();
			else
				my_transaction = transaction;

			try
			{
				foreach (Region region in regionCollection)
					Save(region, my_transaction, AttachedTypes);

				// The commit happens only when this call began the transaction. A caller's
				// transaction is left open for the caller to finish.
				if (transaction == null)
					my_transaction.Commit();
			}
			catch (Exception e)
			{
				if (transaction == null)
					my_transaction.Rollback();
				throw e;
			}

			// Only a call that opened its own transaction accepts changes, and only after the
			// commit. With a caller's transaction the entities keep their state until the caller
			// commits and accepts them, so an outer rollback leaves them still marked for saving.
			if (transaction == null)
				foreach (Region region in regionCollection)
					AcceptChanges(region, Types);
		}

		///<summary>
		///Saves a <see cref="Debugging.Entities.Region"/>, detects and takes the required action.
		///</summary>
		///<param name="region"><see cref="Debugging.Entities.Region"/></param>
		///<param name="AttachedTypes"><see cref="System.Collections.ObjectModel.Collection&lt;Type&gt;"/></param>
		public void Save(Region region, params Type[] AttachedTypes)
		{
			Save(region, null, AttachedTypes);
		}

		///<summary>
		///Saves a <see cref="Debugging.Entities.Region"/>, detects and takes the required action.
		///</summary>
		///<param name="region"><see cref="Debugging.Entities.Region"/></param>
		///<param name="transaction"><see cref="System.Data.Common.DbTransaction"/></param>
		///<param name="AttachedTypes"><see cref="System.Collections.ObjectModel.Collection&lt;Type&gt;"/></param>
		public void Save(Region region, DbTransaction transaction, params Type[] AttachedTypes)
		{
			Collection<Type> Types = new Collection<Type>();
			foreach (Type t in AttachedTypes)
				Types.Add(t);

			DbTransaction my_transaction;
			if (transaction == null)
				my_transaction = _connection.BeginTransaction();
			else
				my_transaction = transaction;

			try
			{
				// The order matters: the region row is written before its child collections, so
				// child rows that refer to this region are saved after it.
				SaveForiegnKey(region, Types, my_transaction);
				SaveEntity(region, my_transaction);
				SaveCollections(region, Types, my_transaction);

				if (transaction == null)
					my_transaction.Commit();
			}
			catch (Exception e)
			{
				if (transaction == null)
					my_transaction.Rollback();
				throw e;
			}

			if (transaction == null)
				AcceptChanges(region, Types);
		}

		private void SaveEntity(Region region, DbTransaction transaction)
		{
			if (region == null)
				throw new ArgumentException("Region can not be null");

			string sqlCommand = string.Empty;
			DbCommand dbCommand = null;
			// An unchanged region issues no statement.
			if (region.EntityState == EntityState.Unchanged)
				return;

			if (region.EntityState == EntityState.Added)
			{
				// The placeholder order (RegionDescription, RegionID) must match the column order
				// returned by GetNonIdentityColumns("Region").
				sqlCommand = string.Format("INSERT INTO {0} ({1}) VALUES({2},{3})",
																						XMLHelper.GetTableName("Region"),
																						XMLHelper.GetNonIdentityColumns("Region"),
																			_dataBase.BuildParameterName("RegionDescription")
									,			_dataBase.BuildParameterName("RegionID")
																					);

				dbCommand = _dataBase.GetSqlStringCommand(sqlCommand);
				AddValueParameter(dbCommand, "RegionDescription", region.RegionDescription);
				AddValueParameter(dbCommand, "RegionID", region.RegionID);
			}
			else if (region.EntityState == EntityState.Changed)
			{
				Collection<string> changedProperties = region.ChangedProperties();
				StringBuilder sb = new StringBuilder(string.Format("UPDATE {0} SET ", XMLHelper.GetTableName("Region")));
				foreach (string columnName in changedProperties)
					sb.AppendFormat("{0} = {1}, ", columnName, _dataBase.BuildParameterName(columnName));

				//Remove last 
				sb.Remove(sb.Length - 2, 2);
				// The WHERE uses OriginalData.RegionID, so an update that changes RegionID still
				// targets the row as it was loaded.
				sb.AppendFormat(" WHERE {0}", XMLHelper.GetWhereClause("Region", string.Format(" RegionID = " + Helpers.GetWhereValue(region.OriginalData.RegionID.ToString()))));
				sqlCommand = sb.ToString();
				dbCommand = _dataBase.GetSqlStringCommand(sqlCommand);
				// Each changed property name is used as the column name, the parameter name and a
				// Region property looked up by reflection, so all three must agree.
				foreach (string columnName in changedProperties)
					AddValueParameter(dbCommand, columnName, typeof(Region).GetProperty(columnName).GetValue(region, null));
			}
			// GetSqlStringCommand binds no connection. Attaching _connection and the transaction
			// makes this statement part of the same unit of work as the other saves.
			dbCommand.Connection = _connection;
			dbCommand.Transaction = transaction;

			try
			{
				dbCommand.ExecuteNonQuery();
			}
			catch (DbException e)
			{
				throw ExceptionHelper.FormatException(e, region);
			}

		}

		private void AddValueParameter(DbCommand command, string name, object value)
		{
			DbParameter parameter = command.CreateParameter();
			parameter.ParameterName = _dataBase.BuildParameterName(name);
			// A C# null becomes DBNull.Value so the provider sends SQL NULL instead of treating
			// the parameter as unset.
			parameter.Value = value ?? DBNull.Value;
			command.Parameters.Add(parameter);
		}

		private void SaveForiegnKey(Region region, Collection<Type> Types, DbTransaction transaction)
		{
		}

		private void SaveCollections(Region region, Collection<Type> Types, DbTransaction transaction)
		{
			// Child territories are saved and pruned only when the caller lists
			// Collection<Territories> among the attached types.
			if (Types.Contains(typeof(Collection<Territories>)))
			{
				try
				{
					ITerritoriesReprository myCol = new TerritoriesReprository(_dataBase, _connection);
					myCol.Save(region.MyTerritoriesCollection, transaction);

					// After saving the current territories, any territory in the loaded original
					// that has no EqualOriginal match in the current collection is deleted in the
					// same transaction. This compares every original against every current item.
					foreach (Territories entity in region.OriginalData.MyTerritoriesCollection)
					{
						bool found = false;
						foreach (Territories newEntity in region.MyTerritoriesCollection)
						{
							if (newEntity.EqualOriginal(entity))
							{
								found = true;
								break;
							}
						}
						if (!found)
							myCol.Delete(entity, transaction);
					}
				}
				catch (DbException e)
				{
					throw e;
				}
			}
		}

		///<summary>
		///Deletes the database row that matches the supplied region.
		///</summary>
		///<param name="region"><see cref="Debugging.Entities.Region"/></param>
		public void Delete(Region region)
		{
			Delete(region, null);
		}

		///<summary>
		///Deletes the database row that matches the supplied region.
		///</summary>
		///<param name="region"><see cref="Debugging.Entities.Region"/></param>
		///<param name="transaction"><see cref="System.Data.Common.DbTransaction"/></param>
		public void Delete(Region region, DbTransaction transaction)
		{
			string commandStr = string.Format("DELETE FROM {0} WHERE {1}", XMLHelper.GetTableName("Region"), XMLHelper.GetWhereClause("Region", string.Format(" RegionID = " + Helpers.GetWhereValue(region.OriginalData.RegionID.ToString()))));

			DbCommand cmd = _dataBase.GetSqlStringCommand(commandStr);
			DbTransaction my_transaction;
			if (transaction == null)
				my_transaction = _connection.BeginTransaction();
			else
				my_transaction = transaction;

			cmd.Connection = _connection;
			cmd.Transaction = my_transaction;
			try
			{
				cmd.ExecuteNonQuery();
				if (transaction == null)
					my_transaction.Commit();
			}
			catch (DbException e)
			{
				if (transaction == null)
					my_transaction.Rollback();
				throw ExceptionHelper.FormatException(e, region);
			}
		}

		///<summary>
		///Deletes the database rows that matches the supplied <see cref="System.Collections.ObjectModel.Collection&lt;Region&gt;"/>.
		///</summary>
		///<param name="regionCollection"><see cref="System.Collections.ObjectModel.Collection&lt;Region&gt;"/></param>
		public void Delete(Collection<Region> regionCollection)
		{
			Delete(regionCollection, null);
		}

		///<summary>
		///Deletes the database rows that matches the supplied <see cref="System.Collections.ObjectModel.Collection&lt;Region&gt;"/>.
		///</summary>
		///<param name="regionCollection"><see cref="System.Collections.ObjectModel.Collection&lt;Region&gt;"/></param>
		///<param name="transaction"><see cref="System.Data.Common.DbTransaction"/></param>
		public void Delete(Collection<Region> regionCollection, DbTransaction transaction)
		{
			DbTransaction my_transaction;
			if (transaction == null)
				my_transaction = _connection.BeginTransaction();
			else
				my_transaction = transaction;

			Region lastRegion = null;
			try
			{
				foreach (Region region in regionCollection)
				{
					lastRegion = region;
					// The shared transaction is passed down, so the inner Delete never commits and
					// the whole batch succeeds or fails together.
					Delete(region, my_transaction);
				}
				if (transaction == null)
					my_transaction.Commit();
			}
			catch (InvalidEntityException e)
			{
				if (transaction == null)
					my_transaction.Rollback();
				throw e;
			}
		}
		
		///<summary>
		///Deletes the database row that match the given condition
		///</summary>
		///<param name="ConditionString">Condition</param>
		public void Delete(string ConditionString)
		{
			Delete(ConditionString, null);
		}

		///<summary>
		///Deletes the database row that match the given condition
		///</summary>
		///<param name="ConditionString">Condition</param>
		///<param name="transaction"><see cref="System.Data.Common.DbTransaction"/></param>
		public void Delete(string ConditionString, DbTransaction transaction)
		{
			string commandStr = string.Format("DELETE FROM {0} WHERE {1}", XMLHelper.GetTableName("Region"), XMLHelper.GetWhereClause("Region", ConditionString));
			DbCommand cmd = _dataBase.GetSqlStringCommand(commandStr);
			DbTransaction my_transaction;
			if (transaction == null)
				my_transaction = _connection.BeginTransaction();
			else
				my_transaction = transaction;

			cmd.Connection = _connection;
			cmd.Transaction = my_transaction;
			try
			{
				cmd.ExecuteNonQuery();
				if (transaction == null)
					my_transaction.Commit();
			}
			catch (DbException e)
			{
				if (transaction == null)
					my_transaction.Rollback();
				// A delete by condition has no single entity, so an empty Region is passed for the
				// error details.
				throw ExceptionHelper.FormatException(e, new Region());
			}
		}
		#endregion


		#region Private Methods

		private Region ConstructRegion(IDataReader reader)
		{

			Region region = new Region();
			int ordinal;
			// Columns are looked up by their mapped field names. A database NULL leaves the
			// property at its default value.
			if (!reader.IsDBNull(ordinal = reader.GetOrdinal(XMLHelper.GetFieldName("Region", "RegionDescription"))))
			{
				region.RegionDescription = (string)reader.GetValue(ordinal);
			}
			if (!reader.IsDBNull(ordinal = reader.GetOrdinal(XMLHelper.GetFieldName("Region", "RegionID"))))
			{
				// The cast requires the column to come back as a 32-bit integer.
				region.RegionID = (int)reader.GetValue(ordinal);
			}
			return region;
		}

		
		private void GetAttachments(Region region, Type[] AttachedTypes)
		{
			foreach (Type type in AttachedTypes)
				if (type == typeof(Collection<Territories>))
				{
					ITerritoriesReprository myCol = new TerritoriesReprository(_dataBase, _connection);
					// This replaces whatever collection the region held with the rows loaded for
					// its RegionID.
					region.MyTerritoriesCollection = myCol.GetByRegion(region.RegionID);
				}
		}

		private void AcceptChanges(Region region, Collection<Type> Types)
		{
			// Child territories are accepted only when they were part of the save, matching
			// SaveCollections.
			if (Types.Contains(typeof(Collection<Territories>)))
				foreach (Territories col in region.MyTerritoriesCollection)
					col.AcceptChanges();
			region.AcceptChanges();
		}

		#endregion
	}
}
