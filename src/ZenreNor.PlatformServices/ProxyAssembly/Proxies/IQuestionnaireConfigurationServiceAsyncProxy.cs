/*
 * Implements the asynchronous questionnaire configuration contract by forwarding every call to a
 * work function supplied at construction. Each contract method builds an ActionInfo holding its
 * own name, a request and a response action identifier, one ActionParameterInfo per argument in
 * signature order, the declared result type and a trailing value. It then awaits the asynchronous
 * work function with that ActionInfo and casts the returned object back to the contract's result
 * type. No method validates, caches or reshapes its arguments, so the work function alone decides
 * what is returned or thrown. Instances come from the constructor or from NewProxy, which
 * NewProxyDelegate exposes as a CreateServiceProxyDelegate.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.DDR.Contracts.Protocol;
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Implements the questionnaire configuration contract by forwarding every method, and also
    /// implements IServiceProxy, which is the type NewProxy returns. Because the class is sealed,
    /// the forwarding behaviour can't be changed per method by a subclass.
    /// </summary>
    public sealed class IQuestionnaireConfigurationServiceAsyncProxy : ZenreNor.PlatformServices.Questionnaire.Contracts.IQuestionnaireConfigurationServiceAsync , IServiceProxy
    {
        private readonly Func<ActionInfo,object> _workFunc;
        /// <summary>
        /// Every contract method calls this with the ActionInfo it built and casts the awaited
        /// object to its result type. It must therefore yield an instance of that type, a boxed
        /// bool for the criteria checks, or null for reference results.
        /// </summary>
        private readonly Func<ActionInfo,Task<object>> _workAsyncFunc;
        /// <summary>
        /// Returns NewProxy as a CreateServiceProxyDelegate; the cast converts the method group.
        /// This only compiles while NewProxy's parameters and return type fit that delegate, so
        /// changing one means changing the other.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return (CreateServiceProxyDelegate)NewProxy;
        }

        /// <summary>
        /// Matches the delegate signature and only calls the constructor. Both work functions pass
        /// through unchanged, and the new instance is returned typed as IServiceProxy.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
 {
            return new IQuestionnaireConfigurationServiceAsyncProxy(workFunc,workAsyncFunc);
        }

        /// <summary>
        /// Stores both functions as given, without a null check. A null asynchronous function shows
        /// up only when a contract method invokes it, as a NullReferenceException carried by that
        /// method's returned task.
        /// </summary>
        public IQuestionnaireConfigurationServiceAsyncProxy(Func<ActionInfo,object> workFunc, Func<ActionInfo,Task<object>> workAsyncFunc)
        {
            this._workFunc = workFunc;
            this._workAsyncFunc = workAsyncFunc;
        }


        /// <summary>
        /// Looks up one startable questionnaire by reference with view options. This is the
        /// template every method below follows: build the ActionInfo, await the work function once,
        /// cast the result.
        /// </summary>
        public async Task<ExchangeObject> GetStartableQuestionnaireAsync([HiXClassId("VRLIJST_OBJ_ASSO")]HiXObjectReference startableQuestionnaireId,ServiceViewOptions options)
        {
            // Each ActionParameterInfo pairs a name string with the parameter's static type from
            // typeof and the runtime value. A null startableQuestionnaireId or options therefore
            // still travels with its declared type. The trailing null is what the
            // reference-returning methods pass.
            ActionInfo ai = new ActionInfo("GetStartableQuestionnaireAsync","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetStartableQuestionnaire","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetStartableQuestionnaireResponse",new[] {new ActionParameterInfo("startableQuestionnaireId", typeof(HiXObjectReference), startableQuestionnaireId),new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },typeof(ExchangeObject),null);
            // ConfigureAwait(false) lets the continuation run without resuming on the caller's
            // synchronization context. The cast throws InvalidCastException for anything other
            // than an ExchangeObject, while null passes through as a null result. Because the
            // method is async, an exception thrown by the work function reaches the caller through
            // this task, even if it is thrown before a task exists.
            return (ExchangeObject)await _workAsyncFunc(ai).ConfigureAwait(false);

        }

        /// <summary>
        /// Same shape as the startable-questionnaire lookup. The identifier carries a different
        /// HiXClassId value, and the action identifiers name the GetQuestionnaire operation.
        /// </summary>
        public async Task<ExchangeObject> GetQuestionnaireAsync([HiXClassId("VRLIJST_LIJSTDEF")]HiXObjectReference questionnaireId,ServiceViewOptions options)
        {
            // The name string keeps the Async suffix, while both action identifiers end at the
            // operation name, the response one adding Response. Every method here follows this
            // split.
            ActionInfo ai = new ActionInfo("GetQuestionnaireAsync","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetQuestionnaire","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetQuestionnaireResponse",new[] {new ActionParameterInfo("questionnaireId", typeof(HiXObjectReference), questionnaireId),new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },typeof(ExchangeObject),null);
            return (ExchangeObject)await _workAsyncFunc(ai).ConfigureAwait(false);

        }

        /// <summary>
        /// Takes only query options, so the parameter array has a single entry. The awaited object
        /// is cast to ExchangeCollection.
        /// </summary>
        public async Task<ExchangeCollection> GetQuestionnaireCategoriesAsync(ServiceQueryOptions options)
        {
            ActionInfo ai = new ActionInfo("GetQuestionnaireCategoriesAsync","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetQuestionnaireCategories","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetQuestionnaireCategoriesResponse",new[] {new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },typeof(ExchangeCollection),null);
            // If the work function returns null, the caller gets a null collection rather than an
            // empty one.
            return (ExchangeCollection)await _workAsyncFunc(ai).ConfigureAwait(false);

        }

        /// <summary>
        /// Single-object lookup of a category reference with view options. The array lists
        /// categoryId first and options second, matching the signature.
        /// </summary>
        public async Task<ExchangeObject> GetQuestionnaireCategoryAsync([HiXClassId("VRLIJST_VRLCAT")]HiXObjectReference categoryId,ServiceViewOptions options)
        {
            ActionInfo ai = new ActionInfo("GetQuestionnaireCategoryAsync","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetQuestionnaireCategory","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetQuestionnaireCategoryResponse",new[] {new ActionParameterInfo("categoryId", typeof(HiXObjectReference), categoryId),new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },typeof(ExchangeObject),null);
            return (ExchangeObject)await _workAsyncFunc(ai).ConfigureAwait(false);

        }

        /// <summary>
        /// Fetches one question by its reference. It is built exactly like the category and
        /// questionnaire lookups; only the class id, the name strings and the action identifiers
        /// differ.
        /// </summary>
        public async Task<ExchangeObject> GetQuestionAsync([HiXClassId("VRLIJST_VRAGEN")]HiXObjectReference questionId,ServiceViewOptions options)
        {
            ActionInfo ai = new ActionInfo("GetQuestionAsync","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetQuestion","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetQuestionResponse",new[] {new ActionParameterInfo("questionId", typeof(HiXObjectReference), questionId),new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },typeof(ExchangeObject),null);
            return (ExchangeObject)await _workAsyncFunc(ai).ConfigureAwait(false);

        }

        /// <summary>
        /// Lists result templates using query options only. Paging, filtering or sorting, if
        /// requested, travels inside options, which the proxy does not inspect.
        /// </summary>
        public async Task<ExchangeCollection> GetQuestionnaireResultTemplatesAsync(ServiceQueryOptions options)
        {
            ActionInfo ai = new ActionInfo("GetQuestionnaireResultTemplatesAsync","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetQuestionnaireResultTemplates","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetQuestionnaireResultTemplatesResponse",new[] {new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },typeof(ExchangeCollection),null);
            return (ExchangeCollection)await _workAsyncFunc(ai).ConfigureAwait(false);

        }

        /// <summary>
        /// The HiXParameter attribute marks searchText as allowed to be null. The proxy forwards it
        /// untouched, so null, empty and whitespace text all reach the work function as given,
        /// recorded with type string even when null.
        /// </summary>
        public async Task<ExchangeCollection> SearchQuestionnaireResultTemplatesAsync([HiXParameter(AllowNull=true)]string searchText,ServiceQueryOptions options)
        {
            ActionInfo ai = new ActionInfo("SearchQuestionnaireResultTemplatesAsync","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/SearchQuestionnaireResultTemplates","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/SearchQuestionnaireResultTemplatesResponse",new[] {new ActionParameterInfo("searchText", typeof(string), searchText),new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },typeof(ExchangeCollection),null);
            // Any search semantics, such as matching or an empty search text, are decided by the
            // work function; this line only awaits and casts.
            return (ExchangeCollection)await _workAsyncFunc(ai).ConfigureAwait(false);

        }

        /// <summary>
        /// Fetches one result template by reference with view options and returns the
        /// ExchangeObject the work function produces.
        /// </summary>
        public async Task<ExchangeObject> GetQuestionnaireResultTemplateAsync([HiXClassId("VRLIJST_BEASJAB")]HiXObjectReference questionnaireResultTemplateId,ServiceViewOptions options)
        {
            ActionInfo ai = new ActionInfo("GetQuestionnaireResultTemplateAsync","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetQuestionnaireResultTemplate","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetQuestionnaireResultTemplateResponse",new[] {new ActionParameterInfo("questionnaireResultTemplateId", typeof(HiXObjectReference), questionnaireResultTemplateId),new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },typeof(ExchangeObject),null);
            return (ExchangeObject)await _workAsyncFunc(ai).ConfigureAwait(false);

        }

        /// <summary>
        /// Lists startable questionnaires using query options alone.
        /// SearchStartableQuestionnairesAsync adds a search text to the same query.
        /// </summary>
        public async Task<ExchangeCollection> GetStartableQuestionnairesAsync(ServiceQueryOptions options)
        {
            ActionInfo ai = new ActionInfo("GetStartableQuestionnairesAsync","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetStartableQuestionnaires","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetStartableQuestionnairesResponse",new[] {new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },typeof(ExchangeCollection),null);
            return (ExchangeCollection)await _workAsyncFunc(ai).ConfigureAwait(false);

        }

        /// <summary>
        /// The search text is nullable and forwarded unchanged, exactly as in the result-template
        /// search.
        /// </summary>
        public async Task<ExchangeCollection> SearchStartableQuestionnairesAsync([HiXParameter(AllowNull=true)]string searchText,ServiceQueryOptions options)
        {
            ActionInfo ai = new ActionInfo("SearchStartableQuestionnairesAsync","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/SearchStartableQuestionnaires","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/SearchStartableQuestionnairesResponse",new[] {new ActionParameterInfo("searchText", typeof(string), searchText),new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },typeof(ExchangeCollection),null);
            return (ExchangeCollection)await _workAsyncFunc(ai).ConfigureAwait(false);

        }

        /// <summary>
        /// Returns the items of the option list identified by optionListId.
        /// GetActiveOptionListItemsAsync sends the same two parameters under the same names, so any
        /// difference between the two results comes from the work function handling the different
        /// action.
        /// </summary>
        public async Task<ExchangeCollection> GetOptionListItemsAsync([HiXClassId("VRLIJST_KEUZEDEF")]HiXObjectReference optionListId,ServiceQueryOptions options)
        {
            ActionInfo ai = new ActionInfo("GetOptionListItemsAsync","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetOptionListItems","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetOptionListItemsResponse",new[] {new ActionParameterInfo("optionListId", typeof(HiXObjectReference), optionListId),new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },typeof(ExchangeCollection),null);
            return (ExchangeCollection)await _workAsyncFunc(ai).ConfigureAwait(false);

        }

        /// <summary>
        /// Identical arguments to the unfiltered option-list call. Only the method name and the two
        /// action identifiers differ.
        /// </summary>
        public async Task<ExchangeCollection> GetActiveOptionListItemsAsync([HiXClassId("VRLIJST_KEUZEDEF")]HiXObjectReference optionListId,ServiceQueryOptions options)
        {
            ActionInfo ai = new ActionInfo("GetActiveOptionListItemsAsync","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetActiveOptionListItems","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetActiveOptionListItemsResponse",new[] {new ActionParameterInfo("optionListId", typeof(HiXObjectReference), optionListId),new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },typeof(ExchangeCollection),null);
            return (ExchangeCollection)await _workAsyncFunc(ai).ConfigureAwait(false);

        }

        /// <summary>
        /// Checks a startable questionnaire against the caller's control ids and four capability
        /// flags. All six arguments go into the array in signature order, each flag recorded as a
        /// boxed bool of type bool, so false is recorded as a value too.
        /// </summary>
        public async Task<bool> DoesStartableQuestionnaireMeetCriteriaAsync([HiXClassId("VRLIJST_OBJ_ASSO")]HiXObjectReference startableQuestionnaireId,List<String> controlIds,bool supportsSubQuestionnaires,bool supportsTriggers,bool supportsWizardRules,bool supportsCalculations)
        {
            // Unlike the object-returning methods, the trailing ActionInfo argument here is
            // default(bool), which is false, and the recorded result type is typeof(bool).
            ActionInfo ai = new ActionInfo("DoesStartableQuestionnaireMeetCriteriaAsync","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/DoesStartableQuestionnaireMeetCriteria","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/DoesStartableQuestionnaireMeetCriteriaResponse",new[] {new ActionParameterInfo("startableQuestionnaireId", typeof(HiXObjectReference), startableQuestionnaireId),new ActionParameterInfo("controlIds", typeof(List<String>), controlIds),new ActionParameterInfo("supportsSubQuestionnaires", typeof(bool), supportsSubQuestionnaires),new ActionParameterInfo("supportsTriggers", typeof(bool), supportsTriggers),new ActionParameterInfo("supportsWizardRules", typeof(bool), supportsWizardRules),new ActionParameterInfo("supportsCalculations", typeof(bool), supportsCalculations) },typeof(bool),default(bool));
            // The cast unboxes the awaited object. A boxed bool yields its value, a null result
            // throws NullReferenceException, and any other type throws InvalidCastException.
            return (bool)await _workAsyncFunc(ai).ConfigureAwait(false);

        }

        /// <summary>
        /// Same criteria check and flag order as the startable variant, but applied to a
        /// questionnaire definition reference under a different class id.
        /// </summary>
        public async Task<bool> DoesQuestionnaireMeetCriteriaAsync([HiXClassId("VRLIJST_LIJSTDEF")]HiXObjectReference questionnaireId,List<String> controlIds,bool supportsSubQuestionnaires,bool supportsTriggers,bool supportsWizardRules,bool supportsCalculations)
        {
            ActionInfo ai = new ActionInfo("DoesQuestionnaireMeetCriteriaAsync","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/DoesQuestionnaireMeetCriteria","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/DoesQuestionnaireMeetCriteriaResponse",new[] {new ActionParameterInfo("questionnaireId", typeof(HiXObjectReference), questionnaireId),new ActionParameterInfo("controlIds", typeof(List<String>), controlIds),new ActionParameterInfo("supportsSubQuestionnaires", typeof(bool), supportsSubQuestionnaires),new ActionParameterInfo("supportsTriggers", typeof(bool), supportsTriggers),new ActionParameterInfo("supportsWizardRules", typeof(bool), supportsWizardRules),new ActionParameterInfo("supportsCalculations", typeof(bool), supportsCalculations) },typeof(bool),default(bool));
            // The unboxing rules are the same as for the startable-questionnaire criteria check.
            return (bool)await _workAsyncFunc(ai).ConfigureAwait(false);

        }

        /// <summary>
        /// Takes two references under different class ids, a startable questionnaire and an item
        /// within it, and no options object. The awaited object is cast directly to
        /// List&lt;ItemPath&gt;.
        /// </summary>
        public async Task<List<ItemPath>> GetDependentQuestionItemPathsForWizardRulesAsync([HiXClassId("VRLIJST_OBJ_ASSO")]HiXObjectReference startableQuestionnaireId,[HiXClassId("VRLIJST_TREELAY")]HiXObjectReference questionnaireItemId)
        {
            ActionInfo ai = new ActionInfo("GetDependentQuestionItemPathsForWizardRulesAsync","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetDependentQuestionItemPathsForWizardRules","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetDependentQuestionItemPathsForWizardRulesResponse",new[] {new ActionParameterInfo("startableQuestionnaireId", typeof(HiXObjectReference), startableQuestionnaireId),new ActionParameterInfo("questionnaireItemId", typeof(HiXObjectReference), questionnaireItemId) },typeof(List<ItemPath>),null);
            return (List<ItemPath>)await _workAsyncFunc(ai).ConfigureAwait(false);

        }

        /// <summary>
        /// Adds the item's ItemPath as a third parameter, recorded under the name
        /// questionnaireItemItemPath. Its separate action identifiers keep it a distinct operation
        /// from the two-argument version.
        /// </summary>
        public async Task<List<ItemPath>> GetDependentQuestionItemPathsForWizardRulesWithItemPathAsync([HiXClassId("VRLIJST_OBJ_ASSO")]HiXObjectReference startableQuestionnaireId,[HiXClassId("VRLIJST_TREELAY")]HiXObjectReference questionnaireItemId,ItemPath questionnaireItemItemPath)
        {
            ActionInfo ai = new ActionInfo("GetDependentQuestionItemPathsForWizardRulesWithItemPathAsync","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetDependentQuestionItemPathsForWizardRulesWithItemPath","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetDependentQuestionItemPathsForWizardRulesWithItemPathResponse",new[] {new ActionParameterInfo("startableQuestionnaireId", typeof(HiXObjectReference), startableQuestionnaireId),new ActionParameterInfo("questionnaireItemId", typeof(HiXObjectReference), questionnaireItemId),new ActionParameterInfo("questionnaireItemItemPath", typeof(ItemPath), questionnaireItemItemPath) },typeof(List<ItemPath>),null);
            return (List<ItemPath>)await _workAsyncFunc(ai).ConfigureAwait(false);

        }

        /// <summary>
        /// Calculation counterpart of the wizard-rule path lookup, with the same three argument
        /// types. The third argument is recorded under the name itemPath, so its name string
        /// differs from the wizard-rule variant even though the types match.
        /// </summary>
        public async Task<List<ItemPath>> GetDependentQuestionItemPathsForCalculationsAsync([HiXClassId("VRLIJST_OBJ_ASSO")]HiXObjectReference startableQuestionnaireId,[HiXClassId("VRLIJST_TREELAY")]HiXObjectReference questionnaireItemId,ItemPath itemPath)
        {
            ActionInfo ai = new ActionInfo("GetDependentQuestionItemPathsForCalculationsAsync","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetDependentQuestionItemPathsForCalculations","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetDependentQuestionItemPathsForCalculationsResponse",new[] {new ActionParameterInfo("startableQuestionnaireId", typeof(HiXObjectReference), startableQuestionnaireId),new ActionParameterInfo("questionnaireItemId", typeof(HiXObjectReference), questionnaireItemId),new ActionParameterInfo("itemPath", typeof(ItemPath), itemPath) },typeof(List<ItemPath>),null);
            return (List<ItemPath>)await _workAsyncFunc(ai).ConfigureAwait(false);

        }

        /// <summary>
        /// Fetches one item within a startable questionnaire. The array holds three entries: both
        /// references, then view options.
        /// </summary>
        public async Task<ExchangeObject> GetTreelayItemAsync([HiXClassId("VRLIJST_OBJ_ASSO")]HiXObjectReference startableQuestionnaireId,[HiXClassId("VRLIJST_TREELAY")]HiXObjectReference questionnaireItemId,ServiceViewOptions options)
        {
            ActionInfo ai = new ActionInfo("GetTreelayItemAsync","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetTreelayItem","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetTreelayItemResponse",new[] {new ActionParameterInfo("startableQuestionnaireId", typeof(HiXObjectReference), startableQuestionnaireId),new ActionParameterInfo("questionnaireItemId", typeof(HiXObjectReference), questionnaireItemId),new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },typeof(ExchangeObject),null);
            return (ExchangeObject)await _workAsyncFunc(ai).ConfigureAwait(false);

        }

        /// <summary>
        /// Sends exactly the same arguments as GetTreelayItemAsync. Only the name string and the
        /// action identifiers select the calculation configuration instead of the item.
        /// </summary>
        public async Task<ExchangeObject> GetCalculationConfigurationAsync([HiXClassId("VRLIJST_OBJ_ASSO")]HiXObjectReference startableQuestionnaireId,[HiXClassId("VRLIJST_TREELAY")]HiXObjectReference questionnaireItemId,ServiceViewOptions options)
        {
            ActionInfo ai = new ActionInfo("GetCalculationConfigurationAsync","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetCalculationConfiguration","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetCalculationConfigurationResponse",new[] {new ActionParameterInfo("startableQuestionnaireId", typeof(HiXObjectReference), startableQuestionnaireId),new ActionParameterInfo("questionnaireItemId", typeof(HiXObjectReference), questionnaireItemId),new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },typeof(ExchangeObject),null);
            return (ExchangeObject)await _workAsyncFunc(ai).ConfigureAwait(false);

        }

        /// <summary>
        /// Batch form: one startable questionnaire reference plus a list of
        /// QuestionnaireItemItemPath entries, answered with a list of DependentItemPathHolder. The
        /// name string and both action identifiers repeat the method's spelling exactly as written.
        /// </summary>
        public async Task<List<DependentItemPathHolder>> GetDependentItemPathsForQuestionnnaireItemsWithCalculationAsync([HiXClassId("VRLIJST_OBJ_ASSO")]HiXObjectReference startableQuestionnaireId,List<QuestionnaireItemItemPath> questionnaireItemItemPaths)
        {
            ActionInfo ai = new ActionInfo("GetDependentItemPathsForQuestionnnaireItemsWithCalculationAsync","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetDependentItemPathsForQuestionnnaireItemsWithCalculation","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetDependentItemPathsForQuestionnnaireItemsWithCalculationResponse",new[] {new ActionParameterInfo("startableQuestionnaireId", typeof(HiXObjectReference), startableQuestionnaireId),new ActionParameterInfo("questionnaireItemItemPaths", typeof(List<QuestionnaireItemItemPath>), questionnaireItemItemPaths) },typeof(List<DependentItemPathHolder>),null);
            return (List<DependentItemPathHolder>)await _workAsyncFunc(ai).ConfigureAwait(false);

        }

        /// <summary>
        /// Wizard-rule counterpart of the calculation batch. The parameter names, types and result
        /// type are identical.
        /// </summary>
        public async Task<List<DependentItemPathHolder>> GetDependentItemPathsForQuestionnnaireItemsWithWizardRulesAsync([HiXClassId("VRLIJST_OBJ_ASSO")]HiXObjectReference startableQuestionnaireId,List<QuestionnaireItemItemPath> questionnaireItemItemPaths)
        {
            ActionInfo ai = new ActionInfo("GetDependentItemPathsForQuestionnnaireItemsWithWizardRulesAsync","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetDependentItemPathsForQuestionnnaireItemsWithWizardRules","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetDependentItemPathsForQuestionnnaireItemsWithWizardRulesResponse",new[] {new ActionParameterInfo("startableQuestionnaireId", typeof(HiXObjectReference), startableQuestionnaireId),new ActionParameterInfo("questionnaireItemItemPaths", typeof(List<QuestionnaireItemItemPath>), questionnaireItemItemPaths) },typeof(List<DependentItemPathHolder>),null);
            return (List<DependentItemPathHolder>)await _workAsyncFunc(ai).ConfigureAwait(false);

        }

        /// <summary>
        /// A third method with this exact parameter and result shape. Only the name and action
        /// identifiers tell the three apart, so a copied method needs all three strings changed
        /// together.
        /// </summary>
        public async Task<List<DependentItemPathHolder>> GetWizardRulesItemPathsWithParentAsync([HiXClassId("VRLIJST_OBJ_ASSO")]HiXObjectReference startableQuestionnaireId,List<QuestionnaireItemItemPath> questionnaireItemItemPaths)
        {
            ActionInfo ai = new ActionInfo("GetWizardRulesItemPathsWithParentAsync","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetWizardRulesItemPathsWithParent","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetWizardRulesItemPathsWithParentResponse",new[] {new ActionParameterInfo("startableQuestionnaireId", typeof(HiXObjectReference), startableQuestionnaireId),new ActionParameterInfo("questionnaireItemItemPaths", typeof(List<QuestionnaireItemItemPath>), questionnaireItemItemPaths) },typeof(List<DependentItemPathHolder>),null);
            return (List<DependentItemPathHolder>)await _workAsyncFunc(ai).ConfigureAwait(false);

        }

        /// <summary>
        /// Plural of GetTreelayItemAsync. Item identifiers come as a HiXCollectionReference under
        /// the same class id, options switch to ServiceQueryOptions, and the result is an
        /// ExchangeCollection.
        /// </summary>
        public async Task<ExchangeCollection> GetTreelayItemsAsync([HiXClassId("VRLIJST_OBJ_ASSO")]HiXObjectReference startableQuestionnaireId,[HiXClassId("VRLIJST_TREELAY")]HiXCollectionReference questionnaireItemIds,ServiceQueryOptions options)
        {
            ActionInfo ai = new ActionInfo("GetTreelayItemsAsync","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetTreelayItems","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetTreelayItemsResponse",new[] {new ActionParameterInfo("startableQuestionnaireId", typeof(HiXObjectReference), startableQuestionnaireId),new ActionParameterInfo("questionnaireItemIds", typeof(HiXCollectionReference), questionnaireItemIds),new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },typeof(ExchangeCollection),null);
            return (ExchangeCollection)await _workAsyncFunc(ai).ConfigureAwait(false);

        }

        /// <summary>
        /// Plural of GetCalculationConfigurationAsync, with the same arguments as
        /// GetTreelayItemsAsync and a different operation.
        /// </summary>
        public async Task<ExchangeCollection> GetCalculationConfigurationsAsync([HiXClassId("VRLIJST_OBJ_ASSO")]HiXObjectReference startableQuestionnaireId,[HiXClassId("VRLIJST_TREELAY")]HiXCollectionReference questionnaireItemIds,ServiceQueryOptions options)
        {
            ActionInfo ai = new ActionInfo("GetCalculationConfigurationsAsync","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetCalculationConfigurations","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetCalculationConfigurationsResponse",new[] {new ActionParameterInfo("startableQuestionnaireId", typeof(HiXObjectReference), startableQuestionnaireId),new ActionParameterInfo("questionnaireItemIds", typeof(HiXCollectionReference), questionnaireItemIds),new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },typeof(ExchangeCollection),null);
            return (ExchangeCollection)await _workAsyncFunc(ai).ConfigureAwait(false);

        }

        /// <summary>
        /// Takes ServiceViewOptions like the single-object lookups, yet records and casts to
        /// ExchangeCollection. The recorded result type and the cast must stay in agreement.
        /// </summary>
        public async Task<ExchangeCollection> GetQuestionTagsAsync([HiXClassId("VRLIJST_VRAGEN")]HiXObjectReference questionId,ServiceViewOptions options)
        {
            ActionInfo ai = new ActionInfo("GetQuestionTagsAsync","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetQuestionTags","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetQuestionTagsResponse",new[] {new ActionParameterInfo("questionId", typeof(HiXObjectReference), questionId),new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },typeof(ExchangeCollection),null);
            return (ExchangeCollection)await _workAsyncFunc(ai).ConfigureAwait(false);

        }

        /// <summary>
        /// Tag lookup for a questionnaire definition, mirroring the question tag lookup with a
        /// different reference and class id.
        /// </summary>
        public async Task<ExchangeCollection> GetQuestionnaireTagsAsync([HiXClassId("VRLIJST_LIJSTDEF")]HiXObjectReference questionnaireId,ServiceViewOptions options)
        {
            ActionInfo ai = new ActionInfo("GetQuestionnaireTagsAsync","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetQuestionnaireTags","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetQuestionnaireTagsResponse",new[] {new ActionParameterInfo("questionnaireId", typeof(HiXObjectReference), questionnaireId),new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },typeof(ExchangeCollection),null);
            return (ExchangeCollection)await _workAsyncFunc(ai).ConfigureAwait(false);

        }

        /// <summary>
        /// Returns the languages of one questionnaire as a collection, using view options, like the
        /// tag lookups.
        /// </summary>
        public async Task<ExchangeCollection> GetQuestionnaireLanguagesAsync([HiXClassId("VRLIJST_LIJSTDEF")]HiXObjectReference questionnaireId,ServiceViewOptions options)
        {
            ActionInfo ai = new ActionInfo("GetQuestionnaireLanguagesAsync","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetQuestionnaireLanguages","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetQuestionnaireLanguagesResponse",new[] {new ActionParameterInfo("questionnaireId", typeof(HiXObjectReference), questionnaireId),new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },typeof(ExchangeCollection),null);
            return (ExchangeCollection)await _workAsyncFunc(ai).ConfigureAwait(false);

        }

        /// <summary>
        /// Lists translatable languages from query options alone, with no questionnaire reference.
        /// </summary>
        public async Task<ExchangeCollection> GetTranslatableLanguagesAsync(ServiceQueryOptions options)
        {
            ActionInfo ai = new ActionInfo("GetTranslatableLanguagesAsync","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetTranslatableLanguages","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetTranslatableLanguagesResponse",new[] {new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },typeof(ExchangeCollection),null);
            return (ExchangeCollection)await _workAsyncFunc(ai).ConfigureAwait(false);

        }

        /// <summary>
        /// Five parameters are recorded in order: the questionnaire, the language under its own
        /// class id, two include flags and view options. The flags are boxed bools, so false is
        /// recorded as a value rather than left out.
        /// </summary>
        public async Task<ExchangeCollection> GetQuestionnaireTranslationsAsync([HiXClassId("VRLIJST_LIJSTDEF")]HiXObjectReference questionnaireId,[HiXClassId("CSZISLIB_TAAL")]HiXObjectReference languageId,bool includeQuestions,bool includeSublists,ServiceViewOptions options)
        {
            ActionInfo ai = new ActionInfo("GetQuestionnaireTranslationsAsync","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetQuestionnaireTranslations","http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireConfigurationService/GetQuestionnaireTranslationsResponse",new[] {new ActionParameterInfo("questionnaireId", typeof(HiXObjectReference), questionnaireId),new ActionParameterInfo("languageId", typeof(HiXObjectReference), languageId),new ActionParameterInfo("includeQuestions", typeof(bool), includeQuestions),new ActionParameterInfo("includeSublists", typeof(bool), includeSublists),new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },typeof(ExchangeCollection),null);
            // A null result becomes a null collection. A non-collection result throws at the cast,
            // inside the returned task.
            return (ExchangeCollection)await _workAsyncFunc(ai).ConfigureAwait(false);

        }
    }
}
