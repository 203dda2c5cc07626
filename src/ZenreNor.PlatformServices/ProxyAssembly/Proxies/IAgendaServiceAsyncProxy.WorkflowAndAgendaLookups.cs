/*
 * Forwards each agenda operation in this part of the class to one shared asynchronous worker, so
 * none of these methods does network or business work itself. Every method packs its arguments
 * into an ActionInfo: an operation name, a request action URI, a response action URI equal to the
 * request URI with "Response" appended, an ordered list of name, declared type and value entries,
 * and the type it expects back. It then awaits the class field _workAsyncFunc with that ActionInfo
 * and casts the returned object to its declared result type. That field is the only state these
 * methods share; each call builds a fresh ActionInfo and keeps nothing afterwards.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using System;
    using System.Threading.Tasks;
    using ZenreNor.PlatformServices.Agenda.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;

    /// <summary>
    /// Client proxy for the IAgendaServiceAsync.
    /// </summary>
    public sealed partial class IAgendaServiceAsyncProxy : IAgendaServiceAsync, IServiceProxy
    {
        /// <summary>
        /// Forwards appointmentId and the present flag exactly as given. Both true and false pass
        /// through unchanged, so what the flag means is decided by whatever handles the action, not
        /// here.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> CheckinVideoConsultAsync(
            [HiXClassId("AGENDA_AFSPRAAK")]
            HiXObjectReference appointmentId,
            bool present,
            ServiceViewOptions options)
        {
            // The name string keeps the Async suffix while the URIs drop it:
            // "CheckinVideoConsultAsync" pairs with a request URI ending CheckinVideoConsult and a
            // response URI ending CheckinVideoConsultResponse. The trailing null fills the last
            // ActionInfo argument, and every method in this file passes null there.
            var actionInfo = new ActionInfo(
                "CheckinVideoConsultAsync",
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CheckinVideoConsult",
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CheckinVideoConsultResponse",
                new[]
                {
                    new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId),
                    new ActionParameterInfo("present", typeof(bool), present),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObjectWithStatus<AgendaStatus>),
                null);
            // ConfigureAwait(false) lets the continuation run without returning to the caller's
            // synchronization context, so a caller that blocks on this task from such a context
            // does not deadlock waiting for it. If the worker yields an object of another type,
            // the explicit cast throws InvalidCastException.
            return (ExchangeObjectWithStatus<AgendaStatus>)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// No agenda or appointment reference goes out here. Only the filter value and the query
        /// options are packed, so those two inputs are the whole request.
        /// </summary>
        public async Task<ExchangeCollection> GetAppointmentMutationReasonsOfTypeForExecuterAsync(
            AppointmentMutationReasonType filterType,
            ServiceQueryOptions options)
        {
            // ActionParameterInfo records the declared parameter type, so filterType is stored as
            // a boxed AppointmentMutationReasonType, not as a plain integer.
            var actionInfo = new ActionInfo(
                "GetAppointmentMutationReasonsOfTypeForExecuterAsync",
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentMutationReasonsOfTypeForExecuter",
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentMutationReasonsOfTypeForExecuterResponse",
                new[]
                {
                    new ActionParameterInfo("filterType", typeof(AppointmentMutationReasonType), filterType),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null);
            // Because the method is async, any exception from the worker or from the cast reaches
            // the caller as a faulted task instead of being thrown synchronously.
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// Same as the executer variant, plus an agendaId tagged with a class id string. The tag is
        /// attribute metadata only; the proxy itself does not check the reference against it.
        /// </summary>
        public async Task<ExchangeCollection> GetAppointmentMutationReasonsOfTypeForAgendaAsync(
            [HiXClassId("AGENDA_AGENDA")]
            HiXObjectReference agendaId,
            AppointmentMutationReasonType filterType,
            ServiceQueryOptions options)
        {
            // Three entries, one per parameter, listed in signature order with agendaId first.
            var actionInfo = new ActionInfo(
                "GetAppointmentMutationReasonsOfTypeForAgendaAsync",
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentMutationReasonsOfTypeForAgenda",
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentMutationReasonsOfTypeForAgendaResponse",
                new[]
                {
                    new ActionParameterInfo("agendaId", typeof(HiXObjectReference), agendaId),
                    new ActionParameterInfo("filterType", typeof(AppointmentMutationReasonType), filterType),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null);
            // The cast to ExchangeCollection works the same way as in every other
            // collection-returning method here.
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// workflowId and slotId have the same C# type but different class id tags, so the compiler
        /// cannot catch them being passed in swapped order.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterAppointmentForWorkflowAsync(
            [HiXClassId("ORDERCOM_ORDER")]
            HiXObjectReference workflowId,
            [HiXClassId("AGENDA_AFSPRAAKSLOT")]
            HiXObjectReference slotId,
            ServiceViewOptions options)
        {
            // Each value is stored under its own parameter name. A call with swapped arguments
            // therefore still reaches the worker labelled workflowId and slotId, but with the
            // wrong values.
            var actionInfo = new ActionInfo(
                "RegisterAppointmentForWorkflowAsync",
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForWorkflow",
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForWorkflowResponse",
                new[]
                {
                    new ActionParameterInfo("workflowId", typeof(HiXObjectReference), workflowId),
                    new ActionParameterInfo("slotId", typeof(HiXObjectReference), slotId),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObjectWithStatus<AgendaStatus>),
                null);
            // Returns the same status-wrapped shape as CheckinVideoConsultAsync; a worker fault or
            // a cast failure surfaces as a faulted task.
            return (ExchangeObjectWithStatus<AgendaStatus>)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// Has an identical signature and argument packing to RegisterAppointmentForWorkflowAsync.
        /// The operation name and the two URIs placed in ActionInfo are the only things that tell
        /// the two calls apart.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterAppointmentForWorkflowAndNotifyAsync(
            [HiXClassId("ORDERCOM_ORDER")]
            HiXObjectReference workflowId,
            [HiXClassId("AGENDA_AFSPRAAKSLOT")]
            HiXObjectReference slotId,
            ServiceViewOptions options)
        {
            // Apart from the name and the URIs, this ActionInfo is built exactly like the one
            // above, entry for entry.
            var actionInfo = new ActionInfo(
                "RegisterAppointmentForWorkflowAndNotifyAsync",
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForWorkflowAndNotify",
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterAppointmentForWorkflowAndNotifyResponse",
                new[]
                {
                    new ActionParameterInfo("workflowId", typeof(HiXObjectReference), workflowId),
                    new ActionParameterInfo("slotId", typeof(HiXObjectReference), slotId),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObjectWithStatus<AgendaStatus>),
                null);
            // The cast and the await behave as in RegisterAppointmentForWorkflowAsync.
            return (ExchangeObjectWithStatus<AgendaStatus>)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// Dates and times arrive as four separate DateTime values and are forwarded exactly as
        /// given, Kind included. The proxy does not compare startDate with endDate or beginTime
        /// with endTime, and it passes minimumNumberOfSlots through unchanged even when it is zero
        /// or negative.
        /// </summary>
        public async Task<ExchangeCollection> SearchFreeSlotsWithWorkflowAsync(
            [HiXClassId("ORDERCOM_GLOBACT")]
            HiXObjectReference globalActionId,
            [HiXClassId("ORDERCOM_ORDER")]
            HiXObjectReference workflowId,
            System.DateTime startDate,
            System.DateTime endDate,
            System.DateTime beginTime,
            System.DateTime endTime,
            int minimumNumberOfSlots,
            WeekDay days,
            ServiceViewOptions options)
        {
            // typeof(DateTime) names the same type as the declared System.DateTime. There are nine
            // entries, one per parameter, kept in signature order.
            var actionInfo = new ActionInfo(
                "SearchFreeSlotsWithWorkflowAsync",
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SearchFreeSlotsWithWorkflow",
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SearchFreeSlotsWithWorkflowResponse",
                new[]
                {
                    new ActionParameterInfo("globalActionId", typeof(HiXObjectReference), globalActionId),
                    new ActionParameterInfo("workflowId", typeof(HiXObjectReference), workflowId),
                    new ActionParameterInfo("startDate", typeof(DateTime), startDate),
                    new ActionParameterInfo("endDate", typeof(DateTime), endDate),
                    new ActionParameterInfo("beginTime", typeof(DateTime), beginTime),
                    new ActionParameterInfo("endTime", typeof(DateTime), endTime),
                    new ActionParameterInfo("minimumNumberOfSlots", typeof(int), minimumNumberOfSlots),
                    new ActionParameterInfo("days", typeof(WeekDay), days),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeCollection),
                null);
            // Only the result type and the cast differ from the status-returning methods; the
            // await pattern is the same.
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// plannable has three states, true, false and null, and null is passed on as itself rather
        /// than being turned into false.
        /// </summary>
        public async Task<ExchangeCollection> GetReferralCategoriesForPatientAsync(
            System.Nullable<bool> plannable,
            ServiceQueryOptions options)
        {
            // The entry records typeof(Nullable<bool>), not typeof(bool). When plannable is null,
            // the stored value is a null reference, because boxing an empty Nullable<bool>
            // produces null.
            var actionInfo = new ActionInfo(
                "GetReferralCategoriesForPatientAsync",
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetReferralCategoriesForPatient",
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetReferralCategoriesForPatientResponse",
                new[]
                {
                    new ActionParameterInfo("plannable", typeof(Nullable<bool>), plannable),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null);
            // The result is cast to ExchangeCollection as elsewhere.
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// Has the same parameters and packing as GetReferralCategoriesForPatientAsync; only the
        /// name and URIs differ.
        /// </summary>
        public async Task<ExchangeCollection> GetReferralCategoriesForCaregiverAsync(
            System.Nullable<bool> plannable,
            ServiceQueryOptions options)
        {
            // plannable is boxed under the same rule as in the patient variant, so a null argument
            // is stored as a null reference.
            var actionInfo = new ActionInfo(
                "GetReferralCategoriesForCaregiverAsync",
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetReferralCategoriesForCaregiver",
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetReferralCategoriesForCaregiverResponse",
                new[]
                {
                    new ActionParameterInfo("plannable", typeof(Nullable<bool>), plannable),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null);
            // Faults and cast failures surface through the returned task.
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// agendaIds is a collection reference marked AllowNull, so null is an accepted argument
        /// and is stored unchanged. The two booleans are independent, and every combination is
        /// forwarded as given, including both false.
        /// </summary>
        public async Task<ExchangeCollection> GetPatientAppointmentsForAgendasAsync(
            [HiXClassId("AGENDA_AGENDA")]
            [HiXParameter(AllowNull = true)]
            HiXCollectionReference agendaIds,
            bool showFutureAppointments,
            bool showHistoricalAppointments,
            ServiceQueryOptions options)
        {
            // Four entries in signature order; the two flags are boxed as bool.
            var actionInfo = new ActionInfo(
                "GetPatientAppointmentsForAgendasAsync",
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetPatientAppointmentsForAgendas",
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetPatientAppointmentsForAgendasResponse",
                new[]
                {
                    new ActionParameterInfo("agendaIds", typeof(HiXCollectionReference), agendaIds),
                    new ActionParameterInfo("showFutureAppointments", typeof(bool), showFutureAppointments),
                    new ActionParameterInfo("showHistoricalAppointments", typeof(bool), showHistoricalAppointments),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null);
            // The result is cast to ExchangeCollection, as elsewhere.
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// Uses the same agendaIds contract as GetPatientAppointmentsForAgendasAsync, including
        /// AllowNull, but has no future or historical flags.
        /// </summary>
        public async Task<ExchangeCollection> GetPatientWaitingListAppointmentsForAgendasAsync(
            [HiXClassId("AGENDA_AGENDA")]
            [HiXParameter(AllowNull = true)]
            HiXCollectionReference agendaIds,
            ServiceQueryOptions options)
        {
            // Two entries: the possibly null agendaIds and the query options.
            var actionInfo = new ActionInfo(
                "GetPatientWaitingListAppointmentsForAgendasAsync",
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetPatientWaitingListAppointmentsForAgendas",
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetPatientWaitingListAppointmentsForAgendasResponse",
                new[]
                {
                    new ActionParameterInfo("agendaIds", typeof(HiXCollectionReference), agendaIds),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null);
            // The await and cast follow the same pattern as the other lookups.
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// Returns patientAppointments this patient has visited in the past or have had cancelled.
        /// </summary>
        public async Task<ExchangeCollection> GetMyAppointmentHistoryAgendasAsync(
            ServiceQueryOptions options)
        {
            // The only input is the query options. No patient reference appears in the array, so
            // no argument here determines whose history comes back.
            var actionInfo = new ActionInfo(
                "GetMyAppointmentHistoryAgendasAsync",
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetMyAppointmentHistoryAgendas",
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetMyAppointmentHistoryAgendasResponse",
                new[]
                {
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null);
            // The result is cast to ExchangeCollection.
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// Returns the AppointmentCodes given a AgendaId
        /// </summary>
        public async Task<ExchangeCollection> GetAppointmentCodesForAgendaAsync(
            [HiXClassId("AGENDA_AGENDA")]
            HiXObjectReference agendaId,
            ServiceQueryOptions options)
        {
            // agendaId carries the agenda class id tag, while the subagenda methods below use a
            // different tag. References of the two kinds share a C# type, so the compiler cannot
            // stop one being passed as the other.
            var actionInfo = new ActionInfo(
                "GetAppointmentCodesForAgendaAsync",
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentCodesForAgenda",
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentCodesForAgendaResponse",
                new[]
                {
                    new ActionParameterInfo("agendaId", typeof(HiXObjectReference), agendaId),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null);
            // The result is cast to ExchangeCollection.
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// Returns the AppointmentCodes given a SubAgendaId
        /// </summary>
        public async Task<ExchangeCollection> GetAppointmentCodesForSubagendaAsync(
            [HiXClassId("AGENDA_SUBAGEND")]
            HiXObjectReference subagendaId,
            ServiceQueryOptions options)
        {
            // Packs subagendaId and the options in the same shape as
            // GetAppointmentCodesForAgendaAsync; only the tag, the name and the URIs differ.
            var actionInfo = new ActionInfo(
                "GetAppointmentCodesForSubagendaAsync",
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentCodesForSubagenda",
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentCodesForSubagendaResponse",
                new[]
                {
                    new ActionParameterInfo("subagendaId", typeof(HiXObjectReference), subagendaId),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null);
            // Faults and cast failures surface through the returned task.
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// Returns the locations given a SubAgendaId
        /// </summary>
        public async Task<ExchangeCollection> GetLocationsForSubagendaAsync(
            [HiXClassId("AGENDA_SUBAGEND")]
            HiXObjectReference subagendaId,
            ServiceQueryOptions options)
        {
            // Has the same inputs as GetAppointmentCodesForSubagendaAsync; only the operation name
            // and URIs select the locations lookup instead.
            var actionInfo = new ActionInfo(
                "GetLocationsForSubagendaAsync",
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetLocationsForSubagenda",
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetLocationsForSubagendaResponse",
                new[]
                {
                    new ActionParameterInfo("subagendaId", typeof(HiXObjectReference), subagendaId),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null);
            // The result is cast to ExchangeCollection.
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        /// <summary>
        /// Returns the freeTimeSlots given a SubAgendaId
        /// </summary>
        public async Task<ExchangeCollection> GetFreeTimeSlotsForSubagendaAsync(
            [HiXClassId("AGENDA_SUBAGEND")]
            HiXCollectionReference subagendaIds,
            [HiXClassId("AGENDA_AFSPCODE")]
            [HiXParameter(AllowNull = true)]
            HiXObjectReference appointmentCodeId,
            [HiXClassId("CSZISLIB_LOCATION")]
            [HiXParameter(AllowNull = true)]
            HiXObjectReference locationId,
            System.DateTime searchDateStart,
            System.DateTime searchDateEnd,
            ServiceQueryOptions options)
        {
            // subagendaIds is a collection reference without AllowNull, while appointmentCodeId
            // and locationId carry AllowNull; the proxy forwards all three unchanged, null or not.
            // searchDateStart and searchDateEnd are passed without being compared to each other.
            var actionInfo = new ActionInfo(
                "GetFreeTimeSlotsForSubagendaAsync",
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetFreeTimeSlotsForSubagenda",
                @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetFreeTimeSlotsForSubagendaResponse",
                new[]
                {
                    new ActionParameterInfo("subagendaIds", typeof(HiXCollectionReference), subagendaIds),
                    new ActionParameterInfo("appointmentCodeId", typeof(HiXObjectReference), appointmentCodeId),
                    new ActionParameterInfo("locationId", typeof(HiXObjectReference), locationId),
                    new ActionParameterInfo("searchDateStart", typeof(DateTime), searchDateStart),
                    new ActionParameterInfo("searchDateEnd", typeof(DateTime), searchDateEnd),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null);
            // As in every method here, the worker's result is awaited without context capture and
            // then cast to the declared return type.
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
    }
}
