/*
 * Shows the library at work against the configuration service named in App.config: profiles and
 * the application configuration through ConfigurationServiceProxy, a patient's chart settings
 * through GraphConfigurationClient.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ConfigurationService.DataContracts;
using ConfigurationService.Proxy;
using MinoTia.Dashboards.DataContracts;
using MinoTia.HL7.ITS;

namespace Example
{
    /// <summary>
    /// Runs one fixed sequence of calls against the service and prints each result in call order.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            ConfigurationServiceProxy service = new ConfigurationServiceProxy();
            // The default and alice's profile get different themes, so the output shows whether
            // ResetProfile gave alice the default's settings.
            service.SetDefaultProfile(new Configuration { Name = "default", Settings = new Dictionary<string, string> { { "theme", "light" } } });
            service.SetProfile(new Configuration { Name = "alice", Settings = new Dictionary<string, string> { { "theme", "dark" } } });
            Print("GetDefaultProfile", service.GetDefaultProfile());
            Print("GetProfile(alice)", service.GetProfile("alice"));
            // Prints the profile that ResetProfile returns. The GetProfile call after it shows
            // what is now stored under alice.
            Print("ResetProfile(alice)", service.ResetProfile("alice"));
            Print("GetProfile(alice)", service.GetProfile("alice"));

            // The default is 60 and the current value is 5, so the output of the restore shows
            // which of the two it produced.
            service.SetDefaultAplicationProfile(new ECRSetting { Name = "application", Settings = new Dictionary<string, string> { { "refresh", "60" } } });
            service.SetApplicationConfiguration(new ECRSetting { Name = "application", Settings = new Dictionary<string, string> { { "refresh", "5" } } });
            Print("GetDefaultApplicationConfiguration", service.GetDefaultApplicationConfiguration());
            Print("GetApplicationConfiguration", service.GetApplicationConfiguration());
            Print("RestoreApplicationConfiguration", service.RestoreApplicationConfiguration());

            // The using block disposes the graph client once the graph calls are done.
            using (GraphConfigurationClient graphs = new GraphConfigurationClient())
            {
                II patient = new II { Root = "2.16.840.1.113883.19.5", Extension = "12345" };
                // Id is left at 0 so the service assigns one, and saved.Id prints it.
                GraphConfig saved = graphs.SaveGraphConfig(new GraphConfig { PatientId = patient, Settings = new Dictionary<string, string> { { "range", "24h" } } });
                Console.WriteLine("SaveGraphConfig: Id {0}", saved.Id);
                GraphConfig loaded = graphs.GetGraphConfig(patient);
                Console.WriteLine("GetGraphConfig: Id {0}, {1}", loaded.Id, Format(loaded.Settings));
                graphs.DeleteGraphConfig(loaded);
                // After the delete, GetGraphConfig is expected to give null, so its result is only
                // compared with null and not printed through Format.
                Console.WriteLine("GetGraphConfig after delete: {0}", graphs.GetGraphConfig(patient) == null ? "null" : "still there");
            }
        }

        /// <summary>
        /// config must not be null, since GetType and Name are read from it. Main only prints
        /// results for names and defaults it has already set.
        /// </summary>
        private static void Print(string call, Configuration config)
        {
            // GetType().Name prints the runtime type, so an ECRSetting that comes back shows as
            // ECRSetting rather than Configuration.
            Console.WriteLine("{0}: {1} {2} {3}", call, config.GetType().Name, config.Name, Format(config.Settings));
        }

        private static string Format(Dictionary<string, string> settings)
        {
            // For example, { "theme": "dark" } gives "theme=dark", and two entries give "a=1, b=2"
            // in the dictionary's enumeration order. An empty dictionary gives "", and null
            // settings throw in Select.
            return string.Join(", ", settings.Select(setting => setting.Key + "=" + setting.Value));
        }
    }
}
