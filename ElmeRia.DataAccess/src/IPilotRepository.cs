/*
 * Declares the contract for reading and changing pilot records keyed by an Int16 id; Insert,
 * Update and Delete only queue work, which CommitChanges then writes.
 */
using System;
using System.Collections.Generic;
using ElmeRia.Entities;

namespace ElmeRia.DataAccess
{
    public interface IPilotRepository
    {
        #region Fetch Methods

        List<Pilot> GetAll();

        Pilot GetById(Int16 pilotId);

        /// <summary>
        /// conditionString is SQL WHERE text, not a LINQ expression.
        /// </summary>
        List<Pilot> Find(string conditionString);

        #endregion

        #region Repository methods

        void Insert(Pilot _pilot);

        void Insert(List<Pilot> _pilotList);

        void Update(Pilot _pilot);

        void Update(List<Pilot> _pilotList);

        void Delete(Pilot _pilot);

        void Delete(List<Pilot> _pilotList);

        void Delete(string ConditionString);

        void CommitChanges();

        #endregion
        
    }
}
