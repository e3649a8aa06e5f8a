using System.Runtime.Serialization;

namespace MinoTia.HL7.ITS
{
    /// <summary>
    /// An HL7 instance identifier: the root of the identifying scheme and the extension within it.
    /// </summary>
    [DataContract]
    public class II
    {
        /// <summary>
        /// Gets or sets the root (the scheme that issued the identifier).
        /// </summary>
        [DataMember]
        public string Root { get; set; }

        /// <summary>
        /// Gets or sets the extension (the identifier within the root).
        /// </summary>
        [DataMember]
        public string Extension { get; set; }
    }
}
