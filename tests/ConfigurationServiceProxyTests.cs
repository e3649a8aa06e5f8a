/*
 * Runs ConfigurationServiceProxy against the in-memory service that ServiceTests opens fresh for
 * each test, so no profile or default exists when a test starts. Most tests store values through
 * the proxy and read them back, covering per-user profiles, the fault for a missing default, reset
 * and restore from the defaults, and ECRSetting keeping its type on the way back. The last test
 * makes the first request fail and checks that the proxy retries on a new client and closes the
 * old one.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using System.Threading.Tasks;
using ConfigurationService.DataContracts;
using ConfigurationService.FaultContracts;
using Xunit;

namespace ConfigurationService.Proxy.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own proxy and a freshly
    /// opened service.
    /// </summary>
    public class ConfigurationServiceProxyTests : ServiceTests
    {
        /// <summary>
        /// The retry test reads this proxy's private field named _proxy through reflection, so that
        /// field's name and type are part of what the tests rely on.
        /// </summary>
        private readonly ConfigurationServiceProxy _proxy = new ConfigurationServiceProxy();

        private static Configuration Profile(string name, string theme)
        {
            return new Configuration { Name = name, Settings = new Dictionary<string, string> { { "theme", theme } } };
        }

        /// <summary>
        /// Always builds an ECRSetting named "application", so the tests can check that its type
        /// survives the round trip.
        /// </summary>
        private static ECRSetting Application(string refresh)
        {
            return new ECRSetting { Name = "application", Settings = new Dictionary<string, string> { { "refresh", refresh } } };
        }

        [Fact]
        public void ProfileIsStoredUnderItsNameAndUnknownUserGetsNull()
        {
            _proxy.SetProfile(Profile("alice", "dark"));

            Assert.Equal("dark", _proxy.GetProfile("alice").Settings["theme"]);
            // "bob" was never stored, so the expected result is null rather than a fault.
            Assert.Null(_proxy.GetProfile("bob"));
        }

        [Fact]
        public void DefaultProfileIsReadBackAndItsAbsenceIsRethrownAsFault()
        {
            // No default exists yet, so the fault must reach the caller before the default is set.
            Assert.Throws<FaultException<DefaultConfigException>>(() => _proxy.GetDefaultProfile());

            _proxy.SetDefaultProfile(Profile("default", "light"));

            Assert.Equal("light", _proxy.GetDefaultProfile().Settings["theme"]);
        }

        [Fact]
        public void ResetProfileStoresTheDefaultSettingsUnderTheProfileName()
        {
            _proxy.SetDefaultProfile(Profile("default", "light"));
            _proxy.SetProfile(Profile("alice", "dark"));

            // Both the default and alice's profile exist at this point, so the reset has something
            // to copy from and something to replace.
            Configuration reset = _proxy.ResetProfile("alice");

            Assert.Equal("alice", reset.Name);
            Assert.Equal("light", reset.Settings["theme"]);
            Assert.Equal("light", _proxy.GetProfile("alice").Settings["theme"]);
            // The reset copies only the settings: the stored default keeps its own name.
            Assert.Equal("default", _proxy.GetDefaultProfile().Name);
        }

        [Fact]
        public void ApplicationConfigurationIsStoredAsECRSetting()
        {
            _proxy.SetApplicationConfiguration(Application("5"));

            Configuration config = _proxy.GetApplicationConfiguration();

            // The ECRSetting is sent where a Configuration is declared, so this checks that the
            // runtime type survives the round trip both ways.
            Assert.IsType<ECRSetting>(config);
            Assert.Equal("5", config.Settings["refresh"]);
        }

        [Fact]
        public void DefaultApplicationConfigurationIsReadBack()
        {
            _proxy.SetDefaultAplicationProfile(Application("60"));

            Configuration config = _proxy.GetDefaultApplicationConfiguration();

            Assert.IsType<ECRSetting>(config);
            Assert.Equal("60", config.Settings["refresh"]);
        }

        [Fact]
        public void RestoreApplicationConfigurationStoresTheDefault()
        {
            _proxy.SetDefaultAplicationProfile(Application("60"));
            _proxy.SetApplicationConfiguration(Application("5"));

            // The application configuration was set to 5, so 60 shows the default replaced it,
            // both in the returned value and in what is stored afterwards.
            Assert.Equal("60", _proxy.RestoreApplicationConfiguration().Settings["refresh"]);
            Assert.Equal("60", _proxy.GetApplicationConfiguration().Settings["refresh"]);
        }

        [Fact]
        public async Task ProxyTriesTheCallAgainOnAFreshClientAfterCommunicationFailure()
        {
            // No endpoint listens when the call is made (the first request is answered 404), and the
            // service is back before the proxy tries again.
            StopService();
            // The listener takes the port of BaseAddress after StopService has freed it, so the
            // proxy's first request reaches this socket instead of the service.
            TcpListener listener = new TcpListener(IPAddress.Loopback, new Uri(BaseAddress).Port);
            listener.Start();
            Task firstRequest = Task.Run(() =>
            {
                using (TcpClient connection = listener.AcceptTcpClient())
                {
                    // The listener is stopped before StartService so the host can bind the port
                    // again. The service is then already back when the client reads the 404 and
                    // the proxy tries again.
                    listener.Stop();
                    StartService();
                    byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.1 404 Not Found\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                    connection.GetStream().Write(reply, 0, reply.Length);
                    // Reads until the client closes its end (Read returns 0), so the connection is
                    // closed by the failed client.
                    while (connection.GetStream().Read(reply, 0, reply.Length) > 0) { }
                }
            });

            // Takes the client before the call, because after the failure the proxy is expected to
            // hold a different one.
            ConfigurationServiceClient failedClient = (ConfigurationServiceClient)typeof(ConfigurationServiceProxy)
                .GetField("_proxy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_proxy);
            _proxy.SetProfile(Profile("alice", "dark"));
            // Awaiting also raises any exception thrown in the listener task.
            await firstRequest;

            Assert.Equal("dark", _proxy.GetProfile("alice").Settings["theme"]);
            // The failed client is expected to end Closed, not Faulted.
            Assert.Equal(CommunicationState.Closed, failedClient.State);
        }
    }
}
