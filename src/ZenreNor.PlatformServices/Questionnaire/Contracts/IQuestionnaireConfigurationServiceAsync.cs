/*
 * Declares the asynchronous contract for reading questionnaire configuration. It covers startable
 * questionnaires, questionnaires, categories, questions, result templates, option lists, treelay
 * items, calculation configurations, tags, languages and translations. It also has operations that
 * check a questionnaire against client criteria or return dependent item paths. Lookups by one
 * reference mostly take ServiceViewOptions and return an ExchangeObject, and list calls mostly
 * take ServiceQueryOptions and return an ExchangeCollection; the tag, language and translation
 * lookups return collections but take view options. Many operations are scoped by a
 * VRLIJST_OBJ_ASSO startable questionnaire reference plus one or more VRLIJST_TREELAY item
 * references. Every operation requires RequiredSecurityLevel Normal or higher.
 */
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.DDR.Contracts.Protocol;
using System;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts
{
    /// <summary>
    /// The contract is published under the name IQuestionnaireConfigurationService, not this
    /// interface's name. Each OperationContract Name is likewise the method name without the Async
    /// suffix. The published names therefore change only when these strings change.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IQuestionnaireConfigurationService")]
    public interface IQuestionnaireConfigurationServiceAsync
    {
        /// <summary>
        /// Both the reference and the result carry VRLIJST_OBJ_ASSO. That is the same class id
        /// expected by every startableQuestionnaireId scope parameter further down.
        /// </summary>
        [OperationContract(Name = "GetStartableQuestionnaire")]
        [ClientRegistryRegisterGetMethod]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Normal)]
        [return: HiXClassId("VRLIJST_OBJ_ASSO")]
        Task<ExchangeObject> GetStartableQuestionnaireAsync([HiXClassId("VRLIJST_OBJ_ASSO")] HiXObjectReference startableQuestionnaireId,
                                                            ServiceViewOptions options);

        /// <summary>
        /// VRLIJST_LIJSTDEF here matches the questionnaireId parameters of
        /// DoesQuestionnaireMeetCriteria and of the tag, language and translation operations.
        /// References returned from this family can be passed straight to those operations.
        /// </summary>
        [OperationContract(Name = "GetQuestionnaire")]
        [ClientRegistryRegisterGetMethod]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Normal)]
        [return: HiXClassId("VRLIJST_LIJSTDEF")]
        Task<ExchangeObject> GetQuestionnaireAsync([HiXClassId("VRLIJST_LIJSTDEF")] HiXObjectReference questionnaireId,
                                                   ServiceViewOptions options);

        /// <summary>
        /// Takes no reference, so ServiceQueryOptions is the only input that shapes the returned
        /// VRLIJST_VRLCAT collection.
        /// </summary>
        [OperationContract(Name = "GetQuestionnaireCategories")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Normal)]
        [return: HiXClassId("VRLIJST_VRLCAT")]
        Task<ExchangeCollection> GetQuestionnaireCategoriesAsync(ServiceQueryOptions options);

        /// <summary>
        /// Single-item counterpart of GetQuestionnaireCategories. The reference and the result
        /// share VRLIJST_VRLCAT, and it is marked as a registry get method like the other
        /// single-object getters.
        /// </summary>
        [OperationContract(Name = "GetQuestionnaireCategory")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Normal)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("VRLIJST_VRLCAT")]
        Task<ExchangeObject> GetQuestionnaireCategoryAsync([HiXClassId("VRLIJST_VRLCAT")] HiXObjectReference categoryId,
                                                           ServiceViewOptions options);

        /// <summary>
        /// VRLIJST_VRAGEN also tags the questionId of GetQuestionTags, so a question reference
        /// serves both calls.
        /// </summary>
        [OperationContract(Name = "GetQuestion")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Normal)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("VRLIJST_VRAGEN")]
        Task<ExchangeObject> GetQuestionAsync([HiXClassId("VRLIJST_VRAGEN")] HiXObjectReference questionId,
                                              ServiceViewOptions options);

        /// <summary>
        /// Unfiltered list of VRLIJST_BEASJAB templates. SearchQuestionnaireResultTemplates adds a
        /// search text to the same result class.
        /// </summary>
        [OperationContract(Name = "GetQuestionnaireResultTemplates")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Normal)]
        [return: HiXClassId("VRLIJST_BEASJAB")]
        Task<ExchangeCollection> GetQuestionnaireResultTemplatesAsync(ServiceQueryOptions options);

        /// <summary>
        /// searchText is declared with AllowNull = true. This and SearchStartableQuestionnaires are
        /// the only operations marked ClientRegistryRegisterSearchMethod.
        /// </summary>
        [OperationContract(Name = "SearchQuestionnaireResultTemplates")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Normal)]
        [ClientRegistryRegisterSearchMethod]
        [return: HiXClassId("VRLIJST_BEASJAB")]
        Task<ExchangeCollection> SearchQuestionnaireResultTemplatesAsync([HiXParameter(AllowNull = true)] string searchText,
                                                                         ServiceQueryOptions options);

        /// <summary>
        /// Single VRLIJST_BEASJAB template by reference; its class id matches the items returned by
        /// the two list operations above.
        /// </summary>
        [OperationContract(Name = "GetQuestionnaireResultTemplate")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Normal)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("VRLIJST_BEASJAB")]
        Task<ExchangeObject> GetQuestionnaireResultTemplateAsync([HiXClassId("VRLIJST_BEASJAB")] HiXObjectReference questionnaireResultTemplateId,
                                                                 ServiceViewOptions options);

        /// <summary>
        /// Lists VRLIJST_OBJ_ASSO entries with query options only. Its references feed the scope
        /// parameter of the treelay, calculation and dependency operations.
        /// </summary>
        [OperationContract(Name = "GetStartableQuestionnaires")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Normal)]
        [return: HiXClassId("VRLIJST_OBJ_ASSO")]
        Task<ExchangeCollection> GetStartableQuestionnairesAsync(ServiceQueryOptions options);

        /// <summary>
        /// Search variant of GetStartableQuestionnaires with the same nullable searchText rule as
        /// SearchQuestionnaireResultTemplates.
        /// </summary>
        [OperationContract(Name = "SearchStartableQuestionnaires")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Normal)]
        [ClientRegistryRegisterSearchMethod]
        [return: HiXClassId("VRLIJST_OBJ_ASSO")]
        Task<ExchangeCollection> SearchStartableQuestionnairesAsync([HiXParameter(AllowNull = true)] string searchText,
                                                                    ServiceQueryOptions options);

        /// <summary>
        /// The parameter is tagged VRLIJST_KEUZEDEF while the result items are VRLIJST_KEUZELST. A
        /// caller passes a reference of one class and receives a collection of another.
        /// </summary>
        [OperationContract(Name = "GetOptionListItems")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Normal)]
        [return: HiXClassId("VRLIJST_KEUZELST")]
        Task<ExchangeCollection> GetOptionListItemsAsync([HiXClassId("VRLIJST_KEUZEDEF")] HiXObjectReference optionListId,
                                                         ServiceQueryOptions options);

        /// <summary>
        /// Its signature and class ids are identical to GetOptionListItems. The two differ only by
        /// operation name, so which items count as active is decided by the implementation.
        /// </summary>
        [OperationContract(Name = "GetActiveOptionListItems")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Normal)]
        [return: HiXClassId("VRLIJST_KEUZELST")]
        Task<ExchangeCollection> GetActiveOptionListItemsAsync([HiXClassId("VRLIJST_KEUZEDEF")] HiXObjectReference optionListId,
                                                               ServiceQueryOptions options);

        /// <summary>
        /// Returns a plain Boolean rather than an exchange type. The inputs are the startable
        /// questionnaire, a list of control ids and four flags stating what the caller supports:
        /// sub-questionnaires, triggers, wizard rules and calculations.
        /// </summary>
        [OperationContract(Name = "DoesStartableQuestionnaireMeetCriteria")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Normal)]
        Task<Boolean> DoesStartableQuestionnaireMeetCriteriaAsync([HiXClassId("VRLIJST_OBJ_ASSO")] HiXObjectReference startableQuestionnaireId,
                                                                  List<String> controlIds,
                                                                  Boolean supportsSubQuestionnaires,
                                                                  Boolean supportsTriggers,
                                                                  Boolean supportsWizardRules,
                                                                  Boolean supportsCalculations);

        /// <summary>
        /// Same parameters and result as DoesStartableQuestionnaireMeetCriteria, but it starts from
        /// a VRLIJST_LIJSTDEF questionnaire instead of a startable questionnaire.
        /// </summary>
        [OperationContract(Name = "DoesQuestionnaireMeetCriteria")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Normal)]
        Task<Boolean> DoesQuestionnaireMeetCriteriaAsync([HiXClassId("VRLIJST_LIJSTDEF")] HiXObjectReference questionnaireId,
                                                         List<String> controlIds,
                                                         Boolean supportsSubQuestionnaires,
                                                         Boolean supportsTriggers,
                                                         Boolean supportsWizardRules,
                                                         Boolean supportsCalculations);

        /// <summary>
        /// Takes no options and returns raw ItemPath values for one treelay item within the given
        /// startable questionnaire.
        /// </summary>
        [OperationContract(Name = "GetDependentQuestionItemPathsForWizardRules")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Normal)]
        Task<List<ItemPath>> GetDependentQuestionItemPathsForWizardRulesAsync([HiXClassId("VRLIJST_OBJ_ASSO")] HiXObjectReference startableQuestionnaireId,
                                                                              [HiXClassId("VRLIJST_TREELAY")] HiXObjectReference questionnaireItemId);

        /// <summary>
        /// Adds the item's own ItemPath to the inputs of
        /// GetDependentQuestionItemPathsForWizardRules. It is published under a separate operation
        /// name, so the two coexist in the contract.
        /// </summary>
        [OperationContract(Name = "GetDependentQuestionItemPathsForWizardRulesWithItemPath")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Normal)]
        Task<List<ItemPath>> GetDependentQuestionItemPathsForWizardRulesWithItemPathAsync([HiXClassId("VRLIJST_OBJ_ASSO")] HiXObjectReference startableQuestionnaireId,
                                                                                          [HiXClassId("VRLIJST_TREELAY")] HiXObjectReference questionnaireItemId,
                                                                                          ItemPath questionnaireItemItemPath);

        /// <summary>
        /// The calculation counterpart of the wizard-rule lookups. It always takes the item's
        /// ItemPath, as the WithItemPath wizard-rule variant does.
        /// </summary>
        [OperationContract(Name = "GetDependentQuestionItemPathsForCalculations")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Normal)]
        Task<List<ItemPath>> GetDependentQuestionItemPathsForCalculationsAsync([HiXClassId("VRLIJST_OBJ_ASSO")] HiXObjectReference startableQuestionnaireId,
                                                                               [HiXClassId("VRLIJST_TREELAY")] HiXObjectReference questionnaireItemId,
                                                                               ItemPath itemPath);

        /// <summary>
        /// The treelay item is addressed through its startable questionnaire, so both references
        /// must be supplied.
        /// </summary>
        [OperationContract(Name = "GetTreelayItem")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Normal)]
        [return: HiXClassId("VRLIJST_TREELAY")]
        Task<ExchangeObject> GetTreelayItemAsync([HiXClassId("VRLIJST_OBJ_ASSO")] HiXObjectReference startableQuestionnaireId,
                                                 [HiXClassId("VRLIJST_TREELAY")] HiXObjectReference questionnaireItemId,
                                                 ServiceViewOptions options);

        /// <summary>
        /// Uses the same startable questionnaire and item pair as GetTreelayItem but returns the
        /// item's VRLIJST_CALCONF configuration.
        /// </summary>
        [OperationContract(Name = "GetCalculationConfiguration")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Normal)]
        [return: HiXClassId("VRLIJST_CALCONF")]
        Task<ExchangeObject> GetCalculationConfigurationAsync([HiXClassId("VRLIJST_OBJ_ASSO")] HiXObjectReference startableQuestionnaireId,
                                                              [HiXClassId("VRLIJST_TREELAY")] HiXObjectReference questionnaireItemId,
                                                              ServiceViewOptions options);

        /// <summary>
        /// Batch form for calculations. It takes a list of QuestionnaireItemItemPath values and
        /// returns one DependentItemPathHolder list. The operation Name string repeats the method
        /// name's exact spelling, so changing either changes the published operation.
        /// </summary>
        [OperationContract(Name = "GetDependentItemPathsForQuestionnnaireItemsWithCalculation")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Normal)]
        Task<List<DependentItemPathHolder>> GetDependentItemPathsForQuestionnnaireItemsWithCalculationAsync([HiXClassId("VRLIJST_OBJ_ASSO")] HiXObjectReference startableQuestionnaireId,
                                                                                                            List<QuestionnaireItemItemPath> questionnaireItemItemPaths);

        /// <summary>
        /// Batch form for wizard rules, with the same inputs and result type as the calculation
        /// batch above.
        /// </summary>
        [OperationContract(Name = "GetDependentItemPathsForQuestionnnaireItemsWithWizardRules")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Normal)]
        Task<List<DependentItemPathHolder>> GetDependentItemPathsForQuestionnnaireItemsWithWizardRulesAsync([HiXClassId("VRLIJST_OBJ_ASSO")] HiXObjectReference startableQuestionnaireId,
                                                                                                            List<QuestionnaireItemItemPath> questionnaireItemItemPaths);

        /// <summary>
        /// Same signature as the wizard-rule batch above; its results are described by the name as
        /// including the parent.
        /// </summary>
        [OperationContract(Name = "GetWizardRulesItemPathsWithParent")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Normal)]
        Task<List<DependentItemPathHolder>> GetWizardRulesItemPathsWithParentAsync([HiXClassId("VRLIJST_OBJ_ASSO")] HiXObjectReference startableQuestionnaireId,
                                                                                   List<QuestionnaireItemItemPath> questionnaireItemItemPaths);

        /// <summary>
        /// Collection form of GetTreelayItem. It takes a HiXCollectionReference of VRLIJST_TREELAY
        /// items and query options instead of a single reference and view options.
        /// </summary>
        [OperationContract(Name = "GetTreelayItems")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Normal)]
        [return: HiXClassId("VRLIJST_TREELAY")]
        Task<ExchangeCollection> GetTreelayItemsAsync([HiXClassId("VRLIJST_OBJ_ASSO")] HiXObjectReference startableQuestionnaireId,
                                                      [HiXClassId("VRLIJST_TREELAY")] HiXCollectionReference questionnaireItemIds,
                                                      ServiceQueryOptions options);

        /// <summary>
        /// Collection form of GetCalculationConfiguration, with the same HiXCollectionReference and
        /// query-options pattern as GetTreelayItems.
        /// </summary>
        [OperationContract(Name = "GetCalculationConfigurations")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Normal)]
        [return: HiXClassId("VRLIJST_CALCONF")]
        Task<ExchangeCollection> GetCalculationConfigurationsAsync([HiXClassId("VRLIJST_OBJ_ASSO")] HiXObjectReference startableQuestionnaireId,
                                                                   [HiXClassId("VRLIJST_TREELAY")] HiXCollectionReference questionnaireItemIds,
                                                                   ServiceQueryOptions options);

        /// <summary>
        /// This and GetQuestionnaireTags are the only operations with HiXPatientRequired set to
        /// IfPresent. They return MAPPING_TAGS collections but take view options.
        /// </summary>
        [OperationContract(Name = "GetQuestionTags")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Normal)]
        [HiXPatientRequired(HiXPatientRequiredType.IfPresent)]
        [return: HiXClassId("MAPPING_TAGS")]
        Task<ExchangeCollection> GetQuestionTagsAsync([HiXClassId("VRLIJST_VRAGEN")] HiXObjectReference questionId,
                                                      ServiceViewOptions options);

        /// <summary>
        /// Questionnaire-level counterpart of GetQuestionTags, with the same patient attribute,
        /// return class and view options.
        /// </summary>
        [OperationContract(Name = "GetQuestionnaireTags")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Normal)]
        [HiXPatientRequired(HiXPatientRequiredType.IfPresent)]
        [return: HiXClassId("MAPPING_TAGS")]
        Task<ExchangeCollection> GetQuestionnaireTagsAsync([HiXClassId("VRLIJST_LIJSTDEF")] HiXObjectReference questionnaireId,
                                                           ServiceViewOptions options);

        /// <summary>
        /// Returns CSZISLIB_TAAL entries for one questionnaire. These match the class expected by
        /// the languageId parameter of GetQuestionnaireTranslations.
        /// </summary>
        [OperationContract(Name = "GetQuestionnaireLanguages")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Normal)]
        [return: HiXClassId("CSZISLIB_TAAL")]
        Task<ExchangeCollection> GetQuestionnaireLanguagesAsync([HiXClassId("VRLIJST_LIJSTDEF")] HiXObjectReference questionnaireId,
                                                                ServiceViewOptions options);

        /// <summary>
        /// Takes no reference and returns CSZISLIB_TAAL entries through query options alone, unlike
        /// the per-questionnaire GetQuestionnaireLanguages.
        /// </summary>
        [OperationContract(Name = "GetTranslatableLanguages")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Normal)]
        [return: HiXClassId("CSZISLIB_TAAL")]
        Task<ExchangeCollection> GetTranslatableLanguagesAsync(ServiceQueryOptions options);

        /// <summary>
        /// Needs both a questionnaire and a language reference. The includeQuestions and
        /// includeSublists flags are passed separately from the view options, and the results are
        /// VRLIJST_FIELDTRANS entries.
        /// </summary>
        [OperationContract(Name = "GetQuestionnaireTranslations")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Normal)]
        [return: HiXClassId("VRLIJST_FIELDTRANS")]
        Task<ExchangeCollection> GetQuestionnaireTranslationsAsync([HiXClassId("VRLIJST_LIJSTDEF")] HiXObjectReference questionnaireId,
                                                                   [HiXClassId("CSZISLIB_TAAL")] HiXObjectReference languageId,
                                                                   Boolean includeQuestions,
                                                                   Boolean includeSublists,
                                                                   ServiceViewOptions options);

    }
}
