/*
 * Implements the async report-configuration contract by turning each call into an ActionInfo and
 * running it through the workAsyncFunc delegate given at construction. Every method takes the same
 * path. It builds an ActionInfo from the method name, a request and a response action string, the
 * arguments wrapped as ActionParameterInfo entries, the return type and that type's default value.
 * It then awaits the delegate and casts the returned object to the declared result type. Apart
 * from the two readonly delegates the proxy holds no state, so calls may be made in any order and
 * each is independent of the others.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Consult.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	/// <summary>
	/// Client proxy for IConsultReportConfigurationService; every method builds an ActionInfo and hands it to the supplied transport.
	/// </summary>
	public sealed class IConsultReportConfigurationServiceAsyncProxy : ZenreNor.PlatformServices.Consult.Contracts.IConsultReportConfigurationServiceAsync, IServiceProxy
	{
		/// <summary>
		/// Delegate that maps an ActionInfo straight to an object, without a Task; set once in the
		/// constructor.
		/// </summary>
		private readonly Func<ActionInfo, object> _workFunc;
		/// <summary>
		/// The delegate that every method here awaits; because each result is cast to the
		/// contract's return type, it has to produce an instance of that type, or null for
		/// reference results.
		/// </summary>
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>
		/// Exposes NewProxy as a CreateServiceProxyDelegate.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate() => NewProxy;

		/// <summary>
		/// Has the shape CreateServiceProxyDelegate requires, which is why NewProxyDelegate can
		/// return it as a method group; each call yields a fresh, independent proxy.
		/// </summary>
		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IConsultReportConfigurationServiceAsyncProxy(workFunc, workAsyncFunc);
		}

		/// <summary>
		/// Both delegates are stored as given, with no null checks, so a null workAsyncFunc
		/// surfaces as a NullReferenceException at the first service call rather than here.
		/// </summary>
		public IConsultReportConfigurationServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}

		public async Task<bool> IsConsultReportEnabledAsync()
		{
			// The empty parameter array means the ActionInfo carries no arguments; the trailing
			// false is the bool default, paired with typeof(bool).
			ActionInfo actionInfo = new ActionInfo("IsConsultReportEnabledAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultReportConfigurationService/IsConsultReportEnabled",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultReportConfigurationService/IsConsultReportEnabledResponse",
				new ActionParameterInfo[]
				{},
				typeof(bool), false);

			// Unboxing to bool throws NullReferenceException if the delegate completes with null,
			// and InvalidCastException for any other type; for example, a boxed int 1 is not
			// accepted as true.
			return (bool) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<bool> IsConsultReportForPatientEnabledAsync()
		{
			ActionInfo actionInfo = new ActionInfo("IsConsultReportForPatientEnabledAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultReportConfigurationService/IsConsultReportForPatientEnabled",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultReportConfigurationService/IsConsultReportForPatientEnabledResponse",
				new ActionParameterInfo[]
				{},
				typeof(bool), false);

			return (bool) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetConsultCategoriesAsync(ServiceQueryOptions options)
		{
			// One ActionParameterInfo per argument, tagged with its declared type; a null options
			// is still wrapped, since nothing here checks it. The trailing null is the default for
			// the reference result type.
			ActionInfo actionInfo = new ActionInfo("GetConsultCategoriesAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultReportConfigurationService/GetConsultCategories",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultReportConfigurationService/GetConsultCategoriesResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			// A reference cast lets null through unchanged, so callers can receive null here; only
			// a non-null object of another type throws InvalidCastException.
			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeObject> GetConsultCategoryAsync(HiXObjectReference categoryId, ServiceViewOptions options)
		{
			// Two arguments become two entries, categoryId first and then options; the names are
			// string literals, so renaming a C# parameter leaves the name in the ActionInfo
			// unchanged.
			ActionInfo actionInfo = new ActionInfo("GetConsultCategoryAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultReportConfigurationService/GetConsultCategory",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultReportConfigurationService/GetConsultCategoryResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("categoryId", typeof(HiXObjectReference), categoryId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
				typeof(ExchangeObject), null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetConsultTypesAsync(ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetConsultTypesAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultReportConfigurationService/GetConsultTypes",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultReportConfigurationService/GetConsultTypesResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetConsultTypesForPrimaryCareAsync(ServiceQueryOptions options)
		{
			// Same shape as GetConsultTypesAsync; only the method name and the action strings
			// differ, and so do those of the secondary care variant below.
			ActionInfo actionInfo = new ActionInfo("GetConsultTypesForPrimaryCareAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultReportConfigurationService/GetConsultTypesForPrimaryCare",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultReportConfigurationService/GetConsultTypesForPrimaryCareResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetConsultTypesForSecondaryCareAsync(ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetConsultTypesForSecondaryCareAsync",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultReportConfigurationService/GetConsultTypesForSecondaryCare",
				"http://schemas.zenrenor.com/platformservices/servicecontract/IConsultReportConfigurationService/GetConsultTypesForSecondaryCareResponse",
				new ActionParameterInfo[]
				{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
				typeof(ExchangeCollection), null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}
	}
}
