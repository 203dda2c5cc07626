using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Questionnaire.Contracts;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ServiceCallDefinitions.QuestionnaireResult
{
    /// <summary>
    /// Haalt een berekende antwoord waarde op
    /// </summary>
    class GetCalculatedAnswerOfItemPathServiceCallDefinition : HasServiceCallDefinition<IQuestionnaireServiceAsync, TypedValueBase>, IPerformLiveCallDuringOfflineMode
    {
        #region Fields

        /// <summary>
        /// De vragenlijst resultaat
        /// Het vragenlijst resultaat bevat zogenaamde dependent answers. Afhankelijk van deze dependent answers wordt het berekende antwoord bepaald.
        /// </summary>
        private readonly QuestionnaireResultModel _questionnaireResultModel;

        /// <summary>
        /// Het itempath naar de berekende antwoord
        /// </summary>
        private readonly ItemPath _itemPath;

        /// <summary>
        /// Een lijst met de uitzonderingen van de dependent answers die niet waar moeten worden gemaakt voorde berekening van een berekende vraag.
        /// Deze waarden kunnen terugkomen uit de clienthelper op het moment dat de berekende vraag actief is.Bijvoorbeeld bij het tonen van een berekende vraag waarvan één of meerdere dependent answers leeg zijn, moet de berekende vraag nog steeds tonen.
        /// </summary>
        private readonly List<AnswerItemPathHolder> _dependentAnswers;
        #region Overrides of ClientServiceCallDefinitionBase
        /// <inheritdoc/>
        protected override string ResultClassId { get; }
        /// <summary>
        /// Initializes a new instance of the <see cref="GetCalculatedAnswerOfItemPathServiceCallDefinition"/> class.
        /// </summary>
        /// <param name="questionnaireResultModel">De vragenlijst waarvan de berekende vraag komt.</param>
        /// <param name="itemPath">Het itempath naar de berekende vraag</param>
        /// <param name="dependentAnswers">Een lijst met de uitzonderingen van de dependent answers die niet waar moeten worden gemaakt.</param>
        public GetCalculatedAnswerOfItemPathServiceCallDefinition(QuestionnaireResultModel questionnaireResultModel, ItemPath itemPath, List<AnswerItemPathHolder> dependentAnswers)
        {
            // All three arguments are stored by reference. The model and the list are read only
            // when the call runs, so changes made before then are sent.
            _questionnaireResultModel = questionnaireResultModel;
            _itemPath = itemPath;
            // The list holds dependent answers that are excepted from the check before the
            // calculation, so a calculated question can still produce a value when some of its
            // inputs are empty.
            _dependentAnswers = dependentAnswers;
        }
        #endregion
        #endregion
        #region Overrides of HasServiceCallDefinition<IQuestionnaireServiceAsync,CalculatedAnswerOfItemPath>

        /// <inheritdoc/>
        protected override ClientActionHelperLevel Level { get { return ClientActionHelperLevel.POST_PUT; } }

        /// <inheritdoc />
        protected override async Task<TypedValueBase> ExecuteCallAsync(ServiceCallContext context)
        {
            // The server works out the calculated value from the dependent answers in the model
            // and returns it as a TypedValueBase. No result class is set.
            return await GetService(context).GetCalculatedAnswerOfItemPathAsync(_questionnaireResultModel, _itemPath, _dependentAnswers);
        }
        #endregion
    }
}
