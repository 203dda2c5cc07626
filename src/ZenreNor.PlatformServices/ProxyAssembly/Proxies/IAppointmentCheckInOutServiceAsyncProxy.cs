/*
 * Implements the asynchronous check-in/out contract without doing the work locally. The one method
 * packs its call description into an ActionInfo and awaits the async delegate given at
 * construction. NewProxyDelegate hands out NewProxy as a CreateServiceProxyDelegate, so instances
 * can be built from two delegates without naming this class.
 */
#pragma warning disable

using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IAppointmentCheckInOutServiceAsyncProxy : IAppointmentCheckInOutServiceAsync, IServiceProxy
    {
        private readonly Func<ActionInfo, object> _workFunc;
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// The method group converts only while NewProxy keeps the parameter list and return type
        /// of CreateServiceProxyDelegate.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate() => NewProxy;

        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc) => new IAppointmentCheckInOutServiceAsyncProxy(workFunc, workAsyncFunc);

        /// <summary>
        /// Neither delegate is null-checked, so a null async delegate fails only when a contract
        /// method is invoked.
        /// </summary>
        public IAppointmentCheckInOutServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }


        public async Task<ExchangeObject> SetArrivalAndDepartureTimeAsync([HiXClassId(ClassId = "AGENDA_AFSPRAAK")] HiXObjectReference appointment, DateTime arrivalTime, DateTime departureTime, ServiceViewOptions options)
        {
            // The operation segment of both action URIs drops the Async suffix of the method name,
            // and the Response URI shares the request's path.
            var actionInfo = new ActionInfo(
            "SetArrivalAndDepartureTimeAsync",
            "http://schemas.zenrenor.com/platformservices/servicecontract/IAppointmentCheckInOutService/SetArrivalAndDepartureTime",
            "http://schemas.zenrenor.com/platformservices/servicecontract/IAppointmentCheckInOutService/SetArrivalAndDepartureTimeResponse",
            new ActionParameterInfo[]
            {
                new ActionParameterInfo("appointment", typeof(HiXObjectReference), appointment),
                new ActionParameterInfo("arrivalTime", typeof(DateTime), arrivalTime),
                new ActionParameterInfo("departureTime", typeof(DateTime), departureTime),
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
            },
            typeof(ExchangeObject), null);

            // The direct cast throws InvalidCastException if the delegate yields another type;
            // ConfigureAwait(false) lets the continuation skip the captured context.
            return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
    }
}
