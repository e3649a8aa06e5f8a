/*
 * Gives callers a typed proxy for the settings service contract, with each method passing its
 * arguments straight to the channel that ClientBase builds from the endpoint name, binding or
 * address chosen in the constructor. No state is kept here beyond what ClientBase holds, so every
 * call is one remote round trip, and its result or failure comes directly from the service. The
 * channel opens on first use if Open was not called. After a communication failure the client is
 * faulted and must be aborted and replaced, not reused. Profiles and application settings each
 * come in a current and a default form.
 */
using System.ServiceModel;
using ConfigurationService.DataContracts;

namespace ConfigurationService.Proxy
{
    /// <summary>
    /// A client for the configuration service.
    /// </summary>
    public class ConfigurationServiceClient : 
        ClientBase<IConfigurationService>, 
        IConfigurationService
    {

        #region ConfigurationServiceClient Constructors

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="ConfigurationServiceClient"/> class.
        /// </summary>
        public ConfigurationServiceClient() { }

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="ConfigurationServiceClient"/> class.
        /// </summary>
        /// <param name="endpointConfigurationName">
        /// The name of the endpoint.
        /// </param>
        public ConfigurationServiceClient(string endpointConfigurationName) : 
            base(endpointConfigurationName) { }

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="ConfigurationServiceClient"/> class.
        /// </summary>
        /// <param name="endpointConfigurationName">
        /// The name of the endpoint.
        /// </param>
        /// <param name="remoteAddress">
        /// The address of the remote endpoint.
        /// </param>
        public ConfigurationServiceClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {}

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="ConfigurationServiceClient"/> class.
        /// </summary>
        /// <param name="endpointConfigurationName">
        /// The name of the endpoint.
        /// </param>
        /// <param name="remoteAddress">
        /// The address of the remote endpoint.
        /// </param>
        public ConfigurationServiceClient(
            string endpointConfigurationName, 
            EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) { }

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="ConfigurationServiceClient"/> class.
        /// </summary>
        /// <param name="binding">The binding.</param>
        /// <param name="remoteAddress">The remote address to connect to.</param>
        public ConfigurationServiceClient(
            System.ServiceModel.Channels.Binding binding,
            EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) { }

        #endregion

        #region IConfigurationService Methods

        /// <summary>
        /// Gets a specific configuration profile.
        /// </summary>
        /// <param name="userName">The name of the profile to load.</param>
        /// <returns>
        /// The requested profile, or null if the profile does not exist.
        /// </returns>
        public ConfigurationService.DataContracts.Configuration GetProfile(string userName)
        {
            // The userName argument is sent as given, with no client-side check for null or empty
            // names, so how such values are handled is decided by the service.
            return Channel.GetProfile(userName);
        }

        /// <summary>
        /// Gets the default profile.
        /// </summary>
        /// <returns>The default profile configuration.</returns>
        public ConfigurationService.DataContracts.Configuration GetDefaultProfile()
        {
            // Takes no arguments, so the result depends only on what the service holds at the
            // moment of the call; each call makes a fresh request and nothing is cached here.
            return Channel.GetDefaultProfile();
        }

        /// <summary>
        /// Gets the application config.
        /// </summary>
        /// <returns>The saved application config.</returns>
        public ConfigurationService.DataContracts.Configuration GetApplicationConfiguration()
        {
            // Each call fetches the stored application settings anew, so two calls can return
            // different objects if another client saved changes in between.
            return Channel.GetApplicationConfiguration();
        }

        /// <summary>
        /// Gets the default application configuration.
        /// </summary>
        /// <returns>The application config to use if the user resets the 
        /// application.</returns>
        public ConfigurationService.DataContracts.Configuration GetDefaultApplicationConfiguration()
        {
            // The returned object is a local copy built from the service's reply, so editing it
            // changes nothing remotely until it is passed back through one of the Set methods.
            return Channel.GetDefaultApplicationConfiguration();
        }

        /// <summary>
        /// Sets the current users profile.
        /// </summary>
        /// <param name="config">The configuration.</param>
        public void SetProfile(ConfigurationService.DataContracts.Configuration config)
        {
            // The whole configuration object is serialized and sent. With no return value, a
            // failure on the service side can only reach the caller as an exception thrown from
            // this call.
            Channel.SetProfile(config);
        }

        /// <summary>
        /// Sets the default profile.
        /// </summary>
        /// <param name="config">The config.</param>
        public void SetDefaultProfile(ConfigurationService.DataContracts.Configuration config)
        {
            // Takes the same configuration type as SetProfile; only the service operation that
            // receives it differs.
            Channel.SetDefaultProfile(config);
        }

        /// <summary>
        /// Sets the application configuration.
        /// </summary>
        /// <param name="config">The config.</param>
        public void SetApplicationConfiguration(ConfigurationService.DataContracts.Configuration config)
        {
            // Sends the full application configuration object to the service; nothing is merged or
            // validated on the client before sending.
            Channel.SetApplicationConfiguration(config);
        }

        /// <summary>
        /// Sets the default aplication configuration profile.
        /// </summary>
        /// <param name="config">The config.</param>
        public void SetDefaultAplicationProfile(ConfigurationService.DataContracts.Configuration config)
        {
            // Forwards to the contract member of the same name, so the spelling must match
            // IConfigurationService exactly for this class to keep implementing it.
            Channel.SetDefaultAplicationProfile(config);
        }

        /// <summary>
        /// Restores the application configuration.
        /// </summary>
        /// <returns>The restored application configuration.</returns>
        public ConfigurationService.DataContracts.Configuration RestoreApplicationConfiguration()
        {
            // Unlike ResetProfile, it takes no name, because there is only one application
            // configuration. The caller gets back the configuration the service returns, so it has
            // no need to call GetApplicationConfiguration again afterwards.
            return Channel.RestoreApplicationConfiguration();
        }

        /// <summary>
        /// Resets the profile.
        /// </summary>
        /// <param name="profileName">Name of the profile.</param>
        /// <returns> The restored profile configuration.</returns>
        public ConfigurationService.DataContracts.Configuration ResetProfile(string profileName)
        {
            // The profileName is forwarded unchanged, and the returned configuration is what the
            // caller should use from then on in place of any copy it held before.
            return Channel.ResetProfile(profileName);
        }

        #endregion
    }
}
