/*
 * Reads and stages changes to passenger log rows through the table and data context that
 * RepositoryBase supplies. Reads run at once, either as LINQ queries on the table or, for Find, as
 * raw SQL built from a caller's WHERE text. Insert, Update and Delete only queue work on the
 * shared context and set each entity's EntityState flag. Nothing is written until CommitChanges
 * submits every queued change together, so edits must be staged on the same instance that commits.
 */
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System;
using System.Linq.Expressions;
using ElmeRia.Entities;

namespace ElmeRia.DataAccess
{
    public abstract class PassengerLogRepositoryBase :
		RepositoryBase<PassengerLog>, IPassengerLogRepository
    {
        #region Public Methods

        public virtual List<PassengerLog> GetAll()
        {
            // Loads every row in one query; an empty table gives an empty list.
            return new List<PassengerLog>(EntityTable.ToList<PassengerLog>());
        }

        public virtual PassengerLog GetById(Int64 passengerId)
        {
            // Single throws when no row, or more than one row, has this PassengerId, so callers
            // must handle a missing id.
            return EntityTable.Where(passengerLog => passengerLog.PassengerId == passengerId).Single();
        }

        public virtual List<PassengerLog> Find(string conditionString)
        {
            // A null or empty condition returns every row instead of running SQL.
            if (String.IsNullOrEmpty(conditionString))
                return new List<PassengerLog>(EntityTable.ToList<PassengerLog>());

            string query;
            // After ReplaceColumnNames the condition becomes the WHERE clause; for example
            // "PilotId = 3" yields SELECT * FROM dbo.PassengerLog WHERE PilotId = 3, so it must be
            // valid SQL for that table.
            query = string.Format("SELECT * FROM {0} WHERE {1}", "dbo.PassengerLog", ReplaceColumnNames(conditionString));

            // ExecuteQuery maps result columns onto PassengerLog properties by name.
            return new List<PassengerLog>(DataContext.ExecuteQuery<PassengerLog>(query).ToList());
        }

        public virtual List<PassengerLog> GetByPilot(Int16 pilotId)
        {
            // The filter runs in the database; a pilot with no logs gives an empty list.
            return new List<PassengerLog>(EntityTable.Where(passengerLog => passengerLog.PilotId == pilotId).ToList<PassengerLog>());
        }

        #endregion

        #region Repository methods

        public virtual void Insert(PassengerLog passengerLog)
        {
            // InsertOnSubmit only queues the row; it is written on CommitChanges.
            EntityTable.InsertOnSubmit(passengerLog);
            passengerLog.EntityState = EntityState.Added;
        }

        /// <param name="passengerLogList">List of PassengerLog to Insert</param>
        public virtual void Insert(List<PassengerLog> passengerLogList)
        {
            foreach (PassengerLog passengerLog in passengerLogList)
			{
				EntityTable.InsertOnSubmit(passengerLog);
				passengerLog.EntityState = EntityState.Added;
			}
        }

        public virtual void Update(PassengerLog passengerLog)
        {
			// Attach is skipped when the table already holds this entity, so an object loaded by
			// this repository is not attached twice.
			if (!EntityTable.Contains(passengerLog))
				EntityTable.Attach(passengerLog);
			passengerLog.EntityState = EntityState.Changed;
        }

        /// <param name="passengerLogList">List of PassengerLog to Update</param>
        public virtual void Update(List<PassengerLog> passengerLogList)
        {
            foreach (PassengerLog passengerLog in passengerLogList)
			{
				if (!EntityTable.Contains(passengerLog))
					EntityTable.Attach(passengerLog);
				passengerLog.EntityState = EntityState.Changed;
			}
        }

        public virtual void Delete(PassengerLog passengerLog)
        {
			// GetOriginalEntityState returns null for an entity the context is not tracking; such
			// an entity is attached first because DeleteOnSubmit needs a tracked entity.
			if (EntityTable.GetOriginalEntityState(passengerLog) == null)
				EntityTable.Attach(passengerLog);
            EntityTable.DeleteOnSubmit(passengerLog);
			passengerLog.EntityState = EntityState.Deleted;
        }

        /// <param name="passengerLogList">List of PassengerLog to Delete</param>
        public virtual void Delete(List<PassengerLog> passengerLogList)
        {
            foreach (PassengerLog passengerLog in passengerLogList)
			{
				if (EntityTable.GetOriginalEntityState(passengerLog) == null)
					EntityTable.Attach(passengerLog);
				EntityTable.DeleteOnSubmit(passengerLog);
				passengerLog.EntityState = EntityState.Deleted;
			}
        }

        /// <param name="conditionString">SQL Condition string to execute</param>
        public virtual void Delete(string conditionString)
        {
            // Rows are found by the same rules as Find, so a null or empty condition marks every
            // passenger log for deletion on the next commit.
            List<PassengerLog> passengerLogList = Find(conditionString);
            foreach (PassengerLog passengerLog in passengerLogList)
			{
				if (!EntityTable.Contains(passengerLog))
					EntityTable.Attach(passengerLog);
				EntityTable.DeleteOnSubmit(passengerLog);
				passengerLog.EntityState = EntityState.Deleted;
			}
        }
        #endregion
        
        #region Private Methods
        /// <summary>
        /// Replace DB Column names from the condition string so that
        /// it is properly used in the SQL Query
        /// </summary>
        protected string ReplaceColumnNames(string conditionString)
        {
            conditionString = conditionString.Replace("PassengerId ", "PassengerId ");
            conditionString = conditionString.Replace("FlightDate ", "FlightDate ");
            conditionString = conditionString.Replace("PassengerName ", "PassengerName ");
            conditionString = conditionString.Replace("Age ", "Age ");
            conditionString = conditionString.Replace("Gender ", "Gender ");
            conditionString = conditionString.Replace("Mobile ", "Mobile ");
            conditionString = conditionString.Replace("Email ", "Email ");
            conditionString = conditionString.Replace("AmountEarned ", "AmountEarned ");
            conditionString = conditionString.Replace("City ", "City ");
            conditionString = conditionString.Replace("LaunchCount ", "LaunchCount ");
            conditionString = conditionString.Replace("PilotId ", "PilotId ");
            return conditionString;
        }
        #endregion
    }
}
