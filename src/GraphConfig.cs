using System.Collections.Generic;
using System.Runtime.Serialization;
using MinoTia.HL7.ITS;

namespace MinoTia.Dashboards.DataContracts
{
    /// <summary>
    /// A patient's chart display settings.
    /// </summary>
    [DataContract]
    public class GraphConfig
    {
        /// <summary>
        /// Gets or sets the identifier the service gives the config on its first save; 0 before.
        /// </summary>
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the patient whose charts these settings are for.
        /// </summary>
        [DataMember]
        public II PatientId { get; set; }

        /// <summary>
        /// Gets or sets the named display settings.
        /// </summary>
        [DataMember]
        public Dictionary<string, string> Settings { get; set; }
    }
}
