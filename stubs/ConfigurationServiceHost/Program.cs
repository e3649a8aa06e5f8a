/*
 * A stand-in for the configuration service, which can't be had here: hosts the library's own
 * contracts over basicHttpBinding on localhost, keeping everything in memory until it is stopped.
 */
using System;
using System.Configuration;
using System.ServiceModel;
using System.Threading;
using ConfigurationService.Proxy;

namespace ConfigurationServiceHost
{
    public static class Program
    {
        /// <summary>
        /// Opens the configuration service at baseAddress + "ConfigurationService" and the graph
        /// configuration service at baseAddress + "GraphConfiguration", each with empty stores.
        /// </summary>
        /// <param name="baseAddress">The address both services are under, ending in '/'.</param>
        /// <returns>The open hosts; closing them stops the services.</returns>
        public static ServiceHost[] Open(Uri baseAddress)
        {
            ServiceHost configuration = new ServiceHost(new ConfigurationServiceStandIn());
            configuration.AddServiceEndpoint(typeof(IConfigurationService), new BasicHttpBinding(), new Uri(baseAddress, "ConfigurationService"));
            ServiceHost graph = new ServiceHost(new GraphConfigurationStandIn());
            graph.AddServiceEndpoint(typeof(IGraphConfiguration), new BasicHttpBinding(), new Uri(baseAddress, "GraphConfiguration"));
            configuration.Open();
            graph.Open();
            return new[] { configuration, graph };
        }

        public static void Main()
        {
            foreach (ServiceHost host in Open(new Uri(ConfigurationManager.AppSettings["BaseAddress"])))
            {
                Console.WriteLine("Listening on {0}", host.Description.Endpoints[0].Address);
            }
            Console.WriteLine("Stop with Ctrl+C.");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
