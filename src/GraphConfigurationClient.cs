/*
 * Connects dashboard code to the service that keeps each patient's chart display settings,
 * loading, saving and deleting them through a WCF channel owned by the ClientBase it extends. The
 * methods hold no state of their own and pass each argument straight to the channel. A typical
 * flow is to load a GraphConfig, change it, save it, and keep using the copy the save returns.
 */
using System.ServiceModel;

using MinoTia.Dashboards.DataContracts;
using MinoTia.HL7.ITS;

namespace ConfigurationService.Proxy
{
    /// <summary>
    /// Implements IGraphConfiguration itself, so code written against the interface can take this
    /// proxy or any other implementation; the constructors only decide how the channel is built.
    /// </summary>
    public class GraphConfigurationClient :
        ClientBase<IGraphConfiguration>,
        IGraphConfiguration
    {
        #region Functions

        #region Public

        /// <summary>
        /// Creates a new instance of the <see cref="GraphConfigurationClient" /> client using the default endpoint.
        /// </summary>
        public GraphConfigurationClient() { }

        /// <summary>
        /// Creates a new instance of the <see cref="GraphConfigurationClient" /> client using the specified endpoint.
        /// </summary>
        /// <param name="endpointConfigurationName">The name of the endpoint in config.</param>
        public GraphConfigurationClient(string endpointConfigurationName)
            : base(endpointConfigurationName) { }

        /// <summary>
        /// Creates a new instance of the <see cref="GraphConfigurationClient" /> client using the specified endpoint and a specified remote address.
        /// </summary>
        /// <param name="endpointConfigurationName">The name of the endpoint in config.</param>
        /// <param name="remoteAddress">The address of the endpoint service.</param>
        public GraphConfigurationClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress) { }

        /// <summary>
        /// Creates a new instance of the <see cref="GraphConfigurationClient" /> client using the specified endpoint and a specified remote address.
        /// </summary>
        /// <param name="endpointConfigurationName">The name of the endpoint in config.</param>
        /// <param name="remoteAddress">The address of the endpoint service.</param>
        public GraphConfigurationClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress) { }

        /// <summary>
        /// Creates a new instance of the <see cref="GraphConfigurationClient" /> client using the specified endpoint
        /// binding and a specified endpoint address.
        /// </summary>
        /// <param name="binding">The binding to use.</param>
        /// <param name="remoteAddress">The address of the endpoint service.</param>
        public GraphConfigurationClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress) { }

        #endregion

        #region IGraphConfiguration

        /// <summary>
        /// Gets the graph configs associated patient id specified.
        /// </summary>
        /// <param name="patientId">The ID of the patient from which the 
        /// graph configurations are to be returned.</param>
        /// <returns>
        /// A list of graph configurations associated with the patient id specified.
        /// </returns>
        public GraphConfig GetGraphConfig(II patientId)
        {
            // The patientId value is passed through as given, and the service's GraphConfig reply
            // is returned without any client-side check, so a null reply reaches the caller
            // unchanged.
            return Channel.GetGraphConfig(patientId);
        }

        /// <summary>
        /// Saves a graph configuration.
        /// </summary>
        /// <param name="graphConfig">The graph configuration to save.</param>
        /// <returns>
        /// The GraphConfig with any updated properties.
        /// </returns>
        public GraphConfig SaveGraphConfig(GraphConfig graphConfig)
        {
            // Callers should keep the returned object rather than the one they passed in: the
            // argument is serialized for sending, and any properties the service fills in on save
            // exist only on the reply.
            return Channel.SaveGraphConfig(graphConfig);
        }

        /// <summary>
        /// Deletes the graph config.
        /// </summary>
        /// <param name="graphConfig">The graph config.</param>
        public void DeleteGraphConfig(GraphConfig graphConfig)
        {
            // The whole GraphConfig is sent rather than an identifier, so the caller needs the
            // object, for example from GetGraphConfig or SaveGraphConfig, before it can delete it.
            Channel.DeleteGraphConfig(graphConfig);
        }

        #endregion

        #endregion
    }
}
