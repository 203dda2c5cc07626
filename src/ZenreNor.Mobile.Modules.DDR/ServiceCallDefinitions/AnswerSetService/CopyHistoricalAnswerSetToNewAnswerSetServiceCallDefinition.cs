/*
 * Defines a service call that asks the questionnaire service to copy a historical answer set into
 * a new one, optionally tied to a linked object, and returns the resulting
 * QuestionnaireResultModel. The constructor captures both references, and ExecuteCallAsync passes
 * them to the async questionnaire service taken from the call context. The class marks itself as a
 * live call during offline mode. Its level only reads from the server, unlike the overview
 * templates call, which also saves.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;

using ZenreNor.Mobile.Modules.DDR.Publics;

using ZenreNor.PlatformServices.Questionnaire.Contracts;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol;

using Constants = ZenreNor.Mobile.Modules.DDR.Publics.Constants;
namespace ZenreNor.Mobile.Modules.DDR.ServiceCallDefinitions.AnswerSetService
{
    /// <summary>
    /// The attribute names the copy operation on IQuestionnaireService, while the call itself goes
    /// through IQuestionnaireServiceAsync.
    /// </summary>
    [RequiresHasOperation(typeof(IQuestionnaireService), nameof(IQuestionnaireService.CopyHistoricalAnswerSetToNewAnswerSet))]
    public class CopyHistoricalAnswerSetToNewAnswerSetServiceCallDefinition :
        HasServiceCallDefinition<IQuestionnaireServiceAsync, QuestionnaireResultModel>, IPerformLiveCallDuringOfflineMode
    {

        private readonly HiXObjectReference _historicalAnswerSet;
        /// <summary>
        /// Nullable; a null value is forwarded unchanged to the service.
        /// </summary>
        private readonly HiXObjectReference? _linkedObjectId;
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ReadFromServer;
        protected override string ResultClassId { get; } = "VRLIJST_LSTOPSLG";

        public CopyHistoricalAnswerSetToNewAnswerSetServiceCallDefinition(
            HiXObjectReference historicalAnswerSet, HiXObjectReference? linkedObjectId)
        {
            this._historicalAnswerSet = historicalAnswerSet;
            this._linkedObjectId = linkedObjectId;
        }

        protected override Task<QuestionnaireResultModel> ExecuteCallAsync(ServiceCallContext context)
        {
            var serviceOptions = CreateViewOptions(context, "AnswerSetResult", Constants.Views.AnswerSetResultView, ServiceDataOptions.Full);
            // Returns the service task directly instead of awaiting it. An exception thrown by
            // GetService therefore comes out of ExecuteCallAsync synchronously, while a failure of
            // the copy itself surfaces through the returned task.
            return GetService(context).CopyHistoricalAnswerSetToNewAnswerSetAsync(_historicalAnswerSet, _linkedObjectId);
        }
    }
}
