/*
 * Reads and stages changes to pilot rows, using the table and data context that RepositoryBase
 * creates on first use. GetAll, GetById and Find query at once, and Find turns a caller's WHERE
 * text into raw SQL against dbo.Pilot. Insert, Update and Delete queue work and set the entity's
 * EntityState flag; only CommitChanges writes them, so edits must be staged on the same instance
 * that commits.
 */
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System;
using System.Linq.Expressions;
using ElmeRia.Entities;

namespace ElmeRia.DataAccess
{
    public abstract class PilotRepositoryBase :
		RepositoryBase<Pilot>, IPilotRepository
    {
        #region Public Methods

        public virtual List<Pilot> GetAll()
        {
            return new List<Pilot>(EntityTable.ToList<Pilot>());
        }

        public virtual Pilot GetById(Int16 pilotId)
        {
            // Single throws if no pilot, or more than one, has this id.
            return EntityTable.Where(pilot => pilot.PilotId == pilotId).Single();
        }

        public virtual List<Pilot> Find(string conditionString)
        {
            // A null or empty condition returns every pilot without building SQL.
            if (String.IsNullOrEmpty(conditionString))
                return new List<Pilot>(EntityTable.ToList<Pilot>());

            string query;
            // For example "PilotId = 7" becomes SELECT * FROM dbo.Pilot WHERE PilotId = 7.
            query = string.Format("SELECT * FROM {0} WHERE {1}", "dbo.Pilot", ReplaceColumnNames(conditionString));

            return new List<Pilot>(DataContext.ExecuteQuery<Pilot>(query).ToList());
        }

        #endregion

        #region Repository methods

        public virtual void Insert(Pilot pilot)
        {
            EntityTable.InsertOnSubmit(pilot);
            pilot.EntityState = EntityState.Added;
        }

        /// <param name="pilotList">List of Pilot to Insert</param>
        public virtual void Insert(List<Pilot> pilotList)
        {
            foreach (Pilot pilot in pilotList)
			{
				EntityTable.InsertOnSubmit(pilot);
				pilot.EntityState = EntityState.Added;
			}
        }

        public virtual void Update(Pilot pilot)
        {
			// Attach is skipped for an entity the table already holds, so updating a loaded pilot
			// again does not attach it twice.
			if (!EntityTable.Contains(pilot))
				EntityTable.Attach(pilot);
			pilot.EntityState = EntityState.Changed;
        }

        /// <param name="pilotList">List of Pilot to Update</param>
        public virtual void Update(List<Pilot> pilotList)
        {
            foreach (Pilot pilot in pilotList)
			{
				if (!EntityTable.Contains(pilot))
					EntityTable.Attach(pilot);
				pilot.EntityState = EntityState.Changed;
			}
        }

        public virtual void Delete(Pilot pilot)
        {
			// An untracked pilot (null original state) is attached first, as DeleteOnSubmit works
			// only on entities the context tracks.
			if (EntityTable.GetOriginalEntityState(pilot) == null)
				EntityTable.Attach(pilot);
            EntityTable.DeleteOnSubmit(pilot);
			pilot.EntityState = EntityState.Deleted;
        }

        /// <param name="pilotList">List of Pilot to Delete</param>
        public virtual void Delete(List<Pilot> pilotList)
        {
            foreach (Pilot pilot in pilotList)
			{
				if (EntityTable.GetOriginalEntityState(pilot) == null)
					EntityTable.Attach(pilot);
				EntityTable.DeleteOnSubmit(pilot);
				pilot.EntityState = EntityState.Deleted;
			}
        }

        /// <param name="conditionString">SQL Condition string to execute</param>
        public virtual void Delete(string conditionString)
        {
            // A null or empty condition selects every pilot, so the next commit would delete them
            // all.
            List<Pilot> pilotList = Find(conditionString);
            foreach (Pilot pilot in pilotList)
			{
				if (!EntityTable.Contains(pilot))
					EntityTable.Attach(pilot);
				EntityTable.DeleteOnSubmit(pilot);
				pilot.EntityState = EntityState.Deleted;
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
            conditionString = conditionString.Replace("PilotId ", "PilotId ");
            conditionString = conditionString.Replace("PilotName ", "PilotName ");
            return conditionString;
        }
        #endregion
    }
}
