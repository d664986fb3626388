/*
 * Defines the WCF contract through which clients read and change passenger log records. Clients
 * can list all records, fetch one by its long id, filter by a condition string or by a pilot's
 * short id, and insert, update or delete a record. Every operation is request-reply and may open a
 * session, but none closes one, so under a sessionful binding the session lasts until the channel
 * itself is closed. CommitChanges is exposed alongside the writes, although PassengerLogService
 * already commits inside each write.
 */
namespace ElmeRia.Service
{
    using System.Collections.Generic;
    using ElmeRia.Entities;
    using System.ServiceModel;

    /// <summary>
    /// SessionMode.Allowed lets the contract run with or without a session, depending on the
    /// binding. ProtectionLevel.None asks for neither signing nor encryption of these messages at
    /// the contract level.
    /// </summary>
    [ServiceContract
        (
            Namespace = "urn:Norderio.Sculpture",
            Name = "PassengerLogService",
            SessionMode = SessionMode.Allowed,
            ProtectionLevel = System.Net.Security.ProtectionLevel.None
        )]
    public interface IPassengerLogService
    {
        /// <summary>
        /// The Action values are bare operation names, and the same names appear in IPilotService
        /// under the same namespace.
        /// </summary>
        [OperationContract
            (
                Action = "GetAll",
                IsInitiating = true,
                IsOneWay = false,
                IsTerminating = false,
                AsyncPattern = false,
                ProtectionLevel = System.Net.Security.ProtectionLevel.None
            )]
        List<PassengerLog> GetAll();

        [OperationContract
            (
                Action = "GetById",
                IsInitiating = true,
                IsOneWay = false,
                IsTerminating = false,
                AsyncPattern = false,
                ProtectionLevel = System.Net.Security.ProtectionLevel.None
            )]
        PassengerLog GetById(long passengerId);

        /// <summary>
        /// The condition string is passed unchanged to the repository, which alone decides how it
        /// is interpreted.
        /// </summary>
        [OperationContract
            (
                Action = "Find",
                IsInitiating = true,
                IsOneWay = false,
                IsTerminating = false,
                AsyncPattern = false,
                ProtectionLevel = System.Net.Security.ProtectionLevel.None
            )]
        List<PassengerLog> Find(string conditionString);

        /// <summary>
        /// IsOneWay is false, so this void operation still sends a reply, and the caller waits for
        /// it and receives any server fault.
        /// </summary>
        [OperationContract
            (
                Action = "Insert",
                IsInitiating = true,
                IsOneWay = false,
                IsTerminating = false,
                AsyncPattern = false,
                ProtectionLevel = System.Net.Security.ProtectionLevel.None
            )]
        void Insert(PassengerLog passengerLog);

        [OperationContract
            (
                Action = "Update",
                IsInitiating = true,
                IsOneWay = false,
                IsTerminating = false,
                AsyncPattern = false,
                ProtectionLevel = System.Net.Security.ProtectionLevel.None
            )]
        void Update(PassengerLog passengerLog);

        [OperationContract
            (
                Action = "Delete",
                IsInitiating = true,
                IsOneWay = false,
                IsTerminating = false,
                AsyncPattern = false,
                ProtectionLevel = System.Net.Security.ProtectionLevel.None
            )]
        void Delete(PassengerLog passengerLog);

        /// <summary>
        /// Pilot ids are short while passenger ids are long, so the two keys are not
        /// interchangeable.
        /// </summary>
        [OperationContract
            (
                Action = "GetByPilot",
                IsInitiating = true,
                IsOneWay = false,
                IsTerminating = false,
                AsyncPattern = false,
                ProtectionLevel = System.Net.Security.ProtectionLevel.None
            )]
        List<PassengerLog> GetByPilot(short pilotId);

        [OperationContract
            (
                Action = "CommitChanges",
                IsInitiating = true,
                IsOneWay = false,
                IsTerminating = false,
                AsyncPattern = false,
                ProtectionLevel = System.Net.Security.ProtectionLevel.None
            )]
        void CommitChanges();
    }
}
