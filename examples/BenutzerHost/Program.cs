/*
 * Runs a round trip through both services in one process. Two users are inserted, listed, and
 * filtered by a login condition; one is then updated and the other deleted. Finally a right is
 * inserted, read back by its idx and passed to RechtErteilen.
 */
using System;
using System.ServiceModel;
using WCFService;

namespace BenutzerHost
{
    /// <summary>
    /// Hosts the user and rights services on 127.0.0.1 and calls them through client channels.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // Each service gets its own port. Both hosts are opened before any call and are never
            // closed, so they live until the process ends.
            IBenutzerService benutzerService = Open<IBenutzerService>(typeof(BenutzerService), "http://127.0.0.1:8741/Benutzer");
            IRechtService rechtService = Open<IRechtService>(typeof(RechtService), "http://127.0.0.1:8742/Recht");

            Benutzer max = new Benutzer(Guid.NewGuid(), "P1", "Muster", "Max", "max", "geheim");
            Benutzer eva = new Benutzer(Guid.NewGuid(), "P2", "Beispiel", "Eva", "eva", "geheim");
            benutzerService.Insert(max);
            benutzerService.Insert(eva);
            Print("GetAll", benutzerService.GetAll());
            Print("Find Login = 'eva'", benutzerService.Find("Login = 'eva'"));

            // The rename is only local until Update sends the whole object to the service.
            eva.Vorname = "Eva Maria";
            benutzerService.Update(eva);
            benutzerService.Delete(max);
            Print("after Update and Delete", benutzerService.GetAll());

            Recht lesen = new Recht(Guid.NewGuid(), "Lesen", true, false, false);
            rechtService.Insert(lesen);
            Console.WriteLine("Recht {0}: lesen {1}; RechtErteilen: {2}", rechtService.GetById(lesen.idx).Bezeichnung, lesen.lesen, benutzerService.RechtErteilen(lesen));
        }

        /// <summary>
        /// Opens a host for the service class with one BasicHttpBinding endpoint at the base
        /// address itself, using an empty relative address. It returns a client channel with a
        /// matching binding to that address, so T must be a contract the service implements.
        /// </summary>
        private static T Open<T>(Type service, string address)
        {
            ServiceHost host = new ServiceHost(service, new Uri(address));
            host.AddServiceEndpoint(typeof(T), new BasicHttpBinding(), "");
            host.Open();
            return ChannelFactory<T>.CreateChannel(new BasicHttpBinding(), new EndpointAddress(address));
        }

        private static void Print(string title, Benutzers benutzers)
        {
            Console.WriteLine(title + ":");
            foreach (Benutzer benutzer in benutzers)
                Console.WriteLine("  {0} {1} {2}, {3}", benutzer.idx, benutzer.Login, benutzer.Name, benutzer.Vorname);
        }
    }
}
