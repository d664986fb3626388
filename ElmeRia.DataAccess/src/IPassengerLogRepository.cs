/*
 * Declares the contract for reading and changing passenger log records: lookups by id, pilot or
 * SQL condition, plus insert, update and delete calls that stay pending until CommitChanges is
 * called.
 */
using System;
using System.Collections.Generic;
using ElmeRia.Entities;

namespace ElmeRia.DataAccess
{
    public interface IPassengerLogRepository
    {
        #region Fetch Methods

        List<PassengerLog> GetAll();

        PassengerLog GetById(Int64 passengerId);

        List<PassengerLog> Find(string conditionString);

        #endregion

        #region Repository methods

        void Insert(PassengerLog _passengerLog);

        void Insert(List<PassengerLog> _passengerLogList);

        void Update(PassengerLog _passengerLog);

        void Update(List<PassengerLog> _passengerLogList);

        void Delete(PassengerLog _passengerLog);

        void Delete(List<PassengerLog> _passengerLogList);

        void Delete(string ConditionString);

        void CommitChanges();

        #endregion
        
		/// <summary>
		/// Matches on the pilot's Int16 key, the same type IPilotRepository.GetById takes.
		/// </summary>
		List<PassengerLog> GetByPilot(Int16 pilotId);
    }
}
