/*
 * Implements the asynchronous questionnaire service contract as a pass-through proxy. Every method
 * packs its call into an ActionInfo, hands it to the async delegate supplied at construction, and
 * casts the awaited object back to its own declared result type. Each ActionInfo carries the
 * method name, a request action URI and a matching response URI, the arguments as name, declared
 * type and value in signature order, the expected result type, and a final value. The proxy keeps
 * no state beyond its two readonly delegates, so calls need no particular order. What the delegate
 * does with the ActionInfo decides every result and every error.
 */
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using ZenreNor.PlatformServices.Questionnaire.Contracts.Settings;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard;
using ZenreNor.PlatformServices.MultiMedia.Contracts;
using ZenreNor.PlatformServices.Shared.Contracts;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;
using ZenreNor.PlatformServices.Questionnaire.Contracts;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
/// <summary>
/// Sealed, and implements both the async questionnaire contract and IServiceProxy. All behaviour
/// comes from the delegates it is given, so changing how calls are carried out means supplying
/// different delegates rather than editing this class.
/// </summary>
public sealed class IQuestionnaireServiceAsyncProxy : ZenreNor.PlatformServices.Questionnaire.Contracts.IQuestionnaireServiceAsync, IServiceProxy
 {
     private readonly Func<ActionInfo, Object> _workFunc;
     /// <summary>
     /// Runs every call in this class: it receives the packed ActionInfo and returns a task whose
     /// object result each method casts to its own return type. It is never checked for null, so a
     /// null delegate surfaces as a NullReferenceException on the first method call, not at
     /// construction.
     /// </summary>
     private readonly Func<ActionInfo, Task<Object>> _workAsyncFunc;
     /// <summary>
     /// Returns NewProxy as a CreateServiceProxyDelegate through method group conversion. That
     /// compiles only while NewProxy's parameter and return types fit the delegate, and it lets a
     /// factory build proxies without naming this class.
     /// </summary>
     public static CreateServiceProxyDelegate NewProxyDelegate()
     {
         return NewProxy;
     }

     /// <summary>
     /// Factory form of the constructor; it returns the instance typed as IServiceProxy, so callers
     /// of this method see only that interface.
     /// </summary>
     public static IServiceProxy NewProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
     {
         return new IQuestionnaireServiceAsyncProxy(workFunc, workAsyncFunc);
     }
     
     /// <summary>
     /// Stores both delegates exactly as given, with no validation. No work happens until one of
     /// the contract methods runs.
     /// </summary>
     public IQuestionnaireServiceAsyncProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
     {
         _workFunc = workFunc;
        _workAsyncFunc = workAsyncFunc;
     }
/// <summary>
/// Navigation request built from wizard settings, result state, result model and view options, in
/// that order. It returns whatever navigation object the delegate produces.
/// </summary>
public async Task<ExchangeableNavigation> GetQuestionnaireNavigationAsync(WizardVisualisationSettings wizardSettings, QuestionnaireResultState state, QuestionnaireResultModel results, ServiceViewOptions options)
{
     // The method name comes from nameof, so renaming the method changes the string that is sent.
     // The two action URIs are literals: the request URI is the method name without the Async
     // suffix, and the response URI adds Response to it. Parameter names are literals too and must
     // be kept in step with the signature by hand.
     var a = new ActionInfo(nameof(GetQuestionnaireNavigationAsync),
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetQuestionnaireNavigation",
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetQuestionnaireNavigationResponse",
        new ActionParameterInfo[] {
        new ActionParameterInfo("wizardSettings", typeof(WizardVisualisationSettings), wizardSettings),
        new ActionParameterInfo("state", typeof(QuestionnaireResultState), state),
        new ActionParameterInfo("results", typeof(QuestionnaireResultModel), results),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },
        typeof(ExchangeableNavigation), null);

     // Because of ConfigureAwait(false), the cast and return do not resume on the caller's
     // synchronization context. The cast is checked: a null result passes through as null, but an
     // object of any other type throws InvalidCastException.
     return (ExchangeableNavigation)await _workAsyncFunc(a).ConfigureAwait(false);
}

/// <summary>
/// The first parameter carries a class id attribute. The ActionParameterInfo built for it receives
/// only its name, declared type and value, so the attribute is not part of what this method packs.
/// </summary>
public async Task<ExchangeableStep> GetNextQuestionnaireStepAsync([HiXClassId("VRLIJST_OBJ_ASSO")] HiXObjectReference startableQuestionnaireId, WizardVisualisationSettings wizardSettings, QuestionnaireResultState state, QuestionnaireResultModel results, ServiceViewOptions options)
{
     // Same packing as the navigation call, except that startableQuestionnaireId is placed first
     // so the parameter array mirrors the signature order.
     var a = new ActionInfo(nameof(GetNextQuestionnaireStepAsync),
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetNextQuestionnaireStep",
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetNextQuestionnaireStepResponse",
        new ActionParameterInfo[] {
        new ActionParameterInfo("startableQuestionnaireId", typeof(HiXObjectReference), startableQuestionnaireId),
        new ActionParameterInfo("wizardSettings", typeof(WizardVisualisationSettings), wizardSettings),
        new ActionParameterInfo("state", typeof(QuestionnaireResultState), state),
        new ActionParameterInfo("results", typeof(QuestionnaireResultModel), results),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },
        typeof(ExchangeableStep), null);

     // Returns the single step object the delegate produced. The steps calls below return
     // ExchangeableSteps instead.
     return (ExchangeableStep)await _workAsyncFunc(a).ConfigureAwait(false);
}

/// <summary>
/// Takes only the result model and view options. PostQuestionnaireResultAsync shares this
/// QuestionnaireResultPostResult return type but also sends a rules tree reference.
/// </summary>
public async Task<QuestionnaireResultPostResult> ValidateQuestionnaireResultAsync(QuestionnaireResultModel questionnaireResult, ServiceViewOptions options)
{
     var a = new ActionInfo(nameof(ValidateQuestionnaireResultAsync),
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/ValidateQuestionnaireResult",
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/ValidateQuestionnaireResultResponse",
        new ActionParameterInfo[] {
        new ActionParameterInfo("questionnaireResult", typeof(QuestionnaireResultModel), questionnaireResult),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },
        typeof(QuestionnaireResultPostResult), null);

     return (QuestionnaireResultPostResult)await _workAsyncFunc(a).ConfigureAwait(false);
}

/// <summary>
/// Differs from GetNextQuestionnaireStepsForTargetAsync only in its fourth argument: an ItemPath
/// named targetPath here, against a NextStepTarget named target there. Both return
/// ExchangeableSteps.
/// </summary>
public async Task<ExchangeableSteps> GetNextQuestionnaireStepsAsync(WizardVisualisationSettings wizardSettings, QuestionnaireResultState state, QuestionnaireResultModel results, ItemPath targetPath, ServiceViewOptions options)
{
     var a = new ActionInfo(nameof(GetNextQuestionnaireStepsAsync),
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetNextQuestionnaireSteps",
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetNextQuestionnaireStepsResponse",
        new ActionParameterInfo[] {
        new ActionParameterInfo("wizardSettings", typeof(WizardVisualisationSettings), wizardSettings),
        new ActionParameterInfo("state", typeof(QuestionnaireResultState), state),
        new ActionParameterInfo("results", typeof(QuestionnaireResultModel), results),
        new ActionParameterInfo("targetPath", typeof(ItemPath), targetPath),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },
        typeof(ExchangeableSteps), null);

     return (ExchangeableSteps)await _workAsyncFunc(a).ConfigureAwait(false);
}

/// <summary>
/// The action URI ends in ForTarget. That keeps this a distinct action from the ItemPath variant
/// above, even though the other four parameters and the result type match.
/// </summary>
public async Task<ExchangeableSteps> GetNextQuestionnaireStepsForTargetAsync(WizardVisualisationSettings wizardSettings, QuestionnaireResultState state, QuestionnaireResultModel results, NextStepTarget target, ServiceViewOptions options)
{
     // The fourth entry is recorded under the name target with typeof(NextStepTarget). A receiver
     // matching parameters by name therefore needs this literal, not targetPath.
     var a = new ActionInfo(nameof(GetNextQuestionnaireStepsForTargetAsync),
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetNextQuestionnaireStepsForTarget",
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetNextQuestionnaireStepsForTargetResponse",
        new ActionParameterInfo[] {
        new ActionParameterInfo("wizardSettings", typeof(WizardVisualisationSettings), wizardSettings),
        new ActionParameterInfo("state", typeof(QuestionnaireResultState), state),
        new ActionParameterInfo("results", typeof(QuestionnaireResultModel), results),
        new ActionParameterInfo("target", typeof(NextStepTarget), target),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },
        typeof(ExchangeableSteps), null);

     return (ExchangeableSteps)await _workAsyncFunc(a).ConfigureAwait(false);
}

/// <summary>
/// Sends a plain bool, enableExtraData, in the place where the next-step calls send the result
/// state. It is recorded with typeof(bool) alongside its value.
/// </summary>
public async Task<ExchangeableSteps> GetAllQuestionnaireStepsAsync(WizardVisualisationSettings wizardSettings, bool enableExtraData, QuestionnaireResultModel results, ServiceViewOptions options)
{
     var a = new ActionInfo(nameof(GetAllQuestionnaireStepsAsync),
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetAllQuestionnaireSteps",
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetAllQuestionnaireStepsResponse",
        new ActionParameterInfo[] {
        new ActionParameterInfo("wizardSettings", typeof(WizardVisualisationSettings), wizardSettings),
        new ActionParameterInfo("enableExtraData", typeof(bool), enableExtraData),
        new ActionParameterInfo("results", typeof(QuestionnaireResultModel), results),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },
        typeof(ExchangeableSteps), null);

     return (ExchangeableSteps)await _workAsyncFunc(a).ConfigureAwait(false);
}

/// <summary>
/// rulesTreeDefinitionId has AllowNull = true on its parameter attribute, so null is an expected
/// value here. It is packed like any other argument.
/// </summary>
public async Task<QuestionnaireResultPostResult> PostQuestionnaireResultAsync(QuestionnaireResultModel questionnaireResult, [HiXClassId("RULES_BESLBOOM")] [HiXParameter(AllowNull = true)] HiXObjectReference rulesTreeDefinitionId, ServiceViewOptions options)
{
     var a = new ActionInfo(nameof(PostQuestionnaireResultAsync),
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/PostQuestionnaireResult",
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/PostQuestionnaireResultResponse",
        new ActionParameterInfo[] {
        new ActionParameterInfo("questionnaireResult", typeof(QuestionnaireResultModel), questionnaireResult),
        new ActionParameterInfo("rulesTreeDefinitionId", typeof(HiXObjectReference), rulesTreeDefinitionId),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },
        typeof(QuestionnaireResultPostResult), null);

     return (QuestionnaireResultPostResult)await _workAsyncFunc(a).ConfigureAwait(false);
}

/// <summary>
/// Single-argument fetch of the result model by its reference. GetQuestionnaireResultAsync takes
/// the same kind of reference plus options, but returns an ExchangeObject rather than the model.
/// </summary>
public async Task<QuestionnaireResultModel> GetQuestionnaireResultModelAsync([HiXClassId("VRLIJST_LSTOPSLG")] HiXObjectReference questionnaireResultId)
{
     var a = new ActionInfo(nameof(GetQuestionnaireResultModelAsync),
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetQuestionnaireResultModel",
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetQuestionnaireResultModelResponse",
        new ActionParameterInfo[] {
        new ActionParameterInfo("questionnaireResultId", typeof(HiXObjectReference), questionnaireResultId) },
        typeof(QuestionnaireResultModel), null);

     return (QuestionnaireResultModel)await _workAsyncFunc(a).ConfigureAwait(false);
}

/// <summary>
/// The first reference carries a class id attribute and relatedObjectId has class id validation
/// disabled. Neither is marked as allowing null, unlike the linked object in
/// CopyHistoricalAnswerSetToNewAnswerSetAsync.
/// </summary>
public async Task<QuestionnaireResultModel> GetOrCreateQuestionnaireResultModelFromStartableQuestionnaireAsync([HiXClassId("VRLIJST_OBJ_ASSO")] HiXObjectReference startableQuestionnaireId, [DisableHiXClassIdValidation] HiXObjectReference relatedObjectId)
{
     var a = new ActionInfo(nameof(GetOrCreateQuestionnaireResultModelFromStartableQuestionnaireAsync),
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetOrCreateQuestionnaireResultModelFromStartableQuestionnaire",
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetOrCreateQuestionnaireResultModelFromStartableQuestionnaireResponse",
        new ActionParameterInfo[] {
        new ActionParameterInfo("startableQuestionnaireId", typeof(HiXObjectReference), startableQuestionnaireId),
        new ActionParameterInfo("relatedObjectId", typeof(HiXObjectReference), relatedObjectId) },
        typeof(QuestionnaireResultModel), null);

     return (QuestionnaireResultModel)await _workAsyncFunc(a).ConfigureAwait(false);
}

/// <summary>
/// Same two parameter names and types as GetOrCreateQuestionnaireResultModelAsync below. Only the
/// method name and the action URIs differ, so those strings are what tell the two calls apart.
/// </summary>
public async Task<QuestionnaireResultModel> GetOrCreateQuestionnaireResultModelForDraftLinkedObjectIdAsync([HiXClassId("VRLIJST_LIJSTDEF")] HiXObjectReference questionnaireId, [DisableHiXClassIdValidation] HiXObjectReference relatedObjectId)
{
     var a = new ActionInfo(nameof(GetOrCreateQuestionnaireResultModelForDraftLinkedObjectIdAsync),
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetOrCreateQuestionnaireResultModelForDraftLinkedObjectId",
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetOrCreateQuestionnaireResultModelForDraftLinkedObjectIdResponse",
        new ActionParameterInfo[] {
        new ActionParameterInfo("questionnaireId", typeof(HiXObjectReference), questionnaireId),
        new ActionParameterInfo("relatedObjectId", typeof(HiXObjectReference), relatedObjectId) },
        typeof(QuestionnaireResultModel), null);

     return (QuestionnaireResultModel)await _workAsyncFunc(a).ConfigureAwait(false);
}

/// <summary>
/// Takes a questionnaire reference, where the variant above it takes a startable questionnaire
/// reference. Both send the related object under the same relatedObjectId name.
/// </summary>
public async Task<QuestionnaireResultModel> GetOrCreateQuestionnaireResultModelAsync([HiXClassId("VRLIJST_LIJSTDEF")] HiXObjectReference questionnaireId, [DisableHiXClassIdValidation] HiXObjectReference relatedObjectId)
{
     var a = new ActionInfo(nameof(GetOrCreateQuestionnaireResultModelAsync),
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetOrCreateQuestionnaireResultModel",
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetOrCreateQuestionnaireResultModelResponse",
        new ActionParameterInfo[] {
        new ActionParameterInfo("questionnaireId", typeof(HiXObjectReference), questionnaireId),
        new ActionParameterInfo("relatedObjectId", typeof(HiXObjectReference), relatedObjectId) },
        typeof(QuestionnaireResultModel), null);

     return (QuestionnaireResultModel)await _workAsyncFunc(a).ConfigureAwait(false);
}

/// <summary>
/// Returns the result as a generic ExchangeObject shaped by the view options, rather than as the
/// typed QuestionnaireResultModel.
/// </summary>
public async Task<ExchangeObject> GetQuestionnaireResultAsync([HiXClassId("VRLIJST_LSTOPSLG")] HiXObjectReference questionnaireResultId, ServiceViewOptions options)
{
     var a = new ActionInfo(nameof(GetQuestionnaireResultAsync),
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetQuestionnaireResult",
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetQuestionnaireResultResponse",
        new ActionParameterInfo[] {
        new ActionParameterInfo("questionnaireResultId", typeof(HiXObjectReference), questionnaireResultId),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },
        typeof(ExchangeObject), null);

     return (ExchangeObject)await _workAsyncFunc(a).ConfigureAwait(false);
}

/// <summary>
/// contextObjectId may be null per its attribute. The options are ServiceQueryOptions and are
/// recorded under that type, unlike the ServiceViewOptions that the single-object calls send.
/// </summary>
public async Task<ExchangeCollection> GetQuestionnaireResultsByTemplateAsync([HiXClassId("VRLIJST_BEASJAB")] HiXObjectReference templateId, [DisableHiXClassIdValidation] [HiXParameter(AllowNull = true)] HiXObjectReference contextObjectId, ServiceQueryOptions options)
{
     // Three entries are packed in order: template, optional context object, query options. A null
     // context is sent with its declared type intact.
     var a = new ActionInfo(nameof(GetQuestionnaireResultsByTemplateAsync),
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetQuestionnaireResultsByTemplate",
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetQuestionnaireResultsByTemplateResponse",
        new ActionParameterInfo[] {
        new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId),
        new ActionParameterInfo("contextObjectId", typeof(HiXObjectReference), contextObjectId),
        new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
        typeof(ExchangeCollection), null);

     return (ExchangeCollection)await _workAsyncFunc(a).ConfigureAwait(false);
}

/// <summary>
/// Both references carry class id attributes. templateId is packed before questionnaireResultId,
/// matching the signature, and the call returns a collection.
/// </summary>
public async Task<ExchangeCollection> GetAnswersByTemplateAsync([HiXClassId("VRLIJST_BEASJAB")] HiXObjectReference templateId, [HiXClassId("VRLIJST_LSTOPSLG")] HiXObjectReference questionnaireResultId, ServiceViewOptions options)
{
     var a = new ActionInfo(nameof(GetAnswersByTemplateAsync),
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetAnswersByTemplate",
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetAnswersByTemplateResponse",
        new ActionParameterInfo[] {
        new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId),
        new ActionParameterInfo("questionnaireResultId", typeof(HiXObjectReference), questionnaireResultId),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },
        typeof(ExchangeCollection), null);

     return (ExchangeCollection)await _workAsyncFunc(a).ConfigureAwait(false);
}

/// <summary>
/// filterEmptyDynamicData is declared as Boolean and recorded with typeof(Boolean), which is the
/// same type as bool in the steps call above.
/// </summary>
public async Task<TabularDataModel> GetTabularDataAsync([HiXClassId("VRLIJST_BEASJAB")] HiXObjectReference templateId, [DisableHiXClassIdValidation] [HiXParameter(AllowNull = true)] HiXObjectReference contextObjectId, Boolean filterEmptyDynamicData, ServiceQueryOptions options)
{
     var a = new ActionInfo(nameof(GetTabularDataAsync),
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetTabularData",
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetTabularDataResponse",
        new ActionParameterInfo[] {
        new ActionParameterInfo("templateId", typeof(HiXObjectReference), templateId),
        new ActionParameterInfo("contextObjectId", typeof(HiXObjectReference), contextObjectId),
        new ActionParameterInfo("filterEmptyDynamicData", typeof(Boolean), filterEmptyDynamicData),
        new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
        typeof(TabularDataModel), null);

     return (TabularDataModel)await _workAsyncFunc(a).ConfigureAwait(false);
}

/// <summary>
/// The only call whose argument is a TypedValueBase. The string cast lets a null result from the
/// delegate come back as a null string, while any non-string object throws InvalidCastException.
/// </summary>
public async Task<string> GetDisplayValueForAsync(TypedValueBase typedValue)
{
     var a = new ActionInfo(nameof(GetDisplayValueForAsync),
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetDisplayValueFor",
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetDisplayValueForResponse",
        new ActionParameterInfo[] {
        new ActionParameterInfo("typedValue", typeof(TypedValueBase), typedValue) },
        typeof(string), null);

     return (string)await _workAsyncFunc(a).ConfigureAwait(false);
}

/// <summary>
/// Same shape as GetQuestionnaireResultsByTemplateAsync, with an environment variable reference in
/// place of the template. The context object is optional here too.
/// </summary>
public async Task<ExchangeCollection> GetQuestionnaireResultsByEnvironmentVariableAsync([HiXClassId("MAPPING_ENVVAR")] HiXObjectReference environmentVariableId, [DisableHiXClassIdValidation] [HiXParameter(AllowNull = true)] HiXObjectReference contextObjectId, ServiceQueryOptions options)
{
     var a = new ActionInfo(nameof(GetQuestionnaireResultsByEnvironmentVariableAsync),
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetQuestionnaireResultsByEnvironmentVariable",
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetQuestionnaireResultsByEnvironmentVariableResponse",
        new ActionParameterInfo[] {
        new ActionParameterInfo("environmentVariableId", typeof(HiXObjectReference), environmentVariableId),
        new ActionParameterInfo("contextObjectId", typeof(HiXObjectReference), contextObjectId),
        new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
        typeof(ExchangeCollection), null);

     return (ExchangeCollection)await _workAsyncFunc(a).ConfigureAwait(false);
}

/// <summary>
/// The dependentAnswers list is placed in the ActionParameterInfo by reference, without a copy in
/// this method. Changing the list before the returned task completes can therefore alter what the
/// delegate works with.
/// </summary>
public async Task<ExchangeObject> GetWizardPropertiesOfItemPathAsync(QuestionnaireResultModel questionnaireResultModel, ItemPath questionnaireItemItemPath, List<AnswerItemPathHolder> dependentAnswers, ServiceViewOptions options)
{
     var a = new ActionInfo(nameof(GetWizardPropertiesOfItemPathAsync),
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetWizardPropertiesOfItemPath",
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetWizardPropertiesOfItemPathResponse",
        new ActionParameterInfo[] {
        new ActionParameterInfo("questionnaireResultModel", typeof(QuestionnaireResultModel), questionnaireResultModel),
        new ActionParameterInfo("questionnaireItemItemPath", typeof(ItemPath), questionnaireItemItemPath),
        new ActionParameterInfo("dependentAnswers", typeof(List<AnswerItemPathHolder>), dependentAnswers),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },
        typeof(ExchangeObject), null);

     return (ExchangeObject)await _workAsyncFunc(a).ConfigureAwait(false);
}

/// <summary>
/// Takes the same first three arguments as GetWizardPropertiesOfItemPathAsync but no options. It
/// returns a single TypedValueBase rather than an ExchangeObject.
/// </summary>
public async Task<TypedValueBase> GetCalculatedAnswerOfItemPathAsync(QuestionnaireResultModel questionnaireResultModel, ItemPath questionnaireItemItemPath, List<AnswerItemPathHolder> dependentAnswers)
{
     var a = new ActionInfo(nameof(GetCalculatedAnswerOfItemPathAsync),
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetCalculatedAnswerOfItemPath",
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetCalculatedAnswerOfItemPathResponse",
        new ActionParameterInfo[] {
        new ActionParameterInfo("questionnaireResultModel", typeof(QuestionnaireResultModel), questionnaireResultModel),
        new ActionParameterInfo("questionnaireItemItemPath", typeof(ItemPath), questionnaireItemItemPath),
        new ActionParameterInfo("dependentAnswers", typeof(List<AnswerItemPathHolder>), dependentAnswers) },
        typeof(TypedValueBase), null);

     return (TypedValueBase)await _workAsyncFunc(a).ConfigureAwait(false);
}

/// <summary>
/// Sends the current result model and one item path. The delegate's result comes back as a new
/// QuestionnaireResultModel.
/// </summary>
public async Task<QuestionnaireResultModel> CreateQuestionnaireResultModelForIntegratedAnswerSetAsync(QuestionnaireResultModel questionnaireResultModel, ItemPath itemPath)
{
     var a = new ActionInfo(nameof(CreateQuestionnaireResultModelForIntegratedAnswerSetAsync),
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/CreateQuestionnaireResultModelForIntegratedAnswerSet",
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/CreateQuestionnaireResultModelForIntegratedAnswerSetResponse",
        new ActionParameterInfo[] {
        new ActionParameterInfo("questionnaireResultModel", typeof(QuestionnaireResultModel), questionnaireResultModel),
        new ActionParameterInfo("itemPath", typeof(ItemPath), itemPath) },
        typeof(QuestionnaireResultModel), null);

     return (QuestionnaireResultModel)await _workAsyncFunc(a).ConfigureAwait(false);
}

/// <summary>
/// The only action with a value-type result, and the only one whose final ActionInfo argument is
/// false instead of null.
/// </summary>
public async Task<Boolean> CanStartIntegratedAnswerSetAsync([HiXClassId("VRLIJST_TREELAY")] HiXObjectReference questionnaireItemId)
{
     var a = new ActionInfo(nameof(CanStartIntegratedAnswerSetAsync),
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/CanStartIntegratedAnswerSet",
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/CanStartIntegratedAnswerSetResponse",
        new ActionParameterInfo[] {
        new ActionParameterInfo("questionnaireItemId", typeof(HiXObjectReference), questionnaireItemId) },
        typeof(Boolean), false);

     // The Boolean cast unboxes the result. A null result from the delegate throws
     // NullReferenceException rather than yielding false, and a boxed value of any other type
     // throws InvalidCastException.
     return (Boolean)await _workAsyncFunc(a).ConfigureAwait(false);
}

/// <summary>
/// Returns no value: the parameter array is empty and the result type is recorded as typeof(void).
/// </summary>
public async Task SupportsExchangableItemStepControlIdPropertyAsync()
{
     var a = new ActionInfo(nameof(SupportsExchangableItemStepControlIdPropertyAsync),
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/SupportsExchangableItemStepControlIdProperty",
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/SupportsExchangableItemStepControlIdPropertyResponse",
        new ActionParameterInfo[0],
        typeof(void), null);

     // The delegate's object result is awaited and discarded, so only completion or a thrown
     // exception reaches the caller.
     await _workAsyncFunc(a).ConfigureAwait(false);
}

/// <summary>
/// Two List&lt;ItemPath&gt; arguments are sent under separate names, wizardPropertiesItemPaths and
/// calculationItemPaths. Their declared types are identical, so only the name literals tell them
/// apart, and swapping those literals would silently swap the lists.
/// </summary>
public async Task<List<ExecutedAnswerHolder>> GetExecutedAnswerHoldersAsync(QuestionnaireResultModel questionnaireResultModel, List<ItemPath> wizardPropertiesItemPaths, List<ItemPath> calculationItemPaths, List<AnswerItemPathHolder> dependentAnswers, ServiceViewOptions options)
{
     var a = new ActionInfo(nameof(GetExecutedAnswerHoldersAsync),
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetExecutedAnswerHolders",
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetExecutedAnswerHoldersResponse",
        new ActionParameterInfo[] {
        new ActionParameterInfo("questionnaireResultModel", typeof(QuestionnaireResultModel), questionnaireResultModel),
        new ActionParameterInfo("wizardPropertiesItemPaths", typeof(List<ItemPath>), wizardPropertiesItemPaths),
        new ActionParameterInfo("calculationItemPaths", typeof(List<ItemPath>), calculationItemPaths),
        new ActionParameterInfo("dependentAnswers", typeof(List<AnswerItemPathHolder>), dependentAnswers),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },
        typeof(List<ExecutedAnswerHolder>), null);

     return (List<ExecutedAnswerHolder>)await _workAsyncFunc(a).ConfigureAwait(false);
}

/// <summary>
/// Shares its parameters and result type with GetLogicLookupQuestionLookupAsync. The action name
/// and URIs are the only difference between the two.
/// </summary>
public async Task<ExchangeCollection> GetObjectFieldQuestionLookUpAsync(QuestionnaireResultModel questionnaireResultModel, [HiXClassId("VRLIJST_TREELAY")] HiXObjectReference questionnaireItemId, ServiceQueryOptions options)
{
     var a = new ActionInfo(nameof(GetObjectFieldQuestionLookUpAsync),
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetObjectFieldQuestionLookUp",
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetObjectFieldQuestionLookUpResponse",
        new ActionParameterInfo[] {
        new ActionParameterInfo("questionnaireResultModel", typeof(QuestionnaireResultModel), questionnaireResultModel),
        new ActionParameterInfo("questionnaireItemId", typeof(HiXObjectReference), questionnaireItemId),
        new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
        typeof(ExchangeCollection), null);

     return (ExchangeCollection)await _workAsyncFunc(a).ConfigureAwait(false);
}

/// <summary>
/// The only call here that takes a family tree research reference. It sends that reference with
/// query options and returns a collection.
/// </summary>
public async Task<ExchangeCollection> GetFamilyTreeAilmentLookupAsync([HiXClassId("STAMBOOM_TEMPONDZ")] HiXObjectReference familyTreeTempResearchId, ServiceQueryOptions options)
{
     var a = new ActionInfo(nameof(GetFamilyTreeAilmentLookupAsync),
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetFamilyTreeAilmentLookup",
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetFamilyTreeAilmentLookupResponse",
        new ActionParameterInfo[] {
        new ActionParameterInfo("familyTreeTempResearchId", typeof(HiXObjectReference), familyTreeTempResearchId),
        new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
        typeof(ExchangeCollection), null);

     return (ExchangeCollection)await _workAsyncFunc(a).ConfigureAwait(false);
}

/// <summary>
/// Same three arguments as the object field lookup above. It sends the result model so the lookup
/// can be computed against the answers given so far.
/// </summary>
public async Task<ExchangeCollection> GetLogicLookupQuestionLookupAsync(QuestionnaireResultModel questionnaireResultModel, [HiXClassId("VRLIJST_TREELAY")] HiXObjectReference questionnaireItemId, ServiceQueryOptions options)
{
     var a = new ActionInfo(nameof(GetLogicLookupQuestionLookupAsync),
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetLogicLookupQuestionLookup",
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetLogicLookupQuestionLookupResponse",
        new ActionParameterInfo[] {
        new ActionParameterInfo("questionnaireResultModel", typeof(QuestionnaireResultModel), questionnaireResultModel),
        new ActionParameterInfo("questionnaireItemId", typeof(HiXObjectReference), questionnaireItemId),
        new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
        typeof(ExchangeCollection), null);

     return (ExchangeCollection)await _workAsyncFunc(a).ConfigureAwait(false);
}

/// <summary>
/// objectIdToFind has class id validation disabled, while questionnaireItemId carries a class id
/// attribute. This call returns one ExchangeObject, where the logic lookup call above returns a
/// collection.
/// </summary>
public async Task<ExchangeObject> GetObjectFromLogicLookupQuestionLookupAsync(QuestionnaireResultModel questionnaireResultModel, [HiXClassId("VRLIJST_TREELAY")] HiXObjectReference questionnaireItemId, [DisableHiXClassIdValidation] HiXObjectReference objectIdToFind, ServiceViewOptions options)
{
     var a = new ActionInfo(nameof(GetObjectFromLogicLookupQuestionLookupAsync),
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetObjectFromLogicLookupQuestionLookup",
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetObjectFromLogicLookupQuestionLookupResponse",
        new ActionParameterInfo[] {
        new ActionParameterInfo("questionnaireResultModel", typeof(QuestionnaireResultModel), questionnaireResultModel),
        new ActionParameterInfo("questionnaireItemId", typeof(HiXObjectReference), questionnaireItemId),
        new ActionParameterInfo("objectIdToFind", typeof(HiXObjectReference), objectIdToFind),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },
        typeof(ExchangeObject), null);

     return (ExchangeObject)await _workAsyncFunc(a).ConfigureAwait(false);
}

/// <summary>
/// linkedObjectId has class id validation disabled and allows null. It is still packed under its
/// name with typeof(object reference type) as its declared type.
/// </summary>
public async Task<QuestionnaireResultModel> CopyHistoricalAnswerSetToNewAnswerSetAsync([HiXClassId("VRLIJST_LSTOPSLG")] HiXObjectReference historicalAnswerSetId, [DisableHiXClassIdValidation] [HiXParameter(AllowNull = true)] HiXObjectReference linkedObjectId)
{
     var a = new ActionInfo(nameof(CopyHistoricalAnswerSetToNewAnswerSetAsync),
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/CopyHistoricalAnswerSetToNewAnswerSet",
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/CopyHistoricalAnswerSetToNewAnswerSetResponse",
        new ActionParameterInfo[] {
        new ActionParameterInfo("historicalAnswerSetId", typeof(HiXObjectReference), historicalAnswerSetId),
        new ActionParameterInfo("linkedObjectId", typeof(HiXObjectReference), linkedObjectId) },
        typeof(QuestionnaireResultModel), null);

     return (QuestionnaireResultModel)await _workAsyncFunc(a).ConfigureAwait(false);
}

/// <summary>
/// Sends the result model together with a list of answer path holders, passed by reference as in
/// the calls above. It returns the matching answers as one collection.
/// </summary>
public async Task<ExchangeCollection> GetAnswersAsync(QuestionnaireResultModel questionnaireResultModel, List<AnswerItemPathHolder> answerItemPathHolders, ServiceViewOptions options)
{
     var a = new ActionInfo(nameof(GetAnswersAsync),
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetAnswers",
        @"http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/GetAnswersResponse",
        new ActionParameterInfo[] {
        new ActionParameterInfo("questionnaireResultModel", typeof(QuestionnaireResultModel), questionnaireResultModel),
        new ActionParameterInfo("answerItemPathHolders", typeof(List<AnswerItemPathHolder>), answerItemPathHolders),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },
        typeof(ExchangeCollection), null);

     return (ExchangeCollection)await _workAsyncFunc(a).ConfigureAwait(false);
}
}
}
