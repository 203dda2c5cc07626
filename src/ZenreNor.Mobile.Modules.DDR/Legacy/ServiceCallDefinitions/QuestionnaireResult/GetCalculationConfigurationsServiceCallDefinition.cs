using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Questionnaire.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ServiceCallDefinitions.QuestionnaireResult
{
    /// <summary>
    /// Represents a call to retrieve the calculation configurations from the server.
    /// <para>
    /// Has-operations called: <see cref="IQuestionnaireConfigurationServiceAsync.GetCalculationConfigurationsAsync" />.
    /// </para>
    /// </summary>
    [RequiresHasOperation(typeof(IQuestionnaireConfigurationServiceAsync), nameof(IQuestionnaireConfigurationServiceAsync.GetCalculationConfigurationsAsync))]
    [RequiresHasDataTemplate(_dataTemplate)]
    internal class GetCalculationConfigurationsServiceCallDefinition : HasCollectionServiceCallDefinition<IQuestionnaireConfigurationServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        #region Fields

        /// <summary>
        /// The item ID collection is passed through to the server as given; this class neither
        /// filters nor checks it, so an empty or null collection reaches the service unchanged.
        /// </summary>
        private readonly HiXCollectionReference _questionnaireItemIds;

        private readonly HiXObjectReference _startableQuestionnaireId;

        /// <summary>
        /// Must match the value in the RequiresHasDataTemplate attribute, which reads this same
        /// constant; the query options built in ExecuteCallAsync request this template.
        /// </summary>
        private const string _dataTemplate = "CalculationConfiguration";

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GetCalculationConfigurationsServiceCallDefinition" /> class.
        /// </summary>
        /// <param name="startableQuestionnaireId">
        /// The <see cref="HiXObjectReference" /> for the startable questionnaire.
        /// </param>
        /// <param name="questionnaireItemIds">
        /// The <see cref="HiXCollectionReference" /> for the questionnaire item IDs for which calculations should be retrieved.
        /// </param>
        public GetCalculationConfigurationsServiceCallDefinition(HiXObjectReference startableQuestionnaireId, HiXCollectionReference questionnaireItemIds)
        {
            // Both references are stored as given and only read when the call executes, so a
            // caller changing a shared reference before execution changes what is sent.
            _startableQuestionnaireId = startableQuestionnaireId;
            _questionnaireItemIds = questionnaireItemIds;
        }

        #endregion

        #region Properties

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Negotiator;

        /// <inheritdoc />
        protected override string ResultClassId => "VRLIJST_CALCONF";

        #endregion

        #region Methods

        /// <inheritdoc />
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // No view name is given, only the data template, and ServiceDataOptions.Direct is
            // requested, matching the live call this class makes even in offline mode.
            var queryOptions = CreateQueryOptions(context, _dataTemplate, null, ServiceDataOptions.Direct);
            return await GetService(context).GetCalculationConfigurationsAsync(_startableQuestionnaireId, _questionnaireItemIds, queryOptions);
        }

        #endregion
    }
}
