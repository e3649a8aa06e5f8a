using System;
using System.ServiceModel;
using Xunit;

// Each test opens the service on the one address App.config names, so none run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ConfigurationService.Proxy.Tests
{
    /// <summary>
    /// Opens the stand-in service, with empty stores, for each test and closes it after.
    /// </summary>
    public abstract class ServiceTests : IDisposable
    {
        protected const string BaseAddress = "http://localhost:8732/";

        private ServiceHost[] _hosts;

        protected ServiceTests()
        {
            StartService();
        }

        protected void StopService()
        {
            foreach (ServiceHost host in _hosts)
            {
                host.Close();
            }
        }

        protected void StartService()
        {
            _hosts = ConfigurationServiceHost.Program.Open(new Uri(BaseAddress));
        }

        public void Dispose()
        {
            StopService();
        }
    }
}
