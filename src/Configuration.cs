/*
 * The settings of one profile, or of the application: a set of named values, and the name of the
 * user whose profile it is. SetProfile receives only this object, so the service learns from Name
 * under which user to store it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ConfigurationService.DataContracts
{
    /// <summary>
    /// A configuration profile. Lists ECRSetting as a known type, so an application configuration
    /// can travel where a Configuration is declared.
    /// </summary>
    [DataContract]
    [KnownType(typeof(ECRSetting))]
    public class Configuration
    {
        /// <summary>
        /// Gets or sets the name of the profile (the user's name).
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the named setting values.
        /// </summary>
        [DataMember]
        public Dictionary<string, string> Settings { get; set; }
    }
}
