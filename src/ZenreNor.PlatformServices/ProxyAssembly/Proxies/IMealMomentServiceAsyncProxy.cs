/*
 * Client-side proxy for meal-moment queries that forwards each call to an injected asynchronous
 * work function. NewProxy, or the delegate from NewProxyDelegate, creates an instance that stores
 * only the two supplied functions. Each of the three query methods builds an ActionInfo from four
 * things: its operation name, its two action URIs, its arguments in declaration order, and
 * ExchangeCollection as the result type. It then awaits the work function and casts the result.
 * The proxy keeps no state beyond the two readonly delegates.
 */
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IMealMomentServiceAsyncProxy : IMealMomentServiceAsync, IServiceProxy
    {
        private readonly Func<ActionInfo, Object> _workFunc;
        /// <summary>
        /// Receives every ActionInfo built below. Its task must complete with an
        /// ExchangeCollection, or the cast after each await throws InvalidCastException.
        /// </summary>
        private readonly Func<ActionInfo, Task<Object>> _workAsyncFunc;

        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        /// <summary>
        /// Matches the signature that CreateServiceProxyDelegate expects, which is why
        /// NewProxyDelegate can return it as a method group.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
        {
            return new IMealMomentServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        public IMealMomentServiceAsyncProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        public async Task<ExchangeCollection> GetPlannableMealMomentsOnDateAsync(DateTime date, [HiXClassId("NUT_MENUTARGETGROUP")] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, ServiceQueryOptions options)
        {
            // The parameter names here are string literals, so renaming a C# parameter does not
            // change them. They have to be kept in step with the contract by hand.
            ActionInfo actionInfo = new ActionInfo("GetPlannableMealMomentsOnDateAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMealMomentService/GetPlannableMealMomentsOnDate", "http://schemas.zenrenor.com/platformservices/servicecontract/IMealMomentService/GetPlannableMealMomentsOnDateResponse", new ActionParameterInfo[]
            {
                new ActionParameterInfo("date", typeof(DateTime), date),
                new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup),
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options),
            },
            typeof(ExchangeCollection),
            null);
            // ConfigureAwait(false) lets the continuation run off the caller's synchronization
            // context. Only the cast follows the await, so nothing after it needs that context.
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        public async Task<ExchangeCollection> GetSortedMealMomentsOnDatesToQueryAsync(DateTime date, [HiXClassId("NUT_MENUTARGETGROUP")] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, ServiceQueryOptions options)
        {
            // Packing is the same as in the plannable query, with different action URIs. Date,
            // menuTargetGroup and options keep their signature order in the array.
            ActionInfo actionInfo = new ActionInfo("GetSortedMealMomentsOnDatesToQueryAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMealMomentService/GetSortedMealMomentsOnDatesToQuery", "http://schemas.zenrenor.com/platformservices/servicecontract/IMealMomentService/GetSortedMealMomentsOnDatesToQueryResponse", new ActionParameterInfo[]
            {
                new ActionParameterInfo("date", typeof(DateTime), date),
                new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup),
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options),
            },
            typeof(ExchangeCollection),
            null);
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        public async Task<ExchangeCollection> GetPlannableMealMomentsOnDateForPatientAsync(DateTime date, [HiXParameter(AllowNull = true)] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, ServiceQueryOptions options)
        {
            // The attribute on menuTargetGroup allows null, and this method does no check of its
            // own. A null reference is placed in the ActionInfo unchanged.
            ActionInfo actionInfo = new ActionInfo("GetPlannableMealMomentsOnDateForPatientAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMealMomentService/GetPlannableMealMomentsOnDateForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IMealMomentService/GetPlannableMealMomentsOnDateForPatientResponse", new ActionParameterInfo[]
            {
                new ActionParameterInfo("date", typeof(DateTime), date),
                new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup),
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options),
            },
            typeof(ExchangeCollection),
            null);
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
    }
}
