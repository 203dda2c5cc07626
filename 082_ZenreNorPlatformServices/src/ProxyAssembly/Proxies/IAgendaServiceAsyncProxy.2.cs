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
        /// Returns the waiting list selected by the query options. All filtering is carried in
        /// options, so no other argument is sent.
        /// </summary>
        public async Task<ExchangeCollection> GetWaitingListForPatientAsync(ServiceQueryOptions options)
        {
            // Each call is described by its name and two action URIs. The first string is the
            // proxy method name, including "Async". The second is the request action, which drops
            // "Async". The third is the response action, which is the request action plus
            // "Response". These must match the service contract exactly, so keep all three in step
            // when renaming.
            var actionInfo = new ActionInfo("GetWaitingListForPatientAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetWaitingListForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetWaitingListForPatientResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // ConfigureAwait(false) lets the continuation run without the caller's synchronization
            // context. Callers that block on the returned task then cannot deadlock on that
            // context. The handler's untyped result is cast to the declared return type. A null
            // result passes through as null. A result of any other type throws
            // InvalidCastException here rather than at the caller.
            return (ExchangeCollection)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Books one slot for a referral. When copyReferralText is true, the referral's text is
        /// requested to be copied onto the appointment. The HiXClassId attributes declare which
        /// class each reference must point to.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterAppointmentForReferralAsync([HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotIds, [HiXClassId("WEBAGEN_VERWIJS")] HiXObjectReference referralId, bool copyReferralText, ServiceViewOptions options)
        {
            // The wire name is "slotIds" even though this overload takes a single slot reference.
            // Keep the name as it is, because the entry is matched by name and not by the C#
            // variable.
            var actionInfo = new ActionInfo("RegisterAppointmentForReferralAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferral", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferralResponse", new ActionParameterInfo[] { new ActionParameterInfo("slotIds", typeof(HiXObjectReference), slotIds), new ActionParameterInfo("referralId", typeof(HiXObjectReference), referralId), new ActionParameterInfo("copyReferralText", typeof(bool), copyReferralText), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Same arguments and wire layout as the non-notifying referral booking. Only the action
        /// name differs, and that name is what selects the notifying operation.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterAppointmentForReferralAndNotifyAsync([HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotIds, [HiXClassId("WEBAGEN_VERWIJS")] HiXObjectReference referralId, bool copyReferralText, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("RegisterAppointmentForReferralAndNotifyAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferralAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForReferralAndNotifyResponse", new ActionParameterInfo[] { new ActionParameterInfo("slotIds", typeof(HiXObjectReference), slotIds), new ActionParameterInfo("referralId", typeof(HiXObjectReference), referralId), new ActionParameterInfo("copyReferralText", typeof(bool), copyReferralText), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Books a single slot for a waiting-list item. The item reference comes first here, which
        /// is the reverse of the referral overloads where the slot comes first.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> AddAppointmentForWaitingListItemAsync([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference waitingListItemId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotId, ServiceViewOptions options)
        {
            // Entries are listed in the same order as the method's parameters. The parameter names
            // and types must match the contract's names and types.
            var actionInfo = new ActionInfo("AddAppointmentForWaitingListItemAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AddAppointmentForWaitingListItem", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AddAppointmentForWaitingListItemResponse", new ActionParameterInfo[] { new ActionParameterInfo("waitingListItemId", typeof(HiXObjectReference), waitingListItemId), new ActionParameterInfo("slotId", typeof(HiXObjectReference), slotId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Notifying variant of the single waiting-list booking. It sends the same payload under a
        /// different action.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> AddAppointmentForWaitingListItemAndNotifyAsync([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference waitingListItemId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotId, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("AddAppointmentForWaitingListItemAndNotifyAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AddAppointmentForWaitingListItemAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AddAppointmentForWaitingListItemAndNotifyResponse", new ActionParameterInfo[] { new ActionParameterInfo("waitingListItemId", typeof(HiXObjectReference), waitingListItemId), new ActionParameterInfo("slotId", typeof(HiXObjectReference), slotId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Combined booking: several slots are passed as one collection reference for a single
        /// waiting-list item.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> AddCombiAppointmentForWaitingListItemAsync([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference waitingListItemId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, ServiceViewOptions options)
        {
            // The slots are declared as HiXCollectionReference, not HiXObjectReference. The
            // declared type must match the contract, or the wire description will disagree with
            // the service.
            var actionInfo = new ActionInfo("AddCombiAppointmentForWaitingListItemAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AddCombiAppointmentForWaitingListItem", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AddCombiAppointmentForWaitingListItemResponse", new ActionParameterInfo[] { new ActionParameterInfo("waitingListItemId", typeof(HiXObjectReference), waitingListItemId), new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Notifying variant of the combined waiting-list booking.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> AddCombiAppointmentForWaitingListItemAndNotifyAsync([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference waitingListItemId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("AddCombiAppointmentForWaitingListItemAndNotifyAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AddCombiAppointmentForWaitingListItemAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AddCombiAppointmentForWaitingListItemAndNotifyResponse", new ActionParameterInfo[] { new ActionParameterInfo("waitingListItemId", typeof(HiXObjectReference), waitingListItemId), new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Combined booking for a referral. There is no copyReferralText flag here, unlike the
        /// single-slot referral overloads.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterCombiAppointmentForReferralAsync([HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, [HiXClassId("WEBAGEN_VERWIJS")] HiXObjectReference referralId, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("RegisterCombiAppointmentForReferralAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferral", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferralResponse", new ActionParameterInfo[] { new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("referralId", typeof(HiXObjectReference), referralId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Notifying variant of the combined referral booking.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterCombiAppointmentForReferralAndNotifyAsync([HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, [HiXClassId("WEBAGEN_VERWIJS")] HiXObjectReference referralId, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("RegisterCombiAppointmentForReferralAndNotifyAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferralAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferralAndNotifyResponse", new ActionParameterInfo[] { new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("referralId", typeof(HiXObjectReference), referralId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Combined booking against a referral definition instead of a concrete referral. The
        /// definition comes first, then the slots.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterCombiAppointmentForReferralDefinitionAsync([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("RegisterCombiAppointmentForReferralDefinitionAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferralDefinition", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferralDefinitionResponse", new ActionParameterInfo[] { new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Notifying variant of the combined referral-definition booking.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterCombiAppointmentForReferralDefinitionAndNotifyAsync([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("RegisterCombiAppointmentForReferralDefinitionAndNotifyAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferralDefinitionAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferralDefinitionAndNotifyResponse", new ActionParameterInfo[] { new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Like the combined referral-definition booking, but it also sends a free-text remark. The
        /// remark is passed through unchanged, including null or empty.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterCombiAppointmentForReferralDefinitionWithRemarkAsync([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, string remark, ServiceViewOptions options)
        {
            // The remark sits between slotIds and options, matching the parameter order of the
            // method.
            var actionInfo = new ActionInfo("RegisterCombiAppointmentForReferralDefinitionWithRemarkAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferralDefinitionWithRemark", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferralDefinitionWithRemarkResponse", new ActionParameterInfo[] { new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("remark", typeof(string), remark), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Notifying variant of the booking with a remark. It carries the same four entries in the
        /// same order.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterCombiAppointmentForReferralDefinitionWithRemarkAndNotifyAsync([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, [HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, string remark, ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo("RegisterCombiAppointmentForReferralDefinitionWithRemarkAndNotifyAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferralDefinitionWithRemarkAndNotify", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterCombiAppointmentForReferralDefinitionWithRemarkAndNotifyResponse", new ActionParameterInfo[] { new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("slotIds", typeof(HiXCollectionReference), slotIds), new ActionParameterInfo("remark", typeof(string), remark), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            return (ExchangeObjectWithStatus<AgendaStatus>)(await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }
    }
}
