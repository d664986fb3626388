/*
 * Declares the WCF contract for user group records with the same six operations as the user
 * contract: list all, fetch by id, find by condition, insert, update and delete. It uses the same
 * namespace and bare Action names as the user and rights contracts.
 */
#pragma warning disable 1591

using System.ServiceModel;

namespace WCFService {
    [ServiceContract(Namespace = "urn:Norderio.Sculpture", Name="BenutzergruppeService", SessionMode= System.ServiceModel.SessionMode.Allowed, ProtectionLevel= System.Net.Security.ProtectionLevel.None)]
    
    public interface IBenutzergruppeService
    {
        /// <summary>
        /// Returns the Benutzergruppes collection contract rather than a bare list. Like every
        /// operation here, it is initiating and not terminating.
        /// </summary>
        [OperationContract(Action="GetAll", IsInitiating=true, IsOneWay=false, IsTerminating=false, ProtectionLevel= System.Net.Security.ProtectionLevel.None)]
        Benutzergruppes GetAll();

        /// <summary>
        /// Like the user and rights contracts, this GetById takes the id.
        /// </summary>
        [OperationContract(Action="GetById", IsInitiating=true, IsOneWay=false, IsTerminating=false, ProtectionLevel= System.Net.Security.ProtectionLevel.None)]
        Benutzergruppe GetById(System.Guid idx);

        /// <summary>
        /// Takes a free-form condition string whose meaning is left to the implementing service.
        /// </summary>
        [OperationContract(Action="Find", IsInitiating=true, IsOneWay=false, IsTerminating=false, ProtectionLevel= System.Net.Security.ProtectionLevel.None)]
        Benutzergruppes Find(string conditionstring);

        /// <summary>
        /// The write operations return void but are not one-way, so the client waits for the reply
        /// and receives any fault.
        /// </summary>
        [OperationContract(Action="Insert", IsInitiating=true, IsOneWay=false, IsTerminating=false, ProtectionLevel= System.Net.Security.ProtectionLevel.None)]
        void Insert(Benutzergruppe benutzergruppe);

        [OperationContract(Action="Update", IsInitiating=true, IsOneWay=false, IsTerminating=false, ProtectionLevel= System.Net.Security.ProtectionLevel.None)]
        void Update(Benutzergruppe benutzergruppe);

        [OperationContract(Action="Delete", IsInitiating=true, IsOneWay=false, IsTerminating=false, ProtectionLevel= System.Net.Security.ProtectionLevel.None)]
        void Delete(Benutzergruppe benutzergruppe);
    }
}

#pragma warning restore 1591
