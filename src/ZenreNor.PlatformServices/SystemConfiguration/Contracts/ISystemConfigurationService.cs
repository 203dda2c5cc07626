using System;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.SystemConfiguration.Contracts
{
    /// <summary>
    /// Service interface for System Configuration.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface ISystemConfigurationService
    {
        #region Emergency

        /// <summary>
        /// Gets an <see cref="ExchangeCollection"/> of emergency reasons.
        /// </summary>
        /// <param name="options">Specifies the result set options <see cref="ServiceQueryOptions"/></param>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [return: HiXClassId("AUDITLOG_NDZKKZ")]
        ExchangeCollection GetEmergencyReasons(ServiceQueryOptions options);
        #endregion

        #region Global settings

        /// <summary>
        /// Gets a string global setting value for a specific settings id and subid.
        /// </summary>
        /// <param name="settingsId">The settings id.</param>
        /// <param name="subId">The sub id.</param>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        string GetGlobalStringSettingValue(string settingsId, string subId);

        /// <summary>
        /// Gets an integer global setting value for a specific settings id and subid.
        /// </summary>
        /// <param name="settingsId">The settings id.</param>
        /// <param name="subId">The sub id.</param>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        int GetGlobalIntegerSettingValue(string settingsId, string subId);

        /// <summary>
        /// Gets a date global setting value for a specific settings id and subid.
        /// </summary>
        /// <param name="settingsId">The settings id.</param>
        /// <param name="subId">The sub id.</param>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        DateTime GetGlobalDateSettingValue(string settingsId, string subId);

        /// <summary>
        /// Gets a boolean global setting value for a specific settings id and subid.
        /// </summary>
        /// <param name="settingsId">The settings id.</param>
        /// <param name="subId">The sub id.</param>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        bool GetGlobalBooleanSettingValue(string settingsId, string subId);

        /// <summary>
        /// Gets a string global setting value for a specific settings id and subid.
        /// </summary>
        /// <param name="settingsId">The settings id.</param>
        /// <param name="subId">The sub id.</param>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        string GetGlobalFileSettingValue(string settingsId, string subId);

        /// <summary>
        /// Gets a double global setting value for a specific settings id and subid.
        /// </summary>
        /// <param name="settingsId">The settings id.</param>
        /// <param name="subId">The sub id.</param>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        double GetGlobalDoubleSettingValue(string settingsId, string subId);

        /// <summary>
        /// Gets a string global setting value for a specific settings id and subid.
        /// </summary>
        /// <param name="settingsId">The settings id.</param>
        /// <param name="subId">The sub id.</param>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        string GetGlobalPathSettingValue(string settingsId, string subId);

        /// <summary>
        /// Gets an <see cref="ExchangeObject"/> global setting value for a specific settings id and subid.
        /// </summary>
        /// <param name="settingsId">The settings id.</param>
        /// <param name="subId">The sub id.</param>
        /// <param name="options">Specifies the result set options <see cref="ServiceViewOptions"/></param>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [return: DisableHiXClassIdValidation]
        ExchangeObject GetGlobalObjectSettingValue(string settingsId, string subId, ServiceViewOptions options);

        /// <summary>
        /// Gets an <see cref="ExchangeCollection"/> global setting value for a specific settings id and subid.
        /// </summary>
        /// <param name="settingsId">The settings id.</param>
        /// <param name="subId">The sub id.</param>
        /// <param name="options">Specifies the result set options <see cref="ServiceQueryOptions"/></param>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [return: DisableHiXClassIdValidation]
        ExchangeCollection GetGlobalCollectionSettingValue(string settingsId, string subId, ServiceQueryOptions options);
        #endregion

        #region Signon and Signoff
        /// <summary>
        /// This method is used by the client to signon the application and tell when this begins.
        /// If the signOn operation has been performed already, the method will throw an exception.
        /// To stop using an App manually, the client should call the SignoffApp method while the capability is loaded.
        /// If any signOff operation is performed on this application, all other users will be logged off.
        /// </summary>
        /// <param name="appID">AppID, As stored in DB</param>
        /// <param name="deviceID">The ID of the device that the user works on</param>
        /// <param name="userID">The user who is currently using the app.</param>
        [OperationContract]
        [RequiredSecurityLevel]
        void SignOn(string appID, string deviceID, string userID);

        /// <summary>
        /// This method is used by the client to sign off the application and tell when this ended.
        /// If the SignOn operation has not been performed, the method will throw an exception.
        /// </summary>
        /// <param name="appID">AppID, As stored in DB</param>
        /// <param name="deviceID">The ID of the device that the user works on</param>
        /// <param name="userID">The user who is currently using the app.</param>
        [OperationContract]
        [RequiredSecurityLevel]
        void SignOff(string appID, string deviceID, string userID);

        /// <summary>
        /// Registers the external device id.
        /// </summary>
        /// <param name="userCode">The user code.</param>
        /// <param name="appID">The APP identifier.</param>
        /// <param name="deviceID">The device identifier.</param>
        /// <param name="externalDeviceID">The external device identifier.</param>
        /// <param name="deviceOperatingSystemCode">The device operating system code.</param>
        [OperationContract]
        [RequiredSecurityLevel]
        void RegisterExternalDeviceId(string userCode, string appID, string deviceID, string externalDeviceID, string deviceOperatingSystemCode);
        #endregion

        #region Security
        /// <summary>
        /// Uses the user code for authentication.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        bool UseUserCodeForAuthentication();

        /// <summary>
        /// Gets the ldap user code field of the logged in user.
        /// </summary>
        [OperationContract]
        string GetMyLdapUserCode();
        #endregion

        #region Login groups
        /// <summary>
        /// Gets the login group.
        /// </summary>
        /// <param name="objectId">The object id of the login group in oltp.</param>
        /// <param name="options">The options like IncludeReferenced to specify not to include referenced objects.</param>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("ZISCON_INLOGGROEP")]
        ExchangeObject GetLoginGroup([HiXClassId("ZISCON_INLOGGROEP")]HiXObjectReference objectId, ServiceViewOptions options);
        #endregion

        #region Configuration
        /// <summary>
        /// Gets the default culture configured for the configured locale in ZISCON_LAND.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        string GetDefaultCulture();

        /// <summary>
        /// Gets the cultures which are available within the platform environment.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Anonymous)]
        string[] GetAvailableCultures();

        /// <summary>
        /// Updates the culture used to visualize the interface to the user in the logged in device.
        /// </summary>
        /// <param name="cultureCode">The culture code specified by ISO 639-1 standard.</param>
        /// <returns>
        /// The culture code set.
        /// </returns>
        [NotImplemented]
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Authenticated)]
        string UpdateMyPreferredCulture(string cultureCode);

        /// <summary>
        /// Gets the culture used to visualize the interface from the logged in user and the logged in device.
        /// </summary>
        /// <returns>The culture code.</returns>
        [NotImplemented]
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Authenticated)]
        string GetMyPreferredCulture();
        #endregion

        #region Grace periods
        /// <summary>
        /// Gets the AppGracePeriodType for deviceenrollments.
        /// </summary>
        /// <returns>the grace period for deviceenrollments</returns>
        [OperationContract]
        AppGracePeriodType GetAppGracePeriodTypeForDeviceEnrollments();

        /// <summary>
        /// Gets the AppGracePeriodType for personalenrollments.
        /// </summary>
        /// <returns>the grace period for personalenrollments</returns>
        [OperationContract]
        AppGracePeriodType GetAppGracePeriodTypeForPersonalEnrollments();
        #endregion

    }

    /// <summary>
    /// Enumeration of available app grace periods.
    /// </summary>
    public enum AppGracePeriodType
    {
        /// <summary>
        /// The numbers are explicit because callers may store or transmit them; changing them
        /// changes the meaning of stored values.
        /// </summary>
        ExtraShort = 0,
        Short = 1,
        Medium = 2,
        Long = 3,
    }
}
