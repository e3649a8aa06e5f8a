/*
 * Declares the WCF contracts the client side uses for the configuration service and for a
 * graph-configuration service. Each operation fixes an explicit request Action and ReplyAction, so
 * messages are matched by these strings rather than by the C# method names, and both must agree
 * with what the service exposes. FaultContract attributes name the typed fault details an
 * operation may return, which reach callers as generic FaultException instances. ServiceKnownType
 * adds ECRSetting to the types the serializer accepts, but only on the application-configuration
 * operations.
 */
using System.ServiceModel;
using ConfigurationService.DataContracts;
using ConfigurationService.FaultContracts;

namespace ConfigurationService.Proxy
{
  /// <summary>
  /// This interface defines the service operation contracts.
  /// </summary>
  [ServiceContract]
  public interface IConfigurationService
  {
    /// <summary>
    /// May return a DataBaseException or a DefaultConfigException fault; each fault's Name and
    /// Namespace must equal the data contract name and namespace the service writes for the detail,
    /// or the client will not map it to the typed fault.
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/IConfigurationService/GetProfile", ReplyAction = "http://tempuri.org/IConfigurationService/GetProfileResponse")]
    [FaultContract(typeof(DataBaseException), Action = "http://tempuri.org/IConfigurationService/GetProfileDataBaseExceptionFault", Name = "DataBaseException", Namespace = "http://schemas.datacontract.org/2004/07/ConfigurationService.FaultContracts")]
    [FaultContract(typeof(DefaultConfigException), Action = "http://tempuri.org/IConfigurationService/GetProfileDefaultConfigExceptionFault", Name = "DefaultConfigException", Namespace = "http://schemas.datacontract.org/2004/07/ConfigurationService.FaultContracts")]
    ConfigurationService.DataContracts.Configuration GetProfile(string userName);

    /// <summary>
    /// Declares the same two fault types as GetProfile, under this operation's own fault Action
    /// strings.
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/IConfigurationService/GetDefaultProfile", ReplyAction = "http://tempuri.org/IConfigurationService/GetDefaultProfileResponse")]
    [FaultContract(typeof(DataBaseException), Action = "http://tempuri.org/IConfigurationService/GetDefaultProfileDataBaseExceptionFault", Name = "DataBaseException", Namespace = "http://schemas.datacontract.org/2004/07/ConfigurationService.FaultContracts")]
    [FaultContract(typeof(DefaultConfigException), Action = "http://tempuri.org/IConfigurationService/GetDefaultProfileDefaultConfigExceptionFault", Name = "DefaultConfigException", Namespace = "http://schemas.datacontract.org/2004/07/ConfigurationService.FaultContracts")]
    ConfigurationService.DataContracts.Configuration GetDefaultProfile();

    /// <summary>
    /// ServiceKnownType lets ECRSetting instances appear inside the returned Configuration where a
    /// member's declared type is more general; without it, deserialization fails when one arrives.
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/IConfigurationService/GetApplicationConfiguration", ReplyAction = "http://tempuri.org/IConfigurationService/GetApplicationConfigurationResponse")]
    [FaultContract(typeof(DataBaseException), Action = "http://tempuri.org/IConfigurationService/GetApplicationConfigurationDataBaseExceptionFault", Name = "DataBaseException", Namespace = "http://schemas.datacontract.org/2004/07/ConfigurationService.FaultContracts")]
    [FaultContract(typeof(DefaultConfigException), Action = "http://tempuri.org/IConfigurationService/GetApplicationConfigurationDefaultConfigExceptionFault", Name = "DefaultConfigException", Namespace = "http://schemas.datacontract.org/2004/07/ConfigurationService.FaultContracts")]
    [ServiceKnownType(typeof(ECRSetting))]
    ConfigurationService.DataContracts.Configuration GetApplicationConfiguration();

    /// <summary>
    /// Mirrors GetApplicationConfiguration, including the ECRSetting known type, for the default
    /// application configuration.
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/IConfigurationService/GetDefaultApplicationConfiguration", ReplyAction = "http://tempuri.org/IConfigurationService/GetDefaultApplicationConfigurationResponse")]
    [FaultContract(typeof(DataBaseException), Action = "http://tempuri.org/IConfigurationService/GetDefaultApplicationConfigurationDataBaseExceptionFault", Name = "DataBaseException", Namespace = "http://schemas.datacontract.org/2004/07/ConfigurationService.FaultContracts")]
    [FaultContract(typeof(DefaultConfigException), Action = "http://tempuri.org/IConfigurationService/GetDefaultApplicationConfigurationDefaultConfigExceptionFault", Name = "DefaultConfigException", Namespace = "http://schemas.datacontract.org/2004/07/ConfigurationService.FaultContracts")]
    [ServiceKnownType(typeof(ECRSetting))]
    ConfigurationService.DataContracts.Configuration GetDefaultApplicationConfiguration();

    /// <summary>
    /// Only DataBaseException is declared here and on the other setters, so they expose no typed
    /// DefaultConfigException fault.
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/IConfigurationService/SetProfile", ReplyAction = "http://tempuri.org/IConfigurationService/SetProfileResponse")]
    [FaultContract(typeof(DataBaseException), Action = "http://tempuri.org/IConfigurationService/SetProfileDataBaseExceptionFault", Name = "DataBaseException", Namespace = "http://schemas.datacontract.org/2004/07/ConfigurationService.FaultContracts")]
    void SetProfile(ConfigurationService.DataContracts.Configuration config);

    /// <summary>
    /// Profile operations carry no ECRSetting known type, unlike the application-configuration
    /// ones.
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/IConfigurationService/SetDefaultProfile", ReplyAction = "http://tempuri.org/IConfigurationService/SetDefaultProfileResponse")]
    [FaultContract(typeof(DataBaseException), Action = "http://tempuri.org/IConfigurationService/SetDefaultProfileDataBaseExceptionFault", Name = "DataBaseException", Namespace = "http://schemas.datacontract.org/2004/07/ConfigurationService.FaultContracts")]
    void SetDefaultProfile(ConfigurationService.DataContracts.Configuration config);

    /// <summary>
    /// The known type is needed on the request side here, since the config argument may carry
    /// ECRSetting values that the serializer must write.
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/IConfigurationService/SetApplicationConfiguration", ReplyAction = "http://tempuri.org/IConfigurationService/SetApplicationConfigurationResponse")]
    [FaultContract(typeof(DataBaseException), Action = "http://tempuri.org/IConfigurationService/SetApplicationConfigurationDataBaseExceptionFault", Name = "DataBaseException", Namespace = "http://schemas.datacontract.org/2004/07/ConfigurationService.FaultContracts")]
    [ServiceKnownType(typeof(ECRSetting))]
    void SetApplicationConfiguration(ConfigurationService.DataContracts.Configuration config);

    /// <summary>
    /// Attribute order does not matter. The spelling Aplication is part of the Action strings and
    /// must stay exactly as the service defines it.
    /// </summary>
    [ServiceKnownType(typeof(ECRSetting))]
    [OperationContract(Action = "http://tempuri.org/IConfigurationService/SetDefaultAplicationProfile", ReplyAction = "http://tempuri.org/IConfigurationService/SetDefaultAplicationProfileResponse")]
    [FaultContract(typeof(DataBaseException), Action = "http://tempuri.org/IConfigurationService/SetDefaultAplicationProfileDataBaseExceptionFault", Name = "DataBaseException", Namespace = "http://schemas.datacontract.org/2004/07/ConfigurationService.FaultContracts")]
    void SetDefaultAplicationProfile(ConfigurationService.DataContracts.Configuration config);

    /// <summary>
    /// The order of the two FaultContract attributes has no effect on which fault is raised; unlike
    /// GetProfile, this operation takes a profile name.
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/IConfigurationService/ResetProfile", ReplyAction = "http://tempuri.org/IConfigurationService/ResetProfileResponse")]
    [FaultContract(typeof(DefaultConfigException), Action = "http://tempuri.org/IConfigurationService/ResetProfileDefaultConfigExceptionFault", Name = "DefaultConfigException", Namespace = "http://schemas.datacontract.org/2004/07/ConfigurationService.FaultContracts")]
    [FaultContract(typeof(DataBaseException), Action = "http://tempuri.org/IConfigurationService/ResetProfileDataBaseExceptionFault", Name = "DataBaseException", Namespace = "http://schemas.datacontract.org/2004/07/ConfigurationService.FaultContracts")]
    ConfigurationService.DataContracts.Configuration ResetProfile(string profileName);

    /// <summary>
    /// Returns the restored configuration, which may include ECRSetting values, hence the known
    /// type.
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/IConfigurationService/RestoreApplicationConfiguration", ReplyAction = "http://tempuri.org/IConfigurationService/RestoreApplicationConfigurationResponse")]
    [FaultContract(typeof(DataBaseException), Action = "http://tempuri.org/IConfigurationService/RestoreApplicationConfigurationDataBaseExceptionFault", Name = "DataBaseException", Namespace = "http://schemas.datacontract.org/2004/07/ConfigurationService.FaultContracts")]
    [FaultContract(typeof(DefaultConfigException), Action = "http://tempuri.org/IConfigurationService/RestoreApplicationConfigurationDefaultConfigExceptionFault", Name = "DefaultConfigException", Namespace = "http://schemas.datacontract.org/2004/07/ConfigurationService.FaultContracts")]
    [ServiceKnownType(typeof(ECRSetting))]
    ConfigurationService.DataContracts.Configuration RestoreApplicationConfiguration();
  }

  /// <summary>
  /// This interface defines the graph configuration contract.
  /// </summary>
  [ServiceContract]
  public interface IGraphConfiguration
  {
    /// <summary>
    /// This contract declares no FaultContract on any operation, so none of its faults are exposed
    /// as typed details. Its Action prefix is the interface name, which is also the contract name
    /// WCF uses by default.
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/IGraphConfiguration/GetGraphConfig", ReplyAction = "http://tempuri.org/IGraphConfiguration/GetGraphConfigResponse")]
    MinoTia.Dashboards.DataContracts.GraphConfig GetGraphConfig(MinoTia.HL7.ITS.II patientId);

    /// <summary>
    /// Both takes and returns a GraphConfig, so callers should use the returned object as the
    /// service's result.
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/IGraphConfiguration/SaveGraphConfig", ReplyAction = "http://tempuri.org/IGraphConfiguration/SaveGraphConfigResponse")]
    MinoTia.Dashboards.DataContracts.GraphConfig SaveGraphConfig(MinoTia.Dashboards.DataContracts.GraphConfig graphConfig);

    /// <summary>
    /// Returns nothing but is not one-way: it still has a ReplyAction, so the call waits for the
    /// service's empty reply.
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/IGraphConfiguration/DeleteGraphConfig", ReplyAction = "http://tempuri.org/IGraphConfiguration/DeleteGraphConfigResponse")]
    void DeleteGraphConfig(MinoTia.Dashboards.DataContracts.GraphConfig graphConfig);
  }
}
