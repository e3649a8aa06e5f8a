/*
 * A stand-in for the configuration service: profiles and application configurations, held in
 * memory by the one instance the host serves.
 */
using System.Collections.Generic;
using System.ServiceModel;
using ConfigurationService.DataContracts;
using ConfigurationService.FaultContracts;
using ConfigurationService.Proxy;

namespace ConfigurationServiceHost
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class ConfigurationServiceStandIn : IConfigurationService
    {
        private readonly Dictionary<string, Configuration> _profiles = new Dictionary<string, Configuration>();
        private Configuration _defaultProfile;
        private Configuration _application;
        private Configuration _defaultApplication;

        public Configuration GetProfile(string userName)
        {
            Configuration config;
            _profiles.TryGetValue(userName, out config);
            return config;
        }

        public Configuration GetDefaultProfile()
        {
            return Required(_defaultProfile, "No default profile is set.");
        }

        public Configuration GetApplicationConfiguration()
        {
            return _application;
        }

        public Configuration GetDefaultApplicationConfiguration()
        {
            return Required(_defaultApplication, "No default application configuration is set.");
        }

        public void SetProfile(Configuration config)
        {
            _profiles[config.Name] = config;
        }

        public void SetDefaultProfile(Configuration config)
        {
            _defaultProfile = config;
        }

        public void SetApplicationConfiguration(Configuration config)
        {
            _application = config;
        }

        public void SetDefaultAplicationProfile(Configuration config)
        {
            _defaultApplication = config;
        }

        public Configuration ResetProfile(string profileName)
        {
            Configuration defaults = GetDefaultProfile();
            Configuration profile = new Configuration { Name = profileName, Settings = defaults.Settings };
            _profiles[profileName] = profile;
            return profile;
        }

        public Configuration RestoreApplicationConfiguration()
        {
            _application = GetDefaultApplicationConfiguration();
            return _application;
        }

        private static Configuration Required(Configuration config, string reason)
        {
            if (config == null)
            {
                throw new FaultException<DefaultConfigException>(new DefaultConfigException(), reason);
            }
            return config;
        }
    }
}
