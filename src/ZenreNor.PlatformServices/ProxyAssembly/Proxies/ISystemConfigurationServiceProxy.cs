/*
 * Implements ISystemConfigurationService as a client-side proxy. Each interface method packs five
 * things into an ActionInfo: its operation name, a request action, a reply action, its named
 * arguments, and its expected return type with a default value. It then hands that ActionInfo to
 * the workFunc delegate supplied at construction. Whatever object the delegate returns is cast to
 * the method's declared return type, and void operations drop it. The two delegates are the
 * proxy's only state, so operations need no particular call order. Instances come from NewProxy,
 * which NewProxyDelegate exposes as a CreateServiceProxyDelegate.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.CompilerServices;
	using System;

	using ZenreNor.PlatformServices.Shared.Utilities;
	using ZenreNor.PlatformServices.Shared.Protocol;
	using ZenreNor.PlatformServices.SystemConfiguration.Contracts;
	using System.Threading.Tasks;

	/// <summary>
	/// The TypeFactory attribute pairs the class with the identifier string
	/// "ISystemConfigurationService" and a version string. The class is sealed and implements both
	/// the service contract and IServiceProxy, so it can be used wherever either type is expected.
	/// </summary>
	[TypeFactory(HiXClassId = "ISystemConfigurationService", Version = "1.0.0.7")]
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code")]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Generated code")]
	public sealed class ISystemConfigurationServiceProxy : ISystemConfigurationService, IServiceProxy
	{
	
		/// <summary>
		/// Synchronous dispatcher that every operation in this class goes through; it receives the
		/// filled-in ActionInfo, and its return value becomes the method's result after a cast.
		/// </summary>
		private readonly Func<ActionInfo, object> _workFunc;
		/// <summary>
		/// Task-returning counterpart of _workFunc, set once in the constructor alongside it.
		/// </summary>
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>
		/// Returns the NewProxy method group converted to CreateServiceProxyDelegate, so NewProxy's
		/// parameter list and return type must stay compatible with that delegate type for this
		/// line to compile.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}

		/// <summary>
		/// Wraps the constructor behind the IServiceProxy return type; both delegates pass through
		/// unchanged.
		/// </summary>
		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new ISystemConfigurationServiceProxy(workFunc, workAsyncFunc);
		}

		/// <summary>
		/// Stores both delegates as given, with no checks; a null workFunc is only noticed when an
		/// operation invokes it and the runtime throws NullReferenceException.
		/// </summary>
		public  ISystemConfigurationServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}
		/// <summary>
		/// The return attribute tags the ExchangeCollection with a class identifier string; other
		/// methods returning Exchange types pair each result with its own identifier in the same
		/// way.
		/// </summary>
		[return: HiXClassId("ZISCON_FEESTREDEN")]
		public 
			ExchangeCollection GetEmergencyReasons( 
		
			ServiceQueryOptions options)
		{

			// The ActionInfo arguments are, in order: the operation name, the request action, the
			// reply action, the named arguments, the expected return type and a default value,
			// which is null for reference results such as ExchangeCollection. The request action
			// is a fixed schema prefix plus the service and method path, and the reply action is
			// that path with a Response suffix. The three name strings are separate literals, so
			// renaming the C# method changes none of them.
			ActionInfo actionInfo = new ActionInfo("GetEmergencyReasons", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/GetEmergencyReasons", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/GetEmergencyReasonsResponse", 
				new ActionParameterInfo[] {
					new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
				},
				typeof(ExchangeCollection), null);

			// The cast is a reference conversion: a null from _workFunc comes back as null, while
			// an object of any other type throws InvalidCastException.
			return (ExchangeCollection)_workFunc(actionInfo);

		}
		public 
			string GetGlobalStringSettingValue( 
			string settingsId, 
			string subId)
		{

			// Each ActionParameterInfo carries its name as a string literal, so renaming
			// settingsId or subId in the signature leaves the sent names unchanged; the array
			// order follows the signature.
			ActionInfo actionInfo = new ActionInfo("GetGlobalStringSettingValue", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/GetGlobalStringSettingValue", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/GetGlobalStringSettingValueResponse", 
				new ActionParameterInfo[] {
					new ActionParameterInfo("settingsId", typeof(string), settingsId),
					new ActionParameterInfo("subId", typeof(string), subId)
				},
				typeof(string), default(string));

			return (string)_workFunc(actionInfo);

		}
		public 
			int GetGlobalIntegerSettingValue( 
			string settingsId, 
			string subId)
		{

			// Value-type results such as int get default(int), which is 0, as the last ActionInfo
			// argument.
			ActionInfo actionInfo = new ActionInfo("GetGlobalIntegerSettingValue", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/GetGlobalIntegerSettingValue", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/GetGlobalIntegerSettingValueResponse", 
				new ActionParameterInfo[] {
					new ActionParameterInfo("settingsId", typeof(string), settingsId),
					new ActionParameterInfo("subId", typeof(string), subId)
				},
				typeof(int), default(int));

			// This is an unboxing cast, so _workFunc must return a boxed int. A null throws
			// NullReferenceException, and a boxed long 5 throws InvalidCastException instead of
			// becoming 5.
			return (int)_workFunc(actionInfo);

		}
		public 
			DateTime GetGlobalDateSettingValue( 
			string settingsId, 
			string subId)
		{

			ActionInfo actionInfo = new ActionInfo("GetGlobalDateSettingValue", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/GetGlobalDateSettingValue", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/GetGlobalDateSettingValueResponse", 
				new ActionParameterInfo[] {
					new ActionParameterInfo("settingsId", typeof(string), settingsId),
					new ActionParameterInfo("subId", typeof(string), subId)
				},
				typeof(DateTime), default(DateTime));

			// The same unboxing rule as the integer getter applies: only a boxed DateTime is
			// accepted here.
			return (DateTime)_workFunc(actionInfo);

		}
		public 
			bool GetGlobalBooleanSettingValue( 
			string settingsId, 
			string subId)
		{

			ActionInfo actionInfo = new ActionInfo("GetGlobalBooleanSettingValue", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/GetGlobalBooleanSettingValue", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/GetGlobalBooleanSettingValueResponse", 
				new ActionParameterInfo[] {
					new ActionParameterInfo("settingsId", typeof(string), settingsId),
					new ActionParameterInfo("subId", typeof(string), subId)
				},
				typeof(bool), default(bool));

			return (bool)_workFunc(actionInfo);

		}
		public 
			string GetGlobalFileSettingValue( 
			string settingsId, 
			string subId)
		{

			ActionInfo actionInfo = new ActionInfo("GetGlobalFileSettingValue", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/GetGlobalFileSettingValue", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/GetGlobalFileSettingValueResponse", 
				new ActionParameterInfo[] {
					new ActionParameterInfo("settingsId", typeof(string), settingsId),
					new ActionParameterInfo("subId", typeof(string), subId)
				},
				typeof(string), default(string));

			return (string)_workFunc(actionInfo);

		}
		public 
			double GetGlobalDoubleSettingValue( 
			string settingsId, 
			string subId)
		{

			ActionInfo actionInfo = new ActionInfo("GetGlobalDoubleSettingValue", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/GetGlobalDoubleSettingValue", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/GetGlobalDoubleSettingValueResponse", 
				new ActionParameterInfo[] {
					new ActionParameterInfo("settingsId", typeof(string), settingsId),
					new ActionParameterInfo("subId", typeof(string), subId)
				},
				typeof(double), default(double));

			// Unboxing does not widen, so a boxed int 3 throws InvalidCastException here instead
			// of yielding 3.0; only a boxed double succeeds.
			return (double)_workFunc(actionInfo);

		}
		public 
			string GetGlobalPathSettingValue( 
			string settingsId, 
			string subId)
		{

			ActionInfo actionInfo = new ActionInfo("GetGlobalPathSettingValue", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/GetGlobalPathSettingValue", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/GetGlobalPathSettingValueResponse", 
				new ActionParameterInfo[] {
					new ActionParameterInfo("settingsId", typeof(string), settingsId),
					new ActionParameterInfo("subId", typeof(string), subId)
				},
				typeof(string), default(string));

			return (string)_workFunc(actionInfo);

		}
		/// <summary>
		/// This getter and the collection getter below extend the settingsId and subId pair with
		/// view or query options, and each tags its Exchange result with its own identifier string.
		/// </summary>
		[return: HiXClassId("ISYSCON_OBJECT_SETTINGS")]
		public 
			ExchangeObject GetGlobalObjectSettingValue( 
			string settingsId, 
			string subId, 
		
			ServiceViewOptions options)
		{

			ActionInfo actionInfo = new ActionInfo("GetGlobalObjectSettingValue", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/GetGlobalObjectSettingValue", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/GetGlobalObjectSettingValueResponse", 
				new ActionParameterInfo[] {
					new ActionParameterInfo("settingsId", typeof(string), settingsId),
					new ActionParameterInfo("subId", typeof(string), subId),
					new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
				},
				typeof(ExchangeObject), null);

			return (ExchangeObject)_workFunc(actionInfo);

		}
		[return: HiXClassId("ISYSCON_COLLECTION_SETTINGS")]
		public 
			ExchangeCollection GetGlobalCollectionSettingValue( 
			string settingsId, 
			string subId, 
		
			ServiceQueryOptions options)
		{

			ActionInfo actionInfo = new ActionInfo("GetGlobalCollectionSettingValue", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/GetGlobalCollectionSettingValue", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/GetGlobalCollectionSettingValueResponse", 
				new ActionParameterInfo[] {
					new ActionParameterInfo("settingsId", typeof(string), settingsId),
					new ActionParameterInfo("subId", typeof(string), subId),
					new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
				},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection)_workFunc(actionInfo);

		}
		public 
			void SignOn( 
			string appID, 
			string deviceID, 
			string userID)
		{

			// SignOn and SignOff send the same three named strings; only the operation name and
			// the two action strings tell them apart.
			ActionInfo actionInfo = new ActionInfo("SignOn", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/SignOn", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/SignOnResponse", 
				new ActionParameterInfo[] {
					new ActionParameterInfo("appID", typeof(string), appID),
					new ActionParameterInfo("deviceID", typeof(string), deviceID),
					new ActionParameterInfo("userID", typeof(string), userID)
				},
				typeof(void), null);

			// typeof(void) marks an operation with no result; whatever _workFunc returns is
			// discarded, so a failure can reach the caller only as an exception.
			_workFunc(actionInfo);
		}
		public 
			void SignOff( 
			string appID, 
			string deviceID, 
			string userID)
		{

			ActionInfo actionInfo = new ActionInfo("SignOff", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/SignOff", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/SignOffResponse", 
				new ActionParameterInfo[] {
					new ActionParameterInfo("appID", typeof(string), appID),
					new ActionParameterInfo("deviceID", typeof(string), deviceID),
					new ActionParameterInfo("userID", typeof(string), userID)
				},
				typeof(void), null);

			_workFunc(actionInfo);
		}
		public 
			void RegisterExternalDeviceId( 
			string userCode, 
			string appID, 
			string deviceID, 
			string externalDeviceID, 
			string deviceOperatingSystemCode)
		{

			// Unlike SignOn and SignOff, this argument list leads with userCode; the names and
			// order written here are exactly what _workFunc receives.
			ActionInfo actionInfo = new ActionInfo("RegisterExternalDeviceId", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/RegisterExternalDeviceId", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/RegisterExternalDeviceIdResponse", 
				new ActionParameterInfo[] {
					new ActionParameterInfo("userCode", typeof(string), userCode),
					new ActionParameterInfo("appID", typeof(string), appID),
					new ActionParameterInfo("deviceID", typeof(string), deviceID),
					new ActionParameterInfo("externalDeviceID", typeof(string), externalDeviceID),
					new ActionParameterInfo("deviceOperatingSystemCode", typeof(string), deviceOperatingSystemCode)
				},
				typeof(void), null);

			_workFunc(actionInfo);
		}
		public 
			bool UseUserCodeForAuthentication()
		{

			// Parameterless operations pass an empty ActionParameterInfo array rather than null,
			// so every ActionInfo built in this class carries an array.
			ActionInfo actionInfo = new ActionInfo("UseUserCodeForAuthentication", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/UseUserCodeForAuthentication", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/UseUserCodeForAuthenticationResponse", 
				new ActionParameterInfo[] {

				},
				typeof(bool), default(bool));

			return (bool)_workFunc(actionInfo);

		}
		public 
			string GetMyLdapUserCode()
		{

			ActionInfo actionInfo = new ActionInfo("GetMyLdapUserCode", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/GetMyLdapUserCode", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/GetMyLdapUserCodeResponse", 
				new ActionParameterInfo[] {

				},
				typeof(string), default(string));

			return (string)_workFunc(actionInfo);

		}
		/// <summary>
		/// The same identifier string tags both the objectId parameter and the returned
		/// ExchangeObject.
		/// </summary>
		[return: HiXClassId("ZISCON_INLOGGROEP")]
		public 
			ExchangeObject GetLoginGroup( 
			[HiXClassId("ZISCON_INLOGGROEP")]
			HiXObjectReference objectId, 
		
			ServiceViewOptions options)
		{

			ActionInfo actionInfo = new ActionInfo("GetLoginGroup", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/GetLoginGroup", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/GetLoginGroupResponse", 
				new ActionParameterInfo[] {
					new ActionParameterInfo("objectId", typeof(HiXObjectReference), objectId),
					new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
				},
				typeof(ExchangeObject), null);

			return (ExchangeObject)_workFunc(actionInfo);

		}
		public 
			string GetDefaultCulture()
		{

			ActionInfo actionInfo = new ActionInfo("GetDefaultCulture", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/GetDefaultCulture", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/GetDefaultCultureResponse", 
				new ActionParameterInfo[] {

				},
				typeof(string), default(string));

			return (string)_workFunc(actionInfo);

		}
		public 
			string[] GetAvailableCultures()
		{

			// The array result is declared as typeof(string[]) with a null default; the cast below
			// accepts null or a string[] instance.
			ActionInfo actionInfo = new ActionInfo("GetAvailableCultures", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/GetAvailableCultures", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/GetAvailableCulturesResponse", 
				new ActionParameterInfo[] {

				},
				typeof(string[]), null);

			return (string[])_workFunc(actionInfo);

		}
		public 
			string UpdateMyPreferredCulture( 
			string cultureCode)
		{

			ActionInfo actionInfo = new ActionInfo("UpdateMyPreferredCulture", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/UpdateMyPreferredCulture", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/UpdateMyPreferredCultureResponse", 
				new ActionParameterInfo[] {
					new ActionParameterInfo("cultureCode", typeof(string), cultureCode)
				},
				typeof(string), default(string));

			return (string)_workFunc(actionInfo);

		}
		public 
			string GetMyPreferredCulture()
		{

			ActionInfo actionInfo = new ActionInfo("GetMyPreferredCulture", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/GetMyPreferredCulture", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/GetMyPreferredCultureResponse", 
				new ActionParameterInfo[] {

				},
				typeof(string), default(string));

			return (string)_workFunc(actionInfo);

		}
		public 
			AppGracePeriodType GetAppGracePeriodTypeForDeviceEnrollments()
		{

			// The two grace-period getters are the only operations in this class whose default is
			// a named enum member, AppGracePeriodType.ExtraShort, rather than default(...) or
			// null.
			ActionInfo actionInfo = new ActionInfo("GetAppGracePeriodTypeForDeviceEnrollments", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/GetAppGracePeriodTypeForDeviceEnrollments", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/GetAppGracePeriodTypeForDeviceEnrollmentsResponse", 
				new ActionParameterInfo[] {

				},
				typeof(AppGracePeriodType), AppGracePeriodType.ExtraShort);

			// Unboxing to the enum accepts a boxed AppGracePeriodType or a boxed value of its
			// underlying integral type; a null throws NullReferenceException.
			return (AppGracePeriodType)_workFunc(actionInfo);

		}
		public 
			AppGracePeriodType GetAppGracePeriodTypeForPersonalEnrollments()
		{

			ActionInfo actionInfo = new ActionInfo("GetAppGracePeriodTypeForPersonalEnrollments", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/GetAppGracePeriodTypeForPersonalEnrollments", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemConfigurationService/GetAppGracePeriodTypeForPersonalEnrollmentsResponse", 
				new ActionParameterInfo[] {

				},
				typeof(AppGracePeriodType), AppGracePeriodType.ExtraShort);

			// Mirrors the device-enrollment getter; only the operation name and the two action
			// strings differ.
			return (AppGracePeriodType)_workFunc(actionInfo);

		}
	}

}
