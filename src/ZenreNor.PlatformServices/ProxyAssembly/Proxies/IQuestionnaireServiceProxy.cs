/*
 * Turns each IQuestionnaireService call into one call on a general-purpose work delegate. Every
 * contract method builds an ActionInfo holding the operation name, a request and a response action
 * string made from one shared schema prefix, a typed descriptor for each argument and the expected
 * result type. It passes that ActionInfo to the synchronous delegate given at construction and
 * casts the returned object to the method's declared return type. The proxy holds no state other
 * than the two delegates it is built with, so each method is independent and no call order is
 * needed. Anything the delegate throws reaches the caller unchanged. NewProxy creates instances,
 * and NewProxyDelegate exposes it as a CreateServiceProxyDelegate so a factory can build proxies
 * without naming this type.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using System;
    using ZenreNor.PlatformServices.Questionnaire.Contracts;
    using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
    using ZenreNor.PlatformServices.Questionnaire.Contracts.Settings;
    using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;
    using ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;
    using System.Threading.Tasks;
    
    
    /// <summary>
    /// Serves both as the questionnaire contract and as an IServiceProxy, so one instance fits
    /// wherever either interface is expected. Each contract method below takes the same three
    /// steps: describe the call, invoke _workFunc, cast the result. The methods differ only in
    /// operation name, argument list and result type, so a new contract member follows the same
    /// pattern.
    /// </summary>
    public sealed class IQuestionnaireServiceProxy : global::ZenreNor.PlatformServices.Questionnaire.Contracts.IQuestionnaireService, global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
    {
        
        /// <summary>
        /// Synchronous worker that every contract method in this class invokes with its freshly
        /// built ActionInfo. Its object result is cast by the caller, so it has to return an
        /// instance of the declared result type or null. Any other type makes the cast throw
        /// InvalidCastException in the proxy method, not in the worker.
        /// </summary>
        private readonly System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> _workFunc;

        /// <summary>
        /// Task-returning worker that takes the same ActionInfo input as _workFunc. It arrives
        /// through the same argument list of NewProxy and the constructor, and because the field is
        /// readonly it stays fixed for the proxy's lifetime.
        /// </summary>
        private readonly System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, System.Threading.Tasks.Task<object>> _workAsyncFunc;
        
        /// <summary>
        /// A delegate that creates a new, functional, service proxy based on existing backing logic.
        /// </summary>
        public static global::ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate NewProxyDelegate()
        {
            // Returns the NewProxy method group converted to CreateServiceProxyDelegate. The
            // conversion compiles only while NewProxy's parameters and return type stay compatible
            // with that delegate type, so changing NewProxy's signature breaks this line at build
            // time, not at run time.
            return NewProxy;
        }
        
        /// <summary>
        /// Creates a new, functional, service proxy based on existing backing logic.
        /// </summary>
        public static global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy NewProxy(System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // Hides the concrete type behind IServiceProxy, so callers that reach this through
            // NewProxyDelegate see only the interface. Both delegates go through exactly as given,
            // with no null check here or in the constructor.
            return new IQuestionnaireServiceProxy(workFunc, workAsyncFunc);
        }
        
        /// <summary>
        /// Public as well, so code that knows this type can build a proxy directly and get the same
        /// result as calling NewProxy.
        /// </summary>
        public IQuestionnaireServiceProxy(System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // The delegate is not validated. A null workFunc is accepted here and only shows up as
            // a NullReferenceException when a contract method first invokes _workFunc.
            this._workFunc = workFunc;
            // Stored unchanged, like workFunc. The constructor invokes neither delegate, so
            // creating a proxy has no side effect beyond these two assignments.
            this._workAsyncFunc = workAsyncFunc;
        }
        
        /// <summary>
        /// Forwards four reference arguments (wizard settings, result state, result model and view
        /// options) and expects an ExchangeableNavigation back. No parameter here carries a
        /// class-id attribute, unlike several methods further down.
        /// </summary>
        public global::ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard.ExchangeableNavigation GetQuestionnaireNavigation(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Settings.WizardVisualisationSettings wizardSettings, global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultState state, global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel results, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // The ActionInfo holds, in order: the operation name, the request action (shared
            // prefix plus the name), the response action (the same plus "Response"), the argument
            // descriptors, the result type and a final null. Each ActionParameterInfo pairs a
            // literal name with the declared type from typeof rather than the runtime type, so a
            // null argument still carries its type. The names are plain strings, so renaming a
            // parameter in the signature leaves them unchanged.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetQuestionnaireNavigation", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetQuestionnaireNavigation", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetQuestionnaireNavigationResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("wizardSettings", typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Settings.WizardVisualisationSettings), wizardSettings),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("state", typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultState), state),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("results", typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel), results),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)}, typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard.ExchangeableNavigation), null);
            // Reference cast of the worker's result. If the worker returns null, the caller gets
            // null. If it returns an object of an unrelated type, InvalidCastException is thrown
            // here.
            return ((global::ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard.ExchangeableNavigation)(_workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Same arguments as GetQuestionnaireNavigation with a startable questionnaire reference
        /// placed first. That reference carries a HiXClassIdAttribute, but the attribute stays only
        /// on this method's signature. The descriptor built below records name, declared type and
        /// value, not attributes.
        /// </summary>
        public global::ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard.ExchangeableStep GetNextQuestionnaireStep(
                    [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("VRLIJST_OBJ_ASSO")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference startableQuestionnaireId, 
                    global::ZenreNor.PlatformServices.Questionnaire.Contracts.Settings.WizardVisualisationSettings wizardSettings, 
                    global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultState state, 
                    global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel results, 
                    global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // Five descriptors, in the same order as the method's parameters. The operation name
            // appears three times in the literals (name, request action, response action), and all
            // three have to change together if the operation is renamed.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetNextQuestionnaireStep", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetNextQuestionnaireStep", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetNextQuestionnaireStepResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("startableQuestionnaireId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), startableQuestionnaireId),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("wizardSettings", typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Settings.WizardVisualisationSettings), wizardSettings),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("state", typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultState), state),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("results", typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel), results),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)}, typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard.ExchangeableStep), null);
            // Casts to ExchangeableStep, the single-step type, unlike the ExchangeableSteps type
            // that the later step methods expect from the worker.
            return ((global::ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard.ExchangeableStep)(_workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Takes only the result model and view options and returns the same
        /// QuestionnaireResultPostResult type as PostQuestionnaireResult. What the two hand to
        /// _workFunc differs only in the operation name and that method's extra rules-tree
        /// reference.
        /// </summary>
        public global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultPostResult ValidateQuestionnaireResult(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel questionnaireResult, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // Two descriptors. The actions end in ValidateQuestionnaireResult and
            // ValidateQuestionnaireResultResponse, following the prefix-plus-name rule used by
            // every method in this class.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("ValidateQuestionnaireResult", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "ValidateQuestionnaireResult", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "ValidateQuestionnaireResultResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("questionnaireResult", typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel), questionnaireResult),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)}, typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultPostResult), null);
            // A worker result of another result type, such as a model instead of a post result,
            // fails this cast with InvalidCastException.
            return ((global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultPostResult)(_workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Adds an ItemPath named targetPath between the results and the options.
        /// GetNextQuestionnaireStepsForTarget takes a NextStepTarget in that slot instead, and both
        /// expect ExchangeableSteps.
        /// </summary>
        public global::ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard.ExchangeableSteps GetNextQuestionnaireSteps(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Settings.WizardVisualisationSettings wizardSettings, global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultState state, global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel results, global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.ItemPath targetPath, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // Worked example of the action strings: the name GetNextQuestionnaireSteps gives a
            // request action ending in "/IQuestionnaireService/GetNextQuestionnaireSteps" and a
            // response action ending in
            // "/IQuestionnaireService/GetNextQuestionnaireStepsResponse". A method copied from
            // this one has to change all three occurrences of the name.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetNextQuestionnaireSteps", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetNextQuestionnaireSteps", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetNextQuestionnaireStepsResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("wizardSettings", typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Settings.WizardVisualisationSettings), wizardSettings),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("state", typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultState), state),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("results", typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel), results),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("targetPath", typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.ItemPath), targetPath),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)}, typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard.ExchangeableSteps), null);
            // The result is cast to the collection type ExchangeableSteps, so the worker has to
            // hand back that type or null for this operation.
            return ((global::ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard.ExchangeableSteps)(_workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Same argument list as GetNextQuestionnaireSteps except that the fourth argument is a
        /// NextStepTarget, not an ItemPath. The descriptor records the parameter under the name
        /// "target" rather than "targetPath".
        /// </summary>
        public global::ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard.ExchangeableSteps GetNextQuestionnaireStepsForTarget(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Settings.WizardVisualisationSettings wizardSettings, global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultState state, global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel results, global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.NextStepTarget target, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // Because the fourth descriptor carries typeof(NextStepTarget), the two sibling
            // operations differ in both the argument's name and its declared type, as well as in
            // the operation name.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetNextQuestionnaireStepsForTarget", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetNextQuestionnaireStepsForTarget", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetNextQuestionnaireStepsForTargetResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("wizardSettings", typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Settings.WizardVisualisationSettings), wizardSettings),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("state", typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultState), state),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("results", typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel), results),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("target", typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.NextStepTarget), target),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)}, typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard.ExchangeableSteps), null);
            // Same result type and cast as GetNextQuestionnaireSteps. A null result from the
            // worker passes through as null.
            return ((global::ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard.ExchangeableSteps)(_workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Replaces the result state with a bool named enableExtraData. Being a value type, that
        /// argument can never be null, unlike the reference arguments around it.
        /// </summary>
        public global::ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard.ExchangeableSteps GetAllQuestionnaireSteps(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Settings.WizardVisualisationSettings wizardSettings, bool enableExtraData, global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel results, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // The bool goes into its descriptor with typeof(bool), next to three reference-typed
            // descriptors, in signature order: settings, flag, results, options.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetAllQuestionnaireSteps", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetAllQuestionnaireSteps", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetAllQuestionnaireStepsResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("wizardSettings", typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Settings.WizardVisualisationSettings), wizardSettings),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("enableExtraData", typeof(bool), enableExtraData),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("results", typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel), results),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)}, typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard.ExchangeableSteps), null);
            // Expects ExchangeableSteps like the other multi-step operations, so these three
            // methods share one result type and differ only in their inputs.
            return ((global::ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard.ExchangeableSteps)(_workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Its middle parameter carries both a class-id attribute and HiXParameterAttribute with
        /// AllowNull set. A null reference here is packed below like any other value, so whatever
        /// AllowNull governs is applied outside this method.
        /// </summary>
        public global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultPostResult PostQuestionnaireResult(
                    global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel questionnaireResult, 
                    [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RULES_BESLBOOM")]
                    [global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(AllowNull=true)] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference rulesTreeDefinitionId, 
                    global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // Three descriptors. rulesTreeDefinitionId is recorded as HiXObjectReference even when
            // the argument is null, which is the case the AllowNull attribute on that parameter
            // marks.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("PostQuestionnaireResult", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "PostQuestionnaireResult", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "PostQuestionnaireResultResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("questionnaireResult", typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel), questionnaireResult),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("rulesTreeDefinitionId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), rulesTreeDefinitionId),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)}, typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultPostResult), null);
            // Shares its result type with ValidateQuestionnaireResult, so code using the result
            // cannot tell the two operations apart by type alone.
            return ((global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultPostResult)(_workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Takes a single result reference with a class-id attribute and no options argument, so
        /// the descriptor array below has exactly one entry.
        /// </summary>
        public global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel GetQuestionnaireResultModel([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("VRLIJST_LSTOPSLG")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference questionnaireResultId)
        {
            // A one-element descriptor array. The result type recorded is
            // QuestionnaireResultModel, the same type several later methods hand to the worker as
            // input.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetQuestionnaireResultModel", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetQuestionnaireResultModel", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetQuestionnaireResultModelResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("questionnaireResultId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), questionnaireResultId)}, typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel), null);
            // Returns the worker's model cast to QuestionnaireResultModel; null passes through as
            // null.
            return ((global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel)(_workFunc(actionInfo)));
        }
        
        /// <summary>
        /// First parameter carries a class-id attribute and the second
        /// DisableHiXClassIdValidationAttribute. Both are HiXObjectReference and both are recorded
        /// with that same declared type below.
        /// </summary>
        public global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel GetOrCreateQuestionnaireResultModelFromStartableQuestionnaire(
                    [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("VRLIJST_OBJ_ASSO")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference startableQuestionnaireId, 
                    [global::ZenreNor.PlatformServices.Shared.Protocol.DisableHiXClassIdValidationAttribute] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference relatedObjectId)
        {
            // The long operation name is repeated in all three literals. The response action is
            // that name plus "Response", as in every other method here.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetOrCreateQuestionnaireResultModelFromStartableQuestionnaire", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetOrCreateQuestionnaireResultModelFromStartableQuestionnaire", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetOrCreateQuestionnaireResultModelFromStartableQuestionnaireResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("startableQuestionnaireId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), startableQuestionnaireId),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("relatedObjectId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), relatedObjectId)}, typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel), null);
            // Yields a QuestionnaireResultModel, the same result type as
            // GetQuestionnaireResultModel, but built from two references instead of one.
            return ((global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel)(_workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Has the same parameter types, names and attributes as
        /// GetOrCreateQuestionnaireResultModel below. What the two hand to _workFunc differs only
        /// in the operation name and the two action strings.
        /// </summary>
        public global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel GetOrCreateQuestionnaireResultModelForDraftLinkedObjectId(
                    [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("VRLIJST_LIJSTDEF")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference questionnaireId, 
                    [global::ZenreNor.PlatformServices.Shared.Protocol.DisableHiXClassIdValidationAttribute] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference relatedObjectId)
        {
            // Two descriptors named questionnaireId and relatedObjectId, identical to those in
            // GetOrCreateQuestionnaireResultModel. Only the name literals distinguish this call.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetOrCreateQuestionnaireResultModelForDraftLinkedObjectId", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetOrCreateQuestionnaireResultModelForDraftLinkedObjectId", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetOrCreateQuestionnaireResultModelForDraftLinkedObjectIdResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("questionnaireId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), questionnaireId),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("relatedObjectId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), relatedObjectId)}, typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel), null);
            // Same model cast as the other GetOrCreate methods. A worker result of any other type
            // throws InvalidCastException.
            return ((global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel)(_workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Takes the same two references as the draft-linked variant above, with the first tagged
        /// by a class-id attribute and the second exempted by DisableHiXClassIdValidationAttribute.
        /// </summary>
        public global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel GetOrCreateQuestionnaireResultModel(
                    [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("VRLIJST_LIJSTDEF")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference questionnaireId, 
                    [global::ZenreNor.PlatformServices.Shared.Protocol.DisableHiXClassIdValidationAttribute] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference relatedObjectId)
        {
            // The names questionnaireId and relatedObjectId must match the signature's parameter
            // names by hand, since they are string literals rather than nameof expressions.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetOrCreateQuestionnaireResultModel", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetOrCreateQuestionnaireResultModel", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetOrCreateQuestionnaireResultModelResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("questionnaireId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), questionnaireId),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("relatedObjectId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), relatedObjectId)}, typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel), null);
            // The result cast is the same as in the draft-linked variant, so swapping the two
            // methods' operation names would go unnoticed by the type system.
            return ((global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel)(_workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Takes the same class-id-tagged result reference as GetQuestionnaireResultModel plus view
        /// options, but expects the general ExchangeObject type rather than a
        /// QuestionnaireResultModel.
        /// </summary>
        public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetQuestionnaireResult(
                    [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("VRLIJST_LSTOPSLG")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference questionnaireResultId, 
                    global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // Two descriptors. The options are recorded as ServiceViewOptions, while the
            // query-style methods below record ServiceQueryOptions.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetQuestionnaireResult", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetQuestionnaireResult", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetQuestionnaireResultResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("questionnaireResultId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), questionnaireResultId),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)}, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
            // The cast targets ExchangeObject from the shared protocol namespace, so a
            // QuestionnaireResultModel returned by the worker would only pass if it derives from
            // that type.
            return ((global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)(_workFunc(actionInfo)));
        }
        
        /// <summary>
        /// The template reference carries a class-id attribute. The context reference has class-id
        /// validation disabled and AllowNull set, so a null context is a permitted input. The last
        /// argument is ServiceQueryOptions rather than ServiceViewOptions.
        /// </summary>
        public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetQuestionnaireResultsByTemplate(
                    [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("VRLIJST_BEASJAB")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference templateId, 
                    [global::ZenreNor.PlatformServices.Shared.Protocol.DisableHiXClassIdValidationAttribute]
                    [global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(AllowNull=true)] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference contextObjectId, 
                    global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            // Three descriptors. typeof(ServiceQueryOptions) is recorded for the options, so the
            // worker receives the declared query-options type even when the argument is null.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetQuestionnaireResultsByTemplate", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetQuestionnaireResultsByTemplate", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetQuestionnaireResultsByTemplateResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("templateId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), templateId),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("contextObjectId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), contextObjectId),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
            // Expects an ExchangeCollection, the collection counterpart of ExchangeObject used by
            // the lookup and listing methods in this class.
            return ((global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(_workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Both references carry class-id attributes, with no validation opt-out and no AllowNull.
        /// Its options are view options even though the result is a collection.
        /// </summary>
        public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetAnswersByTemplate(
                    [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("VRLIJST_BEASJAB")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference templateId, 
                    [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("VRLIJST_LSTOPSLG")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference questionnaireResultId, 
                    global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // The descriptor order is template, result reference, options, matching the signature.
            // The two HiXObjectReference entries are told apart only by their literal names.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetAnswersByTemplate", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetAnswersByTemplate", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetAnswersByTemplateResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("templateId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), templateId),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("questionnaireResultId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), questionnaireResultId),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)}, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
            // Cast to ExchangeCollection; a null result from the worker passes through as null.
            return ((global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(_workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Same first two parameters and attributes as GetQuestionnaireResultsByTemplate, plus a
        /// bool filterEmptyDynamicData before the query options. It expects a TabularDataModel
        /// rather than a collection.
        /// </summary>
        public global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.TabularDataModel GetTabularData(
                    [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("VRLIJST_BEASJAB")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference templateId, 
                    [global::ZenreNor.PlatformServices.Shared.Protocol.DisableHiXClassIdValidationAttribute]
                    [global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(AllowNull=true)] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference contextObjectId, 
                    bool filterEmptyDynamicData, 
                    global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            // Four descriptors. The bool sits third with typeof(bool), so the argument order and
            // the descriptor order have to stay matched if the signature changes.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetTabularData", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetTabularData", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetTabularDataResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("templateId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), templateId),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("contextObjectId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), contextObjectId),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("filterEmptyDynamicData", typeof(bool), filterEmptyDynamicData),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.TabularDataModel), null);
            // TabularDataModel comes from the questionnaire protocol namespace, unlike the
            // ExchangeCollection results of the neighbouring template methods.
            return ((global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.TabularDataModel)(_workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Takes one TypedValueBase and expects a string. Callers may pass any subclass, but the
        /// descriptor records the base type.
        /// </summary>
        public string GetDisplayValueFor(global::ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue.TypedValueBase typedValue)
        {
            // typeof(TypedValueBase) is the declared type, so a derived instance is described by
            // its base class here. Its runtime type is still available from the value itself.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetDisplayValueFor", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetDisplayValueFor", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetDisplayValueForResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("typedValue", typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue.TypedValueBase), typedValue)}, typeof(string), null);
            // Casting object to string returns null for a null result and throws
            // InvalidCastException for any non-string, such as a TypedValueBase handed back by
            // mistake.
            return ((string)(_workFunc(actionInfo)));
        }
        
        /// <summary>
        /// The environment variable reference carries a class-id attribute. The context reference
        /// uses the same opt-out and AllowNull pair as the template query methods, and query
        /// options come last.
        /// </summary>
        public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetQuestionnaireResultsByEnvironmentVariable(
                    [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("MAPPING_ENVVAR")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference environmentVariableId, 
                    [global::ZenreNor.PlatformServices.Shared.Protocol.DisableHiXClassIdValidationAttribute]
                    [global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(AllowNull=true)] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference contextObjectId, 
                    global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            // Three descriptors, laid out like GetQuestionnaireResultsByTemplate but with
            // environmentVariableId in place of templateId.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetQuestionnaireResultsByEnvironmentVariable", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetQuestionnaireResultsByEnvironmentVariable", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetQuestionnaireResultsByEnvironmentVariableResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("environmentVariableId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), environmentVariableId),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("contextObjectId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), contextObjectId),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
            // Expects an ExchangeCollection, like the by-template listing.
            return ((global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(_workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Takes a result model, an item path, a List of AnswerItemPathHolder and view options, and
        /// expects an ExchangeObject. The list parameter is a reference and may be null.
        /// </summary>
        public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetWizardPropertiesOfItemPath(
                    global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel questionnaireResultModel, 
                    global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.ItemPath questionnaireItemItemPath, 
                    System.Collections.Generic.List<global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.AnswerItemPathHolder> dependentAnswers, 
                    global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // The list's descriptor records the closed generic type List<AnswerItemPathHolder>, so
            // the element type travels with it even when the list is null or empty.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetWizardPropertiesOfItemPath", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetWizardPropertiesOfItemPath", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetWizardPropertiesOfItemPathResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("questionnaireResultModel", typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel), questionnaireResultModel),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("questionnaireItemItemPath", typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.ItemPath), questionnaireItemItemPath),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("dependentAnswers", typeof(System.Collections.Generic.List<global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.AnswerItemPathHolder>), dependentAnswers),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)}, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
            // Cast to ExchangeObject; null is passed through and an unrelated type throws
            // InvalidCastException here.
            return ((global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)(_workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Takes the same first three arguments as GetWizardPropertiesOfItemPath but no options,
        /// and expects a TypedValueBase. Which of the three concrete value types comes back is up
        /// to the worker.
        /// </summary>
        public global::ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue.TypedValueBase GetCalculatedAnswerOfItemPath(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel questionnaireResultModel, global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.ItemPath questionnaireItemItemPath, System.Collections.Generic.List<global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.AnswerItemPathHolder> dependentAnswers)
        {
            // Three descriptors with names matching the wizard-properties call, so only the
            // operation name and the result type separate the two requests.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetCalculatedAnswerOfItemPath", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetCalculatedAnswerOfItemPath", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetCalculatedAnswerOfItemPathResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("questionnaireResultModel", typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel), questionnaireResultModel),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("questionnaireItemItemPath", typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.ItemPath), questionnaireItemItemPath),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("dependentAnswers", typeof(System.Collections.Generic.List<global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.AnswerItemPathHolder>), dependentAnswers)}, typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue.TypedValueBase), null);
            // Casting to the base TypedValueBase accepts any subclass instance the worker returns,
            // so callers may need to check the runtime type themselves.
            return ((global::ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue.TypedValueBase)(_workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Takes an existing result model and an ItemPath and expects a QuestionnaireResultModel.
        /// The input and output share one type, but the proxy itself does not modify the input.
        /// </summary>
        public global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel CreateQuestionnaireResultModelForIntegratedAnswerSet(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel questionnaireResultModel, global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.ItemPath itemPath)
        {
            // Two descriptors. The result type recorded matches the first argument's declared
            // type, QuestionnaireResultModel.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("CreateQuestionnaireResultModelForIntegratedAnswerSet", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "CreateQuestionnaireResultModelForIntegratedAnswerSet", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "CreateQuestionnaireResultModelForIntegratedAnswerSetResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("questionnaireResultModel", typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel), questionnaireResultModel),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("itemPath", typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.ItemPath), itemPath)}, typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel), null);
            // The returned model is whatever object the worker hands back, cast without further
            // checks beyond the type.
            return ((global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel)(_workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Takes one class-id-tagged item reference and returns bool, the only value-typed result
        /// in this class.
        /// </summary>
        public bool CanStartIntegratedAnswerSet([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("VRLIJST_TREELAY")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference questionnaireItemId)
        {
            // The final ActionInfo argument is false here, while every other method passes null.
            // This coincides with bool being the only non-nullable result type in the class.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("CanStartIntegratedAnswerSet", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "CanStartIntegratedAnswerSet", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "CanStartIntegratedAnswerSetResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("questionnaireItemId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), questionnaireItemId)}, typeof(bool), false);
            // This is an unboxing cast: a boxed bool yields its value, a null result throws
            // NullReferenceException, and any other boxed type, even a boxed int, throws
            // InvalidCastException.
            return ((bool)(_workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Takes no arguments and returns nothing. The call carries only its operation name and
        /// action strings.
        /// </summary>
        public void SupportsExchangableItemStepControlIdProperty()
        {
            // An empty descriptor array and typeof(void) as the result type describe a call with
            // no inputs and no value, while still using the same prefix-plus-name action rule.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("SupportsExchangableItemStepControlIdProperty", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "SupportsExchangableItemStepControlIdProperty", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "SupportsExchangableItemStepControlIdPropertyResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[0], typeof(void), null);
            // The worker's return value is discarded. Only an exception thrown by _workFunc tells
            // the caller that the call did not succeed.
            _workFunc(actionInfo);
        }
        
        /// <summary>
        /// Takes a result model, two ItemPath lists (wizard-properties paths and calculation
        /// paths), the dependent answers list and view options, and expects a list of
        /// ExecutedAnswerHolder.
        /// </summary>
        public System.Collections.Generic.List<global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.ExecutedAnswerHolder> GetExecutedAnswerHolders(
                    global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel questionnaireResultModel, 
                    System.Collections.Generic.List<global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.ItemPath> wizardPropertiesItemPaths, 
                    System.Collections.Generic.List<global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.ItemPath> calculationItemPaths, 
                    System.Collections.Generic.List<global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.AnswerItemPathHolder> dependentAnswers, 
                    global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // Five descriptors. The two List<ItemPath> entries share a declared type, so only
            // their names wizardPropertiesItemPaths and calculationItemPaths tell them apart, and
            // the order must follow the signature.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetExecutedAnswerHolders", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetExecutedAnswerHolders", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetExecutedAnswerHoldersResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("questionnaireResultModel", typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel), questionnaireResultModel),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("wizardPropertiesItemPaths", typeof(System.Collections.Generic.List<global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.ItemPath>), wizardPropertiesItemPaths),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("calculationItemPaths", typeof(System.Collections.Generic.List<global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.ItemPath>), calculationItemPaths),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("dependentAnswers", typeof(System.Collections.Generic.List<global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.AnswerItemPathHolder>), dependentAnswers),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)}, typeof(System.Collections.Generic.List<global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.ExecutedAnswerHolder>), null);
            // The cast requires a List<ExecutedAnswerHolder> (or a subclass of it). An array or a
            // list with another element type throws InvalidCastException, and null passes through.
            return ((System.Collections.Generic.List<global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.ExecutedAnswerHolder>)(_workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Takes a result model, a class-id-tagged item reference and query options, and expects an
        /// ExchangeCollection. GetLogicLookupQuestionLookup below takes exactly the same argument
        /// list.
        /// </summary>
        public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetObjectFieldQuestionLookUp(
                    global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel questionnaireResultModel, 
                    [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("VRLIJST_TREELAY")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference questionnaireItemId, 
                    global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            // Three descriptors, in signature order. Apart from the operation name, this request
            // matches the logic-lookup request exactly.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetObjectFieldQuestionLookUp", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetObjectFieldQuestionLookUp", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetObjectFieldQuestionLookUpResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("questionnaireResultModel", typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel), questionnaireResultModel),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("questionnaireItemId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), questionnaireItemId),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
            // The result is cast to ExchangeCollection.
            return ((global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(_workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Takes a single class-id-tagged reference plus query options, with no result model, and
        /// expects an ExchangeCollection.
        /// </summary>
        public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetFamilyTreeAilmentLookup(
                    [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("STAMBOOM_TEMPONDZ")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference familyTreeTempResearchId, 
                    global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            // Two descriptors. The reference is recorded as HiXObjectReference like every object
            // reference in this class; its class-id attribute is not carried along.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetFamilyTreeAilmentLookup", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetFamilyTreeAilmentLookup", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetFamilyTreeAilmentLookupResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("familyTreeTempResearchId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), familyTreeTempResearchId),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
            // Cast to ExchangeCollection; null from the worker is returned as null.
            return ((global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(_workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Its parameters and attributes match GetObjectFieldQuestionLookUp, so the operation name
        /// is the only thing that routes the two differently.
        /// </summary>
        public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetLogicLookupQuestionLookup(
                    global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel questionnaireResultModel, 
                    [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("VRLIJST_TREELAY")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference questionnaireItemId, 
                    global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            // Descriptor names and types are the same as in GetObjectFieldQuestionLookUp. A method
            // copied from either one has to change the operation name in all three literals.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetLogicLookupQuestionLookup", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetLogicLookupQuestionLookup", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetLogicLookupQuestionLookupResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("questionnaireResultModel", typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel), questionnaireResultModel),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("questionnaireItemId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), questionnaireItemId),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
            // Cast to ExchangeCollection; the single-object lookup below returns ExchangeObject
            // instead.
            return ((global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(_workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Extends the logic-lookup arguments with objectIdToFind, which has class-id validation
        /// disabled, and uses view options. It expects a single ExchangeObject rather than a
        /// collection.
        /// </summary>
        public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetObjectFromLogicLookupQuestionLookup(
                    global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel questionnaireResultModel, 
                    [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("VRLIJST_TREELAY")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference questionnaireItemId, 
                    [global::ZenreNor.PlatformServices.Shared.Protocol.DisableHiXClassIdValidationAttribute] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference objectIdToFind, 
                    global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // Four descriptors. The two HiXObjectReference entries, questionnaireItemId and
            // objectIdToFind, share a type and are told apart only by name and position.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetObjectFromLogicLookupQuestionLookup", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetObjectFromLogicLookupQuestionLookup", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetObjectFromLogicLookupQuestionLookupResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("questionnaireResultModel", typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel), questionnaireResultModel),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("questionnaireItemId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), questionnaireItemId),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("objectIdToFind", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), objectIdToFind),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)}, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
            // Cast to ExchangeObject; a collection result from the worker would throw
            // InvalidCastException here.
            return ((global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)(_workFunc(actionInfo)));
        }
        
        /// <summary>
        /// The historical answer set reference carries a class-id attribute. The linked object
        /// reference has validation disabled and AllowNull set, so it may be null. The method
        /// expects a QuestionnaireResultModel.
        /// </summary>
        public global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel CopyHistoricalAnswerSetToNewAnswerSet(
                    [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("VRLIJST_LSTOPSLG")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference historicalAnswerSetId, 
                    [global::ZenreNor.PlatformServices.Shared.Protocol.DisableHiXClassIdValidationAttribute]
                    [global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(AllowNull=true)] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference linkedObjectId)
        {
            // Two descriptors. linkedObjectId is recorded with its declared type even when null,
            // as its AllowNull attribute permits.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("CopyHistoricalAnswerSetToNewAnswerSet", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "CopyHistoricalAnswerSetToNewAnswerSet", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "CopyHistoricalAnswerSetToNewAnswerSetResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("historicalAnswerSetId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), historicalAnswerSetId),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("linkedObjectId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), linkedObjectId)}, typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel), null);
            // Same model cast as the GetOrCreate methods; a null from the worker comes back as
            // null.
            return ((global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel)(_workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Takes a result model, a list of AnswerItemPathHolder and view options, and expects an
        /// ExchangeCollection of answers.
        /// </summary>
        public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetAnswers(
                    global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel questionnaireResultModel, 
                    System.Collections.Generic.List<global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.AnswerItemPathHolder> answerItemPathHolders, 
                    global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // Three descriptors. The list's closed generic type is recorded, matching the
            // dependentAnswers entries of the wizard-properties and calculation calls.
            global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetAnswers", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetAnswers", "http://schemas.zenrenor.com/platformservices/servicecontract/IQuestionnaireService/" +
                        "GetAnswersResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("questionnaireResultModel", typeof(global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.QuestionnaireResultModel), questionnaireResultModel),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("answerItemPathHolders", typeof(System.Collections.Generic.List<global::ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol.AnswerItemPathHolder>), answerItemPathHolders),
                            new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)}, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
            // Cast to ExchangeCollection. As in every method here, anything _workFunc throws
            // propagates unchanged, since the proxy catches nothing.
            return ((global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(_workFunc(actionInfo)));
        }
    }
}
