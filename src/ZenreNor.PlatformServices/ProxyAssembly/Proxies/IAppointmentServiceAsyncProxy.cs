/*
 * Turns the one group-appointment query of its contract into an ActionInfo describing the call,
 * then awaits the async delegate supplied at construction for the result. NewProxyDelegate and
 * NewProxy let a factory create the proxy from two delegates and return it through IServiceProxy.
 */
#pragma warning disable

using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IAppointmentServiceAsyncProxy : IAppointmentServiceAsync, IServiceProxy
    {
        private readonly Func<ActionInfo, object> _workFunc;
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        public static CreateServiceProxyDelegate NewProxyDelegate() => NewProxy;

        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc) => new IAppointmentServiceAsyncProxy(workFunc, workAsyncFunc);

        public IAppointmentServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }


        /// <summary>
        /// The class-id attribute is metadata on the contract method; the ActionParameterInfo below
        /// records only name, declared type and value.
        /// </summary>
        public async Task<ExchangeCollection> GetPatientAppointmentsInGroupAsPlanObjectAsync([HiXClassId(ClassId = "AGENDA_AFSPRAAK")] HiXObjectReference groupAppointment, ServiceQueryOptions options)
        {
            // The parameter array follows the method signature's order. Each declared type comes
            // from typeof rather than from the runtime value, so a null options still carries its
            // ServiceQueryOptions type.
            var actionInfo = new ActionInfo(
            "GetPatientAppointmentsInGroupAsPlanObjectAsync",
            "http://schemas.zenrenor.com/platformservices/servicecontract/IAppointmentService/GetPatientAppointmentsInGroupAsPlanObject",
            "http://schemas.zenrenor.com/platformservices/servicecontract/IAppointmentService/GetPatientAppointmentsInGroupAsPlanObjectResponse",
            new ActionParameterInfo[]
            {
                new ActionParameterInfo("groupAppointment", typeof(HiXObjectReference), groupAppointment),
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
            },
            typeof(ExchangeCollection), null);

            // A null result passes the cast and is returned as null; a result of any other type
            // throws InvalidCastException.
            return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
    }
}
