using ZenreNor.PlatformServices.Authentication.Contracts;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.SystemConfiguration.Contracts
{
	/// <summary>
	/// Asynchronous client view of the system configuration service. The Name is set to
	/// "ISystemConfigurationService" so that this Task-based interface maps onto the same contract
	/// as the synchronous one, and each operation's Name drops the Async suffix so the wire
	/// operation names stay the same. Renaming either side breaks the pairing. Most operations need
	/// at least an application context. SignOn, SignOff and RegisterExternalDeviceId use the
	/// attribute's default level. GetMyLdapUserCode and the two grace period operations carry no
	/// level attribute at all. UpdateMyPreferredCulture and GetMyPreferredCulture are marked
	/// NotImplemented and require a session rather than an application context. The object and
	/// collection setting getters disable class id validation on their return value, because the
	/// class of a stored setting object is not fixed by this contract. GetLoginGroup constrains
	/// both its argument and its result to the LogOnGroup class id from
	/// SystemConfigurationContractConstants.
	/// </summary>
	[ServiceContract(
		Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract",
		Name = "ISystemConfigurationService"
	)]
	public interface ISystemConfigurationServiceAsync
	{
		/// <summary>
		/// Retrieves the emergency reasons in the current context.		
		/// </summary>
		/// <remarks>
		/// The following role rights are are required: 
		///		MutatieContextFilter 
		/// </remarks>
		/// <param name="options">(required)Query options for specifying search parameters, collection index and maximum number of returned objects.</param>
		/// <returns>Multiple emergency reasons for the corresponding <paramref name="options"/></returns>
		[OperationContract(Name = "GetEmergencyReasons")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ApplicationContext)]
		[return: HiXClassId(SystemConfigurationContractConstants.EmergencySearchReason.ClassId)]
		Task<ExchangeCollection> GetEmergencyReasonsAsync(ServiceQueryOptions options);

		/// <summary>
		/// Retrieves a global setting of the type string that matches the given identifiers.
		/// </summary>
		/// <param name="settingsId">The id of the settings object that contains the setting that is to be retrieved.</param>
		/// <param name="subId">The id of the setting that is to be retrieved.</param>
		[OperationContract(Name = "GetGlobalStringSettingValue")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ApplicationContext)]
		Task<string> GetGlobalStringSettingValueAsync(
			string settingsId,
			string subId);

		/// <summary>
		/// Retrieves a global setting of the type integer that matches the given identifiers.
		/// </summary>
		/// <param name="settingsId">The id of the settings object that contains the setting that is to be retrieved.</param>
		/// <param name="subId">The id of the setting that is to be retrieved.</param>
		[OperationContract(Name = "GetGlobalIntegerSettingValue")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ApplicationContext)]
		Task<Int32> GetGlobalIntegerSettingValueAsync(
			string settingsId,
			string subId);

		/// <summary>
		/// Retrieves a global setting of the type date that matches the given identifiers.
		/// </summary>
		/// <param name="settingsId">The id of the settings object that contains the setting that is to be retrieved.</param>
		/// <param name="subId">The id of the setting that is to be retrieved.</param>
		[OperationContract(Name = "GetGlobalDateSettingValue")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ApplicationContext)]
		Task<DateTime> GetGlobalDateSettingValueAsync(
			string settingsId,
			string subId);

		/// <summary>
		/// Retrieves a global setting of the type boolean that matches the given identifiers.
		/// </summary>
		/// <param name="settingsId">The id of the settings object that contains the setting that is to be retrieved.</param>
		/// <param name="subId">The id of the setting that is to be retrieved.</param>
		[OperationContract(Name = "GetGlobalBooleanSettingValue")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ApplicationContext)]
		Task<Boolean> GetGlobalBooleanSettingValueAsync(
			string settingsId,
			string subId);

		/// <summary>
		/// Retrieves a global setting of the type file that matches the given identifiers.
		/// </summary>
		/// <param name="settingsId">The id of the settings object that contains the setting that is to be retrieved.</param>
		/// <param name="subId">The id of the setting that is to be retrieved.</param>
		[OperationContract(Name = "GetGlobalFileSettingValue")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ApplicationContext)]
		Task<string> GetGlobalFileSettingValueAsync(
			string settingsId,
			string subId);

		/// <summary>
		/// Retrieves a global setting of the type double that matches the given identifiers.
		/// </summary>
		/// <param name="settingsId">The id of the settings object that contains the setting that is to be retrieved.</param>
		/// <param name="subId">The id of the setting that is to be retrieved.</param>
		[OperationContract(Name = "GetGlobalDoubleSettingValue")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ApplicationContext)]
		Task<Double> GetGlobalDoubleSettingValueAsync(
			string settingsId,
			string subId);

		/// <summary>
		/// Retrieves a global setting of the type path that matches the given identifiers.
		/// </summary>
		/// <param name="settingsId">The id of the settings object that contains the setting that is to be retrieved.</param>
		/// <param name="subId">The id of the setting that is to be retrieved.</param>
		[OperationContract(Name = "GetGlobalPathSettingValue")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ApplicationContext)]
		Task<string> GetGlobalPathSettingValueAsync(
			string settingsId,
			string subId);

		/// <summary>
		/// Retrieves a global setting of the type object that matches the given identifiers.
		/// </summary>
		/// <param name="settingsId">The id of the settings object that contains the setting that is to be retrieved.</param>
		/// <param name="subId">The id of the setting that is to be retrieved.</param>
		[OperationContract(Name = "GetGlobalObjectSettingValue")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ApplicationContext)]
		[return: DisableHiXClassIdValidation]
		Task<ExchangeObject> GetGlobalObjectSettingValueAsync(
			string settingsId,
			string subId,
			ServiceViewOptions options);

		/// <summary>
		/// Retrieves a global setting of the type collection that matches the given identifiers.
		/// </summary>
		/// <param name="settingsId">The id of the settings object that contains the setting that is to be retrieved. @required(false)</param>
		/// <param name="subId">The id of the setting that is to be retrieved. @required(false)</param>
		[OperationContract(Name = "GetGlobalCollectionSettingValue")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ApplicationContext)]
		[return: DisableHiXClassIdValidation]
		Task<ExchangeCollection> GetGlobalCollectionSettingValueAsync(
			string settingsId,
			string subId,
			ServiceQueryOptions options);

		/// <summary>
		/// Signs on with the provided data.
		/// </summary>
		/// <param name="appID">The app ID.</param>
		/// <param name="deviceID">The device ID.</param>
		/// <param name="userID">The user ID. Is used for initating an external LDAP command user.</param>
		[OperationContract(Name = "SignOn")]
		[RequiredSecurityLevel]
		Task SignOnAsync(string appID, string deviceID, string userID);

		/// <summary>
		/// Signs off with the provided data.
		/// </summary>
		/// <param name="appID">The app ID.</param>
		/// <param name="deviceID">The device ID.</param>
		/// <param name="userID">The user ID. Is used for initating an external LDAP command user.</param>
		[OperationContract(Name = "SignOff")]
		[RequiredSecurityLevel]
		Task SignOffAsync(string appID, string deviceID, string userID);

		/// <summary>
		/// Registers the external device.
		/// </summary>
		/// <param name="userCode">User code.</param>
		/// <param name="appID">The app ID.</param>
		/// <param name="deviceID">Device ID.</param>
		/// <param name="externalDeviceID">External device ID.</param>
		/// <param name="deviceOperatingSystemCode">Device operating system code.</param>
		[OperationContract(Name = "RegisterExternalDeviceId")]
		[RequiredSecurityLevel]
		Task RegisterExternalDeviceIdAsync(string userCode, string appID, string deviceID, string externalDeviceID, string deviceOperatingSystemCode);

		/// <summary>
		/// Uses the user code for the active directory authentication back-end.
		/// </summary>
		/// <returns>Returns true when the configured authentication plug-in uses the user code for authentication. If false is returned it can be assumed that the plug-in uses the object ID for authentication.</returns>
		[OperationContract(Name = "UseUserCodeForAuthentication")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ApplicationContext)]
		Task<Boolean> UseUserCodeForAuthenticationAsync();

		/// <summary>
		/// Retrieves the user code associated with the current user.
		/// </summary>
		/// <returns>User code.</returns>
		[OperationContract(Name = "GetMyLdapUserCode")]
		Task<String> GetMyLdapUserCodeAsync();

		/// <summary>
		/// Retrieves login groups.
		/// </summary>
		/// <param name="objectId">The object ID. @required(false)</param>
		/// <param name="options">(optional)Query options.</param>
		[OperationContract(Name = "GetLoginGroup")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ApplicationContext)]
		[ClientRegistryRegisterGetMethod]
		[return: HiXClassId(SystemConfigurationContractConstants.LogOnGroup.ClassId)]
		Task<ExchangeObject> GetLoginGroupAsync([HiXClassId(SystemConfigurationContractConstants.LogOnGroup.ClassId)] HiXObjectReference objectId, ServiceViewOptions options);

		/// <summary>
		/// Gets the default culture.
		/// </summary>
		/// <returns>The default culture.</returns>
		[OperationContract(Name = "GetDefaultCulture")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ApplicationContext)]
		Task<String> GetDefaultCultureAsync();

		/// <summary>
		/// Gets the available cultures.
		/// </summary>
		/// <returns>The available cultures.</returns>
		[OperationContract(Name = "GetAvailableCultures")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ApplicationContext)]
		Task<String[]> GetAvailableCulturesAsync();
		
		/// <summary>
		/// Updates the preferred culture for the authenticated user.
		/// </summary>
		/// <param name="cultureCode">The culture code.</param>
		/// <returns>The previous culture.</returns>
		[NotImplemented]
		[OperationContract(Name = "UpdateMyPreferredCulture")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Session)]
		Task<String> UpdateMyPreferredCultureAsync(string cultureCode);

		/// <summary>
		/// Gets the preferred culture for the authenticated user.
		/// </summary>
		/// <returns>The preferred culture.</returns>
		[NotImplemented]
		[OperationContract(Name = "GetMyPreferredCulture")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Session)]
		Task<String> GetMyPreferredCultureAsync();

		/// <summary>
		/// Gets the app grace period type for device enrollments.
		/// </summary>
		/// <returns>The app grace period type for device enrollments.</returns>
		[OperationContract(Name = "GetAppGracePeriodTypeForDeviceEnrollments")]
		Task<AppGracePeriodType> GetAppGracePeriodTypeForDeviceEnrollmentsAsync();

		/// <summary>
		/// Gets the app grace period type for  personal enrollments.
		/// </summary>
		/// <returns>The app grace period type for personal enrollments.</returns>
		[OperationContract(Name = "GetAppGracePeriodTypeForPersonalEnrollments")]
		Task<AppGracePeriodType> GetAppGracePeriodTypeForPersonalEnrollmentsAsync();
	}
}
