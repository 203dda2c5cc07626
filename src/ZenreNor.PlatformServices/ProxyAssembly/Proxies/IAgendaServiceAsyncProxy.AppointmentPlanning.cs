/*
 * Turns each asynchronous agenda call into one request descriptor and hands it to a single shared
 * delegate. Every method packs the same things into an ActionInfo: its own method name, a request
 * action string, a response action string, its arguments as name/type/value entries, the expected
 * result type, and that type's default value. It then awaits `this._workAsyncFunc` with that
 * descriptor and casts the awaited object back to the method's declared return type. The only
 * state the methods share is `_workAsyncFunc`; none of them keeps state, checks its arguments or
 * depends on another method having run first. Many operations come in pairs or groups: a plain
 * variant and an AndNotify variant, and variants that add a `remark` string or take a collection
 * of slots instead of one. The members of such a group differ only in their strings and parameter
 * entries.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed partial class IAgendaServiceAsyncProxy : IAgendaServiceAsync, IServiceProxy
    {
        /// <summary>
        /// Asks for the waiting list with only `ServiceQueryOptions`. No object reference is
        /// passed, so the caller cannot narrow the request through this method beyond what
        /// `options` carries.
        /// </summary>
        public async Task<ExchangeCollection> GetWaitingListForPatientAsync(ServiceQueryOptions options)
        {
            // The descriptor carries the method name with its Async suffix. The two action strings
            // hold the operation name without that suffix, and the second one ends in "Response".
            // The single parameter entry is ("options", ServiceQueryOptions, options), and the
            // trailing `null` equals the default of the reference-typed ExchangeCollection result.
            var actionInfo = new ActionInfo("GetWaitingListForPatientAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetWaitingListForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetWaitingListForPatientResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // `ConfigureAwait(false)` lets the continuation run without returning to the caller's
            // synchronization context. This is harmless here because only a cast follows. For this
            // reference type, a `null` result passes through as `null`, while an object of any
            // other type throws `InvalidCastException` at the caller's await.
            return (ExchangeCollection)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Books against a referral and passes `copyReferralText` along as a plain bool. `slotIds`
        /// is typed as a single HiXObjectReference here, whereas the Combi variants take a
        /// HiXCollectionReference under the same parameter name.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterAppointmentForReferralAsync([HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotIds, [HiXClassId("WEBAGEN_VERWIJS")] HiXObjectReference referralId, bool copyReferralText, ServiceViewOptions options)
        {
            // The entries follow the signature order: slotIds, referralId, copyReferralText,
            // options. The entry names are string literals, so renaming a C# parameter leaves the
            // sent name unchanged; keep the literal and the parameter in step by hand. `typeof`
            // records the declared type even when the value is `null`.
            var actionInfo = new ActionInfo("RegisterAppointmentForReferralAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferral", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferralResponse", new ActionParameterInfo[] { new ActionParameterInfo("slotIds", typeof(HiXObjectReference), slotIds), new ActionParameterInfo("referralId", typeof(HiXObjectReference), referralId), new ActionParameterInfo("copyReferralText", typeof(bool), copyReferralText), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // The awaited object must be an `ExchangeObjectWithStatus<AgendaStatus>` or a subtype
            // of it. An object of the non-generic ExchangeObject type or of another closed generic
            // type fails the cast with `InvalidCastException`.
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Has the same signature as RegisterAppointmentForReferralAsync. The only things that tell
        /// the two apart at run time are the method-name string and the two action strings in the
        /// descriptor below.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterAppointmentForReferralAndNotifyAsync([HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotIds, [HiXClassId("WEBAGEN_VERWIJS")] HiXObjectReference referralId, bool copyReferralText, ServiceViewOptions options)
        {
            // Apart from the AndNotify operation name in all three strings, this descriptor
            // matches RegisterAppointmentForReferralAsync entry for entry. If a parameter is added
            // to one of the two, the other needs the same change to keep the pair aligned.
            var actionInfo = new ActionInfo("RegisterAppointmentForReferralAndNotifyAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferralAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferralAndNotifyResponse", new ActionParameterInfo[] { new ActionParameterInfo("slotIds", typeof(HiXObjectReference), slotIds), new ActionParameterInfo("referralId", typeof(HiXObjectReference), referralId), new ActionParameterInfo("copyReferralText", typeof(bool), copyReferralText), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // Same cast as the plain variant. Because the return type is the same, a caller can
            // switch between notifying and not notifying without changing how it handles the
            // result.
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Plans one appointment for a waiting-list item in a single slot. Both references are
        /// single HiXObjectReference values, unlike AddCombiAppointmentForWaitingListItemAsync,
        /// which takes a collection of slots.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> AddAppointmentForWaitingListItemAsync([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference waitingListItemId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotId, ServiceViewOptions options)
        {
            // Three entries in order: waitingListItemId, slotId, options. The HiXClassId
            // attributes on the signature are not repeated in the descriptor; only name, declared
            // type and value are recorded per parameter.
            var actionInfo = new ActionInfo("AddAppointmentForWaitingListItemAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AddAppointmentForWaitingListItem", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AddAppointmentForWaitingListItemResponse", new ActionParameterInfo[] { new ActionParameterInfo("waitingListItemId", typeof(HiXObjectReference), waitingListItemId), new ActionParameterInfo("slotId", typeof(HiXObjectReference), slotId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // If the awaited object is `null`, the caller receives `null`, because a reference
            // cast does not reject it. Callers therefore need their own null check before reading
            // the status.
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// The notifying twin of AddAppointmentForWaitingListItemAsync, with an identical parameter
        /// list.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> AddAppointmentForWaitingListItemAndNotifyAsync([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference waitingListItemId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotId, ServiceViewOptions options)
        {
            // Identical to the plain variant except that the method name and both action strings
            // name the AndNotify operation. The parameter names waitingListItemId and slotId are
            // sent unchanged.
            var actionInfo = new ActionInfo("AddAppointmentForWaitingListItemAndNotifyAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AddAppointmentForWaitingListItemAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AddAppointmentForWaitingListItemAndNotifyResponse", new ActionParameterInfo[] { new ActionParameterInfo("waitingListItemId", typeof(HiXObjectReference), waitingListItemId), new ActionParameterInfo("slotId", typeof(HiXObjectReference), slotId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // Same result type and cast as the plain variant.
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Combi form: `slotIds` is a HiXCollectionReference, so several slots go in a single call
        /// and a single result comes back for all of them.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> AddCombiAppointmentForWaitingListItemAsync([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference waitingListItemId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, ServiceViewOptions options)
        {
            // The `slotIds` entry records `typeof(HiXCollectionReference)`, not
            // HiXObjectReference. Changing the parameter type without also changing this `typeof`
            // would make the recorded type disagree with the value.
            var actionInfo = new ActionInfo("AddCombiAppointmentForWaitingListItemAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AddCombiAppointmentForWaitingListItem", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AddCombiAppointmentForWaitingListItemResponse", new ActionParameterInfo[] { new ActionParameterInfo("waitingListItemId", typeof(HiXObjectReference), waitingListItemId), new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // A single status-wrapped object is returned for the whole combination, not one per
            // slot.
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// The notifying twin of AddCombiAppointmentForWaitingListItemAsync; the signatures match.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> AddCombiAppointmentForWaitingListItemAndNotifyAsync([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference waitingListItemId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, ServiceViewOptions options)
        {
            // Entries: waitingListItemId as HiXObjectReference, slotIds as HiXCollectionReference,
            // options as ServiceViewOptions. Only the operation name in the strings differs from
            // the plain combi variant.
            var actionInfo = new ActionInfo("AddCombiAppointmentForWaitingListItemAndNotifyAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AddCombiAppointmentForWaitingListItemAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AddCombiAppointmentForWaitingListItemAndNotifyResponse", new ActionParameterInfo[] { new ActionParameterInfo("waitingListItemId", typeof(HiXObjectReference), waitingListItemId), new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // An unexpected runtime type surfaces as `InvalidCastException` at the caller's await,
            // not inside the delegate.
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Combi booking against a referral. Unlike RegisterAppointmentForReferralAsync, it has no
        /// `copyReferralText` flag, so the descriptor carries three entries instead of four.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterCombiAppointmentForReferralAsync([HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, [HiXClassId("WEBAGEN_VERWIJS")] HiXObjectReference referralId, ServiceViewOptions options)
        {
            // The order is slotIds, then referralId, then options, which mirrors the signature.
            // The referral-definition variants below put the definition id first.
            var actionInfo = new ActionInfo("RegisterCombiAppointmentForReferralAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferral", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferralResponse", new ActionParameterInfo[] { new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("referralId", typeof(HiXObjectReference), referralId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // Same status-wrapped result and cast as the other Register methods.
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// The notifying twin of RegisterCombiAppointmentForReferralAsync, with an identical
        /// parameter list.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterCombiAppointmentForReferralAndNotifyAsync([HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, [HiXClassId("WEBAGEN_VERWIJS")] HiXObjectReference referralId, ServiceViewOptions options)
        {
            // Only the AndNotify operation name in the three strings separates this descriptor
            // from its plain twin.
            var actionInfo = new ActionInfo("RegisterCombiAppointmentForReferralAndNotifyAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferralAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferralAndNotifyResponse", new ActionParameterInfo[] { new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("referralId", typeof(HiXObjectReference), referralId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // Same cast rules as above: `null` passes through, and a foreign type throws.
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Combi booking against a referral definition rather than a referral. Here
        /// `referralDefinitionId` comes first and `slotIds` second, the reverse of the
        /// referral-based combi methods.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterCombiAppointmentForReferralDefinitionAsync([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, ServiceViewOptions options)
        {
            // The entry order follows this signature: referralDefinitionId, slotIds, options. A
            // caller using positional arguments must keep that order, because both reference
            // parameters are class types and a swap would not be caught by their types.
            var actionInfo = new ActionInfo("RegisterCombiAppointmentForReferralDefinitionAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferralDefinition", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferralDefinitionResponse", new ActionParameterInfo[] { new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // Returns the same status-wrapped object type as every other booking call in this
            // group.
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// The notifying twin of RegisterCombiAppointmentForReferralDefinitionAsync.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterCombiAppointmentForReferralDefinitionAndNotifyAsync([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, ServiceViewOptions options)
        {
            // The entries match the plain variant one for one; the operation name in the strings
            // is the only difference.
            var actionInfo = new ActionInfo("RegisterCombiAppointmentForReferralDefinitionAndNotifyAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferralDefinitionAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferralDefinitionAndNotifyResponse", new ActionParameterInfo[] { new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // Same cast and null behaviour as the plain variant.
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Adds a free-text `remark` between `slotIds` and `options`; otherwise the parameter list
        /// matches RegisterCombiAppointmentForReferralDefinitionAsync.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterCombiAppointmentForReferralDefinitionWithRemarkAsync([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, string remark, ServiceViewOptions options)
        {
            // Four entries, with ("remark", string, remark) third. A `null` remark is recorded as
            // is, since nothing here checks or replaces it.
            var actionInfo = new ActionInfo("RegisterCombiAppointmentForReferralDefinitionWithRemarkAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferralDefinitionWithRemark", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferralDefinitionWithRemarkResponse", new ActionParameterInfo[] { new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("remark", typeof(string), remark), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // Result cast as for the remark-less variant.
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// The notifying twin of the WithRemark combi registration; the signatures match.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterCombiAppointmentForReferralDefinitionWithRemarkAndNotifyAsync([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, string remark, ServiceViewOptions options)
        {
            // The same four entries as the plain WithRemark variant; only the operation name in
            // the three strings differs.
            var actionInfo = new ActionInfo("RegisterCombiAppointmentForReferralDefinitionWithRemarkAndNotifyAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferralDefinitionWithRemarkAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferralDefinitionWithRemarkAndNotifyResponse", new ActionParameterInfo[] { new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("remark", typeof(string), remark), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // Same cast as its plain twin.
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the AddAppointment operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeObject> AddAppointmentAsync([HiXClassId("AGENDA_AGENDA")] HiXObjectReference agendaId, [HiXClassId("AGENDA_SUBAGEND")] HiXObjectReference subagendaId, [HiXClassId("CSZISLIB_ARTS")] HiXObjectReference requestingPhysicianId, [HiXClassId("AGENDA_AFSPCODE")] HiXObjectReference appointmentCodeId, [HiXClassId("CSZISLIB_LOCATION")] HiXObjectReference locationId, DateTime startDateTime, DateTime endDateTime, string description, string memo, ServiceViewOptions options)
        {
            // Ten entries in signature order, from agendaId through options. Both `startDateTime`
            // and `endDateTime` are recorded as DateTime, and the proxy does not check that start
            // comes before end. The trailing `null` matches the reference-typed ExchangeObject
            // result.
            var actionInfo = new ActionInfo("AddAppointmentAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AddAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AddAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("agendaId", typeof(HiXObjectReference), agendaId), new ActionParameterInfo("subagendaId", typeof(HiXObjectReference), subagendaId), new ActionParameterInfo("requestingPhysicianId", typeof(HiXObjectReference), requestingPhysicianId), new ActionParameterInfo("appointmentCodeId", typeof(HiXObjectReference), appointmentCodeId), new ActionParameterInfo("locationId", typeof(HiXObjectReference), locationId), new ActionParameterInfo("startDateTime", typeof(DateTime), startDateTime), new ActionParameterInfo("endDateTime", typeof(DateTime), endDateTime), new ActionParameterInfo("description", typeof(string), description), new ActionParameterInfo("memo", typeof(string), memo), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            // The result is a plain ExchangeObject, with no AgendaStatus wrapper, unlike the
            // Register and Add...ForWaitingListItem calls.
            return (ExchangeObject)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the AuthorizeAppointment operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeObject> AuthorizeAppointmentAsync([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, [HiXClassId("AGENDA_AFSPCODE")] HiXObjectReference appointmentCodeId, [HiXClassId("CSZISLIB_ARTS")] HiXObjectReference requestingPhysicianId, ServiceViewOptions options)
        {
            // Entries: appointmentId, appointmentCodeId, requestingPhysicianId, options. This
            // order differs from AddAppointmentAsync, which lists requestingPhysicianId before
            // appointmentCodeId.
            var actionInfo = new ActionInfo("AuthorizeAppointmentAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AuthorizeAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AuthorizeAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("appointmentCodeId", typeof(HiXObjectReference), appointmentCodeId), new ActionParameterInfo("requestingPhysicianId", typeof(HiXObjectReference), requestingPhysicianId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            // A `null` result passes through unchanged; a non-ExchangeObject result throws
            // `InvalidCastException`.
            return (ExchangeObject)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the CanAuthorizeAppointment operation of IAgendaService.
        /// </summary>
        public async Task<bool> CanAuthorizeAppointmentAsync([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId)
        {
            // The result type is `bool`, so the default handed to ActionInfo is `false` rather
            // than `null`. This keeps the default matched to a value type that cannot hold `null`.
            var actionInfo = new ActionInfo("CanAuthorizeAppointmentAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanAuthorizeAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanAuthorizeAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId) }, typeof(bool), false);
            // Unboxing to `bool` is strict: a boxed `true` or `false` unboxes fine, a `null`
            // result throws `NullReferenceException` instead of becoming `false`, and a boxed
            // value of another type throws `InvalidCastException`.
            return (bool)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the CanCancelAppointment operation of IAgendaService.
        /// </summary>
        public async Task<bool> CanCancelAppointmentAsync([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId)
        {
            // Same shape as CanAuthorizeAppointmentAsync: a single appointmentId entry, a bool
            // result type and a `false` default.
            var actionInfo = new ActionInfo("CanCancelAppointmentAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanCancelAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanCancelAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId) }, typeof(bool), false);
            // The same strict unboxing applies, so a `null` from the delegate becomes an exception
            // rather than a "cannot cancel" answer.
            return (bool)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the CanEditAppointment operation of IAgendaService.
        /// </summary>
        public async Task<bool> CanEditAppointmentAsync([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId)
        {
            // One entry, a bool result and a `false` default. Only the operation name in the
            // strings separates this from the other Can... checks on an appointment.
            var actionInfo = new ActionInfo("CanEditAppointmentAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanEditAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanEditAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId) }, typeof(bool), false);
            // Same unboxing rule as the other bool checks.
            return (bool)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the CanPlanAppointmentForWaitingListItem operation of IAgendaService.
        /// </summary>
        public async Task<bool> CanPlanAppointmentForWaitingListItemAsync([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference waitingListItemId)
        {
            // Takes a waiting-list item reference, not an appointment, as its single entry; the
            // result is `bool` with a `false` default.
            var actionInfo = new ActionInfo("CanPlanAppointmentForWaitingListItemAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanPlanAppointmentForWaitingListItem", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanPlanAppointmentForWaitingListItemResponse", new ActionParameterInfo[] { new ActionParameterInfo("waitingListItemId", typeof(HiXObjectReference), waitingListItemId) }, typeof(bool), false);
            // A `null` awaited value throws here, as with every bool-returning method in this
            // class.
            return (bool)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the CanPlanAppointmentForWorkflow operation of IAgendaService.
        /// </summary>
        public async Task<bool> CanPlanAppointmentForWorkflowAsync([HiXClassId("ORDERCOM_GLOBACT")] HiXObjectReference globalActionId, [HiXClassId("ORDERCOM_ORDER")] HiXObjectReference workflowId)
        {
            // Two entries in order, globalActionId then workflowId. Both are HiXObjectReference
            // values, so swapping them at a call site compiles without complaint.
            var actionInfo = new ActionInfo("CanPlanAppointmentForWorkflowAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanPlanAppointmentForWorkflow", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanPlanAppointmentForWorkflowResponse", new ActionParameterInfo[] { new ActionParameterInfo("globalActionId", typeof(HiXObjectReference), globalActionId), new ActionParameterInfo("workflowId", typeof(HiXObjectReference), workflowId) }, typeof(bool), false);
            // Strict bool unboxing, as above.
            return (bool)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the CanPlanAppointmentWithReferral operation of IAgendaService.
        /// </summary>
        public async Task<bool> CanPlanAppointmentWithReferralAsync([HiXClassId("WEBAGEN_VERWIJS")] HiXObjectReference referralId)
        {
            // A single referralId entry, a bool result and a `false` default.
            var actionInfo = new ActionInfo("CanPlanAppointmentWithReferralAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanPlanAppointmentWithReferral", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanPlanAppointmentWithReferralResponse", new ActionParameterInfo[] { new ActionParameterInfo("referralId", typeof(HiXObjectReference), referralId) }, typeof(bool), false);
            // Same unboxing behaviour as the other Can... methods.
            return (bool)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the CanPlanAppointmentWithReferralDefinition operation of IAgendaService.
        /// </summary>
        public async Task<bool> CanPlanAppointmentWithReferralDefinitionAsync([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, AgendaServicePlanRights planRights)
        {
            // The second entry records `typeof(AgendaServicePlanRights)` for `planRights`. It is
            // the only parameter of that type in this class.
            var actionInfo = new ActionInfo("CanPlanAppointmentWithReferralDefinitionAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanPlanAppointmentWithReferralDefinition", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanPlanAppointmentWithReferralDefinitionResponse", new ActionParameterInfo[] { new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("planRights", typeof(AgendaServicePlanRights), planRights) }, typeof(bool), false);
            // Returns a bool unboxed from the awaited object; a `null` throws
            // `NullReferenceException`.
            return (bool)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the CancelAppointment operation of IAgendaService.
        /// </summary>
        public async Task<bool> CancelAppointmentAsync([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, [HiXClassId("AGENDA_MUTATIEREDEN")][HiXParameter(AllowNull=true)] HiXObjectReference appointmentCancelReasonId)
        {
            // `appointmentCancelReasonId` is marked `AllowNull=true` on the signature. It is
            // recorded with its declared type whether or not it is `null`, and the proxy itself
            // neither rejects nor substitutes it.
            var actionInfo = new ActionInfo("CancelAppointmentAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CancelAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CancelAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("appointmentCancelReasonId", typeof(HiXObjectReference), appointmentCancelReasonId) }, typeof(bool), false);
            // Although the name suggests an action, the result here is a bool rather than a status
            // object, so it goes through the same strict unboxing as the Can... checks.
            return (bool)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the CreateEmptyReferralAndPost operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeObject> CreateEmptyReferralAndPostAsync([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, ServiceViewOptions options)
        {
            // Two entries, referralDefinitionId and options. The result type is ExchangeObject
            // with a `null` default.
            var actionInfo = new ActionInfo("CreateEmptyReferralAndPostAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CreateEmptyReferralAndPost", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CreateEmptyReferralAndPostResponse", new ActionParameterInfo[] { new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            // A `null` result is handed back to the caller unchanged.
            return (ExchangeObject)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the DeleteAppointmentAndNotify operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> DeleteAppointmentAndNotifyAsync([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, [HiXClassId("AGENDA_MUTATIEREDEN")][HiXParameter(AllowNull=true)] HiXObjectReference appointmentCancelReasonId, bool deleteQuestionnaireResults, ServiceViewOptions options)
        {
            // Four entries: appointmentId, the nullable appointmentCancelReasonId, the
            // `deleteQuestionnaireResults` flag and options. The flag is passed through without
            // being interpreted here.
            var actionInfo = new ActionInfo("DeleteAppointmentAndNotifyAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/DeleteAppointmentAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/DeleteAppointmentAndNotifyResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("appointmentCancelReasonId", typeof(HiXObjectReference), appointmentCancelReasonId), new ActionParameterInfo("deleteQuestionnaireResults", typeof(bool), deleteQuestionnaireResults), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // The result is status-wrapped, unlike CancelAppointmentAsync, which only yields a
            // bool.
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the DeleteAppointment operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> DeleteAppointmentAsync([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, [HiXClassId("AGENDA_MUTATIEREDEN")][HiXParameter(AllowNull=true)] HiXObjectReference appointmentCancelReasonId, bool deleteQuestionnaireResults, ServiceViewOptions options)
        {
            // The same four entries as DeleteAppointmentAndNotifyAsync; only the operation name in
            // the strings differs.
            var actionInfo = new ActionInfo("DeleteAppointmentAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/DeleteAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/DeleteAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("appointmentCancelReasonId", typeof(HiXObjectReference), appointmentCancelReasonId), new ActionParameterInfo("deleteQuestionnaireResults", typeof(bool), deleteQuestionnaireResults), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // Same cast as its notifying twin.
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the DeleteCombiAppointmentAndNotify operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> DeleteCombiAppointmentAndNotifyAsync([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference combiAppointmentId, [HiXClassId("AGENDA_MUTATIEREDEN")][HiXParameter(AllowNull=true)] HiXObjectReference appointmentCancelReasonId, bool deleteQuestionnaireResults, ServiceViewOptions options)
        {
            // The first entry is named `combiAppointmentId` rather than appointmentId. Because the
            // sent name is the literal string, that exact spelling is what goes out.
            var actionInfo = new ActionInfo("DeleteCombiAppointmentAndNotifyAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/DeleteCombiAppointmentAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/DeleteCombiAppointmentAndNotifyResponse", new ActionParameterInfo[] { new ActionParameterInfo("combiAppointmentId", typeof(HiXObjectReference), combiAppointmentId), new ActionParameterInfo("appointmentCancelReasonId", typeof(HiXObjectReference), appointmentCancelReasonId), new ActionParameterInfo("deleteQuestionnaireResults", typeof(bool), deleteQuestionnaireResults), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // The status-wrapped result is cast as for the single-appointment delete.
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the DeleteCombiAppointment operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> DeleteCombiAppointmentAsync([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference combiAppointmentId, [HiXClassId("AGENDA_MUTATIEREDEN")][HiXParameter(AllowNull=true)] HiXObjectReference appointmentCancelReasonId, bool deleteQuestionnaireResults, ServiceViewOptions options)
        {
            // Mirrors DeleteCombiAppointmentAndNotifyAsync entry for entry, with only the
            // operation name changed.
            var actionInfo = new ActionInfo("DeleteCombiAppointmentAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/DeleteCombiAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/DeleteCombiAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("combiAppointmentId", typeof(HiXObjectReference), combiAppointmentId), new ActionParameterInfo("appointmentCancelReasonId", typeof(HiXObjectReference), appointmentCancelReasonId), new ActionParameterInfo("deleteQuestionnaireResults", typeof(bool), deleteQuestionnaireResults), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // Same cast as the other delete calls.
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the GetAppointmentCodeLookupFromAppointment operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeCollection> GetAppointmentCodeLookupFromAppointmentAsync([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, ServiceQueryOptions options)
        {
            // Two entries, appointmentId and a ServiceQueryOptions `options`. Query-style calls
            // returning ExchangeCollection take ServiceQueryOptions, while single-object calls
            // take ServiceViewOptions.
            var actionInfo = new ActionInfo("GetAppointmentCodeLookupFromAppointmentAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentCodeLookupFromAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentCodeLookupFromAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // The collection result is cast as a reference type, so `null` passes through.
            return (ExchangeCollection)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the GetCombiAppointment operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeObject> GetCombiAppointmentAsync([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference combiAppointmentId, ServiceViewOptions options)
        {
            // Fetches one combination by `combiAppointmentId`, using ServiceViewOptions because
            // the result is a single ExchangeObject.
            var actionInfo = new ActionInfo("GetCombiAppointmentAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetCombiAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetCombiAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("combiAppointmentId", typeof(HiXObjectReference), combiAppointmentId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            // Same reference cast as the other single-object getters.
            return (ExchangeObject)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the GetConsultationSlots operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeCollection> GetConsultationSlotsAsync([HiXClassId("AGENDA_SUBAGEND")] HiXObjectReference subAgendaId, DateTime date, bool showAppointments, bool showFreeSpaces, bool splitBlockade, ServiceQueryOptions options)
        {
            // Six entries. `date` is recorded as a full DateTime and is passed as given, with no
            // truncation to midnight here. The three bools follow in signature order:
            // showAppointments, showFreeSpaces, splitBlockade.
            var actionInfo = new ActionInfo("GetConsultationSlotsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetConsultationSlots", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetConsultationSlotsResponse", new ActionParameterInfo[] { new ActionParameterInfo("subAgendaId", typeof(HiXObjectReference), subAgendaId), new ActionParameterInfo("date", typeof(DateTime), date), new ActionParameterInfo("showAppointments", typeof(bool), showAppointments), new ActionParameterInfo("showFreeSpaces", typeof(bool), showFreeSpaces), new ActionParameterInfo("splitBlockade", typeof(bool), splitBlockade), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // Cast to ExchangeCollection; a mismatched runtime type throws at the caller's await.
            return (ExchangeCollection)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the GetConsultationSlotsWithoutChildAppointments operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeCollection> GetConsultationSlotsWithoutChildAppointmentsAsync([HiXClassId("AGENDA_SUBAGEND")] HiXObjectReference subAgendaId, DateTime date, ServiceQueryOptions options)
        {
            // A reduced form of GetConsultationSlotsAsync: it has the same subAgendaId, date and
            // options entries but none of the three bool flags.
            var actionInfo = new ActionInfo("GetConsultationSlotsWithoutChildAppointmentsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetConsultationSlotsWithoutChildAppointments", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetConsultationSlotsWithoutChildAppointmentsResponse", new ActionParameterInfo[] { new ActionParameterInfo("subAgendaId", typeof(HiXObjectReference), subAgendaId), new ActionParameterInfo("date", typeof(DateTime), date), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // Same collection cast.
            return (ExchangeCollection)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the GetDBCLookupFromAppointment operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeCollection> GetDBCLookupFromAppointmentAsync([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, ServiceQueryOptions options)
        {
            // Has the same shape as GetAppointmentCodeLookupFromAppointmentAsync; only the
            // operation name differs.
            var actionInfo = new ActionInfo("GetDBCLookupFromAppointmentAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetDBCLookupFromAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetDBCLookupFromAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // The collection is returned as cast, and `null` stays `null`.
            return (ExchangeCollection)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the GetFirstAppointmentStartDateTime operation of IAgendaService.
        /// </summary>
        public async Task<DateTime> GetFirstAppointmentStartDateTimeAsync([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId)
        {
            // The result is a DateTime, so the default handed to ActionInfo is
            // `default(DateTime)`, which is `DateTime.MinValue`. This mirrors `false` for the bool
            // methods and `null` for the reference results.
            var actionInfo = new ActionInfo("GetFirstAppointmentStartDateTimeAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetFirstAppointmentStartDateTime", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetFirstAppointmentStartDateTimeResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId) }, typeof(DateTime), default(DateTime));
            // Unboxing to DateTime throws `NullReferenceException` on a `null` result. A caller
            // therefore never sees `DateTime.MinValue` from this cast alone; it gets that value
            // only if the delegate actually returns it.
            return (DateTime)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the GetMyConsultationSlotsForDate operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeCollection> GetMyConsultationSlotsForDateAsync(DateTime date, bool showAppointments, bool showFreeSpaces, bool splitBlockade, ServiceQueryOptions options)
        {
            // This is the only slot query with no sub-agenda reference. The five entries start at
            // `date`, while GetConsultationSlotsAsync starts at subAgendaId.
            var actionInfo = new ActionInfo("GetMyConsultationSlotsForDateAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetMyConsultationSlotsForDate", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetMyConsultationSlotsForDateResponse", new ActionParameterInfo[] { new ActionParameterInfo("date", typeof(DateTime), date), new ActionParameterInfo("showAppointments", typeof(bool), showAppointments), new ActionParameterInfo("showFreeSpaces", typeof(bool), showFreeSpaces), new ActionParameterInfo("splitBlockade", typeof(bool), splitBlockade), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // Same collection cast as the other slot queries.
            return (ExchangeCollection)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the GetNextDateWithConsulationSlots operation of IAgendaService.
        /// </summary>
        public async Task<DateTime> GetNextDateWithConsulationSlotsAsync([HiXClassId("AGENDA_SUBAGEND")] HiXObjectReference subAgendaId, DateTime currentDate, bool showAppointments, bool showFreeSpaces)
        {
            // Four entries: subAgendaId, currentDate, showAppointments, showFreeSpaces. There is
            // no splitBlockade flag and no options. The entry name keeps the method's own
            // spelling, "Consulation".
            var actionInfo = new ActionInfo("GetNextDateWithConsulationSlotsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetNextDateWithConsulationSlots", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetNextDateWithConsulationSlotsResponse", new ActionParameterInfo[] { new ActionParameterInfo("subAgendaId", typeof(HiXObjectReference), subAgendaId), new ActionParameterInfo("currentDate", typeof(DateTime), currentDate), new ActionParameterInfo("showAppointments", typeof(bool), showAppointments), new ActionParameterInfo("showFreeSpaces", typeof(bool), showFreeSpaces) }, typeof(DateTime), default(DateTime));
            // Unboxed to DateTime. A `null` result throws rather than yielding
            // `DateTime.MinValue`.
            return (DateTime)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the GetPatientAppointmentsForAuthorization operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeCollection> GetPatientAppointmentsForAuthorizationAsync([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, ServiceQueryOptions options)
        {
            // Two entries, appointmentId and ServiceQueryOptions.
            // GetResourcesForAuthorizationAsync has the same shape.
            var actionInfo = new ActionInfo("GetPatientAppointmentsForAuthorizationAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetPatientAppointmentsForAuthorization", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetPatientAppointmentsForAuthorizationResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // Collection cast, with `null` passed through.
            return (ExchangeCollection)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the GetPlanDefinitionFromWorkflow operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeObject> GetPlanDefinitionFromWorkflowAsync([HiXClassId("ORDERCOM_ORDER")] HiXObjectReference workflowId, ServiceViewOptions options)
        {
            // Takes a workflowId rather than an appointment and returns a single ExchangeObject
            // through ServiceViewOptions.
            var actionInfo = new ActionInfo("GetPlanDefinitionFromWorkflowAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetPlanDefinitionFromWorkflow", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetPlanDefinitionFromWorkflowResponse", new ActionParameterInfo[] { new ActionParameterInfo("workflowId", typeof(HiXObjectReference), workflowId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            // Reference cast as for the other single-object calls.
            return (ExchangeObject)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the GetPreviousDateWithConsulationSlots operation of IAgendaService.
        /// </summary>
        public async Task<DateTime> GetPreviousDateWithConsulationSlotsAsync([HiXClassId("AGENDA_SUBAGEND")] HiXObjectReference subAgendaId, DateTime currentDate, bool showAppointments, bool showFreeSpaces)
        {
            // The mirror of GetNextDateWithConsulationSlotsAsync: the same four entries in the
            // same order, differing only in the operation name.
            var actionInfo = new ActionInfo("GetPreviousDateWithConsulationSlotsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetPreviousDateWithConsulationSlots", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetPreviousDateWithConsulationSlotsResponse", new ActionParameterInfo[] { new ActionParameterInfo("subAgendaId", typeof(HiXObjectReference), subAgendaId), new ActionParameterInfo("currentDate", typeof(DateTime), currentDate), new ActionParameterInfo("showAppointments", typeof(bool), showAppointments), new ActionParameterInfo("showFreeSpaces", typeof(bool), showFreeSpaces) }, typeof(DateTime), default(DateTime));
            // Same strict DateTime unboxing as the next-date query.
            return (DateTime)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the GetReferral operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeObject> GetReferralAsync([HiXClassId("WEBAGEN_VERWIJS")] HiXObjectReference referralId, ServiceViewOptions options)
        {
            // A single referral read: referralId plus ServiceViewOptions, with an ExchangeObject
            // result.
            var actionInfo = new ActionInfo("GetReferralAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetReferral", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetReferralResponse", new ActionParameterInfo[] { new ActionParameterInfo("referralId", typeof(HiXObjectReference), referralId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            // A `null` result reaches the caller unchanged.
            return (ExchangeObject)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the GetRequestingPhysicianLookupFromAppointment operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeCollection> GetRequestingPhysicianLookupFromAppointmentAsync([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, ServiceQueryOptions options)
        {
            // Has the same shape as the other ...LookupFromAppointment calls, with appointmentId
            // and ServiceQueryOptions.
            var actionInfo = new ActionInfo("GetRequestingPhysicianLookupFromAppointmentAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetRequestingPhysicianLookupFromAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetRequestingPhysicianLookupFromAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // Collection cast as in the sibling lookups.
            return (ExchangeCollection)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the GetResourcesForAuthorization operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeCollection> GetResourcesForAuthorizationAsync([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, ServiceQueryOptions options)
        {
            // Shares its parameter shape with GetPatientAppointmentsForAuthorizationAsync; the two
            // are told apart only by their strings.
            var actionInfo = new ActionInfo("GetResourcesForAuthorizationAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetResourcesForAuthorization", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetResourcesForAuthorizationResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // Same collection cast.
            return (ExchangeCollection)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the GetSlotCollection operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeCollection> GetSlotCollectionAsync([HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, ServiceViewOptions options)
        {
            // The only getter that takes a HiXCollectionReference, recorded with its declared
            // collection type. It pairs with ServiceViewOptions even though it returns a
            // collection.
            var actionInfo = new ActionInfo("GetSlotCollectionAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetSlotCollection", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetSlotCollectionResponse", new ActionParameterInfo[] { new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeCollection), null);
            // One ExchangeCollection comes back for the whole set of slot ids passed in.
            return (ExchangeCollection)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the IsAppointmentCancelReasonRequired operation of IAgendaService.
        /// </summary>
        public async Task<bool> IsAppointmentCancelReasonRequiredAsync([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId)
        {
            // A single appointmentId entry, a bool result and a `false` default.
            var actionInfo = new ActionInfo("IsAppointmentCancelReasonRequiredAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsAppointmentCancelReasonRequired", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsAppointmentCancelReasonRequiredResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId) }, typeof(bool), false);
            // Strict unboxing, so a `null` result throws instead of reading as "not required".
            return (bool)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the IsAppointmentModificationReasonRequired operation of IAgendaService.
        /// </summary>
        public async Task<bool> IsAppointmentModificationReasonRequiredAsync([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId)
        {
            // Same shape as IsAppointmentCancelReasonRequiredAsync, but for a modification reason.
            var actionInfo = new ActionInfo("IsAppointmentModificationReasonRequiredAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsAppointmentModificationReasonRequired", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsAppointmentModificationReasonRequiredResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId) }, typeof(bool), false);
            // Same bool unboxing rule.
            return (bool)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the IsCancelAppointmentAllowed operation of IAgendaService.
        /// </summary>
        public async Task<bool> IsCancelAppointmentAllowedAsync([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId)
        {
            // One entry, a bool result and a `false` default.
            var actionInfo = new ActionInfo("IsCancelAppointmentAllowedAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsCancelAppointmentAllowed", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsCancelAppointmentAllowedResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId) }, typeof(bool), false);
            // As with the other bool checks, a non-bool or `null` result raises an exception at
            // the caller's await.
            return (bool)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the IsCombiAppointmentCancelReasonRequired operation of IAgendaService.
        /// </summary>
        public async Task<bool> IsCombiAppointmentCancelReasonRequiredAsync([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference combiAppointmentId)
        {
            // The combi counterpart of IsAppointmentCancelReasonRequiredAsync: its single entry is
            // named `combiAppointmentId`.
            var actionInfo = new ActionInfo("IsCombiAppointmentCancelReasonRequiredAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsCombiAppointmentCancelReasonRequired", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsCombiAppointmentCancelReasonRequiredResponse", new ActionParameterInfo[] { new ActionParameterInfo("combiAppointmentId", typeof(HiXObjectReference), combiAppointmentId) }, typeof(bool), false);
            // Same unboxing behaviour.
            return (bool)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the IsCombiAppointmentModificationReasonRequired operation of IAgendaService.
        /// </summary>
        public async Task<bool> IsCombiAppointmentModificationReasonRequiredAsync([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference combiAppointmentId)
        {
            // The combi counterpart of the modification-reason check, with a single
            // combiAppointmentId entry.
            var actionInfo = new ActionInfo("IsCombiAppointmentModificationReasonRequiredAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsCombiAppointmentModificationReasonRequired", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsCombiAppointmentModificationReasonRequiredResponse", new ActionParameterInfo[] { new ActionParameterInfo("combiAppointmentId", typeof(HiXObjectReference), combiAppointmentId) }, typeof(bool), false);
            // Strict bool unboxing again.
            return (bool)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the IsCreateAppointmentSettingEnabled operation of IAgendaService.
        /// </summary>
        public async Task<bool> IsCreateAppointmentSettingEnabledAsync()
        {
            // Takes no arguments, yet it still passes a non-null, zero-length ActionParameterInfo
            // array rather than `null`.
            var actionInfo = new ActionInfo("IsCreateAppointmentSettingEnabledAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsCreateAppointmentSettingEnabled", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsCreateAppointmentSettingEnabledResponse", new ActionParameterInfo[] {  }, typeof(bool), false);
            // The bool is unboxed exactly as for the checks that take arguments.
            return (bool)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the IsUpdateAppointmentAllowed operation of IAgendaService.
        /// </summary>
        public async Task<bool> IsUpdateAppointmentAllowedAsync([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId)
        {
            // One appointmentId entry, a bool result and a `false` default.
            var actionInfo = new ActionInfo("IsUpdateAppointmentAllowedAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsUpdateAppointmentAllowed", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsUpdateAppointmentAllowedResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId) }, typeof(bool), false);
            // A `null` result throws `NullReferenceException` when unboxed.
            return (bool)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the MarkAppointmentAsCheckedIn operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeObject> MarkAppointmentAsCheckedInAsync([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, DateTime dateTime, ServiceViewOptions options)
        {
            // Three entries: appointmentId, the caller-supplied `dateTime` and options. The time
            // is passed as given, and the proxy does not fill in the current time.
            var actionInfo = new ActionInfo("MarkAppointmentAsCheckedInAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/MarkAppointmentAsCheckedIn", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/MarkAppointmentAsCheckedInResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("dateTime", typeof(DateTime), dateTime), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            // A single ExchangeObject comes back, cast by reference.
            return (ExchangeObject)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the MarkAppointmentAsCheckedOut operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeObject> MarkAppointmentAsCheckedOutAsync([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, DateTime dateTime, ServiceViewOptions options)
        {
            // Has the same three-entry shape as MarkAppointmentAsCheckedInAsync; only the
            // operation name differs.
            var actionInfo = new ActionInfo("MarkAppointmentAsCheckedOutAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/MarkAppointmentAsCheckedOut", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/MarkAppointmentAsCheckedOutResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("dateTime", typeof(DateTime), dateTime), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            // Same reference cast.
            return (ExchangeObject)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the MarkAppointmentAsComplete operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeObject> MarkAppointmentAsCompleteAsync([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, DateTime dateTime, ServiceViewOptions options)
        {
            // Third member of the Mark... group, with the identical appointmentId, dateTime,
            // options entries.
            var actionInfo = new ActionInfo("MarkAppointmentAsCompleteAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/MarkAppointmentAsComplete", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/MarkAppointmentAsCompleteResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("dateTime", typeof(DateTime), dateTime), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            // Same reference cast as the other Mark... calls.
            return (ExchangeObject)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the ModifyAppointmentAndNotify operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> ModifyAppointmentAndNotifyAsync([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotId, [HiXClassId("AGENDA_MUTATIEREDEN")][HiXParameter(AllowNull=true)] HiXObjectReference appointmentModificationReasonId, ServiceViewOptions options)
        {
            // `appointmentModificationReasonId` is marked `AllowNull=true` and is recorded as the
            // third entry whether or not it is set. `slotId` is a single slot.
            var actionInfo = new ActionInfo("ModifyAppointmentAndNotifyAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyAppointmentAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyAppointmentAndNotifyResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("slotId", typeof(HiXObjectReference), slotId), new ActionParameterInfo("appointmentModificationReasonId", typeof(HiXObjectReference), appointmentModificationReasonId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // Status-wrapped result, cast as for the other booking and modification calls.
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the ModifyAppointment operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> ModifyAppointmentAsync([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotId, [HiXClassId("AGENDA_MUTATIEREDEN")][HiXParameter(AllowNull=true)] HiXObjectReference appointmentModificationReasonId, ServiceViewOptions options)
        {
            // The non-notifying twin of ModifyAppointmentAndNotifyAsync, with the same four
            // entries.
            var actionInfo = new ActionInfo("ModifyAppointmentAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("slotId", typeof(HiXObjectReference), slotId), new ActionParameterInfo("appointmentModificationReasonId", typeof(HiXObjectReference), appointmentModificationReasonId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // Same cast.
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the ModifyAppointmentWithRemarkAndNotify operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> ModifyAppointmentWithRemarkAndNotifyAsync([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotId, [HiXClassId("AGENDA_MUTATIEREDEN")][HiXParameter(AllowNull=true)] HiXObjectReference appointmentModificationReasonId, string remark, ServiceViewOptions options)
        {
            // Five entries. `remark` sits between the nullable reason and options, following the
            // signature order.
            var actionInfo = new ActionInfo("ModifyAppointmentWithRemarkAndNotifyAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyAppointmentWithRemarkAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyAppointmentWithRemarkAndNotifyResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("slotId", typeof(HiXObjectReference), slotId), new ActionParameterInfo("appointmentModificationReasonId", typeof(HiXObjectReference), appointmentModificationReasonId), new ActionParameterInfo("remark", typeof(string), remark), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // Same cast as the other Modify variants.
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the ModifyAppointmentWithRemark operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> ModifyAppointmentWithRemarkAsync([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotId, [HiXClassId("AGENDA_MUTATIEREDEN")][HiXParameter(AllowNull=true)] HiXObjectReference appointmentModificationReasonId, string remark, ServiceViewOptions options)
        {
            // Mirrors ModifyAppointmentWithRemarkAndNotifyAsync entry for entry, with only the
            // operation name changed.
            var actionInfo = new ActionInfo("ModifyAppointmentWithRemarkAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyAppointmentWithRemark", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyAppointmentWithRemarkResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("slotId", typeof(HiXObjectReference), slotId), new ActionParameterInfo("appointmentModificationReasonId", typeof(HiXObjectReference), appointmentModificationReasonId), new ActionParameterInfo("remark", typeof(string), remark), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // Same status-wrapped cast.
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the ModifyCombiAppointmentAndNotify operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> ModifyCombiAppointmentAndNotifyAsync([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference combiAppointmentId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, [HiXClassId("AGENDA_MUTATIEREDEN")][HiXParameter(AllowNull=true)] HiXObjectReference appointmentModificationReasonId, ServiceViewOptions options)
        {
            // The combi form: `combiAppointmentId` replaces appointmentId, and `slotIds` is
            // recorded as a HiXCollectionReference.
            var actionInfo = new ActionInfo("ModifyCombiAppointmentAndNotifyAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyCombiAppointmentAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyCombiAppointmentAndNotifyResponse", new ActionParameterInfo[] { new ActionParameterInfo("combiAppointmentId", typeof(HiXObjectReference), combiAppointmentId), new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("appointmentModificationReasonId", typeof(HiXObjectReference), appointmentModificationReasonId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // One status-wrapped result is returned for the whole combination.
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the ModifyCombiAppointment operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> ModifyCombiAppointmentAsync([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference combiAppointmentId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, [HiXClassId("AGENDA_MUTATIEREDEN")][HiXParameter(AllowNull=true)] HiXObjectReference appointmentModificationReasonId, ServiceViewOptions options)
        {
            // Matches ModifyCombiAppointmentAndNotifyAsync except for the operation name in the
            // strings.
            var actionInfo = new ActionInfo("ModifyCombiAppointmentAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyCombiAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyCombiAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("combiAppointmentId", typeof(HiXObjectReference), combiAppointmentId), new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("appointmentModificationReasonId", typeof(HiXObjectReference), appointmentModificationReasonId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // Same cast.
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the ModifyCombiAppointmentWithRemarkAndNotify operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> ModifyCombiAppointmentWithRemarkAndNotifyAsync([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference combiAppointmentId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, [HiXClassId("AGENDA_MUTATIEREDEN")][HiXParameter(AllowNull=true)] HiXObjectReference appointmentModificationReasonId, string remark, ServiceViewOptions options)
        {
            // Five entries: combiAppointmentId, slotIds, the nullable reason, remark and options.
            var actionInfo = new ActionInfo("ModifyCombiAppointmentWithRemarkAndNotifyAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyCombiAppointmentWithRemarkAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyCombiAppointmentWithRemarkAndNotifyResponse", new ActionParameterInfo[] { new ActionParameterInfo("combiAppointmentId", typeof(HiXObjectReference), combiAppointmentId), new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("appointmentModificationReasonId", typeof(HiXObjectReference), appointmentModificationReasonId), new ActionParameterInfo("remark", typeof(string), remark), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // Same cast as the other combi modifications.
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the ModifyCombiAppointmentWithRemark operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> ModifyCombiAppointmentWithRemarkAsync([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference combiAppointmentId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, [HiXClassId("AGENDA_MUTATIEREDEN")][HiXParameter(AllowNull=true)] HiXObjectReference appointmentModificationReasonId, string remark, ServiceViewOptions options)
        {
            // The non-notifying twin of ModifyCombiAppointmentWithRemarkAndNotifyAsync, with
            // identical entries.
            var actionInfo = new ActionInfo("ModifyCombiAppointmentWithRemarkAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyCombiAppointmentWithRemark", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/ModifyCombiAppointmentWithRemarkResponse", new ActionParameterInfo[] { new ActionParameterInfo("combiAppointmentId", typeof(HiXObjectReference), combiAppointmentId), new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("appointmentModificationReasonId", typeof(HiXObjectReference), appointmentModificationReasonId), new ActionParameterInfo("remark", typeof(string), remark), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // Same cast.
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the RegisterAppointmentForReferralDefinitionAndNotify operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterAppointmentForReferralDefinitionAndNotifyAsync([HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotId, [HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, ServiceViewOptions options)
        {
            // Single-slot booking for a referral definition. The order here is slotId first, then
            // referralDefinitionId, which is the reverse of the combi referral-definition methods.
            var actionInfo = new ActionInfo("RegisterAppointmentForReferralDefinitionAndNotifyAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferralDefinitionAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferralDefinitionAndNotifyResponse", new ActionParameterInfo[] { new ActionParameterInfo("slotId", typeof(HiXObjectReference), slotId), new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // Status-wrapped result, cast as elsewhere.
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the RegisterAppointmentForReferralDefinition operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterAppointmentForReferralDefinitionAsync([HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotId, [HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, ServiceViewOptions options)
        {
            // Same entries and order as its AndNotify twin.
            var actionInfo = new ActionInfo("RegisterAppointmentForReferralDefinitionAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferralDefinition", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferralDefinitionResponse", new ActionParameterInfo[] { new ActionParameterInfo("slotId", typeof(HiXObjectReference), slotId), new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // Same cast.
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the RegisterAppointmentForReferralDefinitionWithRemarkAndNotify operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterAppointmentForReferralDefinitionWithRemarkAndNotifyAsync([HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotId, [HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, string remark, ServiceViewOptions options)
        {
            // Four entries: slotId, referralDefinitionId, remark, options.
            var actionInfo = new ActionInfo("RegisterAppointmentForReferralDefinitionWithRemarkAndNotifyAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferralDefinitionWithRemarkAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferralDefinitionWithRemarkAndNotifyResponse", new ActionParameterInfo[] { new ActionParameterInfo("slotId", typeof(HiXObjectReference), slotId), new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("remark", typeof(string), remark), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // Same status-wrapped cast.
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the RegisterAppointmentForReferralDefinitionWithRemark operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterAppointmentForReferralDefinitionWithRemarkAsync([HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotId, [HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, string remark, ServiceViewOptions options)
        {
            // Matches the notifying WithRemark variant one for one, apart from the operation name.
            var actionInfo = new ActionInfo("RegisterAppointmentForReferralDefinitionWithRemarkAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferralDefinitionWithRemark", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferralDefinitionWithRemarkResponse", new ActionParameterInfo[] { new ActionParameterInfo("slotId", typeof(HiXObjectReference), slotId), new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("remark", typeof(string), remark), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // Same cast.
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the SearchFreeAppointmentSlots operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeCollection> SearchFreeAppointmentSlotsAsync([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, DateTime startDate, DateTime endDate, DateTime beginTime, DateTime endTime, int minimumNumberOfSlots, WeekDay days, [HiXClassId("AGENDA_SUBAGEND")][HiXParameter(AllowNull=true)] HiXObjectReference preferredSubAgendaId, [HiXClassId("AGENDA_AGENLOC")][HiXParameter(AllowNull=true)] HiXObjectReference preferredLocationId, ServiceViewOptions options)
        {
            // Ten entries. `beginTime` and `endTime` are recorded as DateTime values alongside the
            // `startDate`/`endDate` range. The two preferred references are marked
            // `AllowNull=true` and go out as given.
            var actionInfo = new ActionInfo("SearchFreeAppointmentSlotsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SearchFreeAppointmentSlots", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SearchFreeAppointmentSlotsResponse", new ActionParameterInfo[] { new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("startDate", typeof(DateTime), startDate), new ActionParameterInfo("endDate", typeof(DateTime), endDate), new ActionParameterInfo("beginTime", typeof(DateTime), beginTime), new ActionParameterInfo("endTime", typeof(DateTime), endTime), new ActionParameterInfo("minimumNumberOfSlots", typeof(int), minimumNumberOfSlots), new ActionParameterInfo("days", typeof(WeekDay), days), new ActionParameterInfo("preferredSubAgendaId", typeof(HiXObjectReference), preferredSubAgendaId), new ActionParameterInfo("preferredLocationId", typeof(HiXObjectReference), preferredLocationId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeCollection), null);
            // One collection of found slots comes back, cast by reference.
            return (ExchangeCollection)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the SearchFreeAppointmentSlotsMinimalSettings operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeCollection> SearchFreeAppointmentSlotsMinimalSettingsAsync([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, int minimumSearchDays, int minimumSlotCount, ServiceViewOptions options)
        {
            // A shortened search: referralDefinitionId plus two int entries, minimumSearchDays and
            // minimumSlotCount, and options. No explicit date window is passed.
            var actionInfo = new ActionInfo("SearchFreeAppointmentSlotsMinimalSettingsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SearchFreeAppointmentSlotsMinimalSettings", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SearchFreeAppointmentSlotsMinimalSettingsResponse", new ActionParameterInfo[] { new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("minimumSearchDays", typeof(int), minimumSearchDays), new ActionParameterInfo("minimumSlotCount", typeof(int), minimumSlotCount), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeCollection), null);
            // Same collection cast.
            return (ExchangeCollection)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the SearchFreeSlotsWithAppointment operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeCollection> SearchFreeSlotsWithAppointmentAsync([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, DateTime startDate, DateTime endDate, DateTime beginTime, DateTime endTime, int minimumNumberOfSlots, WeekDay days, ServiceViewOptions options)
        {
            // Has the same date, time, count and day entries as SearchFreeAppointmentSlotsAsync,
            // but starts from an appointmentId and has no preferred sub-agenda or location.
            var actionInfo = new ActionInfo("SearchFreeSlotsWithAppointmentAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SearchFreeSlotsWithAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SearchFreeSlotsWithAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("startDate", typeof(DateTime), startDate), new ActionParameterInfo("endDate", typeof(DateTime), endDate), new ActionParameterInfo("beginTime", typeof(DateTime), beginTime), new ActionParameterInfo("endTime", typeof(DateTime), endTime), new ActionParameterInfo("minimumNumberOfSlots", typeof(int), minimumNumberOfSlots), new ActionParameterInfo("days", typeof(WeekDay), days), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeCollection), null);
            // Collection cast as for the other searches.
            return (ExchangeCollection)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the SearchFreeSlotsWithWaitingListItem operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeCollection> SearchFreeSlotsWithWaitingListItemAsync([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference waitingListItem, DateTime startDate, DateTime endDate, DateTime beginTime, DateTime endTime, int minimumNumberOfSlots, WeekDay days, ServiceViewOptions options)
        {
            // Like SearchFreeSlotsWithAppointmentAsync, but the first entry is named
            // `waitingListItem` without an "Id" suffix, and that literal is what is sent.
            var actionInfo = new ActionInfo("SearchFreeSlotsWithWaitingListItemAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SearchFreeSlotsWithWaitingListItem", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SearchFreeSlotsWithWaitingListItemResponse", new ActionParameterInfo[] { new ActionParameterInfo("waitingListItem", typeof(HiXObjectReference), waitingListItem), new ActionParameterInfo("startDate", typeof(DateTime), startDate), new ActionParameterInfo("endDate", typeof(DateTime), endDate), new ActionParameterInfo("beginTime", typeof(DateTime), beginTime), new ActionParameterInfo("endTime", typeof(DateTime), endTime), new ActionParameterInfo("minimumNumberOfSlots", typeof(int), minimumNumberOfSlots), new ActionParameterInfo("days", typeof(WeekDay), days), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeCollection), null);
            // Same collection cast.
            return (ExchangeCollection)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the SetPatientAuthorizationValues operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeObject> SetPatientAuthorizationValuesAsync([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference patientAppointmentId, [HiXClassId("EPISODE_DBCPER")] HiXObjectReference dbcId, [HiXClassId("CSZISLIB_ARTS")] HiXObjectReference requestingPhysicianId, [HiXClassId("AGENDA_MUTATIEREDEN")][HiXParameter(AllowNull=true)] HiXObjectReference notPresentReasonId, ServiceViewOptions options)
        {
            // Five entries. `notPresentReasonId` is the nullable one and sits just before options.
            // `dbcId` carries its own class id on the signature but is recorded only as a
            // HiXObjectReference.
            var actionInfo = new ActionInfo("SetPatientAuthorizationValuesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SetPatientAuthorizationValues", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SetPatientAuthorizationValuesResponse", new ActionParameterInfo[] { new ActionParameterInfo("patientAppointmentId", typeof(HiXObjectReference), patientAppointmentId), new ActionParameterInfo("dbcId", typeof(HiXObjectReference), dbcId), new ActionParameterInfo("requestingPhysicianId", typeof(HiXObjectReference), requestingPhysicianId), new ActionParameterInfo("notPresentReasonId", typeof(HiXObjectReference), notPresentReasonId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            // A single ExchangeObject comes back, cast by reference.
            return (ExchangeObject)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the SetResourceAuthorizationValues operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeObject> SetResourceAuthorizationValuesAsync([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference resourceAppointmentId, int directTimeInMinutes, bool directTimeRegistered, ServiceViewOptions options)
        {
            // Records `directTimeInMinutes` as an int and `directTimeRegistered` as a bool. The
            // proxy sends both values unchanged, so a value of 0 or a negative number reaches the
            // delegate as is.
            var actionInfo = new ActionInfo("SetResourceAuthorizationValuesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SetResourceAuthorizationValues", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SetResourceAuthorizationValuesResponse", new ActionParameterInfo[] { new ActionParameterInfo("resourceAppointmentId", typeof(HiXObjectReference), resourceAppointmentId), new ActionParameterInfo("directTimeInMinutes", typeof(int), directTimeInMinutes), new ActionParameterInfo("directTimeRegistered", typeof(bool), directTimeRegistered), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            // Same reference cast.
            return (ExchangeObject)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Sends the UpdateAppointment operation of IAgendaService.
        /// </summary>
        public async Task<ExchangeObject> UpdateAppointmentAsync([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, [HiXClassId("AGENDA_AGENDA")] HiXObjectReference agendaId, [HiXClassId("AGENDA_SUBAGEND")] HiXObjectReference subagendaId, [HiXClassId("AGENDA_AFSPCODE")] HiXObjectReference appointmentCodeId, [HiXClassId("CSZISLIB_LOCATION")] HiXObjectReference locationId, [HiXClassId("CSZISLIB_ARTS")] HiXObjectReference requestingPhysicianId, DateTime startDateTime, DateTime endDateTime, string description, string memo, [HiXClassId("AGENDA_MUTATIEREDEN")][HiXParameter(AllowNull=true)] HiXObjectReference movementReasonId, ServiceViewOptions options)
        {
            // Twelve entries, the longest list here, in signature order. Unlike
            // AddAppointmentAsync, appointmentCodeId and locationId come before
            // requestingPhysicianId, and the nullable `movementReasonId` comes just before
            // options.
            var actionInfo = new ActionInfo("UpdateAppointmentAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/UpdateAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/UpdateAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("agendaId", typeof(HiXObjectReference), agendaId), new ActionParameterInfo("subagendaId", typeof(HiXObjectReference), subagendaId), new ActionParameterInfo("appointmentCodeId", typeof(HiXObjectReference), appointmentCodeId), new ActionParameterInfo("locationId", typeof(HiXObjectReference), locationId), new ActionParameterInfo("requestingPhysicianId", typeof(HiXObjectReference), requestingPhysicianId), new ActionParameterInfo("startDateTime", typeof(DateTime), startDateTime), new ActionParameterInfo("endDateTime", typeof(DateTime), endDateTime), new ActionParameterInfo("description", typeof(string), description), new ActionParameterInfo("memo", typeof(string), memo), new ActionParameterInfo("movementReasonId", typeof(HiXObjectReference), movementReasonId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            // A plain ExchangeObject comes back, not a status-wrapped one, matching
            // AddAppointmentAsync rather than the Modify... calls.
            return (ExchangeObject)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }
    }
}
