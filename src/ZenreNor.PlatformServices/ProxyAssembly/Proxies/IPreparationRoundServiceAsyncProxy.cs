/*
 * Exposes the asynchronous preparation round contract as a proxy that builds one ActionInfo per
 * call and forwards it to a delegate given at construction. The two methods differ only in the
 * arguments they describe. Each ActionParameterInfo records a parameter's name, declared type and
 * value in signature order, and the result is the awaited delegate output cast to
 * ExchangeCollection. The parameter attributes are not read here, and arguments, nulls included,
 * pass through unchanged.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	using System;
	using System.Threading.Tasks;

	using ZenreNor.PlatformServices.Nutrition.Contracts;
	using ZenreNor.PlatformServices.Shared.Protocol;
	using ZenreNor.PlatformServices.Shared.Utilities;

	public sealed class IPreparationRoundServiceAsyncProxy : IPreparationRoundServiceAsync, IServiceProxy
	{
		private readonly Func<ActionInfo, object> _workFunc;
		/// <summary>
		/// Both methods call only this delegate, and neither changes any state of the proxy.
		/// </summary>
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			// Returning the method group NewProxy gives a factory-shaped delegate that creates
			// this proxy from a pair of work delegates.
			return NewProxy;
		}

		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IPreparationRoundServiceAsyncProxy(workFunc, workAsyncFunc);
		}

		public IPreparationRoundServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			this._workFunc = workFunc;
			this._workAsyncFunc = workAsyncFunc;
		}

		public async Task<ExchangeCollection> GetPreparationRoundLookUpAsync([HiXClassId(@"NUT_REGULARMENU")][HiXClassId(@"NUT_RELATIONMENU")][HiXClassId(@"NUT_EXTRAMENU")][HiXClassId(@"NUT_CUSTOMMENU")][HiXClassId(@"NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu, ServiceQueryOptions options)
		{
			// The array holds two entries, patientMenu and then options, in the contract's
			// parameter order.
			var actionInfo = new ActionInfo("GetPreparationRoundLookUpAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPreparationRoundService/GetPreparationRoundLookUp", "http://schemas.zenrenor.com/platformservices/servicecontract/IPreparationRoundService/GetPreparationRoundLookUpResponse", new ActionParameterInfo[] { new ActionParameterInfo("patientMenu", typeof(HiXObjectReference), patientMenu), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			return (ExchangeCollection) await this._workAsyncFunc(actionInfo).ConfigureAwait(false);

		}

		public async Task<ExchangeCollection> GetPreparationRoundLookUpForNewPatientMenuAsync(DateTime date, [HiXClassId(@"NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, [HiXParameter(allowNull : true)][HiXClassId(@"NUT_MENUTARGETGROUP")][HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, [HiXParameter(allowNull : true)][HiXClassId(@"NUT_MEAL")][HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment, [HiXParameter(allowNull : true)][HiXClassId(@"NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, [HiXParameter(allowNull : true)][HiXClassId(@"NUT_RECCURPAT")] HiXObjectReference recurrencePattern, ServiceQueryOptions options)
		{
			// Seven parameters are described, and date is boxed as a DateTime value. The four
			// references marked allowNull may be null, and the proxy forwards them without
			// checking.
			var actionInfo = new ActionInfo("GetPreparationRoundLookUpForNewPatientMenuAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPreparationRoundService/GetPreparationRoundLookUpForNewPatientMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IPreparationRoundService/GetPreparationRoundLookUpForNewPatientMenuResponse", new ActionParameterInfo[] { new ActionParameterInfo("date", typeof(DateTime), date), new ActionParameterInfo("menuSelectionType", typeof(HiXObjectReference), menuSelectionType), new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup), new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment), new ActionParameterInfo("menuTemplate", typeof(HiXObjectReference), menuTemplate), new ActionParameterInfo("recurrencePattern", typeof(HiXObjectReference), recurrencePattern), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			// A null result from the delegate casts to null, but any other non-ExchangeCollection
			// object raises InvalidCastException when the task completes.
			return (ExchangeCollection) await this._workAsyncFunc(actionInfo).ConfigureAwait(false);

		}
	}
}
