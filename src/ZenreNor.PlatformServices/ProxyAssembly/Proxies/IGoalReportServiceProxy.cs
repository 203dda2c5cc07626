using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.Nursing.Contracts;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Proxy for the goal registration contract. Calls are synchronous through the supplied work
    /// function, and the result is cast to the declared return type.
    /// </summary>
    public sealed class IGoalReportServiceProxy : ZenreNor.PlatformServices.Nursing.Contracts.IGoalReportService, IServiceProxy
    {
        /// <summary>
        /// Returns a delegate which creates a new proxy
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            // The method group converts here only because NewProxy has the delegate's signature.
            return (CreateServiceProxyDelegate) NewProxy;
        }
        /// <summary>
        /// Creates a new proxy
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // No argument checks are made. A null work function fails only on the first call.
            return new IGoalReportServiceProxy(workFunc, workAsyncFunc);
        }
        private readonly Func<ActionInfo, object> _workFunc;
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;
        /// <summary>
        /// Creates a new instance of the <see cref="IGoalReportServiceProxy"/> class.
        /// </summary>
        /// <param name="workFunc">The function that will be executed in order to invoke the service operation on the server</param>
        /// <param name="workAsyncFunc">The function that will be executed in order to invoke the service operation on the server asynchronously</param>
        public IGoalReportServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // The functions are stored as given and never replaced, so one proxy always routes
            // through the same pair.
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }
        /// <summary>
        /// Gets the 'GetActiveGoalRegistrationsForPatient' service view.
        /// </summary>
        /// <param name="careInstanceType">
        /// input parameter containing the identifier of a care instance type.
        /// </param>
        /// <param name="options">
        /// input parameter containing the options used to generated the service view response.
        /// </param>
        /// <returns>
        /// The 'GetActiveGoalRegistrationsForPatient' service view representing the currently active goals.
        /// </returns>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetActiveGoalRegistrationsForPatient( 
                [ ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(AllowNull=true), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId="CONSULT_CAREINSTANCE")]
                 ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference careInstanceType,  ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            // The careInstanceType attribute sets AllowNull=true, so a null reference is packed
            // into the parameter list as is. The parameters are listed in the same order as the
            // method declares them.
            var actionInfo = new ActionInfo("GetActiveGoalRegistrationsForPatient", "http://schemas.zenrenor.example/platformservices/servicecontract/IGoalReportService/GetActiveGoalRegistrationsForPatient", "http://schemas.zenrenor.example/platformservices/servicecontract/IGoalReportService/GetActiveGoalRegistrationsForPatientResponse",
                new [] {
					new ActionParameterInfo("careInstanceType", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), careInstanceType),
					new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)
                }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
            // A reference type result can come back null without error. A result of any type other
            // than ExchangeCollection throws InvalidCastException.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection) _workFunc(actionInfo);
        }
        /// <summary>
        /// Gets the 'GetGoalRegistrationsForPatient' service view.
        /// </summary>
        /// <param name="careInstanceType">
        /// input parameter containing the identifier of a care instance type.
        /// </param>
        /// <param name="options">
        /// input parameter containing the options used to generated the service view response.
        /// </param>
        /// <returns>
        /// The 'GetGoalRegistrationsForPatient' service view representing all the goals ever registered for a care instance.
        /// </returns>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetGoalRegistrationsForPatient( 
                [ ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(AllowNull=true), ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId="CONSULT_CAREINSTANCE")]
                 ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference careInstanceType,  ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            // The parameters and return type are the same as GetActiveGoalRegistrationsForPatient.
            // Only the action name and the two addresses differ, so copying between these methods
            // needs all three strings changed together.
            var actionInfo = new ActionInfo("GetGoalRegistrationsForPatient", "http://schemas.zenrenor.example/platformservices/servicecontract/IGoalReportService/GetGoalRegistrationsForPatient", "http://schemas.zenrenor.example/platformservices/servicecontract/IGoalReportService/GetGoalRegistrationsForPatientResponse",
                new [] {
					new ActionParameterInfo("careInstanceType", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), careInstanceType),
					new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)
                }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
            // The result is cast to ExchangeCollection, so the work function must return that type
            // or null.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection) _workFunc(actionInfo);
        }
        /// <summary>
        /// Gets the 'GetGoalRegistration' service view.
        /// </summary>
        /// <param name="goalRegistration">
        /// input parameter containing the identifying goal registration whose data will be returned in the service view response
        /// </param>
        /// <param name="options">
        /// input parameter containing the options used to generated the service view response.
        /// </param>
        /// <returns>
        /// The 'GetGoalRegistration' service view representing an identified goal registration.
        /// </returns>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetGoalRegistration( 
                [ ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId="VPK_DOELREG")]
                 ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference goalRegistration,  ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // goalRegistration carries a class id attribute but no AllowNull, unlike the care
            // instance parameters above. It is still packed here without any local null check.
            var actionInfo = new ActionInfo("GetGoalRegistration", "http://schemas.zenrenor.example/platformservices/servicecontract/IGoalReportService/GetGoalRegistration", "http://schemas.zenrenor.example/platformservices/servicecontract/IGoalReportService/GetGoalRegistrationResponse",
                new [] {
					new ActionParameterInfo("goalRegistration", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), goalRegistration),
					new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
                }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
            // The result is cast to ExchangeObject, not a collection, because this call returns a
            // single registration.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject) _workFunc(actionInfo);
        }
    }
}
