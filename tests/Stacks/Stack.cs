using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceModel.Description;

namespace Sculpture.Tests.Stacks
{
    /// <summary>
    /// What the sample stacks' tests share: the shipped schema scripts, the connection setting and a service host.
    /// </summary>
    internal static class Stack
    {
        /// <summary>Reads a file of the checkout, by its path from the root.</summary>
        public static string Script(string path, [CallerFilePath] string here = null)
        {
            return File.ReadAllText(Path.Combine(Path.GetDirectoryName(here), "..", "..", path));
        }

        /// <summary>Points the Settings of the repository's assembly (the app.config value) at the stand-in.</summary>
        public static void UseDatabase(Type repository, string connectionString)
        {
            Type settings = repository.Assembly.GetType(repository.Namespace + ".Properties.Settings");
            ((ApplicationSettingsBase)settings.GetProperty("Default").GetValue(null, null))["SculptureModelConnectionString"] = connectionString;
        }

        /// <summary>Hosts the service on a free port of 127.0.0.1 and returns a client channel to it.</summary>
        public static T Open<T>(Type service, out ServiceHost host)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/" + service.Name;
            listener.Stop();
            host = new ServiceHost(service, new Uri(address));
            host.AddServiceEndpoint(typeof(T), new BasicHttpBinding(), "");
            // Mono's help page endpoint leaves a completed TransactionScope on the thread that opens the host.
            host.Description.Behaviors.Find<ServiceDebugBehavior>().HttpHelpPageEnabled = false;
            host.Open();
            return ChannelFactory<T>.CreateChannel(new BasicHttpBinding(), new EndpointAddress(address));
        }
    }
}
