/*
 * Two sealed proxy classes implement service contracts without doing the work themselves. Each
 * contract method packs its call into an ActionInfo and passes it to a worker delegate supplied at
 * construction. The ActionInfo holds the operation name, the request and response action URIs, the
 * named and typed arguments, and the expected return type. The object that the synchronous
 * delegate returns is cast to the method's declared return type. NewProxyDelegate hands out
 * NewProxy as a CreateServiceProxyDelegate, so a factory can build either proxy from the two
 * delegates without naming the class.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using Shared.Protocol;
    using Shared.Utilities;
    using DDR.Contracts;
    using System;
    using System.Threading.Tasks;
    using DDR.Contracts.Wizard;
    using Questionnaire.Contracts.Protocol;

    public sealed class IQuestionnaireStructureConfigurationServiceProxy : IQuestionnaireStructureConfigurationService, IServiceProxy
    {
        /// <summary>
        /// Synchronous worker: it takes the described call and returns its result as object. Every
        /// contract method in this class casts that result, so a result of another type throws
        /// InvalidCastException at the cast.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Async counterpart of _workFunc: it takes the same ActionInfo and yields a task of the
        /// result.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// The method group NewProxy converts to CreateServiceProxyDelegate only because its
        /// parameters and return type fit that delegate. Changing NewProxy's signature breaks this
        /// conversion at compile time.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        /// <summary>
        /// Neither delegate is checked here. A null worker is stored as given, and the contract
        /// method throws NullReferenceException when it invokes it on its first call.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IQuestionnaireStructureConfigurationServiceProxy(workFunc, workAsyncFunc);
        }

        public IQuestionnaireStructureConfigurationServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// The HiXClassId attribute only attaches metadata to the parameter. This proxy reads
        /// nothing from it and forwards the argument unchanged.
        /// </summary>
        public QuestionnaireStructure GetQuestionnaireStructure([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId(ClassId="VRLIJST_OBJ_ASSO")] HiXObjectReference questionnaireObjectLink, ServiceQueryOptions options)
        {
            // Both action URIs follow one pattern, the contract namespace plus the interface name
            // plus the operation name, and the response URI adds the suffix Response. Parameter
            // names are plain strings listed in declaration order, so renaming a parameter in the
            // contract also means editing the matching string. The final constructor argument is
            // null.
            var actionInfo = new ActionInfo("GetQuestionnaireStructure", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireStructureConfigurationService/GetQuestionnaireStructure", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireStructureConfigurationService/GetQuestionnaireStructureResponse", new ActionParameterInfo[] {new ActionParameterInfo("questionnaireObjectLink", typeof(HiXObjectReference), questionnaireObjectLink),new ActionParameterInfo("options", typeof(ServiceQueryOptions), options), }, typeof(QuestionnaireStructure), null);
            // If the worker returns null, the cast hands null to the caller.
            return (QuestionnaireStructure)_workFunc(actionInfo);
        }
    }

    /// <summary>
    /// Follows the same pattern as the class above, with five operations that all return
    /// QuestionnaireResultModel through the synchronous worker.
    /// </summary>
    public sealed class IQuestionnaireResultModelServiceProxy : IQuestionnaireResultModelService, IServiceProxy
    {
        private readonly Func<ActionInfo, object> _workFunc;
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IQuestionnaireResultModelServiceProxy(workFunc, workAsyncFunc);
        }

        public IQuestionnaireResultModelServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// The first parameter carries a class id, while linkedObjectId is marked
        /// DisableHiXClassIdValidation instead. The proxy forwards both as HiXObjectReference
        /// either way.
        /// </summary>
        public QuestionnaireResultModel CreateQuestionnaireResultModelForQuestionnaire([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId(ClassId="VRLIJST_LIJSTDEF")] HiXObjectReference questionnaire, [DisableHiXClassIdValidation()] HiXObjectReference linkedObjectId)
        {
            // The argument order, questionnaire then linkedObjectId, mirrors the method signature.
            // ActionParameterInfo records the declared type, not the runtime type, so a null
            // argument still travels with its type.
            var actionInfo = new ActionInfo("CreateQuestionnaireResultModelForQuestionnaire", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireResultModelService/CreateQuestionnaireResultModelForQuestionnaire", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireResultModelService/CreateQuestionnaireResultModelForQuestionnaireResponse", new ActionParameterInfo[] {new ActionParameterInfo("questionnaire", typeof(HiXObjectReference), questionnaire),new ActionParameterInfo("linkedObjectId", typeof(HiXObjectReference), linkedObjectId), }, typeof(QuestionnaireResultModel), null);
            return (QuestionnaireResultModel)_workFunc(actionInfo);
        }

        public QuestionnaireResultModel CreateQuestionnaireResultModelForQuestionnaireObjectLink([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId(ClassId="VRLIJST_OBJ_ASSO")] HiXObjectReference questionnaireObjectLink, [DisableHiXClassIdValidation()] HiXObjectReference linkedObjectId)
        {
            var actionInfo = new ActionInfo("CreateQuestionnaireResultModelForQuestionnaireObjectLink", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireResultModelService/CreateQuestionnaireResultModelForQuestionnaireObjectLink", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireResultModelService/CreateQuestionnaireResultModelForQuestionnaireObjectLinkResponse", new ActionParameterInfo[] {new ActionParameterInfo("questionnaireObjectLink", typeof(HiXObjectReference), questionnaireObjectLink),new ActionParameterInfo("linkedObjectId", typeof(HiXObjectReference), linkedObjectId), }, typeof(QuestionnaireResultModel), null);
            return (QuestionnaireResultModel)_workFunc(actionInfo);
        }

        /// <summary>
        /// This is the one operation here without a linkedObjectId, so its parameter array holds a
        /// single entry.
        /// </summary>
        public QuestionnaireResultModel CreateQuestionnaireResultModelForExistingAnswerSet([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId(ClassId="VRLIJST_LSTOPSLG")] HiXObjectReference answerSet)
        {
            var actionInfo = new ActionInfo("CreateQuestionnaireResultModelForExistingAnswerSet", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireResultModelService/CreateQuestionnaireResultModelForExistingAnswerSet", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireResultModelService/CreateQuestionnaireResultModelForExistingAnswerSetResponse", new ActionParameterInfo[] {new ActionParameterInfo("answerSet", typeof(HiXObjectReference), answerSet), }, typeof(QuestionnaireResultModel), null);
            return (QuestionnaireResultModel)_workFunc(actionInfo);
        }

        /// <summary>
        /// This is the one operation here that adds a third argument, an ItemPath, listed after the
        /// two object references with typeof(ItemPath) as its declared type.
        /// </summary>
        public QuestionnaireResultModel CreateQuestionnaireResultModelForIntegratedAnswerSet([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId(ClassId="VRLIJST_OBJ_ASSO")] HiXObjectReference questionnaireObjectLink, [DisableHiXClassIdValidation()] HiXObjectReference linkedObjectId, ItemPath itemPath)
        {
            var actionInfo = new ActionInfo("CreateQuestionnaireResultModelForIntegratedAnswerSet", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireResultModelService/CreateQuestionnaireResultModelForIntegratedAnswerSet", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireResultModelService/CreateQuestionnaireResultModelForIntegratedAnswerSetResponse", new ActionParameterInfo[] {new ActionParameterInfo("questionnaireObjectLink", typeof(HiXObjectReference), questionnaireObjectLink),new ActionParameterInfo("linkedObjectId", typeof(HiXObjectReference), linkedObjectId),new ActionParameterInfo("itemPath", typeof(ItemPath), itemPath), }, typeof(QuestionnaireResultModel), null);
            return (QuestionnaireResultModel)_workFunc(actionInfo);
        }

        /// <summary>
        /// Uses the same class id as CreateQuestionnaireResultModelForExistingAnswerSet and adds
        /// the linkedObjectId that that operation lacks.
        /// </summary>
        public QuestionnaireResultModel CreateQuestionnaireResultModelForHistoricalAnswerSet([ZenreNor.PlatformServices.Shared.Protocol.HiXClassId(ClassId="VRLIJST_LSTOPSLG")] HiXObjectReference historicalAnswerSet, [DisableHiXClassIdValidation()] HiXObjectReference linkedObjectId)
        {
            var actionInfo = new ActionInfo("CreateQuestionnaireResultModelForHistoricalAnswerSet", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireResultModelService/CreateQuestionnaireResultModelForHistoricalAnswerSet", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireResultModelService/CreateQuestionnaireResultModelForHistoricalAnswerSetResponse", new ActionParameterInfo[] {new ActionParameterInfo("historicalAnswerSet", typeof(HiXObjectReference), historicalAnswerSet),new ActionParameterInfo("linkedObjectId", typeof(HiXObjectReference), linkedObjectId), }, typeof(QuestionnaireResultModel), null);
            // The cast is the only processing of the result, so any failure inside the worker
            // propagates to the caller unchanged.
            return (QuestionnaireResultModel)_workFunc(actionInfo);
        }
    }
}
