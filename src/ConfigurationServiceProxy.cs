/*
 * Forwards each configuration-service operation to one shared WCF client and gives every call a
 * single recovery attempt. A service fault goes straight back to the caller. A timeout or other
 * communication failure aborts the current client, stores a new one in the shared field, and
 * repeats the same call once on it; any exception from that repeat reaches the caller. Because the
 * replacement is kept, later calls and Dispose work on whichever client was created last.
 */
#region Namespaces
using System;
using System.ServiceModel;
#endregion

namespace ConfigurationService.Proxy
{
  /// <summary>
  /// Implements the same contract as the wrapped client, so callers can use it wherever an
  /// IConfigurationService is expected.
  /// </summary>
  public class ConfigurationServiceProxy : IConfigurationService, IDisposable
  {
    #region Private member-variables
    /// <summary>
    /// Created when the wrapper is constructed and replaced whenever a call times out or fails to
    /// communicate; every method and Dispose reads this field, so a replacement made during one
    /// call is the client the next call uses.
    /// </summary>
    private ConfigurationServiceClient _proxy = new ConfigurationServiceClient();
    #endregion

    #region IConfigurationService Members
    /// <summary>
    /// This method retrieves the profile for the specified user name
    /// </summary>
    /// <param name="userName">username for which app configuration has to be retrieved.</param>
    public ConfigurationService.DataContracts.Configuration GetProfile(string userName)
    {
      // Stays null only until a call completes; every path that does not assign it ends in a
      // throw, so a null return means the service itself returned null.
      ConfigurationService.DataContracts.Configuration config = null;
      try
      {
        config = _proxy.GetProfile(userName);
      }
      catch (FaultException fault)
      {
        // A fault means the service processed the request and reported an error, including the
        // typed faults declared on the contract, so repeating the call would not help. This catch
        // must stay ahead of the CommunicationException one: FaultException derives from
        // CommunicationException, and the compiler rejects a base-type catch placed before a
        // derived one.
        throw fault;
      }
      catch (TimeoutException)
      {
        // Abort rather than Close, because a client that has timed out may be faulted and Close
        // would then throw. The repeat has no catch of its own, so a second failure propagates to
        // the caller.
        _proxy.Abort();
        _proxy = new ConfigurationServiceClient();
        config = _proxy.GetProfile(userName);
      }
      catch (CommunicationException)
      {
        // Covers failures such as an unreachable endpoint or a dropped connection, handled exactly
        // like a timeout: one fresh client, one repeat.
        _proxy.Abort();
        _proxy = new ConfigurationServiceClient();
        config = _proxy.GetProfile(userName);
      }
      // Holds either the first call's result or the repeat's result.
      return config;
    }

    /// <summary>
    /// This method retrieves the default profile of the application.
    /// </summary>
    public ConfigurationService.DataContracts.Configuration GetDefaultProfile()
    {
      // Same one-retry pattern as GetProfile, with no argument to resend.
      ConfigurationService.DataContracts.Configuration config = null;
      try
      {
        config = _proxy.GetDefaultProfile();
      }
      catch (FaultException fault)
      {
        throw fault;
      }
      catch (TimeoutException)
      {
        _proxy.Abort();
        _proxy = new ConfigurationServiceClient();
        config = _proxy.GetDefaultProfile();
      }
      catch (CommunicationException)
      {
        _proxy.Abort();
        _proxy = new ConfigurationServiceClient();
        config = _proxy.GetDefaultProfile();
      }
      return config;
    }

    /// <summary>
    /// This method retrieves the application configuration data.
    /// </summary>
    public ConfigurationService.DataContracts.Configuration GetApplicationConfiguration()
    {
      // Same pattern; the repeat asks the new client for the full application configuration again.
      ConfigurationService.DataContracts.Configuration config = null;
      try
      {
        config = _proxy.GetApplicationConfiguration();
      }
      catch (FaultException fault)
      {
        throw fault;
      }
      catch (TimeoutException)
      {
        _proxy.Abort();
        _proxy = new ConfigurationServiceClient();
        config = _proxy.GetApplicationConfiguration();
      }
      catch (CommunicationException)
      {
        _proxy.Abort();
        _proxy = new ConfigurationServiceClient();
        config = _proxy.GetApplicationConfiguration();
      }
      return config;
    }
    /// <summary>
    /// This method retrieves the default application configuration.
    /// </summary>
    public ConfigurationService.DataContracts.Configuration GetDefaultApplicationConfiguration()
    {
      // Same pattern as the other getters.
      ConfigurationService.DataContracts.Configuration config = null;
      try
      {
        config = _proxy.GetDefaultApplicationConfiguration();
      }
      catch (FaultException fault)
      {
        throw fault;
      }
      catch (TimeoutException)
      {
        _proxy.Abort();
        _proxy = new ConfigurationServiceClient();
        config = _proxy.GetDefaultApplicationConfiguration();
      }
      catch (CommunicationException)
      {
        _proxy.Abort();
        _proxy = new ConfigurationServiceClient();
        config = _proxy.GetDefaultApplicationConfiguration();
      }
      return config;
    }
    /// <summary>
    /// This method sets the profile for particular login user
    /// </summary>
    /// <param name="config">Configuration data</param>
    public void SetProfile(ConfigurationService.DataContracts.Configuration config)
    {
      try
      {
        // Nothing is returned, so success is shown only by the absence of an exception.
        _proxy.SetProfile(config);
      }
      catch (FaultException fault)
      {
        throw fault;
      }
      catch (TimeoutException)
      {
        _proxy.Abort();
        _proxy = new ConfigurationServiceClient();
        // The repeat sends the same config object to the new client.
        _proxy.SetProfile(config);
      }
      catch (CommunicationException)
      {
        _proxy.Abort();
        _proxy = new ConfigurationServiceClient();
        _proxy.SetProfile(config);
      }
    }

    /// <summary>
    /// This method sets the configuration as the default profile.
    /// </summary>
    /// <param name="config">Configuration data to be set</param>
    public void SetDefaultProfile(ConfigurationService.DataContracts.Configuration config)
    {
      try
      {
        // Same one-retry pattern as SetProfile.
        _proxy.SetDefaultProfile(config);
      }
      catch (FaultException fault)
      {
        throw fault;
      }
      catch (TimeoutException)
      {
        _proxy.Abort();
        _proxy = new ConfigurationServiceClient();
        _proxy.SetDefaultProfile(config);
      }
      catch (CommunicationException)
      {
        _proxy.Abort();
        _proxy = new ConfigurationServiceClient();
        _proxy.SetDefaultProfile(config);
      }
    }

    /// <summary>
    /// This method sets the application provided configuration.
    /// </summary>
    /// <param name="config">Configuration data to be set</param>
    public void SetApplicationConfiguration(ConfigurationService.DataContracts.Configuration config)
    {
      try
      {
        // Same pattern; config is passed unchanged to both attempts.
        _proxy.SetApplicationConfiguration(config);
      }
      catch (FaultException fault)
      {
        throw fault;
      }
      catch (TimeoutException)
      {
        _proxy.Abort();
        _proxy = new ConfigurationServiceClient();
        _proxy.SetApplicationConfiguration(config);
      }
      catch (CommunicationException)
      {
        _proxy.Abort();
        _proxy = new ConfigurationServiceClient();
        _proxy.SetApplicationConfiguration(config);
      }
    }

    /// <summary>
    /// This method sets the application provided profile.
    /// </summary>
    /// <param name="config">Configuration data to be set</param>
    public void SetDefaultAplicationProfile(ConfigurationService.DataContracts.Configuration config)
    {
      try
      {
        // Same pattern, calling the operation under its contract name as spelled.
        _proxy.SetDefaultAplicationProfile(config);
      }
      catch (FaultException fault)
      {
        throw fault;
      }
      catch (TimeoutException)
      {
        _proxy.Abort();
        _proxy = new ConfigurationServiceClient();
        _proxy.SetDefaultAplicationProfile(config);
      }
      catch (CommunicationException)
      {
        _proxy.Abort();
        _proxy = new ConfigurationServiceClient();
        _proxy.SetDefaultAplicationProfile(config);
      }
    }

    /// <summary>
    /// This method restores the application configuration to default.
    /// </summary>
    public ConfigurationService.DataContracts.Configuration RestoreApplicationConfiguration()
    {
      ConfigurationService.DataContracts.Configuration config = null;
      try
      {
        // Same pattern; the restored configuration comes back from whichever attempt succeeds.
        config = _proxy.RestoreApplicationConfiguration();
      }
      catch (FaultException fault)
      {
        throw fault;
      }
      catch (TimeoutException)
      {
        _proxy.Abort();
        _proxy = new ConfigurationServiceClient();
        config = _proxy.RestoreApplicationConfiguration();
      }
      catch (CommunicationException)
      {
        _proxy.Abort();
        _proxy = new ConfigurationServiceClient();
        config = _proxy.RestoreApplicationConfiguration();
      }
      return config;
    }

    /// <summary>
    /// This method resets the profiles to default profile
    /// </summary>
    public ConfigurationService.DataContracts.Configuration ResetProfile(string profileName)
    {
      ConfigurationService.DataContracts.Configuration config = null;
      try
      {
        // Same pattern; profileName is resent unchanged on the repeat.
        config = _proxy.ResetProfile(profileName);
      }
      catch (FaultException fault)
      {
        throw fault;
      }
      catch (TimeoutException)
      {
        _proxy.Abort();
        _proxy = new ConfigurationServiceClient();
        config = _proxy.ResetProfile(profileName);
      }
      catch (CommunicationException)
      {
        _proxy.Abort();
        _proxy = new ConfigurationServiceClient();
        config = _proxy.ResetProfile(profileName);
      }
      return config;
    }

    #endregion

    #region IDisposable Members
    /// <summary>
    /// Closes the wrapped client, or aborts it when it is faulted.
    /// </summary>
    public void Dispose()
    {
      // Close on a faulted channel throws, so a faulted client is aborted instead; the field is
      // not cleared, so it still holds the closed or aborted client afterwards.
      if (_proxy.State == CommunicationState.Faulted)
        _proxy.Abort();
      else
        _proxy.Close();
    }
    #endregion
  }
}
