/*
 * Declares the WCF contract for rights records, Recht, with the same list, fetch, find, insert,
 * update and delete shape as the user and group contracts. It also shares their namespace and
 * session settings.
 */
#pragma warning disable 1591

using System.ServiceModel;

namespace WCFService {
    [ServiceContract(Namespace = "urn:Norderio.Sculpture", Name="RechtService", SessionMode= System.ServiceModel.SessionMode.Allowed, ProtectionLevel= System.Net.Security.ProtectionLevel.None)]
    
    public interface IRechtService
    {
        [OperationContract(Action="GetAll", IsInitiating=true, IsOneWay=false, IsTerminating=false, ProtectionLevel= System.Net.Security.ProtectionLevel.None)]
        Rechts GetAll();

        /// <summary>
        /// Looks a right up by its Guid idx.
        /// </summary>
        [OperationContract(Action="GetById", IsInitiating=true, IsOneWay=false, IsTerminating=false, ProtectionLevel= System.Net.Security.ProtectionLevel.None)]
        Recht GetById(System.Guid idx);

        [OperationContract(Action="Find", IsInitiating=true, IsOneWay=false, IsTerminating=false, ProtectionLevel= System.Net.Security.ProtectionLevel.None)]
        Rechts Find(string conditionstring);

        /// <summary>
        /// Not one-way despite returning void: the caller blocks until the service replies.
        /// </summary>
        [OperationContract(Action="Insert", IsInitiating=true, IsOneWay=false, IsTerminating=false, ProtectionLevel= System.Net.Security.ProtectionLevel.None)]
        void Insert(Recht recht);

        [OperationContract(Action="Update", IsInitiating=true, IsOneWay=false, IsTerminating=false, ProtectionLevel= System.Net.Security.ProtectionLevel.None)]
        void Update(Recht recht);

        /// <summary>
        /// Receives the whole Recht contract; which of its fields are used is left to the
        /// implementation.
        /// </summary>
        [OperationContract(Action="Delete", IsInitiating=true, IsOneWay=false, IsTerminating=false, ProtectionLevel= System.Net.Security.ProtectionLevel.None)]
        void Delete(Recht recht);
    }
}

#pragma warning restore 1591
