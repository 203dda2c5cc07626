/*
 * Proxies the patient appointment contract: both methods describe their call as an ActionInfo,
 * await the async delegate supplied at construction, and cast the object it returns.
 * GetPatientAppointmentsAsync forwards two flags and query options and expects an
 * ExchangeCollection; CanShowKioskQrCodeAsync sends no arguments and expects a boolean. The static
 * members let a factory build instances without naming this class.
 */
#pragma warning disable

using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IPatientAppointmentServiceAsyncProxy : IPatientAppointmentServiceAsync, IServiceProxy
    {
        private readonly Func<ActionInfo, object> _workFunc;
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        public static CreateServiceProxyDelegate NewProxyDelegate() => NewProxy;

        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc) => new IPatientAppointmentServiceAsyncProxy(workFunc, workAsyncFunc);

        public IPatientAppointmentServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }


        public async Task<ExchangeCollection> GetPatientAppointmentsAsync(bool showFutureAppointments, bool showHistoricalAppointments, ServiceQueryOptions options)
        {
            // Each bool gets its own named entry with typeof(bool), so the two flags are
            // distinguishable by name as well as by position.
            var actionInfo = new ActionInfo(
            "GetPatientAppointmentsAsync",
            "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientAppointmentService/GetPatientAppointments",
            "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientAppointmentService/GetPatientAppointmentsResponse",
            new ActionParameterInfo[]
            {
                new ActionParameterInfo("showFutureAppointments", typeof(bool), showFutureAppointments),
                new ActionParameterInfo("showHistoricalAppointments", typeof(bool), showHistoricalAppointments),
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
            },
            typeof(ExchangeCollection), null);

            return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        public async Task<bool> CanShowKioskQrCodeAsync()
        {
            // An empty parameter array describes a call with no arguments. The last argument is
            // false here where the other methods pass null, matching the default of the bool
            // result type.
            var actionInfo = new ActionInfo(
            "CanShowKioskQrCodeAsync",
            "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientAppointmentService/CanShowKioskQrCode",
            "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientAppointmentService/CanShowKioskQrCodeResponse",
            new ActionParameterInfo[0],
            typeof(bool), false);

            // Unboxing to bool throws NullReferenceException if the delegate yields null and
            // InvalidCastException for any other type, so the delegate must produce a boxed bool.
            return (bool) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
    }
}
