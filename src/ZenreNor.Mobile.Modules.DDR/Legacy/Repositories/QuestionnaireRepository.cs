using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.DDR.ServiceCallDefinitions.AnswerSetService;
using ZenreNor.Mobile.Modules.DDR.Legacy.ServiceCallDefinitions.QuestionnaireResult;
using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Extensions;
using ZenreNor.Mobile.Modules.DDR.Models;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Models;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Repositories;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Repositories
{
    /// <summary>
    /// Repository for answer sets on the server. Most members only build a service call definition
    /// and hand it to the factory, so the server work happens when the returned caller or task
    /// runs, not when the method is called.
    /// </summary>
    internal class QuestionnaireRepository : Core.Data.Repository, IQuestionnaireRepository
    {
        #region Public Access

        private static QuestionnaireRepository _instance;

        public static QuestionnaireRepository Instance
        {
            // Lazily cached from the repository service on first access. The cast assumes the
            // registered IQuestionnaireRepository is this class, and an InvalidCastException is
            // thrown otherwise. The check-then-assign is not locked, so two threads may both
            // resolve it, and the last assignment wins.
            get { return _instance ?? (_instance = (QuestionnaireRepository) ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IQuestionnaireRepository>()); }
        }

        /// <summary>
        /// Load an <see cref="IAnswerSetModel"/> from the server with the given questionnaire ID
        /// </summary>
        /// <param name="questionnaireId">The ID of the questionnaire to get</param>
        /// <param name="linkedObjectId">The ID of the object to which the questionnaire should be linked, can be null if no object is to be linked</param>
        /// <returns>The <see cref="IAnswerSetModel"/> for the given questionnaire</returns>
        public async Task<IAnswerSetModel> CreateAnswerSetAsync(HiXObjectReference questionnaireId, HiXObjectReference linkedObjectId)
        {
            // The class ID of the reference decides which server call creates the answer set. An
            // unknown class ID throws here, before any call is made.
            var callDefinition = GetQuestionnaireServiceCallDefinition(questionnaireId, linkedObjectId);
            return await CreateAnswerSetModel(callDefinition);
        }

        /// <summary>
        /// Load an <see cref="IAnswerSetModel"/> from the server with the given similar answer set
        /// </summary>
        /// <param name="historicalAnswerSetId">The ID of the AnswerSet to get</param>
        /// <param name="linkedObjectId">The ID of the object to which the questionnaire should be linked, can be null if no object is to be linked</param>
        /// <returns>The <see cref="IAnswerSetModel"/> for the given similar answer set</returns>

        public async Task<IAnswerSetModel> CreateAnswerSetByHistoricalAnswerSetAsync(HiXObjectReference historicalAnswerSetId, HiXObjectReference linkedObjectId)
        {
            var callDefinition = new CopyHistoricalAnswerSetToNewAnswerSetServiceCallDefinition(historicalAnswerSetId, linkedObjectId);
            return await CreateAnswerSetModel(callDefinition);
        }

        private async Task<IAnswerSetModel> CreateAnswerSetModel(IServiceCallDefinition<QuestionnaireResultModel> callDefinition)
        {
            // The caller is typed to QuestionnaireResultModel already, so the cast only restates
            // the type.
            var questionnaire = (QuestionnaireResultModel) await Factory.CreateServiceCaller(callDefinition).ExecuteAsync();
            // A null result from the server becomes a null model rather than an AnswerSetModel
            // around null.
            if (questionnaire != null)
            {
                return new AnswerSetModel(questionnaire);
            }

            return null;
        }


        internal IServiceCaller<bool> GetCanStartIntegratedAnswerSetServiceCaller(HiXObjectReference questionnaireItemId)
        {
            return Factory.CreateServiceCaller(new CanStartIntegratedAnswerSetServiceCallDefinition(questionnaireItemId));
        }


        /// <summary>
        /// Load an <see cref="IAnswerSetModel"/> for an item in an Existing AnswerSetModel
        /// </summary>
        /// <param name="questionnaireResultModel">The AnswerSetModel that the Item exists in</param>
        /// <param name="itemPath">The IemPath of the Startable Item, is used to find the StartablePath that will start</param>
        /// <returns>The <see cref="IAnswerSetModel"/> for the Item</returns>
        public async Task<IAnswerSetModel> CreateAnswerSetForIntegratedAnswerSetAsync(QuestionnaireResultModel questionnaireResultModel, ItemPath itemPath)
        {
            var serviceCallDefinition = new CreateAnswerSetForIntegratedAnswerSetServiceCallDefinition(questionnaireResultModel, itemPath);
            QuestionnaireResultModel result = await Factory.CreateServiceCaller(serviceCallDefinition).ExecuteAsync();
            if (result == null)
            {
                return null;
            }

            return new AnswerSetModel(result);
        }

        private IServiceCallDefinition<QuestionnaireResultModel> GetQuestionnaireServiceCallDefinition(HiXObjectReference questionnaireId, HiXObjectReference linkedObjectId)
        {
            // The null-conditional only guards questionnaireId. With a null reference or a null
            // ClassId, classId is null and the Equals call below throws a NullReferenceException
            // instead of the "Invalid classId" exception.
            var classId = questionnaireId?.ClassId;
            // Exact, case-sensitive match. A startable questionnaire object association goes
            // through the startable-questionnaire call.
            if (classId.Equals("VRLIJST_OBJ_ASSO"))
            {
                return new CreateAnswerSetFromStartableQuestionnaireServiceCallDefinition(questionnaireId, linkedObjectId);
            }
            else if (classId.Equals("VRLIJST_LIJSTDEF"))
            {
                // A questionnaire definition ID goes through the plain questionnaire call.
                return new CreateAnswerSetFromQuestionnaireServiceCallDefinition(questionnaireId, linkedObjectId);
            }
            else
            {
                throw new System.Exception("Invalid classId given: " + classId);
            }
        }

        /// <summary>
        /// Load an <see cref="IAnswerSetModel"/> key the existing <see cref="HiXObjectReference"/>.
        /// </summary>
        /// <param name="questionnaireResultId">The existing <see cref="HiXObjectReference"/>.</param>
        /// <returns>The <see cref="IAnswerSetModel"/> for the existing ID. Null if the id is null</returns>
        public async Task<IAnswerSetModel> GetAnswerSetAsync(HiXObjectReference questionnaireResultId)
        {
            // A null ID skips the server call and returns null.
            if (questionnaireResultId == null)
            {
                return null;
            }
            var serviceCallDefinition = new GetAnswerSetServiceCallDefinition(questionnaireResultId);
            // Unlike the create methods, the server result is not null-checked here, so a null
            // result is wrapped in an AnswerSetModel as it is.
            return new AnswerSetModel(await Factory.CreateServiceCaller(serviceCallDefinition).ExecuteAsync());
        }

        /// <summary>
        /// Gets the next step for the given <see cref="AnswerSetModel"/>
        /// </summary>
        /// <param name="answerSet">The Answerset</param>
        /// <param name="lastItemPath">The <see cref="ItemPath"/> for the last answered question. Is used to predict what step is next even when the answerset has not been updates since the last anwer: Leave null or empty to start at the beginning</param>
        /// <returns>The <see cref="AnswerSetStepModel"/> that is designated as the next step for the external wizard to perform.</returns>
        public async Task<AnswerSetStepModel> GetNextQuestionnaireStepAsync(AnswerSetModel answerSet, ItemPath lastItemPath)
        {
            var serviceCallDefinition = new GetNextQuestionnaireStepServiceCallDefinition(answerSet, lastItemPath);
            var exchangeableStep = await Factory.CreateServiceCaller(serviceCallDefinition).ExecuteAsync();
            // The cast assumes the caller returns an ExchangeableStep. Any other type throws
            // InvalidCastException, and a null result throws when CreateAnswerSetStep is called on
            // it.
            return ((ExchangeableStep) exchangeableStep).CreateAnswerSetStep(answerSet);
        }

        public async Task<List<AnswerSetStepModel>> GetAllQuestionnaireStepsAsync(AnswerSetModel answerSet)
        {
            var serviceCallDefinition = new GetAllQuestionnaireStepsServiceCallDefinition(answerSet);
            var exchangeableSteps = await Factory.CreateServiceCaller(serviceCallDefinition).ExecuteAsync();
            // The same cast assumption applies, for an ExchangeableSteps holding the whole list.
            return ((ExchangeableSteps) exchangeableSteps).CreateAnswerSetSteps(answerSet);
        }

        /// <summary>
        /// Posts the given <see cref="IAnswerSetModel"/> to the server
        /// </summary>
        /// <param name="answerSet"></param>
        /// <returns>An 'IServiceCaller' for Posting a AnswerSet</returns>
        public IServiceCaller<QuestionnaireResultPostResult> GetPostQuestionnaireResultServiceCaller(IAnswerSetModel answerSet)
        {
            PostAnswerSetServiceCallDefinition serviceCallDefinition = new PostAnswerSetServiceCallDefinition(answerSet);
            // The caller is returned unexecuted, so the caller chooses when to post and how to
            // handle the result or failure.
            return Factory.CreateServiceCaller(serviceCallDefinition);
        }

        /// <summary>
        /// Validates the given <see cref="IAnswerSetModel"/> on the server
        /// </summary>
        /// <param name="answerSet"></param>
        /// <returns>An 'IServiceCaller' for Validating a AnswerSet</returns>
        public IServiceCaller<QuestionnaireResultPostResult> GetValidateQuestionnaireResultServiceCaller(IAnswerSetModel answerSet)
        {
            ValidateAnswerSetServiceCallDefinition serviceCallDefinition = new ValidateAnswerSetServiceCallDefinition(answerSet);
            // Validation uses the same result type as posting, so callers can handle both outcomes
            // the same way.
            return Factory.CreateServiceCaller(serviceCallDefinition);
        }

        /// <summary>
        /// Checks whether the validation service is available on the connected server
        /// </summary>
        public async Task<bool> CanValidateQuestionnaireResultAsync()
        {
            // Whether the validation call exists depends on the server version. Check this before
            // using the validate caller.
            return await VersionChecker.IsAvailableAsync<ValidateAnswerSetServiceCallDefinition>();
        }

        /// <summary>
        ///     Gets the wizard properties for the given item path
        /// </summary>
        public IServiceCaller<IWizardProperties> GetWizardPropertiesOfItemPathServiceCaller(QuestionnaireResultModel questionnaireResultModel, ItemPath questionnaireItemPath,
            List<AnswerItemPathHolder> dependentAnswers)
        {
            var serviceCallDefinition = new GetWizardPropertiesOfItemPathServiceCallDefinition(questionnaireResultModel, questionnaireItemPath, dependentAnswers);
            // The server's WizardProperties object is exposed through the IWizardProperties
            // interface.
            return Factory.CreateObjectServiceCaller<IWizardProperties, WizardProperties>(serviceCallDefinition);
        }

        /// <summary>
        /// Retrieves the typed value for this question
        /// </summary>
        /// <param name="questionnaireResultModel">The answerset to retrieve or calculate the answer for.</param>
        /// <param name="questionnaireItemPath">The item path of the question.</param>
        /// <param name="dependentAnswers">The dependent answers of the question. These are answers on which the answer of the current question depends. When the answer on these related questions changes, the question is reanswered.</param>
        /// <returns>The calculated answer of the question</returns>
        public IServiceCaller<TypedValueBase> GetCalculatedAnswerOfItemPathServiceCaller(QuestionnaireResultModel questionnaireResultModel, ItemPath questionnaireItemPath,
            List<AnswerItemPathHolder> dependentAnswers)
        {
            // The dependent answers are sent with the request, so the server calculates with the
            // client's current answers instead of the stored ones.
            var serviceCallDefinition = new GetCalculatedAnswerOfItemPathServiceCallDefinition(questionnaireResultModel, questionnaireItemPath, dependentAnswers);
            return Factory.CreateServiceCaller(serviceCallDefinition);
        }


        /// <summary>
        ///     Gets the executed answer holders for the given wizard rules and calculations
        /// </summary>
        /// <param name="questionnaireResultModel">The answerset to retrieve or calculate the answer for.</param>
        /// <param name="wizardRulesItemPaths">
        ///     The item paths of the questions with wizard rules.These wizard rules are verified by
        ///     the server when calculating the answers.</param>
        /// <param name="calulcationItemPaths">The item paths for the calculation of the answer.</param>
        /// <param name="dependentAnswers">The dependent answers of the question. These are answers on which the answer of the current question depends. When the answer on these related questions changes, the question is reanswered.</param>
        /// <returns>The all ExceutedAnswerHolders for the given triggers and calculations</returns>
        public IServiceCaller<List<ExecutedAnswerHolder>> GetExecutedAnswerHoldersServiceCaller(QuestionnaireResultModel questionnaireResultModel,
            List<ItemPath> wizardRulesItemPaths, List<ItemPath> calulcationItemPaths, List<AnswerItemPathHolder> dependentAnswers)
        {
            // Wizard rules and calculations are evaluated in one request, which returns one holder
            // per executed item.
            var serviceCallDefinition = new GetExecutedAnswerHoldersServiceCallDefinition(questionnaireResultModel, wizardRulesItemPaths, calulcationItemPaths, dependentAnswers);
            return Factory.CreateServiceCaller(serviceCallDefinition);
        }

        /// <summary>
        ///     Returns the lookup for a object field question in the questionnaire.
        /// </summary>
        /// <param name="lookupConfiguration">The configuration for the lookup fields and ordering.</param>
        /// <param name="questionnaireResultModel">The answerset to get the lookup for.</param>
        /// <param name="questionnaireItemId">The item id of the question that needs to be looked up for.</param>
        /// <returns>A prepared service caller with the <see cref="IObjectModel" /> encapsulated in a <see cref="LookupOption" />.</returns>
        public IServiceCaller<IEnumerable<LookupOption>> GetObjectFieldQuestionLookUpServiceCaller(ILookupFieldsConfiguration lookupConfiguration,
            QuestionnaireResultModel questionnaireResultModel,
            HiXObjectReference questionnaireItemId)
        {
            var serviceCallDefinition = new GetObjectFieldQuestionLookupServiceCallDefinition(questionnaireResultModel, questionnaireItemId);
            // Each server entry is wrapped in a LookupOption that applies the configured lookup
            // fields and ordering.
            return Factory.CreateCollectionServiceCaller(serviceCallDefinition, ev => new LookupOption(ev, lookupConfiguration));
        }

        /// <summary>
        /// Gets the lookup for the logic answerset
        /// </summary>
        /// <param name="lookupConfiguration">
        /// The lookup Configuration
        /// </param>
        /// <param name="questionnaireResultModel">
        /// The questionnaire result model to search in
        /// </param>
        /// <param name="questionnaireItemId">
        /// The questionnaireItemId of the LookupAnswerSourceModel, to compare.
        /// This can be device.objectId or careunit.code
        /// </param>
        /// <returns>
        /// Returns the lookup for the logic answerset
        /// </returns>
        public IServiceCaller<IEnumerable<IObjectModel>> GetLogicLookupQuestionLookUpServiceCaller(ILookupFieldsConfiguration lookupConfiguration,
            QuestionnaireResultModel questionnaireResultModel,
            HiXObjectReference questionnaireItemId)
        {
            var serviceCallDefinition = new GetLogicLookupQuestionLookupServiceCallDefinition(questionnaireResultModel, questionnaireItemId);
            // The entries are still LookupOption instances but are exposed only as IObjectModel.
            return Factory.CreateCollectionServiceCaller<IObjectModel>(serviceCallDefinition, ev => new LookupOption(ev, lookupConfiguration));
        }

        /// <summary>
        /// Gets the <see cref="LookupOption"/> with the given <see cref="HiXObjectReference"/>, extracted from the correct lookup in the <see cref="QuestionnaireResultModel"/>
        /// </summary>
        /// <param name="lookupConfiguration">The lookup configuration</param>
        /// <param name="questionnaireResultModel">The questionnaireResultModel</param>
        /// <param name="questionnaireItemId">The questionnaireItemId from the AnswerSourceModel,</param>
        /// <param name="objectIdToFind">The ObjectId of the entry in the lookup that needs to be find</param>
        /// <returns>Returns the <see cref="LookupOption"/> with the given <see cref="HiXObjectReference"/></returns>
        public IServiceCaller<LookupOption> GetObjectFromLogicLookupQuestionLookupServiceCaller(ILookupFieldsConfiguration lookupConfiguration,
            QuestionnaireResultModel questionnaireResultModel,
            HiXObjectReference questionnaireItemId, HiXObjectReference objectIdToFind)
        {
            var serviceCallDefinition = new GetObjectFromLogicLookupQuestionLookupServiceCallDefinition(questionnaireResultModel, questionnaireItemId, objectIdToFind);
            // This returns a single LookupOption wrapped the same way as the entries of the full
            // lookup.
            return Factory.CreateObjectServiceCaller(serviceCallDefinition, ev => new LookupOption(ev, lookupConfiguration));
        }

        /// <summary>
        ///     Gets value string.
        /// </summary>
        /// <param name="value">Value to get the string of.</param>
        /// <returns>The value string on request server.</returns>        
        public IServiceCaller<string> GetDisplayValueForServiceCaller(TypedValueBase value)
        {
            var serviceCallDefinition = new GetDisplayValueForServiceCallDefinition(value);
            return Factory.CreateServiceCaller(serviceCallDefinition);
        }

        /// <summary>
        /// Create a new answer set from a existing one.
        /// Should be used for AnswerSet to AnswerSet relations.
        /// </summary>
        /// <param name="questionnaireResultModel">The questionnaire in which this question occurs.</param>
        /// <returns>The new AnswerSet</returns>
        public IAnswerSetModel CreateAnswerSet(QuestionnaireResultModel questionnaireResultModel)
        {
            // No server call is made. The given result is wrapped directly.
            return new AnswerSetModel(questionnaireResultModel);
        }
        
        #endregion
    }
}
