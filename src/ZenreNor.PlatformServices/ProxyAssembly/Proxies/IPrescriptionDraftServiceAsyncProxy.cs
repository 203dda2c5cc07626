/*
 * Implements the asynchronous prescription-draft service contract as a client-side proxy that does
 * no work of its own. Each contract method packs its call into an ActionInfo and hands it to a
 * caller-supplied asynchronous work delegate. The ActionInfo holds the method name, the request
 * and response action names, one name/type/value entry per argument in signature order, and the
 * expected result type. The proxy then casts whatever that delegate produces back to the declared
 * return type. Instances are built through the static factory, which passes both work delegates
 * into the constructor, where they are kept unchanged for the life of the proxy.
 */
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Sealed, and holds no state beyond the two delegates fixed at construction. All routing,
    /// transport and error handling therefore sit in whatever code supplied those delegates.
    /// </summary>
    public sealed class IPrescriptionDraftServiceAsyncProxy : IPrescriptionDraftServiceAsync, IServiceProxy
    {
        /// <summary>
        /// Returns the NewProxy method group converted to CreateServiceProxyDelegate. The
        /// conversion only compiles while that delegate type accepts the same two work functions
        /// and returns IServiceProxy, so changing NewProxy's signature breaks this line.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        /// <summary>
        /// Builds a fresh proxy on every call with no caching. Two calls with the same delegates
        /// give two distinct instances that share those delegates.
        /// </summary>
        public static IServiceProxy NewProxy(
            Func<ActionInfo, object> workFunc,
            Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IPrescriptionDraftServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Synchronous work delegate, stored exactly as passed to the constructor. The asynchronous
        /// contract methods below all go through the other delegate.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// The delegate every contract method awaits. It receives the filled-in ActionInfo, and its
        /// completed task result is cast by the caller to ExchangeObject or ExchangeCollection.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Neither delegate is checked for null here. A null asynchronous delegate only shows up as
        /// a NullReferenceException when the first contract method calls it.
        /// </summary>
        public IPrescriptionDraftServiceAsyncProxy(
            Func<ActionInfo, object> workFunc,
            Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// Each contract method follows the same pattern shown here. It builds one ActionInfo from
        /// its arguments, awaits the async work delegate once, and casts the result.
        /// </summary>
        public async Task<ExchangeObject> AlterStartDateAsync(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, DateTime startDate, ServiceViewOptions options)
        {
            // The first string is this method's own name with the Async suffix. The second is the
            // contract operation name without it, and the third is that operation name followed by
            // Response. Parameter entries repeat the C# parameter names and declared types, so
            // renaming a parameter changes what the work delegate sees. For a start-date call, the
            // array holds three entries in the order prescription, startDate, options. The
            // DateTime value is boxed, so later changes by the caller cannot reach the stored
            // argument.
            var actionInfo = new ActionInfo("AlterStartDateAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterStartDate", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterStartDateResponse", new[] { new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("startDate", typeof(DateTime), startDate), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            // ConfigureAwait(false) lets the continuation run without returning to the caller's
            // synchronization context; the only step after it is the cast. A result of another
            // type throws InvalidCastException, while a null result passes through as null.
            return (ExchangeObject)(await _workAsyncFunc(actionInfo).ConfigureAwait(continueOnCapturedContext: false));
        }

        /// <summary>
        /// Same shape as the start-date method. Only the action names and the startTime parameter
        /// name differ, so those strings alone decide which operation the work delegate performs.
        /// </summary>
        public async Task<ExchangeObject> AlterStartTimeAsync(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, DateTime startTime, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("AlterStartTimeAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterStartTime", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterStartTimeResponse", new[] { new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("startTime", typeof(DateTime), startTime), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)(await _workAsyncFunc(actionInfo).ConfigureAwait(continueOnCapturedContext: false));
        }

        /// <summary>
        /// Sends the new stop date under the stopDate entry name. The prescription reference is
        /// tagged with the same class id as the other draft-altering methods.
        /// </summary>
        public async Task<ExchangeObject> AlterStopDateAsync(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, DateTime stopDate, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("AlterStopDateAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterStopDate", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterStopDateResponse", new[] { new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("stopDate", typeof(DateTime), stopDate), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)(await _workAsyncFunc(actionInfo).ConfigureAwait(continueOnCapturedContext: false));
        }

        /// <summary>
        /// Mirrors the stop-date method but sends a stopTime entry under its own action names.
        /// Mixing the two strings up would route a time change to the date operation.
        /// </summary>
        public async Task<ExchangeObject> AlterStopTimeAsync(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, DateTime stopTime, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("AlterStopTimeAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterStopTime", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterStopTimeResponse", new[] { new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("stopTime", typeof(DateTime), stopTime), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)(await _workAsyncFunc(actionInfo).ConfigureAwait(continueOnCapturedContext: false));
        }

        /// <summary>
        /// The bool is recorded with typeof(bool). Calling with asNeeded = true yields the entry
        /// ("asNeeded", bool, true) between the prescription and options entries.
        /// </summary>
        public async Task<ExchangeObject> AlterAsNeededAsync(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, bool asNeeded, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("AlterAsNeededAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterAsNeeded", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterAsNeededResponse", new[] { new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("asNeeded", typeof(bool), asNeeded), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)(await _workAsyncFunc(actionInfo).ConfigureAwait(continueOnCapturedContext: false));
        }

        /// <summary>
        /// Takes two references, each tagged with its own class id, plus a numeric amount. This is
        /// one of the few alter methods with four arguments.
        /// </summary>
        public async Task<ExchangeObject> AlterFrequencyAsync(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, double amount, [HiXClassId(ClassId = "MEDICAT_EENHEID")] HiXObjectReference unit, ServiceViewOptions options)
        {
            // With amount 3 and a unit reference, the array holds four entries in signature order:
            // prescription, amount, unit and options. The amount is boxed as the double 3.0 under
            // typeof(double).
            var actionInfo = new ActionInfo("AlterFrequencyAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterFrequency", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterFrequencyResponse", new[] { new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("amount", typeof(double), amount), new ActionParameterInfo("unit", typeof(HiXObjectReference), unit), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)(await _workAsyncFunc(actionInfo).ConfigureAwait(continueOnCapturedContext: false));
        }

        /// <summary>
        /// Sends a single double named dosageAmount together with the draft reference and view
        /// options, and expects an ExchangeObject back.
        /// </summary>
        public async Task<ExchangeObject> AlterDosageAmountAsync(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, double dosageAmount, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("AlterDosageAmountAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterDosageAmount", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterDosageAmountResponse", new[] { new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("dosageAmount", typeof(double), dosageAmount), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)(await _workAsyncFunc(actionInfo).ConfigureAwait(continueOnCapturedContext: false));
        }

        /// <summary>
        /// The note string goes into the entry as given, including null or empty text. This proxy
        /// applies no trimming or validation, so any such rule lives behind the work delegate.
        /// </summary>
        public async Task<ExchangeObject> AlterNoteAsync(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, string note, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("AlterNoteAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterNote", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterNoteResponse", new[] { new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("note", typeof(string), note), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)(await _workAsyncFunc(actionInfo).ConfigureAwait(continueOnCapturedContext: false));
        }

        /// <summary>
        /// Has the same parameter list and types as AlterDosageAmountAsync, even the same
        /// dosageAmount entry name. The two differ only in their action name strings, which
        /// therefore must not be copied between them.
        /// </summary>
        public async Task<ExchangeObject> AlterParameterDosageAmountAsync(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, double dosageAmount, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("AlterParameterDosageAmountAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterParameterDosageAmount", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterParameterDosageAmountResponse", new[] { new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("dosageAmount", typeof(double), dosageAmount), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)(await _workAsyncFunc(actionInfo).ConfigureAwait(continueOnCapturedContext: false));
        }

        /// <summary>
        /// Passes the draft reference, a second reference carrying its own class id, and the
        /// handling text. The entries appear in that order, followed by options.
        /// </summary>
        public async Task<ExchangeObject> SetWarningHandlingTextAsync([HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, [HiXClassId(ClassId = "MEDICAT_WAARSMODRFT")] HiXObjectReference warningDraft, string handlingText, ServiceViewOptions options)
        {
            // The warningDraft entry sits between prescription and handlingText. Anything that
            // reads the parameters by position depends on this order, which matches the method
            // signature.
            var actionInfo = new ActionInfo("SetWarningHandlingTextAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/SetWarningHandlingText", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/SetWarningHandlingTextResponse", new[] { new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("warningDraft", typeof(HiXObjectReference), warningDraft), new ActionParameterInfo("handlingText", typeof(string), handlingText), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)(await _workAsyncFunc(actionInfo).ConfigureAwait(continueOnCapturedContext: false));
        }

        /// <summary>
        /// The indication reference carries a class id that differs from the draft one. The value
        /// sent here is a reference of that class, not free text.
        /// </summary>
        public async Task<ExchangeObject> AlterSupplementalProductIndicationAsync(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, [HiXClassId(ClassId = "ZINDEX_132")] HiXObjectReference supplementalProductIndication, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("AlterSupplementalProductIndicationAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterSupplementalProductIndication", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterSupplementalProductIndicationResponse", new[] { new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("supplementalProductIndication", typeof(HiXObjectReference), supplementalProductIndication), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)(await _workAsyncFunc(actionInfo).ConfigureAwait(continueOnCapturedContext: false));
        }

        /// <summary>
        /// Unlike the method above, this indication is sent as a plain string entry named
        /// expensiveMedicineCustomIndication, with no class id attribute on it.
        /// </summary>
        public async Task<ExchangeObject> AlterExpensiveMedicineCustomIndicationAsync(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, string expensiveMedicineCustomIndication, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("AlterExpensiveMedicineCustomIndicationAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterExpensiveMedicineCustomIndication", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterExpensiveMedicineCustomIndicationResponse", new[] { new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("expensiveMedicineCustomIndication", typeof(string), expensiveMedicineCustomIndication), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)(await _workAsyncFunc(actionInfo).ConfigureAwait(continueOnCapturedContext: false));
        }

        /// <summary>
        /// Sends a reference under the entry name dbc, alongside the draft reference. The Get
        /// method further down returns a collection for the same draft.
        /// </summary>
        public async Task<ExchangeObject> AlterDbcAsync(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, [HiXClassId(ClassId = "EPISODE_DBCPER")] HiXObjectReference dbc, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("AlterDbcAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterDbc", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterDbcResponse", new[] { new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("dbc", typeof(HiXObjectReference), dbc), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)(await _workAsyncFunc(actionInfo).ConfigureAwait(continueOnCapturedContext: false));
        }

        /// <summary>
        /// The only method here whose first argument is a template reference, not a draft. Its
        /// attribute passes the class id positionally rather than through the ClassId named
        /// property used elsewhere.
        /// </summary>
        public async Task<ExchangeObject> AddPrescriptionDraftFromTemplateAsync(
            [HiXClassId("MEDICAT_SJABLOON")] HiXObjectReference template, ServiceViewOptions options)
        {
            // Builds a two-entry array holding template and options. No draft reference is sent,
            // so the draft the result describes comes from the work delegate's result.
            var actionInfo = new ActionInfo("AddPrescriptionDraftFromTemplateAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AddPrescriptionDraftFromTemplate", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AddPrescriptionDraftFromTemplateResponse", new[] { new ActionParameterInfo("template", typeof(HiXObjectReference), template), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)(await _workAsyncFunc(actionInfo).ConfigureAwait(continueOnCapturedContext: false));
        }

        /// <summary>
        /// Takes a draft reference and expects an ExchangeObject for the prescription made from it.
        /// Like every other method, the proxy itself changes nothing about the draft.
        /// </summary>
        public async Task<ExchangeObject> AddPrescriptionFromPrescriptionDraftAsync(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("AddPrescriptionFromPrescriptionDraftAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AddPrescriptionFromPrescriptionDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AddPrescriptionFromPrescriptionDraftResponse", new[] { new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)(await _workAsyncFunc(actionInfo).ConfigureAwait(continueOnCapturedContext: false));
        }

        /// <summary>
        /// Query-style methods take ServiceQueryOptions, not ServiceViewOptions, and declare
        /// ExchangeCollection as the result type in their ActionInfo.
        /// </summary>
        public async Task<ExchangeCollection> GetSupplementalProductIndicationsForPrescriptionDraftAsync(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, ServiceQueryOptions options)
        {
            // The fifth ActionInfo argument is typeof(ExchangeCollection), matching the cast on
            // the next line. If the two disagreed, the cast would fail at run time.
            var actionInfo = new ActionInfo("GetSupplementalProductIndicationsForPrescriptionDraftAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/GetSupplementalProductIndicationsForPrescriptionDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/GetSupplementalProductIndicationsForPrescriptionDraftResponse", new[] { new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)(await _workAsyncFunc(actionInfo).ConfigureAwait(continueOnCapturedContext: false));
        }

        /// <summary>
        /// Same shape as the supplemental-indication query, sending just the draft reference and
        /// query options. The entry names and types match.
        /// </summary>
        public async Task<ExchangeCollection> GetDbcsForPrescriptionDraftAsync(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo("GetDbcsForPrescriptionDraftAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/GetDbcsForPrescriptionDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/GetDbcsForPrescriptionDraftResponse", new[] { new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)(await _workAsyncFunc(actionInfo).ConfigureAwait(continueOnCapturedContext: false));
        }

        /// <summary>
        /// The prescription here carries a different class id than the draft-based methods. This
        /// method and the next take an existing prescription rather than a draft.
        /// </summary>
        public async Task<ExchangeObject> EditPrescriptionAsync(
            [HiXClassId(ClassId = "MEDICAT_RECDEEL")] HiXObjectReference prescription, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("EditPrescriptionAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/EditPrescription", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/EditPrescriptionResponse", new[] { new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)(await _workAsyncFunc(actionInfo).ConfigureAwait(continueOnCapturedContext: false));
        }

        /// <summary>
        /// Shares EditPrescriptionAsync's parameters, class id and result type. Only its action
        /// name strings set the two apart.
        /// </summary>
        public async Task<ExchangeObject> CorrectPrescriptionAsync(
            [HiXClassId(ClassId = "MEDICAT_RECDEEL")] HiXObjectReference prescription, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("CorrectPrescriptionAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/CorrectPrescription", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/CorrectPrescriptionResponse", new[] { new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)(await _workAsyncFunc(actionInfo).ConfigureAwait(continueOnCapturedContext: false));
        }

        /// <summary>
        /// Returns the collection the work delegate produces for this draft. The physician
        /// reference passed to AlterRequestingPhysicianAsync is tagged with its own class id.
        /// </summary>
        public async Task<ExchangeCollection> GetPhysiciansForPrescriptionDraftAsync(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo("GetPhysiciansForPrescriptionDraftAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/GetPhysiciansForPrescriptionDraft", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/GetPhysiciansForPrescriptionDraftResponse", new[] { new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)(await _workAsyncFunc(actionInfo).ConfigureAwait(continueOnCapturedContext: false));
        }

        /// <summary>
        /// Sends a requestingPhysician reference tagged with its own class id, between the draft
        /// reference and options, in that order.
        /// </summary>
        public async Task<ExchangeObject> AlterRequestingPhysicianAsync(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, [HiXClassId(ClassId = "CSZISLIB_ARTS")] HiXObjectReference requestingPhysician, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("AlterRequestingPhysicianAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterRequestingPhysician", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterRequestingPhysicianResponse", new[] { new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("requestingPhysician", typeof(HiXObjectReference), requestingPhysician), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)(await _workAsyncFunc(actionInfo).ConfigureAwait(continueOnCapturedContext: false));
        }

        /// <summary>
        /// The only method that sends an ElementValue. It also sends a second reference to the
        /// prescribe action inside the draft being changed.
        /// </summary>
        public async Task<ExchangeObject> AlterPrescribeActionValueAsync(
            [HiXClassId(ClassId = "MEDICAT_RECDEELDRFT")] HiXObjectReference prescription, [HiXClassId(ClassId = "MEDICAT_PRSACTDRFT")] HiXObjectReference prescribeAction, ElementValue elementValue, ServiceViewOptions options)
        {
            // The elementValue entry is typed as ElementValue, whatever runtime subtype the caller
            // passes. The array holds four entries: prescription, prescribeAction, elementValue,
            // options.
            var actionInfo = new ActionInfo("AlterPrescribeActionValueAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterPrescribeActionValue", "http://schemas.zenrenor.com/platformservices/servicecontract/IPrescriptionDraftService/AlterPrescribeActionValueResponse", new[] { new ActionParameterInfo("prescription", typeof(HiXObjectReference), prescription), new ActionParameterInfo("prescribeAction", typeof(HiXObjectReference), prescribeAction), new ActionParameterInfo("elementValue", typeof(ElementValue), elementValue), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            // The last call in the class follows the same await-then-cast step as every method
            // above. A faulted task from the work delegate rethrows its exception here to the
            // caller.
            return (ExchangeObject)(await _workAsyncFunc(actionInfo).ConfigureAwait(continueOnCapturedContext: false));
        }
    }
}
