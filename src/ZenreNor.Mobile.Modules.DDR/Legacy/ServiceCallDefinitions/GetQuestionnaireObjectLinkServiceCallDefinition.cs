using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Questionnaire.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ServiceCallDefinitions
{
    /// <summary>
    /// Haalt de linkage op tussen een questionnaire en een object.
    /// </summary>
    [RequiresHasOperation(typeof(IQuestionnaireConfigurationServiceAsync), nameof(IQuestionnaireConfigurationServiceAsync.GetStartableQuestionnaireAsync))]
    [RequiresHasDataTemplate("StartableQuestionnaire")]
    class GetQuestionnaireObjectLinkServiceCallDefinition : HasObjectServiceCallDefinition<IQuestionnaireConfigurationServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        #region Fields

        /// <summary>
        /// De id van de vragenlijst waarmee het te vinden object gelinkt is.
        /// </summary>
        private readonly HiXObjectReference _questionnaireObjectLinkId;

        #endregion Fields

        #region Overrides of ClientServiceCallDefinitionBase

        /// <inheritdoc/>
        protected override ClientActionHelperLevel Level { get { return ClientActionHelperLevel.GET; } }

        /// <inheritdoc/>
        protected override string ResultClassId { get { return "VRLIJST_OBJ_ASSO"; } }

        #endregion Overrides of ClientServiceCallDefinitionBase

        #region Constructors

        /// <summary>
        /// Initialiseert een nieuwe instantie van <see cref="GetQuestionnaireObjectLinkServiceCallDefinition"/>.
        /// </summary>
        /// <param name="questionnaireObjectLinkId">De id van de vragenlijst waarmee het te vinden object gelinkt is.</param>
        public GetQuestionnaireObjectLinkServiceCallDefinition(HiXObjectReference questionnaireObjectLinkId)
        {
            // The reference is kept as given and only used when the call runs, so a null value
            // reaches the service unchanged.
            _questionnaireObjectLinkId = questionnaireObjectLinkId;
        }

        #endregion Constructors

        #region Overrides of HasObjectServiceCallDefinition<IQuestionnaireConfigurationServiceAsync>

        /// <inheritdoc/>
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            string dataTemplate = "StartableQuestionnaire";
            // Prefers the "QuestionnaireObjectLink" template when the server reports it exists,
            // and otherwise falls back to "StartableQuestionnaire". The class attribute only
            // requires the fallback template, so the check has to happen here for each call.
            if (await ((HasVersionChecker)VersionChecker).DataTemplatesExistsAsync("QuestionnaireObjectLink"))
            {
                dataTemplate = "QuestionnaireObjectLink";
            }
            // The chosen template name decides which view options are requested, so the template
            // lookup must finish before this line.
            var viewOptions = CreateViewOptions(context, dataTemplate);
            // The same service operation serves both templates; only the view options differ
            // between them.
            return await GetService(context).GetStartableQuestionnaireAsync(_questionnaireObjectLinkId, viewOptions);
        }

        #endregion Overrides of HasObjectServiceCallDefinition<IQuestionnaireConfigurationServiceAsync>
    }
}
