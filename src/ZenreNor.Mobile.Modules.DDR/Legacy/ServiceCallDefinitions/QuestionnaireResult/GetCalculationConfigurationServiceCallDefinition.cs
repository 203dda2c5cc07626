using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Questionnaire.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ServiceCallDefinitions.QuestionnaireResult
{
    /// <summary>
    /// Haals de configuratie op voor het berekenen van een berekende vraag.
    /// </summary>
    [RequiresHasOperation(typeof(IQuestionnaireConfigurationServiceAsync), nameof(IQuestionnaireConfigurationServiceAsync.GetCalculationConfigurationAsync))]
    [RequiresHasDataTemplate(_dataTemplate)]
    class GetCalculationConfigurationServiceCallDefinition : HasObjectServiceCallDefinition<IQuestionnaireConfigurationServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        #region Fields

        /// <summary>
        /// De id van de startbare vragenlijst.
        /// </summary>
        private readonly HiXObjectReference _startableQuestionnaireId;

        /// <summary>
        /// Het item id van de berekende vraag.
        /// </summary>
        private readonly HiXObjectReference _questionnaireItemId;

        /// <summary>
        /// De data template die gebruikt word in deze service definitie.
        /// </summary>
        private const string _dataTemplate = "CalculationConfiguration";

        #endregion Fields

        #region Overrides of ClientServiceCallDefinitionBase<IQuestionnaireConfigurationServiceAsync,ExchangeObject>

        /// <inheritdoc/>
        protected override ClientActionHelperLevel Level { get { return ClientActionHelperLevel.GET; } }

        /// <inheritdoc />
        protected override string ResultClassId { get; } = "VRLIJST_CALCONF";

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GetCalculationConfigurationServiceCallDefinition"/> class.
        /// </summary>
        /// <param name="startableQuestionnaireId">De id van de startbare vragenlijst.</param>
        /// <param name="questionnaireItemId">De item id van de berekende vraag.</param>
        public GetCalculationConfigurationServiceCallDefinition(HiXObjectReference startableQuestionnaireId, HiXObjectReference questionnaireItemId)
        {
            // Both ids are needed: the configuration is looked up for this calculated item within
            // this startable questionnaire.
            _startableQuestionnaireId = startableQuestionnaireId;
            _questionnaireItemId = questionnaireItemId;
        }

        #endregion Constructors

        #region Overrides of HasServiceCallDefinition<IQuestionnaireConfigurationServiceAsync,CalculationConfiguration>

        /// <inheritdoc />
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Unlike the object link call, this one uses a fixed template and does not check it at
            // call time. The class attribute requires the same constant, so a server without
            // "CalculationConfiguration" is handled through that attribute.
            var viewOptions = CreateViewOptions(context, _dataTemplate, null);
            // The result comes back as a generic ExchangeObject of class "VRLIJST_CALCONF", not as
            // a typed configuration.
            return await GetService(context).GetCalculationConfigurationAsync(_startableQuestionnaireId, _questionnaireItemId, viewOptions);
        }
        #endregion
    }
}
