/*
 * Implements the pilot contract the same way PassengerLogService does. It keeps a repository per
 * session instance, passes reads straight through, and commits each write inside the same call.
 */
namespace ElmeRia.Service
{
    using System.Collections.Generic;
    using ElmeRia.DataAccess;
    using ElmeRia.Entities;
    using System.ServiceModel;

    [ServiceBehavior
        (
            Name = "PilotService",
            Namespace = "urn:Norderio.Sculpture",
            InstanceContextMode = InstanceContextMode.PerSession,
            ConcurrencyMode = ConcurrencyMode.Single
        )]
    public class PilotService : IPilotService
    {
        protected IPilotRepository pilotRepository = new PilotRepository();
        
        public List<Pilot> GetAll()
        {
            return pilotRepository.GetAll();
        }
        
        public Pilot GetById(short pilotId)
        {
            return pilotRepository.GetById(pilotId);
        }
        
        public List<Pilot> Find(string conditionString)
        {
            return pilotRepository.Find(conditionString);
        }
        
        public void Insert(Pilot pilot)
        {
            // Copies PilotId and PilotName into a new entity. Any field later added to Pilot must
            // be copied here as well.
            Pilot _pilot = new Pilot
            {
                PilotId = pilot.PilotId,
                PilotName = pilot.PilotName
            };
            
            pilotRepository.Insert(_pilot);
            CommitChanges();
        }
        
        public void Update(Pilot pilot)
        {
            // Overwrites the loaded pilot's fields with the incoming values, the key included, and
            // then hands it to the repository.
            Pilot existing = pilotRepository.GetById(pilot.PilotId);
            existing.PilotId = pilot.PilotId;
            existing.PilotName = pilot.PilotName;
            pilotRepository.Update(existing);
            CommitChanges();
        }
        
        public void Delete(Pilot pilot)
        {
            // Only PilotId is used from the argument. The pilot is reloaded by that id, and that
            // stored object is what gets deleted.
            Pilot _pilot = pilotRepository.GetById(pilot.PilotId);
            pilotRepository.Delete(_pilot);
            CommitChanges();
        }
        
        public void CommitChanges()
        {
            pilotRepository.CommitChanges();
        }
    }
}
