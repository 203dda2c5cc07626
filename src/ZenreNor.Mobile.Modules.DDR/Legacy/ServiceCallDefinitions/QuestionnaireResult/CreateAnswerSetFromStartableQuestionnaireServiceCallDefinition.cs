using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Questionnaire.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ServiceCallDefinitions.QuestionnaireResult
{
    /// <summary>
    /// Maakt een nieuwe vragenlijst met antwoordset gebaseerd op een gegeven startbare vragenlijst
    /// </summary>
    [RequiresHasOperation(typeof(IQuestionnaireServiceAsync), nameof(IQuestionnaireServiceAsync.GetOrCreateQuestionnaireResultModelFromStartableQuestionnaireAsync))]
    public class CreateAnswerSetFromStartableQuestionnaireServiceCallDefinition : HasServiceCallDefinition<IQuestionnaireServiceAsync, QuestionnaireResultModel>, IPerformLiveCallDuringOfflineMode
    {
        #region
        /// <summary>
        /// Het id van de vragenlijst
        /// </summary>
        private readonly HiXObjectReference _startableQuestionnaireId;

        /// <summary>
        /// Het id van het object waaraan de vragenlijst is gelinkt
        /// </summary>
        private readonly HiXObjectReference _linkedObjectId;
        #endregion
        #region Overrides of ClientServiceCallDefinitionBase<IQuestionnaireServiceAsync,QuestionnaireResultModel>
        /// <inheritdoc/>
        protected override string ResultClassId { get; } = "VRLIJST_LSTOPSLG";

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateAnswerSetFromStartableQuestionnaireServiceCallDefinition"/> class.
        /// </summary>
        /// <param name="startableQuestionnaireId">Het id van de vragenlijst.</param>
        /// <param name="linkedObjectId">Het object waaraan de vragenlijst is gelinkt.</param>
        public CreateAnswerSetFromStartableQuestionnaireServiceCallDefinition(HiXObjectReference startableQuestionnaireId, HiXObjectReference linkedObjectId)
        {
            // This id refers to a startable questionnaire, not a questionnaire; it goes to a
            // different service operation from
            // CreateAnswerSetFromQuestionnaireServiceCallDefinition.
            _startableQuestionnaireId = startableQuestionnaireId;
            _linkedObjectId = linkedObjectId;
        }
        #endregion

        #region Overrides of HasServiceCallDefinition<IQuestionnaireServiceAsync,CreateAnswerSetAsync>

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level
        {
            // It is classed as a write call because the answer set may be created on the server.
            get { return ClientActionHelperLevel.POST_PUT; }
        }

        /// <inheritdoc />
        protected override Task<QuestionnaireResultModel> ExecuteCallAsync(ServiceCallContext context)
        {
            // Get-or-create semantics: for the same startable questionnaire and linked object, the
            // server may return an answer set that already exists.
            return GetService(context).GetOrCreateQuestionnaireResultModelFromStartableQuestionnaireAsync(_startableQuestionnaireId, _linkedObjectId);
        }
        #endregion
    }
}
