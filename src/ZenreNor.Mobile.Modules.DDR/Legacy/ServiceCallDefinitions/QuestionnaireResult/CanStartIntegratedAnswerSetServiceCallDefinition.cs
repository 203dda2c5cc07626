using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Questionnaire.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ServiceCallDefinitions.QuestionnaireResult
{
    /// <summary>
    /// Haalt op of er een nieuwe gelijkwaardige vragenlijst antwoordset gestart kan worden
    /// in een geïntegreerde vragenlijst item.
    /// </summary>
    [RequiresHasOperation(typeof(IQuestionnaireServiceAsync), nameof(IQuestionnaireServiceAsync.CanStartIntegratedAnswerSetAsync))]
    public class CanStartIntegratedAnswerSetServiceCallDefinition : HasServiceCallDefinition<IQuestionnaireServiceAsync, bool>, IPerformLiveCallDuringOfflineMode
    {
        #region Fields

        /// <summary>
        /// Het vragenlijst item id van de geïntegreerde vragenlijst.
        /// </summary>
        private readonly HiXObjectReference _questionnaireItemId;

        #endregion Fields

        #region Overrides of ClientServiceCallDefinitionBase<IQuestionnaireServiceAsync,bool>

        /// <inheritdoc />
        protected override string ResultClassId { get; } = "";

        #endregion Overrides of ClientServiceCallDefinitionBase<IQuestionnaireServiceAsync,bool>

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CanStartIntegratedAnswerSetServiceCallDefinition"/> class.
        /// </summary>
        /// <param name="questionnaireItemId">Het vragenlijst item id van de geïntegreerde vragenlijst.</param>
        public CanStartIntegratedAnswerSetServiceCallDefinition(HiXObjectReference questionnaireItemId)
        {
            // The item id is passed to the service as it is; this class does no checks on it.
            _questionnaireItemId = questionnaireItemId;
        }

        #endregion Constructors

        #region Overrides of HasServiceCallDefinition<IQuestionnaireServiceAsync,bool>

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level
        {
            // The call is classed at the NEW level, unlike the other calls here that create answer
            // sets and use POST_PUT.
            get { return ClientActionHelperLevel.NEW; }
        }

        /// <inheritdoc />
        protected override Task<bool> ExecuteCallAsync(ServiceCallContext context)
        {
            // The task is returned without await, so any exception comes out when the caller
            // awaits it. The empty ResultClassId means this call has no result class, because the
            // result is a plain bool.
            return GetService(context).CanStartIntegratedAnswerSetAsync(_questionnaireItemId);
        }
        #endregion
    }
}
