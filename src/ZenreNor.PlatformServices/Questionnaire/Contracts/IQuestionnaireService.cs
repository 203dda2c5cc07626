using System.Collections.Generic;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Settings;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts
{
    /// <summary>
    /// The namespace on this contract becomes part of the WCF message and metadata identity, so
    /// changing it breaks every client built against the current value, even if the interface keeps
    /// the same methods.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.vendor.example/platformservices/servicecontract")]
    public interface IQuestionnaireService
    {
        #region MethodsExposedToWizard

        /// <summary>
        /// Returns exchangeable navigation for a given state.
        /// </summary>
        /// <param name="wizardSettings">The <see cref="WizardVisualisationSettings"/> usehd for showing the wizard.</param>
        /// <param name="state">The <see cref="QuestionnaireResultState"/> to calculate navigation for.</param>
        /// <param name="results">The complete results of the questionnaire.</param>
        /// <param name="options">The options for this request. These are used to determine caching.</param>
        /// <returns>The exchangeable navigation steps.</returns>
        [OperationContract, HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        ExchangeableNavigation GetQuestionnaireNavigation(WizardVisualisationSettings wizardSettings, QuestionnaireResultState state, QuestionnaireResultModel results, ServiceViewOptions options);

        /// <summary>
        /// Gets the next page in a questionnaire wizard while taking in account the current results.
        /// </summary>
        /// <param name="startableQuestionnaireId">The id of the VRLIJST_OBJ_ASSO object defining the questionnaire to start.</param>
        /// <param name="wizardSettings">The wizardSettings used for visualizing the questionnaire result.</param>
        /// <param name="state">The state to get the next page for.</param>
        /// <param name="results">The complete results of the questionnaire.</param>
        /// <param name="options">The view options.</param>
        /// <returns>The <see cref="ExchangeableStep"/> to visualize next. If a new measurement is needed the result can contain a start questionnaires action to start the measurement.</returns>
        [OperationContract, HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        ExchangeableStep GetNextQuestionnaireStep([HiXClassId("VRLIJST_OBJ_ASSO")] HiXObjectReference startableQuestionnaireId, WizardVisualisationSettings wizardSettings, QuestionnaireResultState state, QuestionnaireResultModel results, ServiceViewOptions options);

        /// <summary>
        /// Validates the questionnaire result to see if that's a valid questionnaire result.
        /// </summary>
        /// <param name="questionnaireResult">The result to validate.</param>
        /// <param name="options">The view options.</param>
        /// <returns>The list of items that are not valid.</returns>
        [OperationContract, HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        QuestionnaireResultPostResult ValidateQuestionnaireResult(QuestionnaireResultModel questionnaireResult, ServiceViewOptions options);

        /// <summary>
        /// Get the next questionnaire steps.
        /// </summary>
        /// <param name="wizardSettings">The wizard visualization settings for which the next questionnaire steps should be calculated.</param>
        /// <param name="state">The <see cref="QuestionnaireResultState"/>.</param>
        /// <param name="results">The complete results of the questionnaire.</param>
        /// <param name="targetPath">Specifies the targeted path for filling out.</param>
        /// <param name="options">The <see cref="ServiceViewOptions"/>.</param>
        /// <returns>All steps of the form, including the desired step to fill out indicated by the targetPath.</returns>
        [OperationContract, HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        ExchangeableSteps GetNextQuestionnaireSteps(WizardVisualisationSettings wizardSettings, QuestionnaireResultState state, QuestionnaireResultModel results, ItemPath targetPath, ServiceViewOptions options);

        /// <summary>
        /// Get the next questionnaire steps for a custom starting point (target).
        /// </summary>
        /// <param name="wizardSettings">The wizard visualization settings for which the next questionnaire steps should be calculated.</param>
        /// <param name="state">The <see cref="QuestionnaireResultState"/>.</param>
        /// <param name="results">The complete results of the questionnaire.</param>
        /// <param name="target">Starting point (target) of the wizard, can point to in-between steps.</param>
        /// <param name="options">The <see cref="ServiceViewOptions"/>.</param>
        /// <returns>The next steps the user has to fill out starting at the targeted step.</returns>
        [OperationContract, HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        ExchangeableSteps GetNextQuestionnaireStepsForTarget(WizardVisualisationSettings wizardSettings, QuestionnaireResultState state, QuestionnaireResultModel results, NextStepTarget target, ServiceViewOptions options);

        /// <summary>
        /// Get all the questionnaire steps.
        /// </summary>
        /// <param name="wizardSettings">The wizard visualization settings for which the questionnaire steps should be calculated.</param>
        /// <param name="enableExtraData">When enabled, the Exchangeable steps will contain extra data. This makes fetching the steps take a bit longer.</param>
        /// <param name="results">The <see cref="QuestionnaireResultModel"/>.</param>
        /// <param name="options">The <see cref="ServiceViewOptions"/>.</param>
        /// <returns>All steps for the present <see cref="QuestionnaireResultModel"/>.</returns>
        [OperationContract, HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        ExchangeableSteps GetAllQuestionnaireSteps(WizardVisualisationSettings wizardSettings, bool enableExtraData, QuestionnaireResultModel results, ServiceViewOptions options);

        /// <summary>
        /// Posts the questionnaire result through basic care to the server.
        /// </summary>
        /// <param name="questionnaireResult">The questionnaire result.</param>
        /// <param name="rulesTreeDefinitionId">The rules tree definition id.</param>
        /// <param name="options">The view options.</param>
        /// <returns>
        /// The result of the posted questionnaire.
        /// </returns>
        [OperationContract, HiXPatientRequired]
        QuestionnaireResultPostResult PostQuestionnaireResult(QuestionnaireResultModel questionnaireResult, [HiXClassId("RULES_BESLBOOM"), HiXParameter(AllowNull = true)] HiXObjectReference rulesTreeDefinitionId, ServiceViewOptions options);

        /// <summary>
        /// Gets the questionnaire result model.
        /// </summary>
        /// <param name="questionnaireResultId">The questionnaire result id.</param>
        /// <returns>The questionnaire result model.</returns>
        [OperationContract, HiXPatientRequired]
        QuestionnaireResultModel GetQuestionnaireResultModel([HiXClassId("VRLIJST_LSTOPSLG")] HiXObjectReference questionnaireResultId);

        /// <summary>
        /// Gets or creates a questionnaire result model based upon a startable questionnaire object.
        /// </summary>
        /// <param name="startableQuestionnaireId">The HiX Id of the questionnaire result.</param>
        /// <param name="relatedObjectId">A related object.</param>
        /// <returns>
        /// The questionnaire result model.
        /// </returns>
        [OperationContract, HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        QuestionnaireResultModel GetOrCreateQuestionnaireResultModelFromStartableQuestionnaire([HiXClassId("VRLIJST_OBJ_ASSO")] HiXObjectReference startableQuestionnaireId, [DisableHiXClassIdValidation] HiXObjectReference relatedObjectId);

        /// <summary>
        /// Gets or creates a questionnaire result model based upon the id of the questionnaire.
        /// </summary>
        /// <param name="questionnaireId">The HiX Id of the questionnaire.</param>
        /// <param name="relatedObjectId">A related object.</param>
        /// <returns>
        /// The questionnaire result model.
        /// </returns>
        [OperationContract, HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        QuestionnaireResultModel GetOrCreateQuestionnaireResultModelForDraftLinkedObjectId([HiXClassId("VRLIJST_LIJSTDEF")] HiXObjectReference questionnaireId, [DisableHiXClassIdValidation] HiXObjectReference relatedObjectId);
        
        /// <summary>
        /// Gets or creates a questionnaire result model based upon a questionnaire object.
        /// </summary>
        /// <param name="questionnaireId">The HiX Id of the questionnaire result.</param>
        /// <param name="relatedObjectId">A related object.</param>
        /// <returns>
        /// The questionnaire result model.
        /// </returns>
        [OperationContract, HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        QuestionnaireResultModel GetOrCreateQuestionnaireResultModel([HiXClassId("VRLIJST_LIJSTDEF")] HiXObjectReference questionnaireId, [DisableHiXClassIdValidation] HiXObjectReference relatedObjectId);

        #endregion

        #region MethodsExposedToFormEngine

        /// <summary>
        /// Gets the questionnaire result.
        /// </summary>
        /// <param name="questionnaireResultId">The questionnaire result id.</param>
        /// <param name="options">The view options.</param>
        /// <returns>The questionnaire result.</returns>
        [OperationContract, HiXPatientRequired, ClientRegistryRegisterGetMethod]
        [return: HiXClassId("VRLIJST_LSTOPSLG")]
        ExchangeObject GetQuestionnaireResult([HiXClassId("VRLIJST_LSTOPSLG")] HiXObjectReference questionnaireResultId, ServiceViewOptions options);

        /// <summary>
        /// Gets the questionnaire results by template.
        /// </summary>
        /// <param name="templateId">The template id.</param>
        /// <param name="contextObjectId">The context object (patient, episode, ...) to filter results by. If left empty, returns all results.</param>
        /// <param name="options">The view options.</param>
        /// <returns>The questionnaire results.</returns>
        [OperationContract, HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("VRLIJST_LSTOPSLG")]
        ExchangeCollection GetQuestionnaireResultsByTemplate([HiXClassId("VRLIJST_BEASJAB")] HiXObjectReference templateId, [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)] HiXObjectReference contextObjectId, ServiceQueryOptions options);

        /// <summary>
        /// Gets the questionnaire results by environment variable.
        /// </summary>
        /// <param name="environmentVariableId">The environment variable id.</param>
        /// <param name="contextObjectId">The context object (patient, episode, ...) to filter results by. If left empty, returns all results.</param>
        /// <param name="options">The view options.</param>
        /// <returns>The questionnaire results.</returns>
        [OperationContract, HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("VRLIJST_LSTOPSLG")]
        ExchangeCollection GetQuestionnaireResultsByEnvironmentVariable([HiXClassId("MAPPING_ENVVAR")] HiXObjectReference environmentVariableId, [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)] HiXObjectReference contextObjectId, ServiceQueryOptions options);

        /// <summary>
        /// Gets the answers of the questionnaire results.
        /// </summary>
        /// <param name="templateId">The template id.</param>
        /// <param name="questionnaireResultId">The questionnaire result id.</param>
        /// <param name="options">The view options.</param>
        /// <returns>The questionnaire result answers in the form of DMVRecords.</returns>
        [OperationContract, HiXPatientRequired]
        [return: HiXClassId("VRLIJST_ANSWERSETROB")]
        ExchangeCollection GetAnswersByTemplate([HiXClassId("VRLIJST_BEASJAB")] HiXObjectReference templateId, [HiXClassId("VRLIJST_LSTOPSLG")] HiXObjectReference questionnaireResultId, ServiceViewOptions options);

        /// <summary>
        /// Gets the tabular data.
        /// </summary>
        /// <param name="templateId">The template id.</param>
        /// <param name="contextObjectId">The context object (patient, episode, ...) to filter results by. If left empty, returns all results.</param>
        /// <param name="filterEmptyDynamicData">EvaluationOrder == 0, DynamicData is filtered by ClassId. In all other instances DynamicData is filtered by FieldName. Some other components, Eg: Questionnaire Wizard, filters empty dynamic data. To reproduce that behaviour set this field to true.</param>
        /// <param name="options">The view options.</param>
        /// <returns>The questionnaire tabular data.</returns>
        [OperationContract, HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        TabularDataModel GetTabularData([HiXClassId("VRLIJST_BEASJAB")] HiXObjectReference templateId, [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)] HiXObjectReference contextObjectId, bool filterEmptyDynamicData, ServiceQueryOptions options);

        /// <summary>
        /// Gets display value of a typed value.
        /// </summary>
        [OperationContract, HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        string GetDisplayValueFor(TypedValueBase typedValue);

        #endregion

        #region Other Methods

        /// <summary>
        /// Gets the wizard properties for a single item in a questionnaireResult with possible dependent answers.
        /// </summary>
        /// <param name="questionnaireResultModel">The questionnaire result model.</param>
        /// <param name="questionnaireItemItemPath">The questionnaire item item path containing the target questionnaire item.</param>
        /// <param name="dependentAnswers">Used to specify the other answers on wich the wizard properties depend from.</param>
        /// <param name="options">The view options.</param>
        /// <returns>The calculated questionnaire wizard properties</returns>
        /// <exception cref="ArgumentNullException">Thrown when any of the required arguments is null</exception>
        [OperationContract, HiXPatientRequired]
        [return: HiXClassId("VRLIJST_WIZPROP")]
        ExchangeObject GetWizardPropertiesOfItemPath(
            QuestionnaireResultModel questionnaireResultModel,
            ItemPath questionnaireItemItemPath,
            List<AnswerItemPathHolder> dependentAnswers,
            ServiceViewOptions options);

        /// <summary>
        /// Gets the answer of a calculation item
        /// </summary>
        /// <param name="questionnaireResultModel">The questionnaire result model.</param>
        /// <param name="questionnaireItemItemPath">The calculation item.</param>
        /// <param name="dependentAnswers">Used to specify the other answers on wich the formula depend on.</param>
        /// <returns>The calculated answer</returns>
        [OperationContract, HiXPatientRequired]
        TypedValueBase GetCalculatedAnswerOfItemPath(
            QuestionnaireResultModel questionnaireResultModel,
            ItemPath questionnaireItemItemPath,
            List<AnswerItemPathHolder> dependentAnswers);

        /// <summary>
        /// Creates a questionnaire result that can be used to start a questionnaire for an exercise.
        /// </summary>
        /// <param name="questionnaireResultModel">The questionnaire result model.</param>
        /// <param name="itemPath">The item path.</param>
        /// <returns>The questionnaire result for the exercise.</returns>
        [OperationContract, HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        QuestionnaireResultModel CreateQuestionnaireResultModelForIntegratedAnswerSet(QuestionnaireResultModel questionnaireResultModel, ItemPath itemPath);

        /// <summary>
        /// Prepares all prerequisites for starting an integrated answer set.
        /// In this case, for example, adding the proper filling participation to the patient.
        /// </summary>
        /// <param name="questionnaireItemId">The questionnaire item id of the integrated answer set.</param>
        /// <returns>True when the preparation was succesful.</returns>
        [OperationContract]
        bool CanStartIntegratedAnswerSet([HiXClassId("VRLIJST_TREELAY")] HiXObjectReference questionnaireItemId);

        /// <summary>
        /// Get the supported exchangable item properties from the server.
        /// </summary>
        /// <returns>Nothing. But the method throws the supported exchangable item properties as an exception.</returns>
        [OperationContract]
        void SupportsExchangableItemStepControlIdProperty();

        /// <summary>
        /// Gets the executed answer holders from the results of the specified item paths.
        /// Will provides a result which only contains effective calculation results and wizard properties.
        /// </summary>
        /// <param name="questionnaireResultModel">The questionnaire result model to retrieve the answers from.</param>
        /// <param name="wizardPropertiesItemPaths">List of item paths associated with the wizard properties we should retrieve.</param>
        /// <param name="calculationItemPaths">List of item paths associated with the answer calculations we should retrieve.</param>
        /// <param name="dependentAnswers">Used to specify the other answers on wich the item paths depend from.</param>
        /// <param name="options">The view options.</param>
        /// <returns>The list of <see cref="ExecutedAnswerHolder"/> objects.</returns>
        [OperationContract, HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        List<ExecutedAnswerHolder> GetExecutedAnswerHolders(QuestionnaireResultModel questionnaireResultModel, List<ItemPath> wizardPropertiesItemPaths, List<ItemPath> calculationItemPaths, List<AnswerItemPathHolder> dependentAnswers, ServiceViewOptions options);

        /// <summary>
        /// Gets the object field question look up.
        /// </summary>
        /// <param name="questionnaireResultModel">The questionnaire result model.</param>
        /// <param name="questionnaireItemId">The questionnaire item id.</param>
        /// <param name="options">The view options.</param>
        /// <returns>The objects defined in the questionnaire item.</returns>
        [OperationContract, HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: DisableHiXClassIdValidation]
        ExchangeCollection GetObjectFieldQuestionLookUp(QuestionnaireResultModel questionnaireResultModel, [HiXClassId("VRLIJST_TREELAY")] HiXObjectReference questionnaireItemId, ServiceQueryOptions options);

        /// <summary>
        /// Gets the question look up for the Server side query of the GenericApplicationContextElement
        /// </summary>
        /// <param name="familyTreeTempResearchId">The family tree temporary research id.</param>
        /// <param name="options">The view options.</param>
        /// <returns>
        /// The object.
        /// </returns>
        [OperationContract, HiXPatientRequired]
        [return: HiXClassId("STAMBOOM_AILMTRANS")]
        ExchangeCollection GetFamilyTreeAilmentLookup([HiXClassId("STAMBOOM_TEMPONDZ")] HiXObjectReference familyTreeTempResearchId, ServiceQueryOptions options);

        /// <summary>
        /// Gets the logic lookup question lookup for the workflow server side query.
        /// </summary>
        /// <param name="questionnaireResultModel">The questionnaire result model.</param>
        /// <param name="questionnaireItemId">The questionnaire item id.</param>
        /// <param name="options">The view options.</param>
        [OperationContract, HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: DisableHiXClassIdValidation]
        ExchangeCollection GetLogicLookupQuestionLookup(QuestionnaireResultModel questionnaireResultModel, [HiXClassId("VRLIJST_TREELAY")] HiXObjectReference questionnaireItemId, ServiceQueryOptions options);

        /// <summary>
        /// Gets the logic lookup question lookup for the workflow server side query.
        /// </summary>
        /// <param name="questionnaireResultModel">The questionnaire result model.</param>
        /// <param name="questionnaireItemId">The questionnaire item id.</param>
        /// <param name="objectIdToFind">The object identifier to find.</param>
        /// <param name="options">The view options.</param>
        [OperationContract, HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: DisableHiXClassIdValidation]
        ExchangeObject GetObjectFromLogicLookupQuestionLookup(QuestionnaireResultModel questionnaireResultModel, [HiXClassId("VRLIJST_TREELAY")] HiXObjectReference questionnaireItemId, [DisableHiXClassIdValidation] HiXObjectReference objectIdToFind, ServiceViewOptions options);

        /// <summary>
        /// Copies a historical answer set to a new answer set.
        /// </summary>
        /// <param name="historicalAnswerSetId">The current questionnaire result id.</param>
        /// <param name="linkedObjectId">The object to link new the questionnaire to.</param>
        /// <returns>The new questionnaire result model.</returns>
        [OperationContract, HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        QuestionnaireResultModel CopyHistoricalAnswerSetToNewAnswerSet([HiXClassId("VRLIJST_LSTOPSLG")] HiXObjectReference historicalAnswerSetId, [DisableHiXClassIdValidation, HiXParameter(AllowNull = true)] HiXObjectReference linkedObjectId);

        /// <summary>
        /// Gets the answers of the questionnaire results.
        /// </summary>
        /// <param name="questionnaireResultModel">The questionnaire result model.</param>
        /// <param name="answerItemPathHolders">Holders containing ItemPaths of Answer Items</param>
        /// <param name="options">The view options.</param>
        /// <returns>The questionnaire result answers in the form of DMVRecords.</returns>
        [OperationContract, HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("VRLIJST_VROPSLG")]
        ExchangeCollection GetAnswers(QuestionnaireResultModel questionnaireResultModel, List<AnswerItemPathHolder> answerItemPathHolders, ServiceViewOptions options);

        #endregion
    }
}
