using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Questionnaire.Contracts;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ServiceCallDefinitions.QuestionnaireResult
{
    /// <summary>
    /// Maakt een nieuwe vragenlijst met antwoordset gebaseerd op de ingevulde geintegreerde vragenlijst
    /// </summary>
    [RequiresHasOperation(typeof(IQuestionnaireServiceAsync), nameof(IQuestionnaireServiceAsync.CreateQuestionnaireResultModelForIntegratedAnswerSetAsync))]
    public class CreateAnswerSetForIntegratedAnswerSetServiceCallDefinition : HasServiceCallDefinition<IQuestionnaireServiceAsync, QuestionnaireResultModel>, IPerformLiveCallDuringOfflineMode
    {
        #region
        /// <summary>
        /// Het vragenlijst model van de geintegreerde vragenlijst
        /// </summary>
        private readonly QuestionnaireResultModel _questionnaireResultModel;

        /// <summary>
        /// De itempath naar de vragenlijst item binnen de gelintegreerde vragenlijst.
        /// </summary>
        private readonly ItemPath _itemPath;
        #endregion
        #region Overrides of ClientServiceCallDefinitionBase<IQuestionnaireServiceAsync,QuestionnaireResultModel>
        /// <inheritdoc/>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.Copy;

        /// <inheritdoc/>
        protected override string ResultClassId { get; } = "VRLIJST_LSTOPSLG";

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateAnswerSetForIntegratedAnswerSetServiceCallDefinition"/> class.
        /// </summary>
        /// <param name="questionnaireResultModel">Het vragenlijst model van de geintegreerde vragenlijst.</param>
        /// <param name="itemPath">Het itempath binnen de geintegreerde vragenlijst naar het vragenlijst item waar de nieuwe antwoordset voor gemaakt moet worden. </param>
        public CreateAnswerSetForIntegratedAnswerSetServiceCallDefinition(QuestionnaireResultModel questionnaireResultModel, ItemPath itemPath)
        {
            // The model is kept by reference and sent as it stands when the call runs, so changes
            // made after construction are included.
            _questionnaireResultModel = questionnaireResultModel;
            _itemPath = itemPath;
        }
        #endregion

        #region Overrides of HasServiceCallDefinition<IQuestionnaireServiceAsync,CreateAnswerSetForIntegratedAnswerSetAsync>

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level
        {
            // This counts as a write call, even though it returns a new model instead of changing
            // the given one.
            get { return ClientActionHelperLevel.POST_PUT; }
        }

        /// <inheritdoc />
        protected override Task<QuestionnaireResultModel> ExecuteCallAsync(ServiceCallContext context)
        {
            // The service builds a new answer set for the item that the path points to inside the
            // given model. The Copy data access mode set on this class applies to the result.
            return GetService(context).CreateQuestionnaireResultModelForIntegratedAnswerSetAsync(_questionnaireResultModel, _itemPath);
        }
        #endregion
    }
}
