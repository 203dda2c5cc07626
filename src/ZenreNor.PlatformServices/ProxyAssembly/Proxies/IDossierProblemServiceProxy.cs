/*
 * Implements IDossierProblemService on the client by turning each call into an ActionInfo
 * description and handing it to a delegate supplied at construction. Instances come from NewProxy,
 * directly or through the delegate that NewProxyDelegate returns, and both delegates are stored
 * unchanged. Each query method builds its description, runs it through the synchronous delegate
 * and casts the returned object to ExchangeCollection.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.PatientRecord.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// A client service proxy that calls the server side proxy to execute the methods called by IDossierProblemService
    /// </summary>
    public sealed class IDossierProblemServiceProxy : IDossierProblemService, IServiceProxy 
    {
        /// <summary>
        /// Runs a described operation synchronously and returns its untyped result; the constructor
        /// does not check it, so a null value surfaces as a NullReferenceException on the first
        /// query.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        public static CreateServiceProxyDelegate NewProxyDelegate ()
        {
            // The method group converts to CreateServiceProxyDelegate, so the parameter list of
            // NewProxy must stay in step with that delegate type.
            return NewProxy;
        }

        public static IServiceProxy NewProxy (Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IDossierProblemServiceProxy (workFunc, workAsyncFunc);
        }

        public IDossierProblemServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }
    
        public ExchangeCollection GetDiagnoseProblems([HiXClassId(ClassId="DOSSIER_GENDOSS")] HiXObjectReference genericDossier, ServiceQueryOptions options)
        {
            // The ActionInfo carries the operation name, the request and reply action URIs, each
            // argument as name, declared type and value in signature order, and the expected
            // result type; the HiXClassId attribute stays on the signature and is not copied into
            // the description.
            var operationInfo = new ActionInfo("GetDiagnoseProblems", "http://schemas.zenrenor.com/platformservices/servicecontract/IDossierProblemService/GetDiagnoseProblems", "http://schemas.zenrenor.com/platformservices/servicecontract/IDossierProblemService/GetDiagnoseProblemsResponse", new[]
            {
                new ActionParameterInfo("genericDossier", typeof(HiXObjectReference), genericDossier), 
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options), 
            }, typeof(ExchangeCollection), null);
            // The cast throws InvalidCastException if the delegate returns an object of another
            // type.
            return (ExchangeCollection)_workFunc.Invoke(operationInfo);
        }
    
        public ExchangeCollection GetRelevantProblems([HiXClassId(ClassId="DOSSIER_GENDOSS")] HiXObjectReference genericDossier, ServiceQueryOptions options)
        {
            // Same shape as GetDiagnoseProblems; only the operation name and the two action URIs
            // differ.
            var operationInfo = new ActionInfo("GetRelevantProblems", "http://schemas.zenrenor.com/platformservices/servicecontract/IDossierProblemService/GetRelevantProblems", "http://schemas.zenrenor.com/platformservices/servicecontract/IDossierProblemService/GetRelevantProblemsResponse", new[]
            {
                new ActionParameterInfo("genericDossier", typeof(HiXObjectReference), genericDossier), 
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options), 
            }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)_workFunc.Invoke(operationInfo);
        }
    
        public ExchangeCollection GetOtherProblems([HiXClassId(ClassId="DOSSIER_GENDOSS")] HiXObjectReference genericDossier, ServiceQueryOptions options)
        {
            var operationInfo = new ActionInfo("GetOtherProblems", "http://schemas.zenrenor.com/platformservices/servicecontract/IDossierProblemService/GetOtherProblems", "http://schemas.zenrenor.com/platformservices/servicecontract/IDossierProblemService/GetOtherProblemsResponse", new[]
            {
                new ActionParameterInfo("genericDossier", typeof(HiXObjectReference), genericDossier), 
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options), 
            }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)_workFunc.Invoke(operationInfo);
        }
    }
}
