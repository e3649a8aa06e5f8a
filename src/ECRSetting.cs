using System.Runtime.Serialization;

namespace ConfigurationService.DataContracts
{
    /// <summary>
    /// The application configuration, and its default.
    /// </summary>
    [DataContract]
    public class ECRSetting : Configuration
    {
    }
}
