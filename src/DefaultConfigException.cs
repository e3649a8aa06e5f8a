using System.Runtime.Serialization;

namespace ConfigurationService.FaultContracts
{
    /// <summary>
    /// The detail of a fault raised when a default profile or default application configuration
    /// is needed and none is set.
    /// </summary>
    [DataContract]
    public class DefaultConfigException
    {
    }
}
