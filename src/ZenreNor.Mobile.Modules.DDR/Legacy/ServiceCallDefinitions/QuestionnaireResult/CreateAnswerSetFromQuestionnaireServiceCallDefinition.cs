using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Questionnaire.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ServiceCallDefinitions.QuestionnaireResult
{
    /// <summary>
    /// Maakt een nieuwe vragenlijst met antwoordset gebaseerd op een gegeven vragenlijst
    /// </summary>
    [RequiresHasOperation(typeof(IQuestionnaireServiceAsync), nameof(IQuestionnaireServiceAsync.GetOrCreateQuestionnaireResultModelAsync))]
    public class CreateAnswerSetFromQuestionnaireServiceCallDefinition : HasServiceCallDefinition<IQuestionnaireServiceAsync, QuestionnaireResultModel>, IPerformLiveCallDuringOfflineMode
    {
        #region
        /// <summary>
        /// Het id van de vragenlijst
        /// </summary>
        private readonly HiXObjectReference _questionnaireId;

        /// <summary>
        /// Het id van het object waaraan de vragenlijst is gelinkt
        /// </summary>
        private readonly HiXObjectReference _linkedObjectId;
        #endregion
        #region Overrides of ClientServiceCallDefinitionBase<IQuestionnaireServiceAsync,QuestionnaireResultModel>
        /// <inheritdoc/>
        protected override string ResultClassId { get; } = "VRLIJST_LSTOPSLG";

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateAnswerSetFromQuestionnaireServiceCallDefinition"/> class.
        /// </summary>
        /// <param name="questionnaireId">Het id van de vragenlijst.</param>
        /// <param name="linkedObjectId">Het object waaraan de vragenlijst is gelinkt.</param>
        public CreateAnswerSetFromQuestionnaireServiceCallDefinition(HiXObjectReference questionnaireId, HiXObjectReference linkedObjectId)
        {
            // Both references are kept as given. The operation name says get-or-create, so this
            // call can return an answer set that already exists instead of a new one.
            _questionnaireId = questionnaireId;
            _linkedObjectId = linkedObjectId;
        }
        #endregion

        #region Overrides of HasServiceCallDefinition<IQuestionnaireServiceAsync,CreateAnswerSetAsync>

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level
        {
            // It is classed as a write call because it may create an answer set on the server.
            get { return ClientActionHelperLevel.POST_PUT; }
        }

        /// <inheritdoc />
        protected override Task<QuestionnaireResultModel> ExecuteCallAsync(ServiceCallContext context)
        {
            // The task is returned without await, so exceptions surface when the caller awaits it.
            // The questionnaire id comes first and the linked object id second, so swapping the
            // constructor arguments sends them to the wrong parameters.
            return GetService(context).GetOrCreateQuestionnaireResultModelAsync(_questionnaireId, _linkedObjectId);
        }
        #endregion
    }
}
