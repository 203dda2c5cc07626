/*
 * Wraps the asynchronous patient-status contract in a proxy that turns each of its eight methods
 * into an ActionInfo description. Each method awaits an injected asynchronous work delegate for
 * its result. NewProxy, exposed through NewProxyDelegate as a CreateServiceProxyDelegate, builds
 * the proxy, and the constructor keeps a synchronous and an asynchronous delegate in readonly
 * fields. Each method records its name, its request and response action URIs, its arguments by
 * name and declared type, and its result type with a typed default, then converts the delegate's
 * object result back. Most methods return ExchangeCollection; one returns a single ExchangeObject
 * and one a DateTime, which is unboxed rather than reference-cast. System.Collections.Generic is
 * imported for the Dictionary filters.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using ZenreNor.PlatformServices.DDR.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IPatientStatusServiceAsyncProxy :
        ZenreNor.PlatformServices.DDR.Contracts.IPatientStatusServiceAsync, ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
    {
        /// <summary>
        /// Synchronous delegate from the constructor. It is readonly and kept for the proxy's
        /// lifetime.
        /// </summary>
        private readonly System.Func<ActionInfo, object> _workFunc;

        /// <summary>
        /// Asynchronous delegate invoked by all eight methods. Whatever object its task yields is
        /// what they convert and return.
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
            // Matches CreateServiceProxyDelegate, so NewProxyDelegate can return it directly. Each
            // call creates a separate proxy.
            return new IPatientStatusServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IPatientStatusServiceAsyncProxy"/> class.
        /// </summary>
        /// <param name="workFunc">The work that is used for communication with the webservice.</param>
        /// <param name="workAsyncFunc">The work that is used for communication with the webservice using async methods.</param>
        public IPatientStatusServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // Both assignments accept null without complaint. A null async delegate fails with
            // NullReferenceException at the first Invoke instead.
            _workFunc = workFunc;

            _workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// Takes only query options, so the request carries a one-entry parameter array.
        /// </summary>
        public async Task<ExchangeCollection> GetMyMobileAnswerOverviewTemplatesAsync(ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("GetMyMobileAnswerOverviewTemplatesAsync", "http://schemas.zenrenor.example/platformservices/servicecontract/IPatientStatusService/GetMyMobileAnswerOverviewTemplates", "http://schemas.zenrenor.example/platformservices/servicecontract/IPatientStatusService/GetMyMobileAnswerOverviewTemplatesResponse", new ActionParameterInfo[]{new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), (ExchangeCollection)null);

            return (ExchangeCollection)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// linkedObject is marked AllowNull = true with class-id validation disabled, while
        /// template keeps its class id. The proxy passes both on as given.
        /// </summary>
        public async Task<System.DateTime> GetLastAnswerSetDateTimeAsync([HiXClassId(ClassId = "VRLIJST_BEASJAB")] HiXObjectReference template, [DisableHiXClassIdValidation][HiXParameter(AllowNull = true)] HiXObjectReference linkedObject)
        {
            // default(DateTime) stands where the other methods pass a typed null, because DateTime
            // is a value type and has no null.
            ActionInfo actionInfo = new ActionInfo("GetLastAnswerSetDateTimeAsync", "http://schemas.zenrenor.example/platformservices/servicecontract/IPatientStatusService/GetLastAnswerSetDateTime", "http://schemas.zenrenor.example/platformservices/servicecontract/IPatientStatusService/GetLastAnswerSetDateTimeResponse", new ActionParameterInfo[]{new ActionParameterInfo("template", typeof(HiXObjectReference), template), new ActionParameterInfo("linkedObject", typeof(HiXObjectReference), linkedObject)}, typeof(System.DateTime), default(System.DateTime));

            // This is an unboxing conversion, not a reference cast. A null result throws
            // NullReferenceException, and a boxed value of any other type, such as a string,
            // throws InvalidCastException.
            return (System.DateTime)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// The only method taking ServiceViewOptions instead of ServiceQueryOptions and returning
        /// one ExchangeObject rather than a collection.
        /// </summary>
        public async Task<ExchangeObject> GetAnswerSetObjectAsync([HiXClassId(ClassId = "VRLIJST_LSTOPSLG")] HiXObjectReference answerSet, [HiXClassId(ClassId = "VRLIJST_BEASJAB")] HiXObjectReference template, ServiceViewOptions options)
        {
            // The three entries follow signature order: answerSet, template, options.
            ActionInfo actionInfo = new ActionInfo("GetAnswerSetObjectAsync", "http://schemas.zenrenor.example/platformservices/servicecontract/IPatientStatusService/GetAnswerSetObject", "http://schemas.zenrenor.example/platformservices/servicecontract/IPatientStatusService/GetAnswerSetObjectResponse", new ActionParameterInfo[]{new ActionParameterInfo("answerSet", typeof(HiXObjectReference), answerSet), new ActionParameterInfo("template", typeof(HiXObjectReference), template), new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), (ExchangeObject)null);

            // A null result casts to null, and an object of another type throws
            // InvalidCastException.
            return (ExchangeObject)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// answerSets is a HiXCollectionReference and is recorded with that declared type, unlike
        /// the single references elsewhere.
        /// </summary>
        public async Task<ExchangeCollection> GetAnswerSetObjectsAsync([HiXClassId(ClassId = "VRLIJST_LSTOPSLG")] HiXCollectionReference answerSets, [HiXClassId(ClassId = "VRLIJST_BEASJAB")] HiXObjectReference template, ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("GetAnswerSetObjectsAsync", "http://schemas.zenrenor.example/platformservices/servicecontract/IPatientStatusService/GetAnswerSetObjects", "http://schemas.zenrenor.example/platformservices/servicecontract/IPatientStatusService/GetAnswerSetObjectsResponse", new ActionParameterInfo[]{new ActionParameterInfo("answerSets", typeof(HiXCollectionReference), answerSets), new ActionParameterInfo("template", typeof(HiXObjectReference), template), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), (ExchangeCollection)null);

            return (ExchangeCollection)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// template and options are forwarded as the two parameters.
        /// </summary>
        public async Task<ExchangeCollection> GetQuestionnairesForAddingAnswerSetsAsync([HiXClassId(ClassId = "VRLIJST_BEASJAB")] HiXObjectReference template, ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("GetQuestionnairesForAddingAnswerSetsAsync", "http://schemas.zenrenor.example/platformservices/servicecontract/IPatientStatusService/GetQuestionnairesForAddingAnswerSets", "http://schemas.zenrenor.example/platformservices/servicecontract/IPatientStatusService/GetQuestionnairesForAddingAnswerSetsResponse", new ActionParameterInfo[]{new ActionParameterInfo("template", typeof(HiXObjectReference), template), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), (ExchangeCollection)null);

            return (ExchangeCollection)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Five arguments are packaged: two references, the inputValueName string, a
        /// Dictionary&lt;string, PostValue&gt; filter and query options. null is recorded for any
        /// of them without checks here.
        /// </summary>
        public async Task<ExchangeCollection> GetInputValueLookUpAsync([HiXClassId(ClassId = "VRLIJST_BEASJAB")] HiXObjectReference template, [DisableHiXClassIdValidation][HiXParameter(AllowNull = true)] HiXObjectReference linkedObject, string inputValueName, Dictionary<string, PostValue> filter, ServiceQueryOptions options)
        {
            // The filter's declared type is the closed generic Dictionary<string, PostValue>, so a
            // null filter still records that type.
            ActionInfo actionInfo = new ActionInfo("GetInputValueLookUpAsync", "http://schemas.zenrenor.example/platformservices/servicecontract/IPatientStatusService/GetInputValueLookUp", "http://schemas.zenrenor.example/platformservices/servicecontract/IPatientStatusService/GetInputValueLookUpResponse", new ActionParameterInfo[]{new ActionParameterInfo("template", typeof(HiXObjectReference), template), new ActionParameterInfo("linkedObject", typeof(HiXObjectReference), linkedObject), new ActionParameterInfo("inputValueName", typeof(string), inputValueName), new ActionParameterInfo("filter", typeof(Dictionary<string, PostValue>), filter), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), (ExchangeCollection)null);

            return (ExchangeCollection)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Takes the same parameters as GetInputValueLookUpAsync without inputValueName. That gives
        /// four entries in the same relative order.
        /// </summary>
        public async Task<ExchangeCollection> GetAnswerSetsForTemplateAsync([HiXClassId(ClassId = "VRLIJST_BEASJAB")] HiXObjectReference template, [DisableHiXClassIdValidation][HiXParameter(AllowNull = true)] HiXObjectReference linkedObject, Dictionary<string, PostValue> filter, ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("GetAnswerSetsForTemplateAsync", "http://schemas.zenrenor.example/platformservices/servicecontract/IPatientStatusService/GetAnswerSetsForTemplate", "http://schemas.zenrenor.example/platformservices/servicecontract/IPatientStatusService/GetAnswerSetsForTemplateResponse", new ActionParameterInfo[]{new ActionParameterInfo("template", typeof(HiXObjectReference), template), new ActionParameterInfo("linkedObject", typeof(HiXObjectReference), linkedObject), new ActionParameterInfo("filter", typeof(Dictionary<string, PostValue>), filter), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), (ExchangeCollection)null);

            return (ExchangeCollection)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Needs only one answer-set reference and query options.
        /// </summary>
        public async Task<ExchangeCollection> GetAnswerSetRecordObjectsWithDefaultSettingsAsync([HiXClassId(ClassId = "VRLIJST_LSTOPSLG")] HiXObjectReference answerSet, ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("GetAnswerSetRecordObjectsWithDefaultSettingsAsync", "http://schemas.zenrenor.example/platformservices/servicecontract/IPatientStatusService/GetAnswerSetRecordObjectsWithDefaultSettings", "http://schemas.zenrenor.example/platformservices/servicecontract/IPatientStatusService/GetAnswerSetRecordObjectsWithDefaultSettingsResponse", new ActionParameterInfo[]{new ActionParameterInfo("answerSet", typeof(HiXObjectReference), answerSet), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), (ExchangeCollection)null);

            // The result is converted like the other collection methods: null stays null, and any
            // non-ExchangeCollection object throws InvalidCastException.
            return (ExchangeCollection)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
        }
    }
}
