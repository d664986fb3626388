/*
 * Hosts two WCF services in this process, each behind one BasicHttpBinding endpoint at its own
 * address, then drives them through client channels. Pilots are inserted, found by a filter
 * string, one renamed and one deleted, and a passenger log is added for the renamed pilot.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using ElmeRia.Entities;
using ElmeRia.Service;

namespace ElmeRiaHost
{
    /// <summary>
    /// Hosts the pilot and passenger log services on 127.0.0.1 and calls them through client channels.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            IPilotService pilots = Open<IPilotService>(typeof(PilotService), "http://127.0.0.1:8731/Pilot");
            IPassengerLogService logs = Open<IPassengerLogService>(typeof(PassengerLogService), "http://127.0.0.1:8732/PassengerLog");

            pilots.Insert(new Pilot { PilotName = "Anna" });
            pilots.Insert(new Pilot { PilotName = "Bert" });
            Print("GetAll", pilots.GetAll());

            List<Pilot> found = pilots.Find("PilotName = 'Bert'");
            Print("Find PilotName = 'Bert'", found);
            // Find may return several pilots; the last is taken, and an empty result throws here.
            Pilot bert = found[found.Count - 1];
            bert.PilotName = "Bert Berg";
            pilots.Update(bert);

            List<Pilot> anna = pilots.Find("PilotName = 'Anna'");
            pilots.Delete(anna[anna.Count - 1]);
            Print("after Update and Delete", pilots.GetAll());

            // The pilot id comes from the Find result, since Insert returns nothing that is kept.
            logs.Insert(new PassengerLog { PassengerName = "Carl", Age = 30, Gender = "m", FlightDate = DateTime.Today, PilotId = bert.PilotId });
            foreach (PassengerLog log in logs.GetByPilot(bert.PilotId))
                Console.WriteLine("GetByPilot {0}: {1} {2} {3:d}", bert.PilotId, log.PassengerId, log.PassengerName, log.FlightDate);
        }

        private static T Open<T>(Type service, string address)
        {
            ServiceHost host = new ServiceHost(service, new Uri(address));
            // An empty relative address puts the endpoint at the base address, which is the same
            // address the client channel targets.
            host.AddServiceEndpoint(typeof(T), new BasicHttpBinding(), "");
            // The host must be open before the channel's first call, or that call fails.
            host.Open();
            return ChannelFactory<T>.CreateChannel(new BasicHttpBinding(), new EndpointAddress(address));
        }

        private static void Print(string title, List<Pilot> pilots)
        {
            Console.WriteLine(title + ":");
            foreach (Pilot pilot in pilots)
                Console.WriteLine("  {0} {1}", pilot.PilotId, pilot.PilotName);
        }
    }
}
