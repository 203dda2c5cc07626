// ZenreNor.PlatformServices.PatientRecord.Contracts
// .NET Standard 2.0

#pragma warning disable CS0067 // Ignore unused events
#pragma warning disable CS1591 // Ignore missing XML comments

using ZenreNor.PlatformServices.Shared.Utilities;

using ZenreNor.PlatformServices.Shared.Protocol;

using ZenreNor.PlatformServices.PatientRecord.Contracts;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{

    /// <summary>
    /// Implements the asynchronous dossier problem contract without doing any work itself: each
    /// method packs its call into an ActionInfo and hands it to a worker delegate given at
    /// construction. The ActionInfo carries the method name, the request and response action URIs,
    /// each argument with its declared type, and the expected result type. The method then awaits
    /// the asynchronous worker and casts what it returns, so the worker owns transport,
    /// serialization and errors.
    /// </summary>
    public sealed class IDossierProblemServiceAsyncProxy : IDossierProblemServiceAsync, IServiceProxy
    {
        readonly System.Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Asynchronous worker used by every method below; what it returns must match the action's
        /// declared return type or the cast after the await fails.
        /// </summary>
        readonly System.Func<ActionInfo, System.Threading.Tasks.Task<object>> _workAsyncFunc;

        /// <summary>
        /// Converts the NewProxy method group to a factory delegate, so NewProxy's signature must
        /// stay compatible with CreateServiceProxyDelegate for this to compile.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        public static IServiceProxy NewProxy(
                System.Func<ActionInfo, object> workFunc,
                System.Func<ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            return new IDossierProblemServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Workers are stored without a null check; a null asynchronous worker surfaces only on the
        /// first call, as a faulted task holding a NullReferenceException.
        /// </summary>
        public IDossierProblemServiceAsyncProxy(
                System.Func<ActionInfo, object> workFunc,
                System.Func<ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        public async System.Threading.Tasks.Task<ExchangeCollection> GetDiagnoseProblemsAsync(
                [HiXClassId(ClassId = "DOSSIER_GENDOSS")]
                HiXObjectReference genericDossier,
                ServiceQueryOptions options)
        {
            // The request action is the operation name without the Async suffix, and the response
            // action adds Response to it. Parameter names, order and types mirror the signature,
            // so this array must change with it.
            var actionInfo = new ActionInfo(
                    "GetDiagnoseProblemsAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IDossierProblemService/GetDiagnoseProblems",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IDossierProblemService/GetDiagnoseProblemsResponse",
                    new ActionParameterInfo[]
                    {
                            new ActionParameterInfo("genericDossier", typeof(HiXObjectReference), genericDossier),
                            new ActionParameterInfo("options", typeof(ServiceQueryOptions), options),
                    },
                    typeof(ExchangeCollection),
                    null);
            // ConfigureAwait(false) keeps the continuation off the caller's synchronization
            // context; the cast is the only check on the worker's result.
            return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        public async System.Threading.Tasks.Task<ExchangeCollection> GetRelevantProblemsAsync(
                [HiXClassId(ClassId = "DOSSIER_GENDOSS")]
                HiXObjectReference genericDossier,
                ServiceQueryOptions options)
        {
            // Same shape as GetDiagnoseProblemsAsync; only the method name and the two action URIs
            // differ.
            var actionInfo = new ActionInfo(
                    "GetRelevantProblemsAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IDossierProblemService/GetRelevantProblems",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IDossierProblemService/GetRelevantProblemsResponse",
                    new ActionParameterInfo[]
                    {
                            new ActionParameterInfo("genericDossier", typeof(HiXObjectReference), genericDossier),
                            new ActionParameterInfo("options", typeof(ServiceQueryOptions), options),
                    },
                    typeof(ExchangeCollection),
                    null);
            // Exceptions thrown by the worker reach the caller through this await.
            return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        public async System.Threading.Tasks.Task<ExchangeCollection> GetOtherProblemsAsync(
                [HiXClassId(ClassId = "DOSSIER_GENDOSS")]
                HiXObjectReference genericDossier,
                ServiceQueryOptions options)
        {
            // Only the operation name in the three strings differs from the two methods above.
            var actionInfo = new ActionInfo(
                    "GetOtherProblemsAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IDossierProblemService/GetOtherProblems",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IDossierProblemService/GetOtherProblemsResponse",
                    new ActionParameterInfo[]
                    {
                            new ActionParameterInfo("genericDossier", typeof(HiXObjectReference), genericDossier),
                            new ActionParameterInfo("options", typeof(ServiceQueryOptions), options),
                    },
                    typeof(ExchangeCollection),
                    null);
            return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
    }

}
