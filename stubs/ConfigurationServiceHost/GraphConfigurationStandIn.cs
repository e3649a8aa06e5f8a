/*
 * A stand-in for the graph configuration service: each patient's chart settings, held in memory by
 * the one instance the host serves, keyed by the patient identifier's root and extension.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using ConfigurationService.Proxy;
using MinoTia.Dashboards.DataContracts;
using MinoTia.HL7.ITS;

namespace ConfigurationServiceHost
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class GraphConfigurationStandIn : IGraphConfiguration
    {
        private readonly Dictionary<Tuple<string, string>, GraphConfig> _configs = new Dictionary<Tuple<string, string>, GraphConfig>();
        private int _lastId;

        public GraphConfig GetGraphConfig(II patientId)
        {
            GraphConfig config;
            _configs.TryGetValue(Key(patientId), out config);
            return config;
        }

        public GraphConfig SaveGraphConfig(GraphConfig graphConfig)
        {
            if (graphConfig.Id == 0)
            {
                graphConfig.Id = ++_lastId;
            }
            _configs[Key(graphConfig.PatientId)] = graphConfig;
            return graphConfig;
        }

        public void DeleteGraphConfig(GraphConfig graphConfig)
        {
            _configs.Remove(Key(graphConfig.PatientId));
        }

        private static Tuple<string, string> Key(II patientId)
        {
            return Tuple.Create(patientId.Root, patientId.Extension);
        }
    }
}
