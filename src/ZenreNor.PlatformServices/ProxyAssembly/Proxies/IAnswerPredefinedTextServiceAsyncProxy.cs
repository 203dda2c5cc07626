/*
 * Exposes the asynchronous predefined-text contract as a thin proxy. Each call becomes an
 * ActionInfo request that is handed to a delegate supplied from outside. A factory reaches
 * NewProxy through NewProxyDelegate and passes in a synchronous and an asynchronous work delegate,
 * which the constructor keeps in readonly fields. Both contract methods package their method name,
 * the request and response action URIs, every argument with its declared type, and the expected
 * result type. They then await the asynchronous delegate and cast the object it returns to the
 * contract's result type. No transport, validation or error handling happens in this class.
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
    public sealed class IAnswerPredefinedTextServiceAsyncProxy :
        ZenreNor.PlatformServices.DDR.Contracts.IAnswerPredefinedTextServiceAsync, ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
    {
        /// <summary>
        /// Synchronous work delegate taken from the constructor. It is readonly, so it cannot be
        /// replaced after construction.
        /// </summary>
        private readonly System.Func<ActionInfo, object> _workFunc;

        /// <summary>
        /// Asynchronous work delegate that both methods below invoke. The Task&lt;object&gt; it
        /// returns is the only source of their results.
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
            // Its signature matches CreateServiceProxyDelegate, which is why NewProxyDelegate can
            // return this method group. Every call builds a new proxy bound to the given
            // delegates.
            return new IAnswerPredefinedTextServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IAnswerPredefinedTextServiceAsyncProxy"/> class.
        /// </summary>
        /// <param name="workFunc">The work that is used for communication with the webservice.</param>
        /// <param name="workAsyncFunc">The work that is used for communication with the webservice using async methods.</param>
        public IAnswerPredefinedTextServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // Neither delegate is checked for null. A null workAsyncFunc fails only later, with a
            // NullReferenceException when a contract method calls Invoke.
            _workFunc = workFunc;

            _workAsyncFunc = workAsyncFunc;
        }

        public async Task<ExchangeCollection> GetMyPredefinedTextsForQuestionAsync([HiXClassId(ClassId = "VRLIJST_OBJ_ASSO")] HiXObjectReference questionnaireObjectLink, [HiXClassId(ClassId = "VRLIJST_VRAGEN")] HiXObjectReference question, bool plainText, bool simpleInputField, bool simpleOptionList, bool collectionInputFieldWithUI, bool nestedPredefinedText, ServiceQueryOptions options)
        {
            // The first string is the method name with its Async suffix, while both URIs use the
            // name without it and the second adds Response. Arguments are listed by name in
            // signature order with their declared types, so a null reference still carries
            // HiXObjectReference as its type, and the bool flags are boxed.
            ActionInfo actionInfo = new ActionInfo("GetMyPredefinedTextsForQuestionAsync", "http://schemas.zenrenor.example/platformservices/servicecontract/IAnswerPredefinedTextService/GetMyPredefinedTextsForQuestion", "http://schemas.zenrenor.example/platformservices/servicecontract/IAnswerPredefinedTextService/GetMyPredefinedTextsForQuestionResponse", new ActionParameterInfo[]{new ActionParameterInfo("questionnaireObjectLink", typeof(HiXObjectReference), questionnaireObjectLink), new ActionParameterInfo("question", typeof(HiXObjectReference), question), new ActionParameterInfo("plainText", typeof(bool), plainText), new ActionParameterInfo("simpleInputField", typeof(bool), simpleInputField), new ActionParameterInfo("simpleOptionList", typeof(bool), simpleOptionList), new ActionParameterInfo("collectionInputFieldWithUI", typeof(bool), collectionInputFieldWithUI), new ActionParameterInfo("nestedPredefinedText", typeof(bool), nestedPredefinedText), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), (ExchangeCollection)null);

            // ConfigureAwait(false) lets the continuation run without the caller's synchronization
            // context. A null result casts to null, while an object of another type throws
            // InvalidCastException.
            return (ExchangeCollection)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
        }

        public async Task<string> ExecutePredefinedTextForQuestionAsync([HiXClassId(ClassId = "VRLIJST_OBJ_ASSO")] HiXObjectReference questionnaireObjectLink, [HiXClassId(ClassId = "VRLIJST_VRAGEN")] HiXObjectReference question, [HiXClassId("PDTEXT_PREDEFTEX")] HiXObjectReference predefinedText, [HiXClassId("PDTEXT_DICLINK")] HiXObjectReference dictionaryLink)
        {
            ActionInfo actionInfo = new ActionInfo("ExecutePredefinedTextForQuestionAsync", "http://schemas.zenrenor.example/platformservices/servicecontract/IAnswerPredefinedTextService/ExecutePredefinedTextForQuestion", "http://schemas.zenrenor.example/platformservices/servicecontract/IAnswerPredefinedTextService/ExecutePredefinedTextForQuestionResponse", new ActionParameterInfo[]{new ActionParameterInfo("questionnaireObjectLink", typeof(HiXObjectReference), questionnaireObjectLink), new ActionParameterInfo("question", typeof(HiXObjectReference), question), new ActionParameterInfo("predefinedText", typeof(HiXObjectReference), predefinedText), new ActionParameterInfo("dictionaryLink", typeof(HiXObjectReference), dictionaryLink)}, typeof(string), (string)null);

            // The result is handled as above but cast to string, so a non-string object from the
            // delegate throws InvalidCastException here.
            return (string)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
        }
    }
}
