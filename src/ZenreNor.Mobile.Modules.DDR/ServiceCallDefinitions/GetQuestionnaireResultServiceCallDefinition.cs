/*
 * Fetches one questionnaire result as an ExchangeObject from the questionnaire service, shaped by
 * the AnswerSetResult data template and its view path. The constructor only stores the result
 * reference. The base class later supplies a ServiceCallContext to ExecuteCallAsync, which builds
 * view options from that context and passes them, with the reference, in a single service call.
 */
using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Questionnaire.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.ServiceCallDefinitions
{
    /// <summary>
    /// A <see cref="HasObjectServiceCallDefinition{T}"/> that retrieves the <see cref="ExchangeObject"/> containing the Questionnaire result.
    /// This Questionnaire result is displayed on the PatientStatusView.
    /// </summary>
    [RequiresHasOperation(typeof(IQuestionnaireServiceAsync), nameof(IQuestionnaireServiceAsync.GetQuestionnaireResultAsync))]
    [RequiresHasDataTemplate(_answerSetResultDataTemplate)]
    class GetQuestionnaireResultServiceCallDefinition : HasObjectServiceCallDefinition<IQuestionnaireServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// Shares its class id with GetAnswerSetsByTemplateServiceCallDefinition.
        /// </summary>
        protected override string ResultClassId { get; } = "VRLIJST_LSTOPSLG";

        private readonly HiXObjectReference _questionnaireResultId;

        public GetQuestionnaireResultServiceCallDefinition(HiXObjectReference questionnaireResultId)
        {
            _questionnaireResultId = questionnaireResultId;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Local;


        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The template name and view path come from the two fields below; the view path is the
            // application view folder followed by AnswerSetResult.
            var viewOptions = CreateViewOptions(context, _answerSetResultDataTemplate, _answerSetResultView);
            return await GetService(context).GetQuestionnaireResultAsync(_questionnaireResultId, viewOptions);
        }

        /// <summary>
        /// Must be a compile-time constant because the RequiresHasDataTemplate attribute on the
        /// class takes it as its argument.
        /// </summary>
        private const string _answerSetResultDataTemplate = "AnswerSetResult";
        private static string _answerSetResultView = $"{Core.ApplicationInfo.ApplicationViewFolder}{_answerSetResultDataTemplate}";
    }
}
