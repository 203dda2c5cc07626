/*
 * Declares the WCF service contract through which clients fetch questionnaire configuration:
 * questionnaire definitions and their startable entries, categories, questions, result templates,
 * option list items, item-tree and calculation entries, dependency paths, tags, languages and
 * translations. As an interface it holds no state and sets no call order; implementations supply
 * the behaviour. Operations are linked through shared HiXClassId values: a reference returned
 * under one class id is the kind a parameter tagged with the same id accepts, so results of
 * collection calls can feed single-item calls. Every operation declares a minimum security level
 * of NotRequired.
 */
namespace ZenreNor.PlatformServices.Questionnaire.Contracts
{
	using System.Collections.Generic;

	using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
	using ZenreNor.PlatformServices.Shared;
	using ZenreNor.PlatformServices.Shared.Protocol;
	using ZenreNor.PlatformServices.DDR.Contracts.Protocol;

	/// <summary>
	/// The Namespace set here becomes part of the contract's identity on the wire, so changing it
	/// breaks existing clients even when no method changes.
	/// </summary>
	[ServiceContract(Namespace = "http://schemas.example/platformservices/servicecontract")]
	public interface IQuestionnaireConfigurationService
	{
		/// <summary>
		/// Parameter and return share one class id, so a reference taken from
		/// GetStartableQuestionnaires or SearchStartableQuestionnaires can be passed here;
		/// single-object reads take ServiceViewOptions, while most collection calls take
		/// ServiceQueryOptions.
		/// </summary>
		[OperationContract]
		[ClientRegistryRegisterGetMethod]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NotRequired)]
		[return: HiXClassId("VRLIJST_OBJ_ASSO")]
		ExchangeObject GetStartableQuestionnaire([HiXClassId("VRLIJST_OBJ_ASSO")] HiXObjectReference startableQuestionnaireId, ServiceViewOptions options);

		/// <summary>
		/// The questionnaire reference uses the class id also accepted by GetQuestionnaireTags,
		/// GetQuestionnaireLanguages, GetQuestionnaireTranslations and
		/// DoesQuestionnaireMeetCriteria, so one reference serves all of them.
		/// </summary>
		[OperationContract]
		[ClientRegistryRegisterGetMethod]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NotRequired)]
		[return: HiXClassId("VRLIJST_LIJSTDEF")]
		ExchangeObject GetQuestionnaire([HiXClassId("VRLIJST_LIJSTDEF")] HiXObjectReference questionnaireId, ServiceViewOptions options);

		/// <summary>
		/// Unlike the single-category lookup below, this call has no
		/// ClientRegistryRegisterGetMethod attribute and its only input is the query options.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NotRequired)]
		[return: HiXClassId("VRLIJST_VRLCAT")]
		ExchangeCollection GetQuestionnaireCategories(ServiceQueryOptions options);

		/// <summary>
		/// Returns the same class id as GetQuestionnaireCategories, so a category reference read
		/// from that collection can be fetched on its own here.
		/// </summary>
		[OperationContract]
		[ClientRegistryRegisterGetMethod]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NotRequired)]
		[return: HiXClassId("VRLIJST_VRLCAT")]
		ExchangeObject GetQuestionnaireCategory([HiXClassId("VRLIJST_VRLCAT")] HiXObjectReference categoryId, ServiceViewOptions options);

		/// <summary>
		/// The question reference class id matches the one GetQuestionTags accepts.
		/// </summary>
		[OperationContract]
		[ClientRegistryRegisterGetMethod]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NotRequired)]
		[return: HiXClassId("VRLIJST_VRAGEN")]
		ExchangeObject GetQuestion([HiXClassId("VRLIJST_VRAGEN")] HiXObjectReference questionId, ServiceViewOptions options);

		/// <summary>
		/// Lists result templates with no filter argument; the search and single-item operations
		/// below use the same class id.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NotRequired)]
		[return: HiXClassId("VRLIJST_BEASJAB")]
		ExchangeCollection GetQuestionnaireResultTemplates(ServiceQueryOptions options);

		/// <summary>
		/// HiXParameter with AllowNull declares null an accepted searchText, and
		/// ClientRegistryRegisterSearchMethod marks this as a search rather than a get.
		/// </summary>
		[OperationContract]
		[ClientRegistryRegisterSearchMethod]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NotRequired)]
		[return: HiXClassId("VRLIJST_BEASJAB")]
		ExchangeCollection SearchQuestionnaireResultTemplates([HiXParameter(AllowNull = true)] string searchText, ServiceQueryOptions options);

		/// <summary>
		/// Single-item form under the same class id as the template list and search.
		/// </summary>
		[OperationContract]
		[ClientRegistryRegisterGetMethod]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NotRequired)]
		[return: HiXClassId("VRLIJST_BEASJAB")]
		ExchangeObject GetQuestionnaireResultTemplate([HiXClassId("VRLIJST_BEASJAB")] HiXObjectReference questionnaireResultTemplateId, ServiceViewOptions options);

		/// <summary>
		/// The references returned here are the startableQuestionnaireId inputs for the criteria
		/// checks, dependency lookups and item-tree and calculation reads further down.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NotRequired)]
		[return: HiXClassId("VRLIJST_OBJ_ASSO")]
		ExchangeCollection GetStartableQuestionnaires(ServiceQueryOptions options);

		/// <summary>
		/// Text-filtered counterpart of GetStartableQuestionnaires, where searchText may also be
		/// null.
		/// </summary>
		[OperationContract]
		[ClientRegistryRegisterSearchMethod]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NotRequired)]
		[return: HiXClassId("VRLIJST_OBJ_ASSO")]
		ExchangeCollection SearchStartableQuestionnaires([HiXParameter(AllowNull = true)] string searchText, ServiceQueryOptions options);

		/// <summary>
		/// The argument and result carry different class ids: the argument names the option list,
		/// while the returned entries carry the item class id.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NotRequired)]
		[return: HiXClassId("VRLIJST_KEUZELST")]
		ExchangeCollection GetOptionListItems([HiXClassId("VRLIJST_KEUZEDEF")] HiXObjectReference optionListId, ServiceQueryOptions options);

		/// <summary>
		/// Takes and returns exactly what GetOptionListItems does, so callers can switch between
		/// the two without changing arguments.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NotRequired)]
		[return: HiXClassId("VRLIJST_KEUZELST")]
		ExchangeCollection GetActiveOptionListItems([HiXClassId("VRLIJST_KEUZEDEF")] HiXObjectReference optionListId, ServiceQueryOptions options);

		/// <summary>
		/// Returns a single bool for a startable questionnaire, given a list of control ids and
		/// four flags named for sub-questionnaires, triggers, wizard rules and calculations; unlike
		/// the Get operations it takes no options object.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NotRequired)]
		bool DoesStartableQuestionnaireMeetCriteria([HiXClassId("VRLIJST_OBJ_ASSO")] HiXObjectReference startableQuestionnaireId, List<string> controlIds, bool supportsSubQuestionnaires, bool supportsTriggers, bool supportsWizardRules, bool supportsCalculations);

		/// <summary>
		/// Same parameter list as the startable check above except that the first reference is a
		/// questionnaire definition.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NotRequired)]
		bool DoesQuestionnaireMeetCriteria([HiXClassId("VRLIJST_LIJSTDEF")] HiXObjectReference questionnaireId, List<string> controlIds, bool supportsSubQuestionnaires, bool supportsTriggers, bool supportsWizardRules, bool supportsCalculations);

		/// <summary>
		/// Returns plain ItemPath lists rather than exchange objects, so no return class id is
		/// declared; the item argument uses the tree item class id shared with GetTreelayItem and
		/// GetCalculationConfiguration.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NotRequired)]
		List<ItemPath> GetDependentQuestionItemPathsForWizardRules([HiXClassId("VRLIJST_OBJ_ASSO")] HiXObjectReference startableQuestionnaireId, [HiXClassId("VRLIJST_TREELAY")] HiXObjectReference questionnaireItemId);

		/// <summary>
		/// Adds an ItemPath for the item to the two references of the previous operation.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NotRequired)]
		List<ItemPath> GetDependentQuestionItemPathsForWizardRulesWithItemPath([HiXClassId("VRLIJST_OBJ_ASSO")] HiXObjectReference startableQuestionnaireId, [HiXClassId("VRLIJST_TREELAY")] HiXObjectReference questionnaireItemId, ItemPath questionnaireItemItemPath);

		/// <summary>
		/// Calculation counterpart of the wizard-rule lookup, with the same three-argument shape as
		/// the WithItemPath variant.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NotRequired)]
		List<ItemPath> GetDependentQuestionItemPathsForCalculations([HiXClassId("VRLIJST_OBJ_ASSO")] HiXObjectReference startableQuestionnaireId, [HiXClassId("VRLIJST_TREELAY")] HiXObjectReference questionnaireItemId, ItemPath itemPath);

		// Treelay endpoints
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NotRequired)]
		[return: HiXClassId("VRLIJST_TREELAY")]
		ExchangeObject GetTreelayItem([HiXClassId("VRLIJST_OBJ_ASSO")] HiXObjectReference startableQuestionnaireId, [HiXClassId("VRLIJST_TREELAY")] HiXObjectReference questionnaireItemId, ServiceViewOptions options);

		/// <summary>
		/// Keyed by the same startable questionnaire and tree item pair as GetTreelayItem, but
		/// returns the calculation configuration class id.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NotRequired)]
		[return: HiXClassId("VRLIJST_CALCONF")]
		ExchangeObject GetCalculationConfiguration([HiXClassId("VRLIJST_OBJ_ASSO")] HiXObjectReference startableQuestionnaireId, [HiXClassId("VRLIJST_TREELAY")] HiXObjectReference questionnaireItemId, ServiceViewOptions options);

		/// <summary>
		/// Batch form of the calculation dependency lookup: one startable questionnaire reference
		/// with a list of item-path entries, returning DependentItemPathHolder entries instead of
		/// bare ItemPath values.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NotRequired)]
		List<DependentItemPathHolder> GetDependentItemPathsForQuestionnnaireItemsWithCalculation([HiXClassId("VRLIJST_OBJ_ASSO")] HiXObjectReference startableQuestionnaireId, List<QuestionnaireItemItemPath> questionnaireItemItemPaths);

		/// <summary>
		/// Wizard-rule counterpart of the batch calculation lookup, with identical inputs and
		/// output type.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NotRequired)]
		List<DependentItemPathHolder> GetDependentItemPathsForQuestionnnaireItemsWithWizardRules([HiXClassId("VRLIJST_OBJ_ASSO")] HiXObjectReference startableQuestionnaireId, List<QuestionnaireItemItemPath> questionnaireItemItemPaths);

		/// <summary>
		/// Takes the same inputs and returns the same holder type as the two batch operations
		/// above.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NotRequired)]
		List<DependentItemPathHolder> GetWizardRulesItemPathsWithParent([HiXClassId("VRLIJST_OBJ_ASSO")] HiXObjectReference startableQuestionnaireId, List<QuestionnaireItemItemPath> questionnaireItemItemPaths);

		/// <summary>
		/// Collection counterpart of GetTreelayItem: a HiXCollectionReference of tree items
		/// replaces the single reference, and ServiceQueryOptions replaces the view options.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NotRequired)]
		[return: HiXClassId("VRLIJST_TREELAY")]
		ExchangeCollection GetTreelayItems([HiXClassId("VRLIJST_OBJ_ASSO")] HiXObjectReference startableQuestionnaireId, [HiXClassId("VRLIJST_TREELAY")] HiXCollectionReference questionnaireItemIds, ServiceQueryOptions options);

		/// <summary>
		/// Collection counterpart of GetCalculationConfiguration, taking the same collection
		/// reference of tree items.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NotRequired)]
		[return: HiXClassId("VRLIJST_CALCONF")]
		ExchangeCollection GetCalculationConfigurations([HiXClassId("VRLIJST_OBJ_ASSO")] HiXObjectReference startableQuestionnaireId, [HiXClassId("VRLIJST_TREELAY")] HiXCollectionReference questionnaireItemIds, ServiceQueryOptions options);

		// Mapping endpoints
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NotRequired)]
		[HiXPatientRequired(HiXPatientRequiredType.NotRequired)]
		[return: HiXClassId("MAPPING_TAGS")]
		ExchangeCollection GetQuestionTags([HiXClassId("VRLIJST_VRAGEN")] HiXObjectReference questionId, ServiceViewOptions options);

		/// <summary>
		/// Like GetQuestionTags, this carries HiXPatientRequired with NotRequired; these two
		/// mapping calls are the only operations here with that attribute.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NotRequired)]
		[HiXPatientRequired(HiXPatientRequiredType.NotRequired)]
		[return: HiXClassId("MAPPING_TAGS")]
		ExchangeCollection GetQuestionnaireTags([HiXClassId("VRLIJST_LIJSTDEF")] HiXObjectReference questionnaireId, ServiceViewOptions options);

		/// <summary>
		/// Returns the language class id that GetQuestionnaireTranslations accepts as languageId,
		/// so a language from here can drive a translation request for the same questionnaire.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NotRequired)]
		[return: HiXClassId("CSZISLIB_TAAL")]
		ExchangeCollection GetQuestionnaireLanguages([HiXClassId("VRLIJST_LIJSTDEF")] HiXObjectReference questionnaireId, ServiceViewOptions options);

		/// <summary>
		/// Lists languages without reference to any questionnaire, under the same class id as
		/// GetQuestionnaireLanguages.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NotRequired)]
		[return: HiXClassId("CSZISLIB_TAAL")]
		ExchangeCollection GetTranslatableLanguages(ServiceQueryOptions options);

		/// <summary>
		/// Needs both a questionnaire and a language reference, with includeQuestions and
		/// includeSublists as plain flags; like the tag and language lookups, it takes
		/// ServiceViewOptions even though it returns a collection.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.NotRequired)]
		[return: HiXClassId("VRLIJST_FIELDTRANS")]
		ExchangeCollection GetQuestionnaireTranslations([HiXClassId("VRLIJST_LIJSTDEF")] HiXObjectReference questionnaireId, [HiXClassId("CSZISLIB_TAAL")] HiXObjectReference languageId, bool includeQuestions, bool includeSublists, ServiceViewOptions options);
	}
}
