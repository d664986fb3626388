/*
 * Defines the WCF contract for pilot records: listing them, looking one up by short id, filtering
 * by condition string, inserting, updating and deleting, plus an explicit CommitChanges. It
 * matches IPassengerLogService in namespace, session mode, protection level and action names.
 * PilotService implements it by delegating each call to a pilot repository.
 */
namespace ElmeRia.Service
{
    using System.Collections.Generic;
    using ElmeRia.Entities;
    using System.ServiceModel;

    /// <summary>
    /// Name sets the contract name published in metadata, independent of the interface name.
    /// </summary>
    [ServiceContract
        (
            Namespace = "urn:Norderio.Sculpture",
            Name = "PilotService",
            SessionMode = SessionMode.Allowed,
            ProtectionLevel = System.Net.Security.ProtectionLevel.None
        )]
    public interface IPilotService
    {
        /// <summary>
        /// IsInitiating true and IsTerminating false on every operation mean any call may start a
        /// session and none ends it.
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
        List<Pilot> GetAll();

        /// <summary>
        /// Takes the same short type that IPassengerLogService.GetByPilot accepts for a pilot.
        /// </summary>
        [OperationContract
            (
                Action = "GetById",
                IsInitiating = true,
                IsOneWay = false,
                IsTerminating = false,
                AsyncPattern = false,
                ProtectionLevel = System.Net.Security.ProtectionLevel.None
            )]
        Pilot GetById(short pilotId);

        [OperationContract
            (
                Action = "Find",
                IsInitiating = true,
                IsOneWay = false,
                IsTerminating = false,
                AsyncPattern = false,
                ProtectionLevel = System.Net.Security.ProtectionLevel.None
            )]
        List<Pilot> Find(string conditionString);

        /// <summary>
        /// Insert, Update and Delete are request-reply despite returning void, so the caller waits
        /// for the server and sees its faults.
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
        void Insert(Pilot pilot);

        [OperationContract
            (
                Action = "Update",
                IsInitiating = true,
                IsOneWay = false,
                IsTerminating = false,
                AsyncPattern = false,
                ProtectionLevel = System.Net.Security.ProtectionLevel.None
            )]
        void Update(Pilot pilot);

        [OperationContract
            (
                Action = "Delete",
                IsInitiating = true,
                IsOneWay = false,
                IsTerminating = false,
                AsyncPattern = false,
                ProtectionLevel = System.Net.Security.ProtectionLevel.None
            )]
        void Delete(Pilot pilot);

        /// <summary>
        /// PilotService commits after every write itself, so a client call here only asks the
        /// session's repository to commit again.
        /// </summary>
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
