/*
 * Implements the asynchronous questionnaire-result-model service interface as a proxy that does no
 * work of its own. Each operation packs its call into an ActionInfo and hands it to the async
 * delegate supplied at construction. The ActionInfo holds the method name, a request and a
 * response action URI, the named and typed argument values, and the expected result type. The
 * awaited object is then cast back to QuestionnaireResultModel. NewProxyDelegate exposes the
 * factory as a CreateServiceProxyDelegate, so proxies can be built from a pair of work delegates.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.DDR.Contracts;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IQuestionnaireResultModelServiceAsyncProxy : IQuestionnaireResultModelServiceAsync, IServiceProxy
    {
        #region Non-Interface specific
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Carries out every operation in this class: it receives the call's ActionInfo and yields
        /// the untyped result that each method casts back.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;
        #endregion
        
        /// <summary>
        /// Converts the NewProxy method group to CreateServiceProxyDelegate, which only compiles
        /// while NewProxy's signature matches that delegate type.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        /// <summary>
        /// The result is typed as IServiceProxy, so using it as
        /// IQuestionnaireResultModelServiceAsync needs a cast.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IQuestionnaireResultModelServiceAsyncProxy(workFunc, workAsyncFunc);
        }
        
        /// <summary>
        /// Both delegates are stored as given, with no null check. A null async delegate shows up
        /// only when an operation calls it, as a NullReferenceException.
        /// </summary>
        public IQuestionnaireResultModelServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        public async Task<QuestionnaireResultModel> CreateQuestionnaireResultModelForQuestionnaireAsync([HiXClassId(ClassId = "VRLIJST_LIJSTDEF")]HiXObjectReference questionnaire, [DisableHiXClassIdValidation]HiXObjectReference linkedObjectId)
        {
            // ActionInfo takes, in order: the method name, the request action URI, and the
            // response action URI (the request URI plus "Response"). Then come the arguments in
            // declaration order under their parameter names, the expected result type, and null.
            // Renaming a parameter changes the name sent along.
            var actionInfo = new ActionInfo("CreateQuestionnaireResultModelForQuestionnaireAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireResultModelService/CreateQuestionnaireResultModelForQuestionnaire", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireResultModelService/CreateQuestionnaireResultModelForQuestionnaireResponse", new ActionParameterInfo[] {
				new ActionParameterInfo("questionnaire", typeof(HiXObjectReference), questionnaire),new ActionParameterInfo("linkedObjectId", typeof(HiXObjectReference), linkedObjectId)}, typeof(QuestionnaireResultModel), null);
            // A result of another type throws InvalidCastException, while a null result is
            // returned as null. ConfigureAwait(false) lets the continuation run without returning
            // to the caller's synchronization context.
            return (QuestionnaireResultModel)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
		/// <summary>
		/// The HiXClassId attributes only tag the class id expected for each reference, and
		/// linkedObjectId is marked to skip that check. Nothing in this method reads these
		/// attributes.
		/// </summary>
		public async Task<QuestionnaireResultModel> CreateQuestionnaireResultModelForQuestionnaireObjectLinkAsync([HiXClassId(ClassId = "VRLIJST_OBJ_ASSO")]HiXObjectReference questionnaireObjectLink, [DisableHiXClassIdValidation]HiXObjectReference linkedObjectId)
        {
            var actionInfo = new ActionInfo("CreateQuestionnaireResultModelForQuestionnaireObjectLinkAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireResultModelService/CreateQuestionnaireResultModelForQuestionnaireObjectLink", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireResultModelService/CreateQuestionnaireResultModelForQuestionnaireObjectLinkResponse", new ActionParameterInfo[] {
				new ActionParameterInfo("questionnaireObjectLink", typeof(HiXObjectReference), questionnaireObjectLink),new ActionParameterInfo("linkedObjectId", typeof(HiXObjectReference), linkedObjectId)}, typeof(QuestionnaireResultModel), null);
            return (QuestionnaireResultModel)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
		/// <summary>
		/// Only one argument here, so the parameter array has a single entry and no linked object
		/// reference is passed.
		/// </summary>
		public async Task<QuestionnaireResultModel> CreateQuestionnaireResultModelForExistingAnswerSetAsync([HiXClassId(ClassId = "VRLIJST_LSTOPSLG")]HiXObjectReference answerSet)
        {
            var actionInfo = new ActionInfo("CreateQuestionnaireResultModelForExistingAnswerSetAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireResultModelService/CreateQuestionnaireResultModelForExistingAnswerSet", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireResultModelService/CreateQuestionnaireResultModelForExistingAnswerSetResponse", new ActionParameterInfo[] {
				new ActionParameterInfo("answerSet", typeof(HiXObjectReference), answerSet)}, typeof(QuestionnaireResultModel), null);
            return (QuestionnaireResultModel)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
		/// <summary>
		/// The array carries three entries, with itemPath last, beside the same object-link and
		/// linked-object pair used for the object-link variant.
		/// </summary>
		public async Task<QuestionnaireResultModel> CreateQuestionnaireResultModelForIntegratedAnswerSetAsync([HiXClassId(ClassId = "VRLIJST_OBJ_ASSO")]HiXObjectReference questionnaireObjectLink, [DisableHiXClassIdValidation]HiXObjectReference linkedObjectId, ItemPath itemPath)
        {
            var actionInfo = new ActionInfo("CreateQuestionnaireResultModelForIntegratedAnswerSetAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireResultModelService/CreateQuestionnaireResultModelForIntegratedAnswerSet", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireResultModelService/CreateQuestionnaireResultModelForIntegratedAnswerSetResponse", new ActionParameterInfo[] {
				new ActionParameterInfo("questionnaireObjectLink", typeof(HiXObjectReference), questionnaireObjectLink),new ActionParameterInfo("linkedObjectId", typeof(HiXObjectReference), linkedObjectId),new ActionParameterInfo("itemPath", typeof(ItemPath), itemPath)}, typeof(QuestionnaireResultModel), null);
            return (QuestionnaireResultModel)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
		/// <summary>
		/// Same shape as the questionnaire variant, but the first reference is tagged with the same
		/// class id as answerSet in the existing-answer-set operation.
		/// </summary>
		public async Task<QuestionnaireResultModel> CreateQuestionnaireResultModelForHistoricalAnswerSetAsync([HiXClassId(ClassId = "VRLIJST_LSTOPSLG")]HiXObjectReference historicalAnswerSet, [DisableHiXClassIdValidation]HiXObjectReference linkedObjectId)
        {
            var actionInfo = new ActionInfo("CreateQuestionnaireResultModelForHistoricalAnswerSetAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireResultModelService/CreateQuestionnaireResultModelForHistoricalAnswerSet", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireResultModelService/CreateQuestionnaireResultModelForHistoricalAnswerSetResponse", new ActionParameterInfo[] {
				new ActionParameterInfo("historicalAnswerSet", typeof(HiXObjectReference), historicalAnswerSet),new ActionParameterInfo("linkedObjectId", typeof(HiXObjectReference), linkedObjectId)}, typeof(QuestionnaireResultModel), null);
            return (QuestionnaireResultModel)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
		
    }
}
