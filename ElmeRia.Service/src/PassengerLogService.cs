/*
 * Implements the passenger log contract as a thin layer over a repository created with each
 * service instance. Instances are per session, so each client session holds its own repository,
 * and single concurrency lets only one call run on it at a time. Reads go straight to the
 * repository. Each write stages a change and then commits it within the same call, so a client
 * never needs to call CommitChanges afterwards.
 */
namespace ElmeRia.Service
{
    using System.Collections.Generic;
    using ElmeRia.DataAccess;
    using ElmeRia.Entities;
    using System.ServiceModel;

    [ServiceBehavior
        (
            Name = "PassengerLogService",
            Namespace = "urn:Norderio.Sculpture",
            InstanceContextMode = InstanceContextMode.PerSession,
            ConcurrencyMode = ConcurrencyMode.Single
        )]
    public class PassengerLogService : IPassengerLogService
    {
        /// <summary>
        /// Created with the instance, so its lifetime follows the session. Being protected, it can
        /// be reassigned by a derived class.
        /// </summary>
        protected IPassengerLogRepository passengerLogRepository = new PassengerLogRepository();
        
        public List<PassengerLog> GetAll()
        {
            return passengerLogRepository.GetAll();
        }
        
        public PassengerLog GetById(long passengerId)
        {
            return passengerLogRepository.GetById(passengerId);
        }
        
        public List<PassengerLog> Find(string conditionString)
        {
            return passengerLogRepository.Find(conditionString);
        }
        
        public void Insert(PassengerLog passengerLog)
        {
            // Builds a fresh entity from the eleven incoming fields rather than handing the
            // deserialized object to the repository. A field added to PassengerLog must be copied
            // here too, or it will not be inserted.
            PassengerLog _passengerLog = new PassengerLog
            {
                PassengerId = passengerLog.PassengerId,
                FlightDate = passengerLog.FlightDate,
                PassengerName = passengerLog.PassengerName,
                Age = passengerLog.Age,
                Gender = passengerLog.Gender,
                Mobile = passengerLog.Mobile,
                Email = passengerLog.Email,
                AmountEarned = passengerLog.AmountEarned,
                City = passengerLog.City,
                LaunchCount = passengerLog.LaunchCount,
                PilotId = passengerLog.PilotId
            };
            
            passengerLogRepository.Insert(_passengerLog);
            CommitChanges();
        }
        
        public void Update(PassengerLog passengerLog)
        {
            // Loads the stored record by the incoming PassengerId and overwrites its fields, so
            // the repository updates an object it returned itself. The PassengerId assignment
            // writes back the same value used for the lookup.
            PassengerLog existing = passengerLogRepository.GetById(passengerLog.PassengerId);
            existing.PassengerId = passengerLog.PassengerId;
            existing.FlightDate = passengerLog.FlightDate;
            existing.PassengerName = passengerLog.PassengerName;
            existing.Age = passengerLog.Age;
            existing.Gender = passengerLog.Gender;
            existing.Mobile = passengerLog.Mobile;
            existing.Email = passengerLog.Email;
            existing.AmountEarned = passengerLog.AmountEarned;
            existing.City = passengerLog.City;
            existing.LaunchCount = passengerLog.LaunchCount;
            existing.PilotId = passengerLog.PilotId;
            passengerLogRepository.Update(existing);
            CommitChanges();
        }
        
        public void Delete(PassengerLog passengerLog)
        {
            // Only PassengerId is taken from the argument. The record is reloaded by that id
            // before deletion, so any other fields the client sends are ignored.
            PassengerLog _passengerLog = passengerLogRepository.GetById(passengerLog.PassengerId);
            passengerLogRepository.Delete(_passengerLog);
            CommitChanges();
        }
        
        public List<PassengerLog> GetByPilot(short pilotId)
        {
            return passengerLogRepository.GetByPilot(pilotId);
        }
        
        public void CommitChanges()
        {
            passengerLogRepository.CommitChanges();
        }
    }
}
