using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.Nursing.Contracts;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Proxy for the goal report configuration contract. Each method packs its call into an
    /// ActionInfo and runs it synchronously through the supplied work function, then casts the
    /// result.
    /// </summary>
    public sealed class IGoalReportConfigurationServiceProxy : ZenreNor.PlatformServices.Nursing.Contracts.IGoalReportConfigurationService, IServiceProxy
    {
        /// <summary>
        /// Returns a delegate which creates a new proxy
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            // The method group converts here only because NewProxy has the delegate's signature.
            // Changing NewProxy's parameters breaks this line.
            return (CreateServiceProxyDelegate) NewProxy;
        }
        /// <summary>
        /// Creates a new proxy
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // Both functions are passed through unchecked. A null workFunc surfaces only when the
            // first service method runs, as a NullReferenceException.
            return new IGoalReportConfigurationServiceProxy(workFunc, workAsyncFunc);
        }
        private readonly Func<ActionInfo, object> _workFunc;
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;
        /// <summary>
        /// Creates a new instance of the <see cref="IGoalReportConfigurationServiceProxy"/> class.
        /// </summary>
        /// <param name="workFunc">The function that will be executed in order to invoke the service operation on the server</param>
        /// <param name="workAsyncFunc">The function that will be executed in order to invoke the service operation on the server asynchronously</param>
        public IGoalReportConfigurationServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // Neither function is validated or wrapped. The proxy holds whatever the caller
            // supplied for its whole lifetime.
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }
        /// <summary>
        /// Get the 'GetGoalReportForPatientQuestionnaire' service view.
        /// </summary>
        /// <param name="options">
        /// input parameter representing the options used to generate a service view response.
        /// </param>
        /// <returns>
        /// The 'GetGoalReportForPatientQuestionnaire' service view representing a specific goal report questionnaire for a patient
        /// </returns>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetGoalReportForPatientQuestionnaire( ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // The action address is the contract namespace plus the method name, and the reply
            // address adds "Response". Renaming the method without changing both strings gives a
            // mismatch between the method and the addresses it sends.
            var actionInfo = new ActionInfo("GetGoalReportForPatientQuestionnaire", "http://schemas.zenrenor.example/platformservices/servicecontract/IGoalReportConfigurationService/GetGoalReportForPatientQuestionnaire", "http://schemas.zenrenor.example/platformservices/servicecontract/IGoalReportConfigurationService/GetGoalReportForPatientQuestionnaireResponse",
                new [] {
					new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
                }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
            // The cast assumes the work function returns an ExchangeObject or null. Any other type
            // throws InvalidCastException here rather than inside the work function.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject) _workFunc(actionInfo);
        }
        /// <summary>
        /// Gets all goal report question configurations for all goal reports in shared or in your department
        /// </summary>
        /// <param name="options">
        /// input parameter representing the configuration of available questions for a goal report. 
        /// </param>
        /// <returns>
        /// Exchange object containing configuration of available questions for one or more goal reports 
        /// </returns>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetGoalReportQuestionnaire( ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // The parameter name string "options" matches the C# parameter name. Keep them in step
            // if either is renamed.
            var actionInfo = new ActionInfo("GetGoalReportQuestionnaire", "http://schemas.zenrenor.example/platformservices/servicecontract/IGoalReportConfigurationService/GetGoalReportQuestionnaire", "http://schemas.zenrenor.example/platformservices/servicecontract/IGoalReportConfigurationService/GetGoalReportQuestionnaireResponse",
                new [] {
					new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)
                }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject) _workFunc(actionInfo);
        }
    }
}
