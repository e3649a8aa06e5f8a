/*
 * Checks GraphConfigurationClient against the in-memory service that ServiceTests opens fresh for
 * each test, so no patient has a stored config when a test starts. The first two tests save a
 * config and then read it back or delete it, all keyed by one patient identifier. The third builds
 * both generated clients through each of their four constructor forms and makes one call with
 * each.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using MinoTia.Dashboards.DataContracts;
using MinoTia.HL7.ITS;
using Xunit;

namespace ConfigurationService.Proxy.Tests
{
    /// <summary>
    /// Inherits the per-test start and stop of the service, so a config saved in one test is gone
    /// in the next.
    /// </summary>
    public class GraphConfigurationClientTests : ServiceTests
    {
        private readonly GraphConfigurationClient _client = new GraphConfigurationClient();
        /// <summary>
        /// The same identifier is used for save, load and delete, so the three calls meet on one
        /// stored entry.
        /// </summary>
        private readonly II _patient = new II { Root = "2.16.840.1.113883.19.5", Extension = "12345" };

        [Fact]
        public void SaveGraphConfigFillsInTheIdAndGetGraphConfigReturnsIt()
        {
            // Id is left at 0, which marks the config as new so the service assigns an id.
            GraphConfig saved = _client.SaveGraphConfig(new GraphConfig { PatientId = _patient, Settings = new Dictionary<string, string> { { "range", "24h" } } });

            GraphConfig loaded = _client.GetGraphConfig(_patient);

            // A nonzero Id is the only sign here that the service assigned one; the next line
            // checks the stored copy carries the same id.
            Assert.NotEqual(0, saved.Id);
            Assert.Equal(saved.Id, loaded.Id);
            Assert.Equal("24h", loaded.Settings["range"]);
        }

        [Fact]
        public void DeleteGraphConfigRemovesThePatientsConfig()
        {
            // Settings is left null, so this test also covers saving a config with no settings.
            GraphConfig saved = _client.SaveGraphConfig(new GraphConfig { PatientId = _patient });

            _client.DeleteGraphConfig(saved);

            // The lookup is by patient, not by Id, so this proves the whole entry for the patient
            // is gone.
            Assert.Null(_client.GetGraphConfig(_patient));
        }

        [Fact]
        public void EachClientConnectsByEndpointNameAddressOrBinding()
        {
            // These must match the endpoint addresses that Program.Open builds from the same base
            // address.
            string address = BaseAddress + "ConfigurationService";
            string graphAddress = BaseAddress + "GraphConfiguration";
            // Typing each call as Func<object> lets calls through both client types share one
            // list. The first three forms of each client look up the named endpoint in the client
            // configuration, and the fourth needs none.
            var calls = new List<Func<object>>
            {
                () => new ConfigurationServiceClient("ConfigurationService").GetProfile("bob"),
                () => new ConfigurationServiceClient("ConfigurationService", address).GetProfile("bob"),
                () => new ConfigurationServiceClient("ConfigurationService", new EndpointAddress(address)).GetProfile("bob"),
                () => new ConfigurationServiceClient(new BasicHttpBinding(), new EndpointAddress(address)).GetProfile("bob"),
                () => new GraphConfigurationClient("GraphConfiguration").GetGraphConfig(_patient),
                () => new GraphConfigurationClient("GraphConfiguration", graphAddress).GetGraphConfig(_patient),
                () => new GraphConfigurationClient("GraphConfiguration", new EndpointAddress(graphAddress)).GetGraphConfig(_patient),
                () => new GraphConfigurationClient(new BasicHttpBinding(), new EndpointAddress(graphAddress)).GetGraphConfig(_patient),
            };

            foreach (Func<object> call in calls)
            {
                // Nothing was stored for "bob" or the patient, so null is the expected result of
                // every call. A non-null result would mean the store was not empty.
                Assert.Null(call());
            }
        }
    }
}
