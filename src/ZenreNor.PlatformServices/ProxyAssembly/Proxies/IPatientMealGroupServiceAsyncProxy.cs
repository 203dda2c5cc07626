/*
 * Client-side proxy for patient meal-group queries that routes each call through an injected
 * asynchronous work function. NewProxy, or the CreateServiceProxyDelegate returned by
 * NewProxyDelegate, builds an instance holding the two supplied functions. The selection query
 * returns an ExchangeCollection, and the single-patient query returns an ExchangeObject. Both
 * describe their operation in an ActionInfo, await the work function, and cast the result to their
 * own return type.
 */
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IPatientMealGroupServiceAsyncProxy : IPatientMealGroupServiceAsync, IServiceProxy
    {
        private readonly Func<ActionInfo, Object> _workFunc;
        /// <summary>
        /// Both queries share this delegate but cast its result differently. On each call it must
        /// therefore return the type named in the ActionInfo's result-type argument,
        /// ExchangeCollection for one query and ExchangeObject for the other.
        /// </summary>
        private readonly Func<ActionInfo, Task<Object>> _workAsyncFunc;

        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        public static IServiceProxy NewProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
        {
            return new IPatientMealGroupServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        public IPatientMealGroupServiceAsyncProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        public async Task<ExchangeCollection> GetPatientMealGroupsForPatientSelectionAsync(DateTime date, [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, [HiXParameter(true)] [HiXClassId(ClassId = "CSZISLIB_LOCATION")] HiXObjectReference location, ServiceQueryOptions options)
        {
            // Four parameters go into the array in signature order. The location parameter carries
            // a HiXParameter(true) attribute, but this method does not act on it, so whatever
            // location holds, including null, is passed through as is.
            ActionInfo actionInfo = new ActionInfo("GetPatientMealGroupsForPatientSelectionAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMealGroupService/GetPatientMealGroupsForPatientSelection", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMealGroupService/GetPatientMealGroupsForPatientSelectionResponse", new ActionParameterInfo[]
            {
                new ActionParameterInfo("date", typeof(DateTime), date),
                new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup),
                new ActionParameterInfo("location", typeof(HiXObjectReference), location),
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options),
            },
            typeof(ExchangeCollection),
            null);
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        public async Task<ExchangeObject> GetPatientMealGroupForPatientAsync(DateTime date, ServiceViewOptions options)
        {
            // Only date and options are packed here. Unlike the selection query, this call sends
            // no target group or location argument.
            ActionInfo actionInfo = new ActionInfo("GetPatientMealGroupForPatientAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMealGroupService/GetPatientMealGroupForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMealGroupService/GetPatientMealGroupForPatientResponse", new ActionParameterInfo[]
            {
                new ActionParameterInfo("date", typeof(DateTime), date),
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options),
            },
            typeof(ExchangeObject),
            null);
            return (ExchangeObject)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
    }
}
