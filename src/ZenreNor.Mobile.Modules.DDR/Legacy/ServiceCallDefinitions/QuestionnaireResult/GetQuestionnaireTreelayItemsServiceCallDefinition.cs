using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Questionnaire.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ServiceCallDefinitions.QuestionnaireResult
{
    /// <summary>
    /// Represents a call to retrieve the questionnaire items of a questionnaire from the server.
    /// <para>
    /// Has-operations called: <see cref="IQuestionnaireConfigurationServiceAsync.GetTreelayItemsAsync" />.
    /// </para>
    /// </summary>
    [RequiresHasOperation(typeof(IQuestionnaireConfigurationServiceAsync), nameof(IQuestionnaireConfigurationServiceAsync.GetTreelayItemsAsync))]
    [RequiresHasDataTemplate(_dataTemplate)]
    internal class GetQuestionnaireTreelayItemsServiceCallDefinition : HasCollectionServiceCallDefinition<IQuestionnaireConfigurationServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        #region Fields

        /// <summary>
        /// The item ID collection limits which items are fetched and is forwarded as given.
        /// </summary>
        private readonly HiXCollectionReference _questionnaireItemIds;

        private readonly HiXObjectReference _startableQuestionnaireId;

        /// <summary>
        /// Must match the value in the RequiresHasDataTemplate attribute, which reads this same
        /// constant.
        /// </summary>
        private const string _dataTemplate = "QuestionnaireItemQuestionnaire";

        /// <summary>
        /// Built once per type from the application view folder; it is static but not readonly, so
        /// an assignment would change it for every instance.
        /// </summary>
        private static string _questionnaireItemsView = ApplicationInfo.ApplicationViewFolder + "QuestionnaireItems";

        #endregion
        #region Properties

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Negotiator;

        /// <inheritdoc />
        protected override string ResultClassId => "VRLIJST_TREELAY";

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GetQuestionnaireTreelayItemsServiceCallDefinition" /> class.
        /// </summary>
        /// <param name="startableQuestionnaireId">
        /// The <see cref="HiXObjectReference" /> for the startable questionnaire.
        /// </param>
        /// <param name="questionnaireItemIds">
        /// The <see cref="HiXCollectionReference" /> for the questionnaire item IDs to fetch.
        /// </param>
        public GetQuestionnaireTreelayItemsServiceCallDefinition(HiXObjectReference startableQuestionnaireId, HiXCollectionReference questionnaireItemIds)
        {
            // Both references are stored as given and forwarded unchanged, with no null checks.
            _startableQuestionnaireId = startableQuestionnaireId;
            _questionnaireItemIds = questionnaireItemIds;
        }

        #endregion

        #region Methods

        /// <inheritdoc />
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Both the data template and the view are fixed here, so callers cannot change which
            // fields are returned.
            var queryOptions = CreateQueryOptions(context, _dataTemplate, _questionnaireItemsView, ServiceDataOptions.Direct);
            return await GetService(context).GetTreelayItemsAsync(_startableQuestionnaireId, _questionnaireItemIds, queryOptions);
        }

        #endregion
    }
}
