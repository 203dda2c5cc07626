/*
 * Implements the asynchronous answer-set contract by describing each call as an ActionInfo and
 * passing it to an injected asynchronous work function. Construction goes through NewProxy, which
 * callers reach as a CreateServiceProxyDelegate, and it stores a synchronous and an asynchronous
 * delegate in readonly fields. The three methods share one shape. Each builds the request
 * description with the method name, request and response action URIs and named, typed arguments.
 * Each then awaits the async delegate without resuming on the captured context and casts the
 * object result to ExchangeCollection.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using ZenreNor.PlatformServices.DDR.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IAnswerSetServiceAsyncProxy :
        ZenreNor.PlatformServices.DDR.Contracts.IAnswerSetServiceAsync, ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
    {
        /// <summary>
        /// Synchronous delegate stored from workFunc and fixed for the proxy's lifetime.
        /// </summary>
        private readonly System.Func<ActionInfo, object> _workFunc;

        /// <summary>
        /// Delegate behind every method of this class. Each call passes it one newly built
        /// ActionInfo.
        /// </summary>
        private readonly System.Func<ActionInfo, System.Threading.Tasks.Task<object>> _workAsyncFunc;

        /// <summary>
        /// Returns a function pointer that can be used to create new instances of this proxy
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate() { return NewProxy; }

        /// <summary>
        /// Creates a new instance of this proxy
        /// </summary>
        public static ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // A new instance is returned per call, so proxies share delegates only when the caller
            // passes the same ones.
            return new IAnswerSetServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IAnswerSetServiceAsyncProxy"/> class.
        /// </summary>
        /// <param name="workFunc">The work that is used for communication with the webservice.</param>
        /// <param name="workAsyncFunc">The work that is used for communication with the webservice using async methods.</param>
        public IAnswerSetServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // There are no null checks. A null async delegate shows up as a NullReferenceException
            // on the first method call, not here.
            _workFunc = workFunc;

            _workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// Unlike questionnaire, linkedObject carries AllowNull = true and
        /// DisableHiXClassIdValidation. The proxy forwards it unchanged, null included.
        /// </summary>
        public async Task<ExchangeCollection> GetAnswerSetsForLinkedObjectAsync([HiXClassId(ClassId = "VRLIJST_LIJSTDEF")] HiXObjectReference questionnaire, [DisableHiXClassIdValidation][HiXParameter(AllowNull = true)] HiXObjectReference linkedObject, ServiceQueryOptions options)
        {
            // The declared typeof(HiXObjectReference) is recorded instead of the runtime type, so
            // a null linkedObject still has a parameter type. The typed null at the end is passed
            // next to typeof(ExchangeCollection).
            ActionInfo actionInfo = new ActionInfo("GetAnswerSetsForLinkedObjectAsync", "http://schemas.zenrenor.example/platformservices/servicecontract/IAnswerSetService/GetAnswerSetsForLinkedObject", "http://schemas.zenrenor.example/platformservices/servicecontract/IAnswerSetService/GetAnswerSetsForLinkedObjectResponse", new ActionParameterInfo[]{new ActionParameterInfo("questionnaire", typeof(HiXObjectReference), questionnaire), new ActionParameterInfo("linkedObject", typeof(HiXObjectReference), linkedObject), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), (ExchangeCollection)null);

            return (ExchangeCollection)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Takes the same parameters and attributes as GetAnswerSetsForLinkedObjectAsync. Only the
        /// method name and the two action URIs differ.
        /// </summary>
        public async Task<ExchangeCollection> GetHistoricalAnswerSetsForLinkedObjectAsync([HiXClassId(ClassId = "VRLIJST_LIJSTDEF")] HiXObjectReference questionnaire, [DisableHiXClassIdValidation][HiXParameter(AllowNull = true)] HiXObjectReference linkedObject, ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("GetHistoricalAnswerSetsForLinkedObjectAsync", "http://schemas.zenrenor.example/platformservices/servicecontract/IAnswerSetService/GetHistoricalAnswerSetsForLinkedObject", "http://schemas.zenrenor.example/platformservices/servicecontract/IAnswerSetService/GetHistoricalAnswerSetsForLinkedObjectResponse", new ActionParameterInfo[]{new ActionParameterInfo("questionnaire", typeof(HiXObjectReference), questionnaire), new ActionParameterInfo("linkedObject", typeof(HiXObjectReference), linkedObject), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), (ExchangeCollection)null);

            return (ExchangeCollection)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Takes only query options, so its parameter array holds a single entry.
        /// </summary>
        public async Task<ExchangeCollection> GetMyMobileQuestionnairesForAddingAnswerSetAsync(ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("GetMyMobileQuestionnairesForAddingAnswerSetAsync", "http://schemas.zenrenor.example/platformservices/servicecontract/IAnswerSetService/GetMyMobileQuestionnairesForAddingAnswerSet", "http://schemas.zenrenor.example/platformservices/servicecontract/IAnswerSetService/GetMyMobileQuestionnairesForAddingAnswerSetResponse", new ActionParameterInfo[]{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), (ExchangeCollection)null);

            // A null result becomes a null collection. Any other object that is not an
            // ExchangeCollection throws InvalidCastException.
            return (ExchangeCollection)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
        }
    }
}
