/*
 * Exposes user records over WCF. IBenutzerService declares the operations, and BenutzerServiceBase
 * gives each one a default body that touches no data. BenutzerService overrides the six data
 * operations to route them through the repository field. Reads pass repository entities through
 * BenutzerTranslator into data contracts, and writes turn contracts into entities and then commit.
 * The four rights and group operations are not overridden, so they answer true.
 */
#pragma warning disable 1591

using System.ServiceModel;

namespace WCFService {
    [ServiceBehavior(Name="BenutzerService", Namespace="urn:Norderio.Sculpture", ConcurrencyMode=System.ServiceModel.ConcurrencyMode.Single, InstanceContextMode=System.ServiceModel.InstanceContextMode.PerSession)]
    public abstract class BenutzerServiceBase : IBenutzerService
    {
        /// <summary>
        /// Each service instance builds its own repository. Under PerSession instancing, all calls
        /// in one session share it, and ConcurrencyMode.Single lets only one call use it at a time.
        /// </summary>
        protected DataAccess.IBenutzerRepository benutzerRepository = new DataAccess.BenutzerRepository();
        
        protected BenutzerServiceBase()
        {
        }

        
        public virtual Benutzers GetAll()
        {
            // Returns the default value of the contract type; the hosted BenutzerService replaces
            // this body.
            return default(Benutzers);
        }

        public virtual Benutzer GetById(System.Guid idx)
        {
            return default(Benutzer);
        }

        public virtual Benutzers Find(string conditionstring)
        {
            return default(Benutzers);
        }

        public virtual void Insert(Benutzer benutzer)
        {
            return;
        }

        public virtual void Update(Benutzer benutzer)
        {
            return;
        }

        public virtual void Delete(Benutzer benutzer)
        {
            return;
        }

        public virtual bool RechtErteilen(Recht r)
        {
            // Reports success without changing anything. BenutzerService keeps this body and the
            // three like it, so clients always receive true for these four operations.
            return true;
        }

        public virtual bool RechtEntziehen(Recht r)
        {
            return true;
        }

        public virtual bool ZuGruppeHinzufuegen(Benutzergruppe b)
        {
            return true;
        }

        public virtual bool AusGruppeEntfernen(Benutzergruppe b)
        {
            return true;
        }
    }

    /// <summary>
    /// The concrete type WCF hosts; it answers the data operations through the repository and keeps the
    /// base behaviour for the rights and group operations.
    /// </summary>
    public class BenutzerService : BenutzerServiceBase
    {
        public BenutzerService()
        {
        }

        public override Benutzers GetAll()
        {
            // The translated entity list is wrapped in the Benutzers collection contract, because
            // the operation returns that type rather than a bare list.
            return new Benutzers(BenutzerTranslator.ToDataContractList(benutzerRepository.GetAll()));
        }

        public override Benutzer GetById(System.Guid idx)
        {
            // The repository result goes straight to the translator, so the answer for an unknown
            // id depends on those two classes.
            return BenutzerTranslator.ToDataContract(benutzerRepository.GetById(idx));
        }

        public override Benutzers Find(string conditionstring)
        {
            // The condition string is passed through unchanged; its syntax and meaning are set by
            // the repository's Find.
            return new Benutzers(BenutzerTranslator.ToDataContractList(benutzerRepository.Find(conditionstring)));
        }

        public override void Insert(Benutzer benutzer)
        {
            // The whole contract becomes a new entity, and nothing is stored until CommitChanges
            // runs on the next line.
            benutzerRepository.Insert(BenutzerTranslator.ToEntity(benutzer));
            benutzerRepository.CommitChanges();
        }

        public override void Update(Benutzer benutzer)
        {
            // Loads the stored entity by the contract's idx and copies five fields onto it. Any
            // entity field not listed here keeps its stored value.
            Entities.Benutzer existing = benutzerRepository.GetById(benutzer.idx);
            existing.PersNr = benutzer.PersNr;
            existing.Name = benutzer.Name;
            existing.Vorname = benutzer.Vorname;
            existing.Login = benutzer.Login;
            existing.Password = benutzer.Password;
            benutzerRepository.Update(existing);
            // The repository Update alone does not persist; the commit writes the change.
            benutzerRepository.CommitChanges();
        }

        public override void Delete(Benutzer benutzer)
        {
            // Only the idx of the passed contract is used: the stored entity is looked up again
            // and deleted, so the other fields sent by the client are ignored.
            benutzerRepository.Delete(benutzerRepository.GetById(benutzer.idx));
            benutzerRepository.CommitChanges();
        }
    }

    /// <summary>
    /// SessionMode.Allowed uses a session only where the binding supports one. ProtectionLevel.None
    /// requires neither signing nor encryption of the messages.
    /// </summary>
    [ServiceContract(Namespace = "urn:Norderio.Sculpture", Name="BenutzerService", SessionMode= System.ServiceModel.SessionMode.Allowed, ProtectionLevel= System.Net.Security.ProtectionLevel.None)]
    
    public interface IBenutzerService
    {
        /// <summary>
        /// Every operation is initiating and none is terminating, so any call may open a session
        /// and no call closes it. Each Action is the bare operation name.
        /// </summary>
        [OperationContract(Action="GetAll", IsInitiating=true, IsOneWay=false, IsTerminating=false, ProtectionLevel= System.Net.Security.ProtectionLevel.None)]
        Benutzers GetAll();

        [OperationContract(Action="GetById", IsInitiating=true, IsOneWay=false, IsTerminating=false, ProtectionLevel= System.Net.Security.ProtectionLevel.None)]
        Benutzer GetById(System.Guid idx);

        [OperationContract(Action="Find", IsInitiating=true, IsOneWay=false, IsTerminating=false, ProtectionLevel= System.Net.Security.ProtectionLevel.None)]
        Benutzers Find(string conditionstring);

        [OperationContract(Action="Insert", IsInitiating=true, IsOneWay=false, IsTerminating=false, ProtectionLevel= System.Net.Security.ProtectionLevel.None)]
        void Insert(Benutzer benutzer);

        [OperationContract(Action="Update", IsInitiating=true, IsOneWay=false, IsTerminating=false, ProtectionLevel= System.Net.Security.ProtectionLevel.None)]
        void Update(Benutzer benutzer);

        [OperationContract(Action="Delete", IsInitiating=true, IsOneWay=false, IsTerminating=false, ProtectionLevel= System.Net.Security.ProtectionLevel.None)]
        void Delete(Benutzer benutzer);

        [OperationContract(Action="RechtErteilen", IsInitiating=true, IsOneWay=false, IsTerminating=false, ProtectionLevel= System.Net.Security.ProtectionLevel.None)]
        bool RechtErteilen(Recht r);

        [OperationContract(Action="RechtEntziehen", IsInitiating=true, IsOneWay=false, IsTerminating=false, ProtectionLevel= System.Net.Security.ProtectionLevel.None)]
        bool RechtEntziehen(Recht r);

        [OperationContract(Action="ZuGruppeHinzufuegen", IsInitiating=true, IsOneWay=false, IsTerminating=false, ProtectionLevel= System.Net.Security.ProtectionLevel.None)]
        bool ZuGruppeHinzufuegen(Benutzergruppe b);

        [OperationContract(Action="AusGruppeEntfernen", IsInitiating=true, IsOneWay=false, IsTerminating=false, ProtectionLevel= System.Net.Security.ProtectionLevel.None)]
        bool AusGruppeEntfernen(Benutzergruppe b);
    }
}

#pragma warning restore 1591
