/*
 * Implements IAnswerSetService by turning each call into a data description instead of executing
 * it. Every method builds an ActionInfo holding the operation name, its action and reply-action
 * identifiers, the arguments paired with their declared names and types, the expected return type
 * and a null default. It then invokes the synchronous work delegate given to the constructor. The
 * delegate's object result is cast to ExchangeCollection, the return type that all three methods
 * share.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.DDR.Contracts;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// The only state is the pair of readonly delegates, assigned once when the proxy is
    /// constructed.
    /// </summary>
    public sealed class IAnswerSetServiceProxy : IAnswerSetService, IServiceProxy
    {
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Stored alongside _workFunc; none of the three methods below calls it.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;
        
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            // Returning the method group relies on CreateServiceProxyDelegate having a signature
            // compatible with NewProxy.
            return NewProxy;
        }

        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IAnswerSetServiceProxy(workFunc, workAsyncFunc);
        }

        public IAnswerSetServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            // No null checks are made, so a missing workFunc fails only when one of the interface
            // methods first invokes it.
            _workAsyncFunc = workAsyncFunc;
        }
        
        #region IAnswerSetService members
        
        public ExchangeCollection GetAnswerSetsForLinkedObject([HiXClassId(ClassId="VRLIJST_LIJSTDEF")] HiXObjectReference questionnaire, [DisableHiXClassIdValidation, HiXParameter(AllowNull=true)] HiXObjectReference linkedObject, ServiceQueryOptions options)
        {
            // linkedObject may be null, as its HiXParameter attribute allows, and its entry still
            // records typeof(HiXObjectReference) because the declared type is written out rather
            // than read from the value.
            var actionInfo = new ActionInfo
            (
                name: "GetAnswerSetsForLinkedObject",
                action: @"http://schemas.platformservices.example/platformservices/servicecontract/IAnswerSetService/GetAnswerSetsForLinkedObject",
                replyAction: @"http://schemas.platformservices.example/platformservices/servicecontract/IAnswerSetService/GetAnswerSetsForLinkedObjectResponse",
                parameters: new[]
                {
                    new ActionParameterInfo("questionnaire", typeof(HiXObjectReference), questionnaire),
                    new ActionParameterInfo("linkedObject", typeof(HiXObjectReference), linkedObject),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                returnType: typeof(ExchangeCollection),
                defaultReturnValue: null
            );
            // The reference-type cast returns null for a null result and throws
            // InvalidCastException for any other non-ExchangeCollection object.
            return (ExchangeCollection)_workFunc(actionInfo);
        }

        public ExchangeCollection GetHistoricalAnswerSetsForLinkedObject([HiXClassId(ClassId="VRLIJST_LIJSTDEF")] HiXObjectReference questionnaire, [DisableHiXClassIdValidation, HiXParameter(AllowNull=true)] HiXObjectReference linkedObject, ServiceQueryOptions options)
        {
            // Identical in argument list and shape to GetAnswerSetsForLinkedObject; only the name
            // and the two action identifiers differ, so the work delegate tells the two calls
            // apart by these values alone.
            var actionInfo = new ActionInfo
            (
                name: "GetHistoricalAnswerSetsForLinkedObject",
                action: @"http://schemas.platformservices.example/platformservices/servicecontract/IAnswerSetService/GetHistoricalAnswerSetsForLinkedObject",
                replyAction: @"http://schemas.platformservices.example/platformservices/servicecontract/IAnswerSetService/GetHistoricalAnswerSetsForLinkedObjectResponse",
                parameters: new[]
                {
                    new ActionParameterInfo("questionnaire", typeof(HiXObjectReference), questionnaire),
                    new ActionParameterInfo("linkedObject", typeof(HiXObjectReference), linkedObject),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                returnType: typeof(ExchangeCollection),
                defaultReturnValue: null
            );
            return (ExchangeCollection)_workFunc(actionInfo);
        }

        public ExchangeCollection GetMyMobileQuestionnairesForAddingAnswerSet(ServiceQueryOptions options)
        {
            // The only argument is the query options, so this call identifies no questionnaire or
            // linked object.
            var actionInfo = new ActionInfo
            (
                name: "GetMyMobileQuestionnairesForAddingAnswerSet",
                action: @"http://schemas.platformservices.example/platformservices/servicecontract/IAnswerSetService/GetMyMobileQuestionnairesForAddingAnswerSet",
                replyAction: @"http://schemas.platformservices.example/platformservices/servicecontract/IAnswerSetService/GetMyMobileQuestionnairesForAddingAnswerSetResponse",
                parameters: new[]
                {
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                returnType: typeof(ExchangeCollection),
                defaultReturnValue: null
            );
            // Same cast behaviour as the other methods: a null result becomes null and a wrong
            // type throws.
            return (ExchangeCollection)_workFunc(actionInfo);
        }
        #endregion
    }
}
