/*
 * Implements the asynchronous medication service contract without doing any work itself: each
 * contract method packs its call into an ActionInfo and hands it to an asynchronous delegate
 * supplied at construction. The ActionInfo carries a method name, a request URI, a response URI,
 * the arguments with their declared types, the return type and one extra value. The awaited object
 * is then cast back to the method's declared return type. Instances come from NewProxy, reached
 * through the delegate that NewProxyDelegate returns, and hold only the two delegates given to the
 * constructor.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.ProxyAssembly;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Sealed proxy that satisfies both the medication contract and IServiceProxy, so the same
    /// instance can be handled by generic proxy code and called through the typed contract; every
    /// contract method here routes through _workAsyncFunc.
    /// </summary>
    public sealed class IMedicationServiceAsyncProxy: ZenreNor.PlatformServices.Medication.Contracts.IMedicationServiceAsync, IServiceProxy
    {
        /// <summary>
        /// Returns the NewProxy method group converted to CreateServiceProxyDelegate, so callers
        /// can build instances from a delegate without naming this type; this relies on NewProxy's
        /// signature matching that delegate type.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        /// <summary>
        /// Factory that forwards both delegates to the constructor and returns the new instance
        /// typed as IServiceProxy, not as the concrete class.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IMedicationServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Stores the two delegates as given, with no null check; a null _workAsyncFunc surfaces
        /// only when a contract method is first called.
        /// </summary>
        public IMedicationServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            this._workFunc = workFunc;
            this._workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// The four include flags, the two nullable collection references and the options are all
        /// forwarded unchanged; filtering by those flags happens wherever _workAsyncFunc sends the
        /// call, not here.
        /// </summary>
        public async Task<ExchangeCollection> GetMedicationPrescriptionsAsync(bool includeActiveMedication, bool includePlannedMedication, bool includeStoppedMedication, bool includeFinishedMedication, [HiXParameter(AllowNull = true)][HiXClassId("MEDICAT_VOORSCHRTP")] HiXCollectionReference prescriptionTypes, [HiXParameter(AllowNull = true)][HiXClassId("MEDICAT_REGTYPE")] HiXCollectionReference registrationTypes, ServiceQueryOptions options)
        {
            // The action name keeps the Async suffix, while both URIs use the operation name
            // without it, and the response URI appends Response; for example
            // GetMedicationPrescriptionsAsync maps to .../GetMedicationPrescriptions and
            // .../GetMedicationPrescriptionsResponse. Each parameter's type is given by typeof
            // rather than read from the value, so a null prescriptionTypes still carries
            // HiXCollectionReference. The trailing null matches the default of the
            // ExchangeCollection return type.
            var info = new ActionInfo("GetMedicationPrescriptionsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/GetMedicationPrescriptions", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/GetMedicationPrescriptionsResponse", new ActionParameterInfo[] { new ActionParameterInfo("includeActiveMedication", typeof(bool), includeActiveMedication), new ActionParameterInfo("includePlannedMedication", typeof(bool), includePlannedMedication), new ActionParameterInfo("includeStoppedMedication", typeof(bool), includeStoppedMedication), new ActionParameterInfo("includeFinishedMedication", typeof(bool), includeFinishedMedication), new ActionParameterInfo("prescriptionTypes", typeof(HiXCollectionReference), prescriptionTypes), new ActionParameterInfo("registrationTypes", typeof(HiXCollectionReference), registrationTypes), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // ConfigureAwait(false) lets the cast run on whichever thread completes the task,
            // without returning to a captured context. A null result casts to null, while an
            // object of another type throws InvalidCastException.
            return (ExchangeCollection) await _workAsyncFunc(info).ConfigureAwait(false);
        }

        public async Task<ExchangeObject> GetMedicationPrescriptionAsync([HiXClassId("MEDICAT_RECDEEL")] HiXObjectReference medicationId, ServiceViewOptions options)
        {
            // Same packing pattern as the collection queries, but with ServiceViewOptions and an
            // ExchangeObject return type, so the awaited result must be a single ExchangeObject or
            // null.
            var info = new ActionInfo("GetMedicationPrescriptionAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/GetMedicationPrescription", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/GetMedicationPrescriptionResponse", new ActionParameterInfo[] { new ActionParameterInfo("medicationId", typeof(HiXObjectReference), medicationId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject) await _workAsyncFunc(info).ConfigureAwait(false);
        }

        public async Task<ExchangeCollection> TogglePausePrescriptionsAsync([HiXClassId("MEDICAT_RECDEEL")] HiXCollectionReference prescriptionIds, ServiceQueryOptions options)
        {
            // A single action covers every prescription in prescriptionIds, and the response is a
            // collection rather than a single object.
            var info = new ActionInfo("TogglePausePrescriptionsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/TogglePausePrescriptions", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/TogglePausePrescriptionsResponse", new ActionParameterInfo[] { new ActionParameterInfo("prescriptionIds", typeof(HiXCollectionReference), prescriptionIds), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection) await _workAsyncFunc(info).ConfigureAwait(false);
        }

        /// <summary>
        /// stopDateTime is a value type, so it is boxed into its ActionParameterInfo and is never
        /// null, unlike the reference-typed arguments alongside it.
        /// </summary>
        public async Task<ExchangeCollection> StopPrescriptionsWithDateAsync([HiXClassId("MEDICAT_RECDEEL")] HiXCollectionReference prescriptionIds, string stopMotivation, [HiXClassId("MEDICAT_STOPRESUSE")] HiXObjectReference stopReasonUsageId, DateTime stopDateTime, ServiceQueryOptions options)
        {
            // Parameter order in the array follows the method signature: ids, motivation, reason
            // usage, date, options.
            var info = new ActionInfo("StopPrescriptionsWithDateAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/StopPrescriptionsWithDate", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/StopPrescriptionsWithDateResponse", new ActionParameterInfo[] { new ActionParameterInfo("prescriptionIds", typeof(HiXCollectionReference), prescriptionIds), new ActionParameterInfo("stopMotivation", typeof(string), stopMotivation), new ActionParameterInfo("stopReasonUsageId", typeof(HiXObjectReference), stopReasonUsageId), new ActionParameterInfo("stopDateTime", typeof(DateTime), stopDateTime), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection) await _workAsyncFunc(info).ConfigureAwait(false);
        }

        /// <summary>
        /// Unlike StopPrescriptionsWithDateAsync, no date is passed; two object references,
        /// dateDefinitionId and dateDefinitionLinkId, take its place.
        /// </summary>
        public async Task<ExchangeCollection> StopPrescriptionsWithPolicyAsync([HiXClassId("MEDICAT_RECDEEL")] HiXCollectionReference prescriptionIds, string stopMotivation, [HiXClassId("MEDICAT_STOPRESUSE")] HiXObjectReference stopReasonUsageId, [HiXClassId("MEDICAT_DATUMDEF")] HiXObjectReference dateDefinitionId, [HiXClassId("MEDICAT_BELEIDLINK")] HiXObjectReference dateDefinitionLinkId, ServiceQueryOptions options)
        {
            // The request URI ends in StopPrescriptionsWithPolicy, so the name string and both
            // URIs must be changed together if this operation is renamed.
            var info = new ActionInfo("StopPrescriptionsWithPolicyAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/StopPrescriptionsWithPolicy", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/StopPrescriptionsWithPolicyResponse", new ActionParameterInfo[] { new ActionParameterInfo("prescriptionIds", typeof(HiXCollectionReference), prescriptionIds), new ActionParameterInfo("stopMotivation", typeof(string), stopMotivation), new ActionParameterInfo("stopReasonUsageId", typeof(HiXObjectReference), stopReasonUsageId), new ActionParameterInfo("dateDefinitionId", typeof(HiXObjectReference), dateDefinitionId), new ActionParameterInfo("dateDefinitionLinkId", typeof(HiXObjectReference), dateDefinitionLinkId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection) await _workAsyncFunc(info).ConfigureAwait(false);
        }

        public async Task<ExchangeCollection> GetStopDateDefinitionsAsync([HiXClassId("MEDICAT_VOORSCHRTP")] HiXObjectReference prescriptionTypeId, ServiceQueryOptions options)
        {
            // The ActionInfo carries the single prescriptionTypeId reference plus options.
            var info = new ActionInfo("GetStopDateDefinitionsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/GetStopDateDefinitions", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/GetStopDateDefinitionsResponse", new ActionParameterInfo[] { new ActionParameterInfo("prescriptionTypeId", typeof(HiXObjectReference), prescriptionTypeId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection) await _workAsyncFunc(info).ConfigureAwait(false);
        }

        public async Task<ExchangeCollection> GetStopDateDefinitionLinksAsync([HiXClassId("MEDICAT_DATUMDEF")] HiXObjectReference dateDefinitionId, ServiceQueryOptions options)
        {
            // Takes a date definition reference, the same kind of value passed as dateDefinitionId
            // to StopPrescriptionsWithPolicyAsync.
            var info = new ActionInfo("GetStopDateDefinitionLinksAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/GetStopDateDefinitionLinks", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/GetStopDateDefinitionLinksResponse", new ActionParameterInfo[] { new ActionParameterInfo("dateDefinitionId", typeof(HiXObjectReference), dateDefinitionId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection) await _workAsyncFunc(info).ConfigureAwait(false);
        }

        public async Task<ExchangeCollection> GetPrescriptionTemplatesAsync(string searchText, ServiceQueryOptions options)
        {
            // searchText is forwarded as given, including null or empty strings; nothing here
            // trims or checks it.
            var info = new ActionInfo("GetPrescriptionTemplatesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/GetPrescriptionTemplates", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/GetPrescriptionTemplatesResponse", new ActionParameterInfo[] { new ActionParameterInfo("searchText", typeof(string), searchText), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection) await _workAsyncFunc(info).ConfigureAwait(false);
        }

        public async Task<ExchangeCollection> GetPrescriptionTemplateSuggestionsAsync(ServiceQueryOptions options)
        {
            // The parameter array holds only the options entry, so the call carries no filter
            // besides those options.
            var info = new ActionInfo("GetPrescriptionTemplateSuggestionsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/GetPrescriptionTemplateSuggestions", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/GetPrescriptionTemplateSuggestionsResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection) await _workAsyncFunc(info).ConfigureAwait(false);
        }

        public async Task<ExchangeObject> AddPrescriptionFromTemplateAsync([HiXClassId("MEDICAT_SJABLOON")] HiXObjectReference prescriptionTemplateId, ServiceViewOptions options)
        {
            // The template reference and the view options are packed as the two parameters; the
            // awaited result is cast to ExchangeObject.
            var info = new ActionInfo("AddPrescriptionFromTemplateAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/AddPrescriptionFromTemplate", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/AddPrescriptionFromTemplateResponse", new ActionParameterInfo[] { new ActionParameterInfo("prescriptionTemplateId", typeof(HiXObjectReference), prescriptionTemplateId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject) await _workAsyncFunc(info).ConfigureAwait(false);
        }

        public async Task<ExchangeObject> AddPrescriptionFromTemplateWithWarningsAsync([HiXClassId("MEDICAT_SJABLOON")] HiXObjectReference prescriptionTemplateId, System.Collections.Generic.Dictionary<string, string> prescriptionWarnings, ServiceViewOptions options)
        {
            // The dictionary is recorded with its closed generic type Dictionary<string, string>
            // and placed between the template id and the options, matching the signature order.
            var info = new ActionInfo("AddPrescriptionFromTemplateWithWarningsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/AddPrescriptionFromTemplateWithWarnings", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/AddPrescriptionFromTemplateWithWarningsResponse", new ActionParameterInfo[] { new ActionParameterInfo("prescriptionTemplateId", typeof(HiXObjectReference), prescriptionTemplateId), new ActionParameterInfo("prescriptionWarnings", typeof(System.Collections.Generic.Dictionary<string, string>), prescriptionWarnings), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject) await _workAsyncFunc(info).ConfigureAwait(false);
        }

        public async Task<ExchangeObject> RequestRepeatRecipeAsync([HiXClassId("MEDICAT_RECDEEL")] HiXObjectReference prescriptionId, ServiceViewOptions options)
        {
            // Follows the same single-reference pattern as GetMedicationPrescriptionAsync, under
            // its own action name and URIs.
            var info = new ActionInfo("RequestRepeatRecipeAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/RequestRepeatRecipe", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/RequestRepeatRecipeResponse", new ActionParameterInfo[] { new ActionParameterInfo("prescriptionId", typeof(HiXObjectReference), prescriptionId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject) await _workAsyncFunc(info).ConfigureAwait(false);
        }

        /// <summary>
        /// The only method here whose result is a value type and whose ActionInfo has no options
        /// argument.
        /// </summary>
        public async Task<bool> DeletePrescriptionAsync([HiXClassId("MEDICAT_RECDEEL")] HiXObjectReference prescriptionId)
        {
            // The trailing argument is false rather than null, again matching the default of the
            // return type, bool.
            var info = new ActionInfo("DeletePrescriptionAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/DeletePrescription", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/DeletePrescriptionResponse", new ActionParameterInfo[] { new ActionParameterInfo("prescriptionId", typeof(HiXObjectReference), prescriptionId) }, typeof(bool), false);
            // Unboxing to bool requires the awaited object to be a boxed bool; a null result
            // throws NullReferenceException and any other type throws InvalidCastException.
            return (bool) await _workAsyncFunc(info).ConfigureAwait(false);
        }

        public async Task<ExchangeCollection> GetStandardDispatchTextsAsync(ServiceViewOptions options)
        {
            // Passes ServiceViewOptions even though the result is an ExchangeCollection, unlike
            // the other collection queries, which take ServiceQueryOptions.
            var info = new ActionInfo("GetStandardDispatchTextsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/GetStandardDispatchTexts", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/GetStandardDispatchTextsResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection) await _workAsyncFunc(info).ConfigureAwait(false);
        }

        public async Task<string> GetGipOnlineUrlAsync([HiXClassId("MEDICAT_RECDEEL")] HiXObjectReference prescriptionId)
        {
            // Carries only the prescription reference, with string as the declared result type and
            // null as the trailing value.
            var info = new ActionInfo("GetGipOnlineUrlAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/GetGipOnlineUrl", "http://schemas.zenrenor.com/platformservices/servicecontract/IMedicationService/GetGipOnlineUrlResponse", new ActionParameterInfo[] { new ActionParameterInfo("prescriptionId", typeof(HiXObjectReference), prescriptionId) }, typeof(string), null);
            // A reference cast, so a null result passes through as a null string.
            return (string) await _workAsyncFunc(info).ConfigureAwait(false);
        }

        /// <summary>
        /// Synchronous work delegate, stored readonly by the constructor next to the asynchronous
        /// one.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;

        /// <summary>
        /// Asynchronous work delegate that every contract method awaits with its ActionInfo; it is
        /// readonly, so it stays fixed for the proxy's lifetime.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;
    }
}
