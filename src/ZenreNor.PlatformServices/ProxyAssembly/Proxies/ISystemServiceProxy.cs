/*
 * Client-side proxy for ISystemService, built the same way as the configuration proxy. Each method
 * turns its arguments into an ActionInfo that names the operation, its request and reply actions,
 * its parameters, and its expected type and default. It then runs that ActionInfo through the
 * synchronous workFunc and casts the returned object. The two delegates passed to NewProxy or the
 * constructor are the only state, so the methods can be called in any order. Each operation takes
 * at most one string key and one options object.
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
	/// The TypeFactory attribute links this class to the "ISystemService" identifier string and a
	/// version; the class must keep implementing IServiceProxy because NewProxy returns it as one.
	/// </summary>
	[TypeFactory(HiXClassId = "ISystemService", Version = "1.0.0.7")]
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code")]
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Generated code")]
	public sealed class ISystemServiceProxy : ISystemService, IServiceProxy
	{
	
		/// <summary>
		/// Every operation in this class routes through this delegate and casts its result.
		/// </summary>
		private readonly Func<ActionInfo, object> _workFunc;
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>
		/// Exposes NewProxy as a CreateServiceProxyDelegate; the method-group conversion only
		/// compiles while the two signatures match.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}

		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new ISystemServiceProxy(workFunc, workAsyncFunc);
		}

		/// <summary>
		/// Keeps both delegates as given, with no null checks.
		/// </summary>
		public  ISystemServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}
		/// <summary>
		/// Query options travel as a single named argument, and the return attribute tags the
		/// returned collection with its identifier string.
		/// </summary>
		[return: HiXClassId("ISYSCON_COLLECTION_CONTEXTFILTERROLES")]
		public 
			ExchangeCollection GetMyContextFilterRoles( 
		
			ServiceQueryOptions options)
		{

			ActionInfo actionInfo = new ActionInfo("GetMyContextFilterRoles", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemService/GetMyContextFilterRoles", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemService/GetMyContextFilterRolesResponse", 
				new ActionParameterInfo[] {
					new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
				},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection)_workFunc(actionInfo);

		}
		[return: HiXClassId("ISYSCON_OBJECT_CONTEXTFILTER")]
		public 
			ExchangeObject GetMyContextFilterForContextFilterRole( 
			string contextFilterRoleId, 
		
			ServiceViewOptions options)
		{

			// contextFilterRoleId comes before options in the argument array, matching the
			// signature order.
			ActionInfo actionInfo = new ActionInfo("GetMyContextFilterForContextFilterRole", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemService/GetMyContextFilterForContextFilterRole", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemService/GetMyContextFilterForContextFilterRoleResponse", 
				new ActionParameterInfo[] {
					new ActionParameterInfo("contextFilterRoleId", typeof(string), contextFilterRoleId),
					new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
				},
				typeof(ExchangeObject), null);

			return (ExchangeObject)_workFunc(actionInfo);

		}
		/// <summary>
		/// This operation and the next share one return identifier and the same single options
		/// argument; they differ only in operation name and action strings.
		/// </summary>
		[return: HiXClassId("ZISCON_COLLECTIE_INLOGGROEP")]
		public 
			ExchangeCollection GetMyLogOnGroupsForUser( 
		
			ServiceQueryOptions options)
		{

			ActionInfo actionInfo = new ActionInfo("GetMyLogOnGroupsForUser", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemService/GetMyLogOnGroupsForUser", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemService/GetMyLogOnGroupsForUserResponse", 
				new ActionParameterInfo[] {
					new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
				},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection)_workFunc(actionInfo);

		}
		[return: HiXClassId("ZISCON_COLLECTIE_INLOGGROEP")]
		public 
			ExchangeCollection GetMyLogOnGroupsWithDeviceEnrollmentRight( 
		
			ServiceQueryOptions options)
		{

			ActionInfo actionInfo = new ActionInfo("GetMyLogOnGroupsWithDeviceEnrollmentRight", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemService/GetMyLogOnGroupsWithDeviceEnrollmentRight", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemService/GetMyLogOnGroupsWithDeviceEnrollmentRightResponse", 
				new ActionParameterInfo[] {
					new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
				},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection)_workFunc(actionInfo);

		}
		public 
			bool CanDoDeviceEnrollment()
		{

			// A bool result defaults to false; the unboxing cast below throws on null or on any
			// boxed type other than bool.
			ActionInfo actionInfo = new ActionInfo("CanDoDeviceEnrollment", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemService/CanDoDeviceEnrollment", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemService/CanDoDeviceEnrollmentResponse", 
				new ActionParameterInfo[] {

				},
				typeof(bool), default(bool));

			return (bool)_workFunc(actionInfo);

		}
		/// <summary>
		/// Takes ServiceQueryOptions and returns one ExchangeObject; the
		/// typeof(ServiceQueryOptions) recorded in its ActionParameterInfo must track the
		/// parameter's declared type if that ever changes.
		/// </summary>
		[return: HiXClassId("ISYSCON_OBJECT_USERSYSTEM")]
		public 
			ExchangeObject GetCurrentMutationUser( 
		
			ServiceQueryOptions options)
		{

			ActionInfo actionInfo = new ActionInfo("GetCurrentMutationUser", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemService/GetCurrentMutationUser", "http://schemas.zenrenor.com/" +  "platformservices/servicecontract/ISystemService/GetCurrentMutationUserResponse", 
				new ActionParameterInfo[] {
					new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
				},
				typeof(ExchangeObject), null);

			// This is a reference cast: null passes through as null, and an object of another type
			// throws InvalidCastException.
			return (ExchangeObject)_workFunc(actionInfo);

		}
	}

}
