/*
 * Implements three asynchronous service contracts by turning each call into a description of the
 * remote operation and passing it to a function supplied at construction. Every method packs
 * several things into an ActionInfo: the operation name, the request and response action URIs, the
 * named and typed arguments, the result type and a default result value. It then awaits the
 * supplied asynchronous handler with that ActionInfo and casts the returned object to its declared
 * result type. The classes hold no state besides the two handlers, so one instance can serve any
 * number of calls in any order. Instances come from the constructor, or from NewProxy, which
 * NewProxyDelegate hands out as a CreateServiceProxyDelegate.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using IGoalReportConfigurationServiceAsync = ZenreNor.PlatformServices.Nursing.Contracts.IGoalReportConfigurationServiceAsync;
using IGoalReportServiceAsync = ZenreNor.PlatformServices.Nursing.Contracts.IGoalReportServiceAsync;
using INursingConfigurationServiceAsync = ZenreNor.PlatformServices.Nursing.Contracts.INursingConfigurationServiceAsync;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies {
#line 1 "Generate proxies"
    /// <summary>
    /// All behaviour comes from the handlers passed in, so two proxies built with the same handlers
    /// act identically.
    /// </summary>
    public sealed class IGoalReportConfigurationServiceAsyncProxy : IGoalReportConfigurationServiceAsync, IServiceProxy {
        /// <summary>
        /// Both handlers are set once in the constructor and are readonly, so a proxy cannot be
        /// re-pointed at another handler after creation.
        /// </summary>
        readonly Func<ActionInfo, object> _workFunc;
        readonly Func<ActionInfo, Task<object>> _workAsyncFunc;
        /// <summary>
        /// Returns the NewProxy method group converted to CreateServiceProxyDelegate, so callers
        /// can build this proxy without naming its type; this compiles only while NewProxy's
        /// parameters and return type fit that delegate.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate() {
            return NewProxy;
        }
        /// <summary>
        /// Returns the new proxy typed as IServiceProxy rather than as the concrete class.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc) {
            return new IGoalReportConfigurationServiceAsyncProxy(workFunc, workAsyncFunc);
        }
        /// <summary>
        /// No argument checks are made here: a null asynchronous handler only shows up at the first
        /// method call, as a NullReferenceException when it is invoked.
        /// </summary>
        public IGoalReportConfigurationServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc) {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }
        public async Task<ExchangeObject> GetGoalReportForPatientQuestionnaireAsync(ServiceViewOptions options) {
            // The two URIs differ only by the Response suffix on the second, and both drop the
            // Async suffix that the operation name keeps; for example,
            // GetGoalReportForPatientQuestionnaireAsync maps to
            // .../GetGoalReportForPatientQuestionnaire and
            // .../GetGoalReportForPatientQuestionnaireResponse.
            var actionInfo = new ActionInfo("GetGoalReportForPatientQuestionnaireAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IGoalReportConfigurationService/GetGoalReportForPatientQuestionnaire", "http://schemas.zenrenor.com/platformservices/servicecontract/IGoalReportConfigurationService/GetGoalReportForPatientQuestionnaireResponse", new[] { new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            // ConfigureAwait(false) lets the continuation run without the caller's synchronization
            // context. The reference cast lets a null result through but throws
            // InvalidCastException if the handler yields some other type.
            return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        public async Task<ExchangeObject> GetGoalReportQuestionnaireAsync(ServiceViewOptions options) {
            var actionInfo = new ActionInfo("GetGoalReportQuestionnaireAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IGoalReportConfigurationService/GetGoalReportQuestionnaire", "http://schemas.zenrenor.com/platformservices/servicecontract/IGoalReportConfigurationService/GetGoalReportQuestionnaireResponse", new[] { new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
    }
#line 1 "Generate proxies"
    /// <summary>
    /// Each of its three operations takes a HiXObjectReference plus an options object and is
    /// addressed under the IGoalReportService action URIs.
    /// </summary>
    public sealed class IGoalReportServiceAsyncProxy : IGoalReportServiceAsync, IServiceProxy {
        readonly Func<ActionInfo, object> _workFunc;
        readonly Func<ActionInfo, Task<object>> _workAsyncFunc;
        public static CreateServiceProxyDelegate NewProxyDelegate() {
            return NewProxy;
        }
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc) {
            return new IGoalReportServiceAsyncProxy(workFunc, workAsyncFunc);
        }
        public IGoalReportServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc) {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }
        /// <summary>
        /// The attributes on careInstanceType stay on the method signature only:
        /// ActionParameterInfo records the name, declared type and value, so a null reference
        /// reaches the handler as a plain null value.
        /// </summary>
        public async Task<ExchangeCollection> GetActiveGoalRegistrationsForPatientAsync([HiXClassId(ClassId = "CONSULT_CAREINSTANCE"), HiXParameter(AllowNull = true)] HiXObjectReference careInstanceType, ServiceQueryOptions options) {
            // Arguments are listed in signature order, careInstanceType then options, each tagged
            // with its declared parameter type rather than the runtime type of the value.
            var actionInfo = new ActionInfo("GetActiveGoalRegistrationsForPatientAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IGoalReportService/GetActiveGoalRegistrationsForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IGoalReportService/GetActiveGoalRegistrationsForPatientResponse", new[] { new ActionParameterInfo("careInstanceType", typeof(HiXObjectReference), careInstanceType), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        public async Task<ExchangeCollection> GetGoalRegistrationsForPatientAsync([HiXClassId(ClassId = "CONSULT_CAREINSTANCE"), HiXParameter(AllowNull = true)] HiXObjectReference careInstanceType, ServiceQueryOptions options) {
            var actionInfo = new ActionInfo("GetGoalRegistrationsForPatientAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IGoalReportService/GetGoalRegistrationsForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IGoalReportService/GetGoalRegistrationsForPatientResponse", new[] { new ActionParameterInfo("careInstanceType", typeof(HiXObjectReference), careInstanceType), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// Follows the same pattern as the two collection queries, but goalRegistration has no
        /// AllowNull attribute, the options are ServiceViewOptions, and the result is a single
        /// ExchangeObject.
        /// </summary>
        public async Task<ExchangeObject> GetGoalRegistrationAsync([HiXClassId(ClassId = "VPK_DOELREG")] HiXObjectReference goalRegistration, ServiceViewOptions options) {
            var actionInfo = new ActionInfo("GetGoalRegistrationAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IGoalReportService/GetGoalRegistration", "http://schemas.zenrenor.com/platformservices/servicecontract/IGoalReportService/GetGoalRegistrationResponse", new[] { new ActionParameterInfo("goalRegistration", typeof(HiXObjectReference), goalRegistration), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
    }
#line 1 "Generate proxies"
    /// <summary>
    /// Mixes reference-typed results with one int result; GetMaxTextLengthForOrderAsync shows how
    /// the default value and the cast change for a value type.
    /// </summary>
    public sealed class INursingConfigurationServiceAsyncProxy : INursingConfigurationServiceAsync, IServiceProxy {
        readonly Func<ActionInfo, object> _workFunc;
        readonly Func<ActionInfo, Task<object>> _workAsyncFunc;
        public static CreateServiceProxyDelegate NewProxyDelegate() {
            return NewProxy;
        }
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc) {
            return new INursingConfigurationServiceAsyncProxy(workFunc, workAsyncFunc);
        }
        public INursingConfigurationServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc) {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }
        public async Task<ExchangeCollection> GetNursingShiftsAsync(ServiceQueryOptions options) {
            var actionInfo = new ActionInfo("GetNursingShiftsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/INursingConfigurationService/GetNursingShifts", "http://schemas.zenrenor.com/platformservices/servicecontract/INursingConfigurationService/GetNursingShiftsResponse", new[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// Differs from GetNursingShiftsAsync only in its operation name and URIs; any difference
        /// between the two results is decided entirely by the handler.
        /// </summary>
        public async Task<ExchangeCollection> GetShiftsForActivityPlanFilterAsync(ServiceQueryOptions options) {
            var actionInfo = new ActionInfo("GetShiftsForActivityPlanFilterAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/INursingConfigurationService/GetShiftsForActivityPlanFilter", "http://schemas.zenrenor.com/platformservices/servicecontract/INursingConfigurationService/GetShiftsForActivityPlanFilterResponse", new[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        public async Task<int> GetMaxTextLengthForOrderAsync() {
            // With no parameters, an empty ActionParameterInfo array is passed rather than null.
            // The final argument is 0 where the other methods pass null, matching the value-type
            // result typeof(int).
            var actionInfo = new ActionInfo("GetMaxTextLengthForOrderAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/INursingConfigurationService/GetMaxTextLengthForOrder", "http://schemas.zenrenor.com/platformservices/servicecontract/INursingConfigurationService/GetMaxTextLengthForOrderResponse", new ActionParameterInfo[] {  }, typeof(int), 0);
            // Unboxing to int throws NullReferenceException if the handler's task yields null, and
            // InvalidCastException for any other boxed type, such as a long.
            return (int) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// A single-object view call like GetGoalReportQuestionnaireAsync, but addressed under the
        /// INursingConfigurationService action URIs.
        /// </summary>
        public async Task<ExchangeObject> GetHomecareCareCardAsync(ServiceViewOptions options) {
            var actionInfo = new ActionInfo("GetHomecareCareCardAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/INursingConfigurationService/GetHomecareCareCard", "http://schemas.zenrenor.com/platformservices/servicecontract/INursingConfigurationService/GetHomecareCareCardResponse", new[] { new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
    }
#line default
}
