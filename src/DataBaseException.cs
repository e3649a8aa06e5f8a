using System.Runtime.Serialization;

namespace ConfigurationService.FaultContracts
{
    /// <summary>
    /// The detail of a fault raised when the service's store fails.
    /// </summary>
    [DataContract]
    public class DataBaseException
    {
    }
}
