using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Settings;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts
{
	/// <summary>
	/// The Name is the wire contract name, so it keeps the synchronous interface's name; changing
	/// it, the Namespace or any OperationContract Name breaks clients built against the existing
	/// contract.
	/// </summary>
	[ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IQuestionnaireService")]
	public interface IQuestionnaireServiceAsync
	{
		#region Wizard

		/// <summary>
		/// The attribute block sits above the XML doc comment, so the compiler does not attach that
		/// summary to the method; keep new doc comments directly above the method signature.
		/// </summary>
		[OperationContract(Name = "GetQuestionnaireNavigation")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
		/// <summary>
		/// Return navigation flags and steps for the given questionnaireResult.
		/// </summary>
		/// <param name="wizardSettings">The wizard settings to use for generating the model.</param>
		/// <param name="state">The questionnaire result state at which the stepmodel should be filled.</param>
		/// <param name="results">The CURRENT questionnaire results model to generate questions for. This method will not update the results model. If you need to update the model, use the GetNextQuestionnaireSteps methods.</param>
		/// <param name="options">The options for generating the model.</param>
		Task<ExchangeableNavigation> GetQuestionnaireNavigationAsync(WizardVisualisationSettings wizardSettings, QuestionnaireResultState state, QuestionnaireResultModel results, ServiceViewOptions options);

		/// <summary>
		/// This call needs both the startable questionnaire id and the results model; the id is
		/// checked against the VRLIJST_OBJ_ASSO class, the same class used by
		/// GetOrCreateQuestionnaireResultModelFromStartableQuestionnaire.
		/// </summary>
		[OperationContract(Name = "GetNextQuestionnaireStep")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
		/// <summary>
		/// Returns the next step for the given questionnaire result.
		/// </summary>
		/// <param name="startableQuestionnaireId">The startable questionnaire which is being answered.</param>
		/// <param name="wizardSettings">The wizard settings to use for generating the model.</param>
		/// <param name="state">The questionnaire result state at which the stepmodel should be filled.</param>
		/// <param name="results">The questionnaire result to find the wizard steps for. Steps which have been added to the results will be updated.</param>
		/// <param name="options">The options for generating the model.</param>
		Task<ExchangeableStep> GetNextQuestionnaireStepAsync([HiXClassId("VRLIJST_OBJ_ASSO")] HiXObjectReference startableQuestionnaireId, WizardVisualisationSettings wizardSettings, QuestionnaireResultState state, QuestionnaireResultModel results, ServiceViewOptions options);

		/// <summary>
		/// Post the questionnaireresult to hix, and validate the result.
		/// </summary>
		/// <param name="questionnaireResult">The result of the questionnaire.</param>
		/// <param name="options">The options for the call</param>
		/// <returns>The posted questionnaireResult Id, or null if the posting failed</returns>
		[OperationContract(Name = "ValidateQuestionnaireResult")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
		Task<QuestionnaireResultPostResult> ValidateQuestionnaireResultAsync(QuestionnaireResultModel questionnaireResult, ServiceViewOptions options);

		/// <summary>
		/// Unlike GetQuestionnaireNavigation and GetAllQuestionnaireSteps, this operation may
		/// update the steps held in the passed results model, so callers that need an unchanged
		/// model must not reuse the instance they passed in.
		/// </summary>
		[OperationContract(Name = "GetNextQuestionnaireSteps")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
		/// <summary>
		/// Gets the navigation for the given questionnaireResult. The questionnaireResult remains unchanged.
		/// Also retrieves the next questiongroup which can be filled.
		/// Questions need to be validated before they are retrieved.
		/// </summary>
		/// <param name="wizardSettings">The wizard settings to use for generating the model.</param>
		/// <param name="state">The questionnaire result state at which the stepmodel should be filled.</param>
		/// <param name="results">The questionnaire result to find the wizard steps for. Steps which have been added to the results will be updated.</param>
		/// <param name="targetPath">The target path for fetching the steps. If not specified, returns all steps until some steps get disabled.</param>
		/// <param name="options">The options for generating the model.</param>
		Task<ExchangeableSteps> GetNextQuestionnaireStepsAsync(WizardVisualisationSettings wizardSettings, QuestionnaireResultState state, QuestionnaireResultModel results, ItemPath targetPath, ServiceViewOptions options);

		/// <summary>
		/// Same parameters as GetNextQuestionnaireSteps except that the stop point is given as a
		/// NextStepTarget instead of an ItemPath.
		/// </summary>
		[OperationContract(Name = "GetNextQuestionnaireStepsForTarget")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
		Task<ExchangeableSteps> GetNextQuestionnaireStepsForTargetAsync(WizardVisualisationSettings wizardSettings, QuestionnaireResultState state, QuestionnaireResultModel results, NextStepTarget target, ServiceViewOptions options);

		/// <summary>
		/// With enableExtraData false only the relevant steps are sent; true sends the steps with
		/// all client data, which gives a larger response.
		/// </summary>
		[OperationContract(Name = "GetAllQuestionnaireSteps")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
		/// <summary>
		/// Gets all steps for the given questionnaireResult.
		/// This method will not update the results model. If you need to update the model, use the GetNextQuestionnaireSteps methods.
		/// </summary>
		/// <param name="wizardSettings">The wizard settings to use for generating the model.</param>
		/// <param name="enableExtraData">Boolean value indicating if the only relevant steps are sent or the steps with all client data are sent.</param>
		/// <param name="results">The CURRENT questionnaire results model to generate questions for. This method will not update the results model. If you need to update the model, use the GetNextQuestionnaireSteps methods.</param>
		/// <param name="options">The options for generating the model.</param>
		Task<ExchangeableSteps> GetAllQuestionnaireStepsAsync(WizardVisualisationSettings wizardSettings, bool enableExtraData, QuestionnaireResultModel results, ServiceViewOptions options);

		#endregion

		#region Handling results model

		/// <summary>
		/// Post the questionnaireresult to hix, but does not do a validation of the result.
		/// </summary>
		/// <param name="questionnaireResult">The result of the questionnaire.</param>
		/// <param name="rulesTreeDefinitionId">The id of the rulestree definition from which the messages will be used. Specifying this parameter makes it possible to add logicLookups.</param>
		/// <param name="options">The options for the call</param>
		/// <returns>The posted questionnaireResult Id, or null if the posting failed</returns>
		[OperationContract(Name = "PostQuestionnaireResult")]
		[HiXPatientRequired]
		Task<QuestionnaireResultPostResult> PostQuestionnaireResultAsync(QuestionnaireResultModel questionnaireResult, [HiXClassId("RULES_BESLBOOM"), HiXParameter(AllowNull = true)] HiXObjectReference rulesTreeDefinitionId, ServiceViewOptions options);

		/// <summary>
		/// Loads an existing questionnaire result, or creates a new result set if the id is 0
		/// </summary>
		/// <param name="questionnaireResultId">The id of the questionnaire result</param>
		/// <returns>QuestionnaireResultModel</returns>
		[OperationContract(Name = "GetQuestionnaireResultModel")]
		[HiXPatientRequired]
		Task<QuestionnaireResultModel> GetQuestionnaireResultModelAsync([HiXClassId("VRLIJST_LSTOPSLG")] HiXObjectReference questionnaireResultId);

		/// <summary>
		/// Here relatedObjectId skips class id validation because it may refer to an object of any
		/// class, yet it carries no AllowNull, unlike the context parameters of the query
		/// operations.
		/// </summary>
		[OperationContract(Name = "GetOrCreateQuestionnaireResultModelFromStartableQuestionnaire")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
		/// <summary>
		/// Loads an existing questionnaire result, or creates a new result set if the startable questionnaire does not have a link already.
		/// </summary>
		/// <param name="startableQuestionnaireId">VRLIJST_OBJ_ASSO</param>
		/// <param name="relatedObjectId">Optional parameter for context information</param>
		/// <returns>QuestionnaireResultModel</returns>
		Task<QuestionnaireResultModel> GetOrCreateQuestionnaireResultModelFromStartableQuestionnaireAsync([HiXClassId("VRLIJST_OBJ_ASSO")] HiXObjectReference startableQuestionnaireId, [DisableHiXClassIdValidation] HiXObjectReference relatedObjectId);

		/// <summary>
		/// This takes a questionnaire definition (VRLIJST_LIJSTDEF) instead of a startable
		/// questionnaire, even though the summary speaks of the startable questionnaire link.
		/// </summary>
		[OperationContract(Name = "GetOrCreateQuestionnaireResultModelForDraftLinkedObjectId")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
		/// <summary>
		/// Loads an existing questionnaire result, or creates a new result set if the startable questionnaire does not have a link already.
		/// </summary>
		/// <param name="questionnaireId">VRLIJST_LIJSTDEF</param>
		/// <param name="relatedObjectId">Optional parameter for context information</param>
		/// <returns>QuestionnaireResultModel</returns>
		Task<QuestionnaireResultModel> GetOrCreateQuestionnaireResultModelForDraftLinkedObjectIdAsync([HiXClassId("VRLIJST_LIJSTDEF")] HiXObjectReference questionnaireId, [DisableHiXClassIdValidation] HiXObjectReference relatedObjectId);

		/// <summary>
		/// It has the same signature and parameter classes as
		/// GetOrCreateQuestionnaireResultModelForDraftLinkedObjectId; only the operation name tells
		/// the two apart on the wire.
		/// </summary>
		[OperationContract(Name = "GetOrCreateQuestionnaireResultModel")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
		/// <summary>
		/// Loads an existing questionnaire result, or creates a new result set if the startable questionnaire does not have a link already.
		/// </summary>
		/// <param name="questionnaireId">The answerset definition id.</param>
		/// <param name="relatedObjectId">Optional parameter for context information</param>
		/// <returns>QuestionnaireResultModel</returns>
		Task<QuestionnaireResultModel> GetOrCreateQuestionnaireResultModelAsync([HiXClassId("VRLIJST_LIJSTDEF")] HiXObjectReference questionnaireId, [DisableHiXClassIdValidation] HiXObjectReference relatedObjectId);

		/// <summary>
		/// The ClientRegistryRegisterGetMethod attribute marks this as a registered get operation;
		/// the returned object is declared to be of class VRLIJST_LSTOPSLG, the same class as the
		/// id passed in.
		/// </summary>
		[OperationContract(Name = "GetQuestionnaireResult")]
		[HiXPatientRequired]
		[ClientRegistryRegisterGetMethod]
		[return: HiXClassId("VRLIJST_LSTOPSLG")]
		Task<ExchangeObject> GetQuestionnaireResultAsync([HiXClassId("VRLIJST_LSTOPSLG")] HiXObjectReference questionnaireResultId, ServiceViewOptions options);

		/// <summary>
		/// contextObjectId may be null and may be of any class; the template must be a
		/// VRLIJST_BEASJAB object.
		/// </summary>
		[OperationContract(Name = "GetQuestionnaireResultsByTemplate")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
		[return: HiXClassId("VRLIJST_LSTOPSLG")]
		Task<ExchangeCollection> GetQuestionnaireResultsByTemplateAsync([HiXClassId("VRLIJST_BEASJAB")] HiXObjectReference templateId, [DisableHiXClassIdValidation, HiXParameter(AllowNull=true)] HiXObjectReference contextObjectId, ServiceQueryOptions options);

		/// <summary>
		/// This differs from GetQuestionnaireResultsByTemplate: it needs a specific result id, only
		/// asks for a patient without requiring one, and returns answer set rows
		/// (VRLIJST_ANSWERSETROB) instead of results.
		/// </summary>
		[OperationContract(Name = "GetAnswersByTemplate")]
		[HiXPatientRequired]
		[return: HiXClassId("VRLIJST_ANSWERSETROB")]
		Task<ExchangeCollection> GetAnswersByTemplateAsync([HiXClassId("VRLIJST_BEASJAB")] HiXObjectReference templateId, [HiXClassId("VRLIJST_LSTOPSLG")] HiXObjectReference questionnaireResultId, ServiceViewOptions options);

		/// <summary>
		/// The filterEmptyDynamicData flag is passed through to the tabular overview; the template
		/// and context rules are the same as in GetQuestionnaireResultsByTemplate.
		/// </summary>
		[OperationContract(Name = "GetTabularData")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
		Task<TabularDataModel> GetTabularDataAsync([HiXClassId("VRLIJST_BEASJAB")] HiXObjectReference templateId, [DisableHiXClassIdValidation, HiXParameter(AllowNull=true)] HiXObjectReference contextObjectId, bool filterEmptyDynamicData, ServiceQueryOptions options);

		/// <summary>
		/// Only the typed value is sent, so the display text cannot depend on a results model or
		/// view options.
		/// </summary>
		[OperationContract(Name = "GetDisplayValueFor")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
		/// <summary>
		/// Gets the display value for a typed value.
		/// </summary>
		/// <param name="typedValue">The typed value.</param>
		Task<string> GetDisplayValueForAsync(TypedValueBase typedValue);

		/// <summary>
		/// Here the results are selected through a MAPPING_ENVVAR object instead of a template;
		/// context handling is the same as in the template variant.
		/// </summary>
		[OperationContract(Name = "GetQuestionnaireResultsByEnvironmentVariable")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
		[return: HiXClassId("VRLIJST_LSTOPSLG")]
		Task<ExchangeCollection> GetQuestionnaireResultsByEnvironmentVariableAsync([HiXClassId("MAPPING_ENVVAR")] HiXObjectReference environmentVariableId, [DisableHiXClassIdValidation, HiXParameter(AllowNull=true)] HiXObjectReference contextObjectId, ServiceQueryOptions options);

		/// <summary>
		/// The return attribute also sits above the doc comment, so the summary is not attached to
		/// this method; the result is declared as a VRLIJST_WIZPROP object.
		/// </summary>
		[OperationContract(Name = "GetWizardPropertiesOfItemPath")]
		[HiXPatientRequired]
		[return: HiXClassId("VRLIJST_WIZPROP")]
		/// <summary>
		/// Gets the wizardproperties of the given item path.
		/// </summary>
		/// <param name="questionnaireResultModel">The clientside questionnaire result.</param>
		/// <param name="questionnaireItemItemPath">The item path of the question.</param>
		/// <param name="dependentAnswers">The answers to evaluate the item path. These may override the questionnaireResultModel and the definition.</param>
		/// <param name="options">The service view options to load the definition. This is only required if there are any properties to calculate, not just store.</param>
		Task<ExchangeObject> GetWizardPropertiesOfItemPathAsync(QuestionnaireResultModel questionnaireResultModel, ItemPath questionnaireItemItemPath, List<AnswerItemPathHolder> dependentAnswers, ServiceViewOptions options);

		/// <summary>
		/// The patient attribute has no Required setting here, unlike the wizard operations, and no
		/// view options are taken, so the calculation uses only the model and the overriding
		/// answers.
		/// </summary>
		[OperationContract(Name = "GetCalculatedAnswerOfItemPath")]
		[HiXPatientRequired]
		/// <summary>
		/// Returns the calculated value of the given itempath in the context of the specified questionnaire results.
		/// Only works when the questionnaire items have the "calculation" flag of the question/controltype set to true, and have a calculation.
		/// </summary>
		/// <param name="questionnaireResultModel">The questionnaire results to use as a context for the calculation.</param>
		/// <param name="questionnaireItemItemPath">The itempath to calculate.</param>
		/// <param name="dependentAnswers">Optional overriding answers to use in the calculation.</param>
		Task<TypedValueBase> GetCalculatedAnswerOfItemPathAsync(QuestionnaireResultModel questionnaireResultModel, ItemPath questionnaireItemItemPath, List<AnswerItemPathHolder> dependentAnswers);

		/// <summary>
		/// The returned model is a new model for the integrated answer set; callers must merge it
		/// into the model they passed in themselves.
		/// </summary>
		[OperationContract(Name = "CreateQuestionnaireResultModelForIntegratedAnswerSet")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
		/// <summary>
		/// Starts a new integrated answerset.
		/// </summary>
		/// <param name="questionnaireResultModel">The model which contains the other integratedanswersets.</param>
		/// <param name="itemPath">The itempath to start the integratedanswerset on.</param>
		Task<QuestionnaireResultModel> CreateQuestionnaireResultModelForIntegratedAnswerSetAsync(QuestionnaireResultModel questionnaireResultModel, ItemPath itemPath);

		/// <summary>
		/// Checks if a new IntegratedAnswerSet can be started. This is always the case when an AnswerSetDefinition id is specified.
		/// </summary>
		[OperationContract(Name = "CanStartIntegratedAnswerSet")]
		Task<bool> CanStartIntegratedAnswerSetAsync([HiXClassId("VRLIJST_TREELAY")] HiXObjectReference questionnaireItemId);

		#endregion

		/// <summary>
		/// The two item path lists are separate: the first asks for wizard properties, the second
		/// for calculated values, and one call returns holders for both, so a path may be in either
		/// list or in both.
		/// </summary>
		[OperationContract(Name = "GetExecutedAnswerHolders")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
		/// <summary>
		/// Gets executed answers for the specified questionnaireResults and itempaths to fill.
		/// This method will not update the results model. If you need to update the model, use the GetNextQuestionnaireSteps methods.
		/// </summary>
		/// <param name="questionnaireResultModel">The questionnaire results of the currently open questionnaires.</param>
		/// <param name="wizardPropertiesItemPaths">All itempaths for which the wizard properties which are required.</param>
		/// <param name="calculationItemPaths">All itempaths for which the calculation is required.</param>
		/// <param name="dependentAnswers">The answers to evaluate the item path. These may override the questionnaireResultModel and the definition.</param>
		/// <param name="options">The options for retrieving the model.</param>
		Task<List<ExecutedAnswerHolder>> GetExecutedAnswerHoldersAsync(QuestionnaireResultModel questionnaireResultModel, List<ItemPath> wizardPropertiesItemPaths, List<ItemPath> calculationItemPaths, List<AnswerItemPathHolder> dependentAnswers, ServiceViewOptions options);

		/// <summary>
		/// Return class validation is off because the lookup can return objects of any class the
		/// question refers to.
		/// </summary>
		[OperationContract(Name = "GetObjectFieldQuestionLookUp")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
		[return: DisableHiXClassIdValidation]
		Task<ExchangeCollection> GetObjectFieldQuestionLookUpAsync(QuestionnaireResultModel questionnaireResultModel, [HiXClassId("VRLIJST_TREELAY")] HiXObjectReference questionnaireItemId, ServiceQueryOptions options);

		/// <summary>
		/// Unlike the other lookups, this one needs no results model; it depends only on the family
		/// tree research id.
		/// </summary>
		[OperationContract(Name = "GetFamilyTreeAilmentLookup")]
		[HiXPatientRequired]
		[return: HiXClassId("STAMBOOM_AILMTRANS")]
		Task<ExchangeCollection> GetFamilyTreeAilmentLookupAsync([HiXClassId("STAMBOOM_TEMPONDZ")] HiXObjectReference familyTreeTempResearchId, ServiceQueryOptions options);

		/// <summary>
		/// Return class validation is off because the returned class depends on the logic lookup
		/// set on the question.
		/// </summary>
		[OperationContract(Name = "GetLogicLookupQuestionLookup")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
		[return: DisableHiXClassIdValidation]
		Task<ExchangeCollection> GetLogicLookupQuestionLookupAsync(QuestionnaireResultModel questionnaireResultModel, [HiXClassId("VRLIJST_TREELAY")] HiXObjectReference questionnaireItemId, ServiceQueryOptions options);

		/// <summary>
		/// Both objectIdToFind and the returned object skip class validation for the same reason as
		/// GetLogicLookupQuestionLookup; the object is expected to come from that lookup's results.
		/// </summary>
		[OperationContract(Name = "GetObjectFromLogicLookupQuestionLookup")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
		[return: DisableHiXClassIdValidation]
		Task<ExchangeObject> GetObjectFromLogicLookupQuestionLookupAsync(QuestionnaireResultModel questionnaireResultModel, [HiXClassId("VRLIJST_TREELAY")] HiXObjectReference questionnaireItemId, [DisableHiXClassIdValidation] HiXObjectReference objectIdToFind, ServiceViewOptions options);

		/// <summary>
		/// Creates a new answerset on the specified linkedObjectId, copies the contents of the stored answerset and returns the new answerset model.
		/// </summary>
		/// <param name="historicalAnswerSetId">Id of the AnswerSet to copy the contents out of.</param>
		/// <param name="linkedObjectId">Id of the object to which the new AnswerSet should be linked.</param>
		/// <returns>QuestionnaireResultModel containing the started answerset</returns>
		[OperationContract(Name = "CopyHistoricalAnswerSetToNewAnswerSet")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
		Task<QuestionnaireResultModel> CopyHistoricalAnswerSetToNewAnswerSetAsync([HiXClassId("VRLIJST_LSTOPSLG")] HiXObjectReference historicalAnswerSetId, [DisableHiXClassIdValidation, HiXParameter(AllowNull=true)] HiXObjectReference linkedObjectId);

		/// <summary>
		/// Gets the correct answers for the given itempaths and the given questionnaire results.
		/// </summary>
		[OperationContract(Name = "GetAnswers")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
		[return: HiXClassId("VRLIJST_VROPSLG")]
		Task<ExchangeCollection> GetAnswersAsync(QuestionnaireResultModel questionnaireResultModel, List<AnswerItemPathHolder> answerItemPathHolders, ServiceViewOptions options);

		/// <summary>
		/// The body does nothing; a client checks through the client registry whether this
		/// operation exists to decide if the service supports the ExchangableItemStep ControlId
		/// property. Removing or renaming it changes what clients detect.
		/// </summary>
		[OperationContract(Name = "SupportsExchangableItemStepControlIdProperty")]
		/// <summary>
		/// This method is used to determine the capability of the webservice throught client registry.
		/// </summary>
		Task SupportsExchangableItemStepControlIdPropertyAsync();

	}
}
