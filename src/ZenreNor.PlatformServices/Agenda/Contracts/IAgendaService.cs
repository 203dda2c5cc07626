/*
 * Declares the agenda service contract as one interface whose operations read agendas, subagendas,
 * slots, appointments, combination appointments, waiting-list items, referrals and homecare
 * activities, and plan, modify, cancel, check in, block or authorize them. Each method carries
 * OperationContract, and references to domain records travel as HiXObjectReference or
 * HiXCollectionReference values whose HiXClassId tag states which record class is expected.
 * Results come back as ExchangeObject, ExchangeCollection, ExchangeObjectWithStatus<AgendaStatus>,
 * bool, DateTime or a byte array, and each operation that returns an Exchange type takes a
 * ServiceQueryOptions or ServiceViewOptions as its last parameter. Many write operations come in
 * families that repeat one parameter list, adding a remark string in the WithRemark form and
 * keeping the same list in the AndNotify form.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;

namespace ZenreNor.PlatformServices.Agenda.Contracts
{
    /// <summary>
    /// The ServiceContract attribute ties every operation below to one contract namespace string,
    /// so renaming or reordering methods here changes what bound clients see under that namespace.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IAgendaService
    {
        /// <summary>
        /// Takes no agenda or patient reference, only query options, so which agendas come back is
        /// decided by the calling context; the AGENDA_AGENDA tag on the result matches the agendaId
        /// parameter of GetSubAgendasForAgenda and of the agenda-level lookups further down, so an
        /// item from this collection can feed those calls.
        /// </summary>
        [OperationContract]
        [return: HiXClassId("AGENDA_AGENDA")]
        ExchangeCollection GetMyAgendas(ServiceQueryOptions options);

        /// <summary>
        /// Returns AGENDA_SUBAGEND records, the same class id taken by subAgendaId or subagendaId
        /// in the consultation-slot, appointment-code, location and free-slot lookups, which is how
        /// a caller walks from an agenda down to bookable time.
        /// </summary>
        [OperationContract]
        [return: HiXClassId("AGENDA_SUBAGEND")]
        ExchangeCollection GetSubAgendasForAgenda([HiXClassId("AGENDA_AGENDA")]HiXObjectReference agendaId, ServiceQueryOptions options);

        /// <summary>
        /// ClientRegistryRegisterGetMethod appears on four operations in this contract: this one,
        /// GetSlot, GetCombiAppointment and GetReferral, each a single-record fetch by its own
        /// reference plus ServiceViewOptions.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeObject GetAppointment([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId, ServiceViewOptions options);

        /// <summary>
        /// Returns raw bytes rather than an exchange wrapper and accepts no options parameter, so
        /// nothing in the contract lets the caller shape the output; the byte layout is decided by
        /// the implementation.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        byte[] GetAppoinmentAsIcs([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId);

        /// <summary>
        /// This lookup and the ByMutationUser lookup below take the same appointment reference and
        /// options and both return AGENDA_MUTATIE collections; the signatures are identical, so any
        /// difference in which mutations come back lies entirely in the implementation.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_MUTATIE")]
        ExchangeCollection GetAppointmentMutationsForAppointment([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId, ServiceQueryOptions options);

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_MUTATIE")]
        ExchangeCollection GetAppointmentMutationsForAppointmentByMutationUser([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId, ServiceQueryOptions options);

        /// <summary>
        /// The three flags are independent booleans, so any combination is a legal call; passing
        /// all three as false is accepted by the signature, and what it yields is left to the
        /// implementation.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("WEBAGEN_VERWIJS")]
        ExchangeCollection GetReferrals(bool includeOpenReferrals, bool includePlannedReferrals, bool includeCancelledReferrals, ServiceQueryOptions options);

        /// <summary>
        /// Returns the appointment wrapped together with an AgendaStatus, so a caller has both the
        /// record and a status value to inspect; the TooLate variant below has exactly the same
        /// parameters and return shape.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeObjectWithStatus<AgendaStatus> RegisterPresenceForAppointment([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId, ServiceViewOptions options);

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeObjectWithStatus<AgendaStatus> RegisterPresenceStatusTooLateForAppointment([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId, ServiceViewOptions options);

        /// <summary>
        /// Needs both an AGENDA_COMBINAT reference and a WEBAGEN_AGVRWVRG reference and resolves
        /// them to a single AGENDA_AFSPRAAK record rather than a collection.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeObject GetPrimaryAppointment([HiXClassId("AGENDA_COMBINAT")]HiXObjectReference combiAppointmentId, [HiXClassId("WEBAGEN_AGVRWVRG")]HiXObjectReference referralDefinitionId, ServiceViewOptions options);

        /// <summary>
        /// Carries no HiXPatientRequired attribute, unlike the ForExistingCombi variant below;
        /// preferredLocationId and currentSlotId are marked AllowNull, so null is a valid argument
        /// for those two, while startDate, endDate and searchMonths are all passed together and
        /// their interplay is left to the implementation.
        /// </summary>
        [OperationContract]
        [return: HiXClassId("DYN_AGN_COMBSEARRES")]
        ExchangeObject SearchFreeCombiAppointmentSlots([HiXClassId("WEBAGEN_AGVRWVRG")]HiXObjectReference referralDefinitionId, [HiXClassId("AGENDA_AGENLOC")][HiXParameter(AllowNull = true)]HiXObjectReference preferredLocationId, DateTime startDate, DateTime endDate, int searchMonths, [HiXClassId("AGENDA_AFSPRAAKSLOT")][HiXParameter(AllowNull = true)]HiXObjectReference currentSlotId, ServiceViewOptions options);

        /// <summary>
        /// Swaps the referral definition for an existing AGENDA_COMBINAT reference, drops the
        /// preferred location, and still allows a null currentSlotId; the result is the same
        /// DYN_AGN_COMBSEARRES single object as the referral-definition search.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("DYN_AGN_COMBSEARRES")]
        ExchangeObject SearchFreeCombiAppointmentSlotsForExistingCombi([HiXClassId("AGENDA_COMBINAT")]HiXObjectReference combiAppointmentId, DateTime startDate, DateTime endDate, int searchMonths, [HiXClassId("AGENDA_AFSPRAAKSLOT")][HiXParameter(AllowNull = true)]HiXObjectReference currentSlotId, ServiceViewOptions options);

        /// <summary>
        /// Takes only a referral definition and minimumSearchDays and returns a plain slot
        /// collection; SearchFreeAppointmentSlotsMinimalSettings further down has the same shape
        /// with an extra minimumSlotCount, so the two must not be confused when called
        /// positionally.
        /// </summary>
        [OperationContract]
        [return: HiXClassId("AGENDA_AFSPRAAKSLOT")]
        ExchangeCollection SearchFreeCombiAppointmentSlotsMinimalSettings([HiXClassId("WEBAGEN_AGVRWVRG")]HiXObjectReference referralDefinitionId, int minimumSearchDays, ServiceViewOptions options);

        /// <summary>
        /// HiXPatientRequired is set to Recommended here instead of the default form used on most
        /// patient operations; the other Recommended operations are the authorization group near
        /// the end of the contract.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Recommended)]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("AGENDA_AFSPRAAKSLOT")]
        ExchangeObject GetSlot([HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotId, ServiceViewOptions options);

        /// <summary>
        /// The two booleans select future and historical appointments independently;
        /// GetAppointmentsWithOverview below inserts an OVZGEN_OVZGEN reference before the options
        /// and otherwise keeps the same parameters.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeCollection GetAppointments(bool showFutureAppointments, bool showHistoricalAppointments, ServiceQueryOptions options);

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeCollection GetAppointmentsWithOverview(bool showFutureAppointments, bool showHistoricalAppointments, [HiXClassId("OVZGEN_OVZGEN")]HiXObjectReference hixOverviewId, ServiceQueryOptions options);

        /// <summary>
        /// Returns AGENDA_COMBINAT records, the same class id used for waitingListItemId and
        /// combiAppointmentId elsewhere, so an item from this list can be passed to the
        /// waiting-list planning, search and CanPlan operations.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_COMBINAT")]
        ExchangeCollection GetWaitingListForPatient(ServiceQueryOptions options);

        /// <summary>
        /// Books one slot against one WEBAGEN_VERWIJS referral; copyReferralText is a plain bool
        /// with no default, so every caller states it explicitly, and the AndNotify twin below
        /// repeats the parameter list unchanged.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeObjectWithStatus<AgendaStatus> RegisterAppointmentForReferral([HiXClassId("AGENDA_AFSPRAAKSLOT")]HiXObjectReference slotIds, [HiXClassId("WEBAGEN_VERWIJS")]HiXObjectReference referralId, bool copyReferralText, ServiceViewOptions options);

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeObjectWithStatus<AgendaStatus> RegisterAppointmentForReferralAndNotify([HiXClassId("AGENDA_AFSPRAAKSLOT")]HiXObjectReference slotIds, [HiXClassId("WEBAGEN_VERWIJS")]HiXObjectReference referralId, bool copyReferralText, ServiceViewOptions options);

        /// <summary>
        /// Plans a single slot for a waiting-list item; the combi variants two members further on
        /// take a HiXCollectionReference of slots instead and return AGENDA_COMBINAT rather than
        /// AGENDA_AFSPRAAK.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeObjectWithStatus<AgendaStatus> AddAppointmentForWaitingListItem([HiXClassId("AGENDA_COMBINAT")]HiXObjectReference waitingListItemId, [HiXClassId("AGENDA_AFSPRAAKSLOT")]HiXObjectReference slotId, ServiceViewOptions options);

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeObjectWithStatus<AgendaStatus> AddAppointmentForWaitingListItemAndNotify([HiXClassId("AGENDA_COMBINAT")]HiXObjectReference waitingListItemId, [HiXClassId("AGENDA_AFSPRAAKSLOT")]HiXObjectReference slotId, ServiceViewOptions options);

        /// <summary>
        /// Slot references arrive as one HiXCollectionReference, so several slots are booked in one
        /// call and the result is the combination record with its AgendaStatus.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_COMBINAT")]
        ExchangeObjectWithStatus<AgendaStatus> AddCombiAppointmentForWaitingListItem([HiXClassId("AGENDA_COMBINAT")]HiXObjectReference waitingListItemId, [HiXClassId("AGENDA_AFSPRAAKSLOT")]HiXCollectionReference slotIds, ServiceViewOptions options);

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_COMBINAT")]
        ExchangeObjectWithStatus<AgendaStatus> AddCombiAppointmentForWaitingListItemAndNotify([HiXClassId("AGENDA_COMBINAT")]HiXObjectReference waitingListItemId, [HiXClassId("AGENDA_AFSPRAAKSLOT")]HiXCollectionReference slotIds, ServiceViewOptions options);

        /// <summary>
        /// Combi booking for a referral takes slots first and the referral second and has no
        /// copyReferralText flag, unlike the single-slot RegisterAppointmentForReferral.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_COMBINAT")]
        ExchangeObjectWithStatus<AgendaStatus> RegisterCombiAppointmentForReferral([HiXClassId("AGENDA_AFSPRAAKSLOT")]HiXCollectionReference slotIds, [HiXClassId("WEBAGEN_VERWIJS")]HiXObjectReference referralId, ServiceViewOptions options);

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_COMBINAT")]
        ExchangeObjectWithStatus<AgendaStatus> RegisterCombiAppointmentForReferralAndNotify([HiXClassId("AGENDA_AFSPRAAKSLOT")]HiXCollectionReference slotIds, [HiXClassId("WEBAGEN_VERWIJS")]HiXObjectReference referralId, ServiceViewOptions options);

        /// <summary>
        /// For referral definitions the combi form puts referralDefinitionId before slotIds,
        /// whereas the single-slot RegisterAppointmentForReferralDefinition family further down
        /// puts slotId first; positional callers must follow each order as declared.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_COMBINAT")]
        ExchangeObjectWithStatus<AgendaStatus> RegisterCombiAppointmentForReferralDefinition([HiXClassId("WEBAGEN_AGVRWVRG")]HiXObjectReference referralDefinitionId, [HiXClassId("AGENDA_AFSPRAAKSLOT")]HiXCollectionReference slotIds, ServiceViewOptions options);

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_COMBINAT")]
        ExchangeObjectWithStatus<AgendaStatus> RegisterCombiAppointmentForReferralDefinitionAndNotify([HiXClassId("WEBAGEN_AGVRWVRG")]HiXObjectReference referralDefinitionId, [HiXClassId("AGENDA_AFSPRAAKSLOT")]HiXCollectionReference slotIds, ServiceViewOptions options);

        /// <summary>
        /// The WithRemark forms add a free-text remark string just before the options and otherwise
        /// match the plain forms, so the four referral-definition combi operations differ only in
        /// remark and notification.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_COMBINAT")]
        ExchangeObjectWithStatus<AgendaStatus> RegisterCombiAppointmentForReferralDefinitionWithRemark([HiXClassId("WEBAGEN_AGVRWVRG")]HiXObjectReference referralDefinitionId, [HiXClassId("AGENDA_AFSPRAAKSLOT")]HiXCollectionReference slotIds, string remark, ServiceViewOptions options);

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_COMBINAT")]
        ExchangeObjectWithStatus<AgendaStatus> RegisterCombiAppointmentForReferralDefinitionWithRemarkAndNotify([HiXClassId("WEBAGEN_AGVRWVRG")]HiXObjectReference referralDefinitionId, [HiXClassId("AGENDA_AFSPRAAKSLOT")]HiXCollectionReference slotIds, string remark, ServiceViewOptions options);

        /// <summary>
        /// Marked Obsolete without a message, so any compiled use of it raises a compiler warning
        /// while the operation still stays in the contract.
        /// </summary>
        [OperationContract]
        [Obsolete]
        [return: HiXClassId("AGENDA_AFSPRAAKSLOT")]
        ExchangeCollection GetSlotCollection([HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXCollectionReference slotIds, ServiceViewOptions options);

        /// <summary>
        /// The modification reason is marked AllowNull, so null may be sent;
        /// IsCombiAppointmentModificationReasonRequired further down takes the same combination
        /// reference and returns a bool about that reason.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_COMBINAT")]
        ExchangeObjectWithStatus<AgendaStatus> ModifyCombiAppointment([HiXClassId("AGENDA_COMBINAT")]HiXObjectReference combiAppointmentId, [HiXClassId("AGENDA_AFSPRAAKSLOT")]HiXCollectionReference slotIds, [HiXParameter(AllowNull = true)] [HiXClassId("AGENDA_MUTATIEREDEN")]HiXObjectReference appointmentModificationReasonId, ServiceViewOptions options);

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_COMBINAT")]
        ExchangeObjectWithStatus<AgendaStatus> ModifyCombiAppointmentAndNotify([HiXClassId("AGENDA_COMBINAT")]HiXObjectReference combiAppointmentId, [HiXClassId("AGENDA_AFSPRAAKSLOT")]HiXCollectionReference slotIds, [HiXParameter(AllowNull = true)] [HiXClassId("AGENDA_MUTATIEREDEN")]HiXObjectReference appointmentModificationReasonId, ServiceViewOptions options);

        /// <summary>
        /// Adds a remark string after the nullable modification reason; the AndNotify form that
        /// follows has exactly this parameter list.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_COMBINAT")]
        ExchangeObjectWithStatus<AgendaStatus> ModifyCombiAppointmentWithRemark([HiXClassId("AGENDA_COMBINAT")]HiXObjectReference combiAppointmentId, [HiXClassId("AGENDA_AFSPRAAKSLOT")]HiXCollectionReference slotIds, [HiXParameter(AllowNull = true)] [HiXClassId("AGENDA_MUTATIEREDEN")]HiXObjectReference appointmentModificationReasonId, string remark, ServiceViewOptions options);

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_COMBINAT")]
        ExchangeObjectWithStatus<AgendaStatus> ModifyCombiAppointmentWithRemarkAndNotify([HiXClassId("AGENDA_COMBINAT")]HiXObjectReference combiAppointmentId, [HiXClassId("AGENDA_AFSPRAAKSLOT")]HiXCollectionReference slotIds, [HiXParameter(AllowNull = true)] [HiXClassId("AGENDA_MUTATIEREDEN")]HiXObjectReference appointmentModificationReasonId, string remark, ServiceViewOptions options);

        /// <summary>
        /// Fetches a single combination record by reference; its AGENDA_COMBINAT tag is the class
        /// id returned by the combi booking and modification operations, so their results can be
        /// re-read here.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("AGENDA_COMBINAT")]
        ExchangeObject GetCombiAppointment([HiXClassId("AGENDA_COMBINAT")]HiXObjectReference combiAppointmentId, ServiceViewOptions options);

        /// <summary>
        /// Returns only a bool for the referral and exposes no reason, so a false result carries no
        /// explanation through this contract.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        bool CanPlanAppointmentWithReferral([HiXClassId("WEBAGEN_VERWIJS")]HiXObjectReference referralId);

        /// <summary>
        /// Unlike the other CanPlan checks, this one also takes an AgendaServicePlanRights value,
        /// so the answer can differ for the same referral definition depending on the rights
        /// passed.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        bool CanPlanAppointmentWithReferralDefinition([HiXClassId("WEBAGEN_AGVRWVRG")]HiXObjectReference referralDefinitionId, AgendaServicePlanRights planRights);

        [OperationContract]
        [HiXPatientRequired]
        bool CanPlanAppointmentForWaitingListItem([HiXClassId("AGENDA_COMBINAT")]HiXObjectReference waitingListItemId);

        /// <summary>
        /// Takes the same ORDERCOM_GLOBACT and ORDERCOM_ORDER pair as SearchFreeSlotsWithWorkflow,
        /// while the workflow booking operations take only the ORDERCOM_ORDER reference plus a
        /// slot.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        bool CanPlanAppointmentForWorkflow([HiXClassId("ORDERCOM_GLOBACT")]HiXObjectReference globalActionId, [HiXClassId("ORDERCOM_ORDER")]HiXObjectReference workflowId);

        /// <summary>
        /// Single-slot booking for a referral definition, with slotId before referralDefinitionId;
        /// its three siblings add notification, a remark, or both, and keep this order.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeObjectWithStatus<AgendaStatus> RegisterAppointmentForReferralDefinition([HiXClassId("AGENDA_AFSPRAAKSLOT")]HiXObjectReference slotId, [HiXClassId("WEBAGEN_AGVRWVRG")]HiXObjectReference referralDefinitionId, ServiceViewOptions options);

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeObjectWithStatus<AgendaStatus> RegisterAppointmentForReferralDefinitionAndNotify([HiXClassId("AGENDA_AFSPRAAKSLOT")]HiXObjectReference slotId, [HiXClassId("WEBAGEN_AGVRWVRG")]HiXObjectReference referralDefinitionId, ServiceViewOptions options);

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeObjectWithStatus<AgendaStatus> RegisterAppointmentForReferralDefinitionWithRemark([HiXClassId("AGENDA_AFSPRAAKSLOT")]HiXObjectReference slotId, [HiXClassId("WEBAGEN_AGVRWVRG")]HiXObjectReference referralDefinitionId, string remark, ServiceViewOptions options);

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeObjectWithStatus<AgendaStatus> RegisterAppointmentForReferralDefinitionWithRemarkAndNotify([HiXClassId("AGENDA_AFSPRAAKSLOT")]HiXObjectReference slotId, [HiXClassId("WEBAGEN_AGVRWVRG")]HiXObjectReference referralDefinitionId, string remark, ServiceViewOptions options);

        /// <summary>
        /// appointmentCancelReasonId is AllowNull and deleteQuestionnaireResults has no default;
        /// IsAppointmentCancelReasonRequired takes the same appointment reference and returns a
        /// bool about that reason.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeObjectWithStatus<AgendaStatus> DeleteAppointment([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId, [HiXParameter(AllowNull = true)] [HiXClassId("AGENDA_MUTATIEREDEN")]HiXObjectReference appointmentCancelReasonId, bool deleteQuestionnaireResults, ServiceViewOptions options);

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeObjectWithStatus<AgendaStatus> DeleteAppointmentAndNotify([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId, [HiXParameter(AllowNull = true)] [HiXClassId("AGENDA_MUTATIEREDEN")]HiXObjectReference appointmentCancelReasonId, bool deleteQuestionnaireResults, ServiceViewOptions options);

        /// <summary>
        /// The combination delete mirrors the single delete parameter for parameter but takes and
        /// returns AGENDA_COMBINAT, and pairs with IsCombiAppointmentCancelReasonRequired.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_COMBINAT")]
        ExchangeObjectWithStatus<AgendaStatus> DeleteCombiAppointment([HiXClassId("AGENDA_COMBINAT")]HiXObjectReference combiAppointmentId, [HiXParameter(AllowNull = true)] [HiXClassId("AGENDA_MUTATIEREDEN")]HiXObjectReference appointmentCancelReasonId, bool deleteQuestionnaireResults, ServiceViewOptions options);

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_COMBINAT")]
        ExchangeObjectWithStatus<AgendaStatus> DeleteCombiAppointmentAndNotify([HiXClassId("AGENDA_COMBINAT")]HiXObjectReference combiAppointmentId, [HiXParameter(AllowNull = true)] [HiXClassId("AGENDA_MUTATIEREDEN")]HiXObjectReference appointmentCancelReasonId, bool deleteQuestionnaireResults, ServiceViewOptions options);

        /// <summary>
        /// Moves one appointment to one slot; the modification reason may be null, and the
        /// WithRemark forms below insert a remark string after that reason.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeObjectWithStatus<AgendaStatus> ModifyAppointment([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId, [HiXClassId("AGENDA_AFSPRAAKSLOT")]HiXObjectReference slotId, [HiXParameter(AllowNull = true)] [HiXClassId("AGENDA_MUTATIEREDEN")]HiXObjectReference appointmentModificationReasonId, ServiceViewOptions options);

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeObjectWithStatus<AgendaStatus> ModifyAppointmentAndNotify([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId, [HiXClassId("AGENDA_AFSPRAAKSLOT")]HiXObjectReference slotId, [HiXParameter(AllowNull = true)] [HiXClassId("AGENDA_MUTATIEREDEN")]HiXObjectReference appointmentModificationReasonId, ServiceViewOptions options);

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeObjectWithStatus<AgendaStatus> ModifyAppointmentWithRemark([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId, [HiXClassId("AGENDA_AFSPRAAKSLOT")]HiXObjectReference slotId, [HiXParameter(AllowNull = true)] [HiXClassId("AGENDA_MUTATIEREDEN")]HiXObjectReference appointmentModificationReasonId, string remark, ServiceViewOptions options);

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeObjectWithStatus<AgendaStatus> ModifyAppointmentWithRemarkAndNotify([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId, [HiXClassId("AGENDA_AFSPRAAKSLOT")]HiXObjectReference slotId, [HiXParameter(AllowNull = true)] [HiXClassId("AGENDA_MUTATIEREDEN")]HiXObjectReference appointmentModificationReasonId, string remark, ServiceViewOptions options);

        /// <summary>
        /// Returns a bare DateTime for the appointment; the contract defines no sentinel value, so
        /// how a missing start is signalled is left to the implementation.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        DateTime GetFirstAppointmentStartDateTime([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId);

        /// <summary>
        /// CanEditAppointment and CanCancelAppointment further down are separate from
        /// IsUpdateAppointmentAllowed and IsCancelAppointmentAllowed near the end; each takes just
        /// the appointment reference and returns a bool.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        bool CanEditAppointment([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId);

        /// <summary>
        /// Shares its trailing parameters with the waiting-list, referral-definition and workflow
        /// searches: a start and end date, a begin and end time passed as four separate DateTime
        /// values, a minimum slot count and a WeekDay value.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAKSLOT")]
        ExchangeCollection SearchFreeSlotsWithAppointment([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId, DateTime startDate, DateTime endDate, DateTime beginTime, DateTime endTime, int minimumNumberOfSlots, WeekDay days, ServiceViewOptions options);

        /// <summary>
        /// Has the same referral-definition plus minimumSearchDays shape as
        /// SearchFreeCombiAppointmentSlotsMinimalSettings with an extra minimumSlotCount, and
        /// carries no HiXPatientRequired attribute.
        /// </summary>
        [OperationContract]
        [return: HiXClassId("AGENDA_AFSPRAAKSLOT")]
        ExchangeCollection SearchFreeAppointmentSlotsMinimalSettings([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, int minimumSearchDays, int minimumSlotCount, ServiceViewOptions options);

        /// <summary>
        /// The waiting-list item parameter is tagged AGENDA_COMBINAT, so an item from
        /// GetWaitingListForPatient can be searched for directly.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAKSLOT")]
        ExchangeCollection SearchFreeSlotsWithWaitingListItem([HiXClassId("AGENDA_COMBINAT")]HiXObjectReference waitingListItem, DateTime startDate, DateTime endDate, DateTime beginTime, DateTime endTime, int minimumNumberOfSlots, WeekDay days, ServiceViewOptions options);

        /// <summary>
        /// Carries no HiXPatientRequired attribute; preferredSubAgendaId and preferredLocationId
        /// are both AllowNull and come after the WeekDay value, so positional callers must pass
        /// nulls there when they have no preference.
        /// </summary>
        [OperationContract]
        [return: HiXClassId("AGENDA_AFSPRAAKSLOT")]
        ExchangeCollection SearchFreeAppointmentSlots([HiXClassId("WEBAGEN_AGVRWVRG")]HiXObjectReference referralDefinitionId, DateTime startDate, DateTime endDate, DateTime beginTime, DateTime endTime, int minimumNumberOfSlots, WeekDay days, [HiXClassId("AGENDA_SUBAGEND")][HiXParameter(AllowNull = true)]HiXObjectReference preferredSubAgendaId, [HiXClassId("AGENDA_AGENLOC")][HiXParameter(AllowNull = true)]HiXObjectReference preferredLocationId, ServiceViewOptions options);

        [OperationContract]
        [HiXPatientRequired]
        bool CanCancelAppointment([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId);

        /// <summary>
        /// Fetches one referral by reference, the same WEBAGEN_VERWIJS class id that GetReferrals
        /// and CreateEmptyReferralAndPost return.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [ClientRegistryRegisterGetMethod]
        [return: HiXClassId("WEBAGEN_VERWIJS")]
        ExchangeObject GetReferral([HiXClassId("WEBAGEN_VERWIJS")]HiXObjectReference referralId, ServiceViewOptions options);

        /// <summary>
        /// The Next and Previous lookups for a subagenda take the same four parameters and return a
        /// bare DateTime; the two flags choose whether appointments and free spaces count as slots.
        /// </summary>
        [OperationContract]
        DateTime GetNextDateWithConsulationSlots([HiXClassId("AGENDA_SUBAGEND")]HiXObjectReference subAgendaId, DateTime currentDate, bool showAppointments, bool showFreeSpaces);

        [OperationContract]
        DateTime GetPreviousDateWithConsulationSlots([HiXClassId("AGENDA_SUBAGEND")]HiXObjectReference subAgendaId, DateTime currentDate, bool showAppointments, bool showFreeSpaces);

        /// <summary>
        /// Adds a splitBlockade flag to the two slot flags;
        /// GetConsultationSlotsWithoutChildAppointments below takes only the subagenda and date,
        /// and GetMyConsultationSlotsForDate drops the subagenda and relies on the calling context.
        /// </summary>
        [OperationContract]
        [return: HiXClassId("AGENDA_AFSPRAAKSLOT")]
        ExchangeCollection GetConsultationSlots([HiXClassId("AGENDA_SUBAGEND")]HiXObjectReference subAgendaId, DateTime date, bool showAppointments, bool showFreeSpaces, bool splitBlockade, ServiceQueryOptions options);

        [OperationContract]
        [return: HiXClassId("AGENDA_AFSPRAAKSLOT")]
        ExchangeCollection GetConsultationSlotsWithoutChildAppointments([HiXClassId("AGENDA_SUBAGEND")]HiXObjectReference subAgendaId, DateTime date, ServiceQueryOptions options);

        [OperationContract]
        [return: HiXClassId("AGENDA_AFSPRAAKSLOT")]
        ExchangeCollection GetMyConsultationSlotsForDate(DateTime date, bool showAppointments, bool showFreeSpaces, bool splitBlockade, ServiceQueryOptions options);

        /// <summary>
        /// Check-in and check-out each take the caller-supplied dateTime and return the plain
        /// appointment object, not an AgendaStatus wrapper.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeObject MarkAppointmentAsCheckedIn([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId, DateTime dateTime, ServiceViewOptions options);

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeObject MarkAppointmentAsCheckedOut([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId, DateTime dateTime, ServiceViewOptions options);

        /// <summary>
        /// Returns a WEBAGEN_VERWIJS record, the class id that RegisterAppointmentForReferral, its
        /// combi variants and CanPlanAppointmentWithReferral accept as referralId.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("WEBAGEN_VERWIJS")]
        ExchangeObject CreateEmptyReferralAndPost([HiXClassId("WEBAGEN_AGVRWVRG")]HiXObjectReference referralDefinitionId, ServiceViewOptions options);

        /// <summary>
        /// The four Is...ReasonRequired checks each take one appointment or combination reference
        /// and return a bool; their answers relate to the nullable reason parameters of the delete
        /// and modify operations.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        bool IsAppointmentCancelReasonRequired([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId);

        [OperationContract]
        [HiXPatientRequired]
        bool IsCombiAppointmentCancelReasonRequired([HiXClassId("AGENDA_COMBINAT")]HiXObjectReference combiAppointmentId);

        [OperationContract]
        [HiXPatientRequired]
        bool IsAppointmentModificationReasonRequired([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId);

        [OperationContract]
        [HiXPatientRequired]
        bool IsCombiAppointmentModificationReasonRequired([HiXClassId("AGENDA_COMBINAT")]HiXObjectReference combiAppointmentId);

        /// <summary>
        /// MarkAppointmentAsComplete takes a dateTime, while the NotComplete and NotPresent forms
        /// below take none; MarkAppointmentAsNotCompleteWithReason further down adds a required
        /// cancel-reason reference.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeObject MarkAppointmentAsComplete([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId, DateTime dateTime, ServiceViewOptions options);

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeObject MarkAppointmentAsNotComplete([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId, ServiceViewOptions options);

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeObject MarkAppointmentAsNotPresent([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId, ServiceViewOptions options);

        /// <summary>
        /// Returns nothing, so the outcome is not reported through the return value;
        /// CanTakeOnAppointment below takes the same reference and returns a bool.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        void TakeOnAppointment([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId);

        [OperationContract]
        [HiXPatientRequired]
        bool CanTakeOnAppointment([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId);

        /// <summary>
        /// Returns AGENDA_HCACTOVERVIEW records for a date range of the calling context, without a
        /// physician or agenda reference.
        /// </summary>
        [OperationContract]
        [return: HiXClassId("AGENDA_HCACTOVERVIEW")]
        ExchangeCollection GetMyHomecareActivitiesOverviewsForRange(DateTime startDate, DateTime endDate, ServiceQueryOptions options);

        /// <summary>
        /// Obsolete with a message naming GetMyHomecareActivityDetailsForDateRange; the replacement
        /// takes a start and end date and ServiceViewOptions and returns AGENDA_HCACTOVERVIEW
        /// instead of AGENDA_AFSPRAAK, so callers moving over must handle a different record class.
        /// </summary>
        [OperationContract]
        [Obsolete("Use 'GetMyHomecareActivityDetailsForDateRange' instead")]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeCollection GetMyHomecareActivitiesForDate(DateTime date, ServiceQueryOptions options);

        [OperationContract]
        bool IsHomecareActivitySettingEnabled();

        [OperationContract]
        [return: HiXClassId("AGENDA_HCACTOVERVIEW")]
        ExchangeCollection GetHomecareActivitiesOverviewsForAgendaAndDate([HiXClassId("AGENDA_AGENDA")]HiXObjectReference agendaId, DateTime date, ServiceQueryOptions options);

        /// <summary>
        /// Obsolete in favour of the executor date-range operation below, and its
        /// HiXPatientRequired is set to Forbidden rather than the default form.
        /// </summary>
        [OperationContract]
        [Obsolete("Use 'GetHomecareActivityDetailsForExecutorAndDateRange' instead")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Forbidden)]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeCollection GetHomecareActivitiesForExecuterAndDate([HiXClassId("CSZISLIB_ARTS")]HiXObjectReference physicianId, DateTime date, ServiceQueryOptions options);

        /// <summary>
        /// Replacement for the obsolete executer lookup: takes a CSZISLIB_ARTS reference with a
        /// date range and returns AGENDA_HCACTOVERVIEW records.
        /// </summary>
        [OperationContract]
        [return: HiXClassId("AGENDA_HCACTOVERVIEW")]
        ExchangeCollection GetHomecareActivityDetailsForExecutorAndDateRange([HiXClassId("CSZISLIB_ARTS")]HiXObjectReference physicianId, DateTime startDate, DateTime endDate, ServiceViewOptions options);

        [OperationContract]
        [return: HiXClassId("AGENDA_HCACTOVERVIEW")]
        ExchangeCollection GetMyHomecareActivityDetailsForDateRange(DateTime startDate, DateTime endDate, ServiceViewOptions options);

        /// <summary>
        /// Unlike MarkAppointmentAsNotComplete, the cancel reason here carries no AllowNull
        /// marking.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeObject MarkAppointmentAsNotCompleteWithReason([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId, [HiXClassId("AGENDA_MUTATIEREDEN")]HiXObjectReference cancelReasonId, ServiceViewOptions options);

        [OperationContract]
        [HiXPatientRequired]
        [NotImplemented]
        bool IsCancellationReasonSettingEnabled([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId);

        /// <summary>
        /// Agenda-level date navigation takes a SearchArgument value instead of the two bool flags
        /// used by the subagenda-level pair.
        /// </summary>
        [OperationContract]
        DateTime GetPreviousDateWithConsulationSlotsForAgenda([HiXClassId("AGENDA_AGENDA")]HiXObjectReference agendaId, DateTime fromDate, SearchArgument searchArgument);

        [OperationContract]
        DateTime GetNextDateWithConsulationSlotsForAgenda([HiXClassId("AGENDA_AGENDA")]HiXObjectReference agendaId, DateTime fromDate, SearchArgument searchArgument);

        /// <summary>
        /// HiXPatientRequired is Forbidden here, as it is on the three blockade operations that
        /// follow.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Forbidden)]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeCollection GetMyHomecareAppointmentsForDateTimeRange(DateTime startDateTime, DateTime endDateTime, ServiceQueryOptions options);

        /// <summary>
        /// Blockades are addressed with the AGENDA_AFSPRAAK class id, so DeleteBlockade and
        /// EditBlockade take the same kind of reference as ordinary appointments.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Forbidden)]
        bool DeleteBlockade([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId);

        /// <summary>
        /// The mutation reason carries no AllowNull marking here, and the new start, end and memo
        /// are passed as separate values; only a bool comes back.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Forbidden)]
        bool EditBlockade([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId, [HiXClassId("AGENDA_MUTATIEREDEN")]HiXObjectReference mutationReasonId, DateTime startDateTime, DateTime endDateTime, string memo);

        /// <summary>
        /// Takes a CSZISLIB_ARTS executer reference rather than an agenda or subagenda, and returns
        /// the created AGENDA_AFSPRAAK record.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Forbidden)]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeObject AddBlockade([HiXClassId("CSZISLIB_ARTS")]HiXObjectReference executerId, [HiXClassId("AGENDA_MUTATIEREDEN")]HiXObjectReference mutationReasonId, DateTime startDateTime, DateTime endDateTime, string memo, ServiceViewOptions options);

        [OperationContract]
        bool IsMobileMutateBlockadeSettingEnabledForUser();

        /// <summary>
        /// The present flag is passed with the appointment, and the result is wrapped with an
        /// AgendaStatus like the other presence operations.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeObjectWithStatus<AgendaStatus> CheckinVideoConsult([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId, bool present, ServiceViewOptions options);

        /// <summary>
        /// Both mutation-reason lookups filter by an AppointmentMutationReasonType value and return
        /// AGENDA_MUTATIEREDEN records, the class id used by the reason parameters of delete,
        /// modify, blockade and authorization operations.
        /// </summary>
        [OperationContract]
        [return: HiXClassId("AGENDA_MUTATIEREDEN")]
        ExchangeCollection GetAppointmentMutationReasonsOfTypeForExecuter(AppointmentMutationReasonType filterType, ServiceQueryOptions options);

        [OperationContract]
        [return: HiXClassId("AGENDA_MUTATIEREDEN")]
        ExchangeCollection GetAppointmentMutationReasonsOfTypeForAgenda([HiXClassId("AGENDA_AGENDA")]HiXObjectReference agendaId, AppointmentMutationReasonType filterType, ServiceQueryOptions options);

        /// <summary>
        /// Workflow booking takes only the ORDERCOM_ORDER reference and one slot; the AndNotify
        /// form repeats this parameter list.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeObjectWithStatus<AgendaStatus> RegisterAppointmentForWorkflow([HiXClassId("ORDERCOM_ORDER")]HiXObjectReference workflowId, [HiXClassId("AGENDA_AFSPRAAKSLOT")]HiXObjectReference slotId, ServiceViewOptions options);

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeObjectWithStatus<AgendaStatus> RegisterAppointmentForWorkflowAndNotify([HiXClassId("ORDERCOM_ORDER")]HiXObjectReference workflowId, [HiXClassId("AGENDA_AFSPRAAKSLOT")]HiXObjectReference slotId, ServiceViewOptions options);

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAKSLOT")]
        ExchangeCollection SearchFreeSlotsWithWorkflow([HiXClassId("ORDERCOM_GLOBACT")]HiXObjectReference globalActionId, [HiXClassId("ORDERCOM_ORDER")]HiXObjectReference workflowId, DateTime startDate, DateTime endDate, DateTime beginTime, DateTime endTime, int minimumNumberOfSlots, WeekDay days, ServiceViewOptions options);

        /// <summary>
        /// plannable is a nullable bool, so null is a third accepted value next to true and false.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("WEBAGEN_AGVRWCAT")]
        ExchangeCollection GetReferralCategoriesForPatient(bool? plannable, ServiceQueryOptions options);

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("WEBAGEN_AGVRWCAT")]
        ExchangeCollection GetReferralCategoriesForCaregiver(bool? plannable, ServiceQueryOptions options);

        /// <summary>
        /// agendaIds is AllowNull, so the caller may send a null collection instead of naming
        /// agendas.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeCollection GetPatientAppointmentsForAgendas([HiXClassId("AGENDA_AGENDA")][HiXParameter(AllowNull = true)]HiXCollectionReference agendaIds, bool showFutureAppointments, bool showHistoricalAppointments, ServiceQueryOptions options);

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_COMBINAT")]
        ExchangeCollection GetPatientWaitingListAppointmentsForAgendas([HiXClassId("AGENDA_AGENDA")][HiXParameter(AllowNull = true)]HiXCollectionReference agendaIds, ServiceQueryOptions options);

        [OperationContract]
        [return: HiXClassId("AGENDA_AGENDA")]
        ExchangeCollection GetMyAppointmentHistoryAgendas(ServiceQueryOptions options);

        /// <summary>
        /// The code and location lookups by agenda or subagenda return AGENDA_AFSPCODE and
        /// CSZISLIB_LOCATION records, the class ids that GetFreeTimeSlotsForSubagenda and
        /// AddAppointment accept.
        /// </summary>
        [OperationContract]
        [return: HiXClassId("AGENDA_AFSPCODE")]
        ExchangeCollection GetAppointmentCodesForAgenda([HiXClassId("AGENDA_AGENDA")]HiXObjectReference agendaId, ServiceQueryOptions options);

        [OperationContract]
        [return: HiXClassId("AGENDA_AFSPCODE")]
        ExchangeCollection GetAppointmentCodesForSubagenda([HiXClassId("AGENDA_SUBAGEND")]HiXObjectReference subagendaId, ServiceQueryOptions options);

        [OperationContract]
        [return: HiXClassId("CSZISLIB_LOCATION")]
        ExchangeCollection GetLocationsForSubagenda([HiXClassId("AGENDA_SUBAGEND")]HiXObjectReference subagendaId, ServiceQueryOptions options);

        /// <summary>
        /// Takes several subagendas as one collection; appointmentCodeId and locationId are
        /// AllowNull while the search date range is required.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAKSLOT")]
        ExchangeCollection GetFreeTimeSlotsForSubagenda([HiXClassId("AGENDA_SUBAGEND")]HiXCollectionReference subagendaIds, [HiXClassId("AGENDA_AFSPCODE")][HiXParameter(AllowNull = true)]HiXObjectReference appointmentCodeId, [HiXClassId("CSZISLIB_LOCATION")][HiXParameter(AllowNull = true)]HiXObjectReference locationId, DateTime searchDateStart, DateTime searchDateEnd, ServiceQueryOptions options);

        /// <summary>
        /// None of the references here carry AllowNull, and requestingPhysicianId comes third,
        /// right after subagendaId.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeObject AddAppointment([HiXClassId("AGENDA_AGENDA")] HiXObjectReference agendaId, [HiXClassId("AGENDA_SUBAGEND")] HiXObjectReference subagendaId, [HiXClassId("CSZISLIB_ARTS")] HiXObjectReference requestingPhysicianId, [HiXClassId("AGENDA_AFSPCODE")] HiXObjectReference appointmentCodeId, [HiXClassId("CSZISLIB_LOCATION")] HiXObjectReference locationId, DateTime startDateTime, DateTime endDateTime, string description, string memo, ServiceViewOptions options);

        /// <summary>
        /// UpdateAppointment orders its references differently from AddAppointment:
        /// appointmentCodeId and locationId come before requestingPhysicianId, and a nullable
        /// movementReasonId follows memo; mixing the two orders in positional calls swaps
        /// references of different classes.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeObject UpdateAppointment([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, [HiXClassId("AGENDA_AGENDA")] HiXObjectReference agendaId, [HiXClassId("AGENDA_SUBAGEND")] HiXObjectReference subagendaId, [HiXClassId("AGENDA_AFSPCODE")] HiXObjectReference appointmentCodeId, [HiXClassId("CSZISLIB_LOCATION")] HiXObjectReference locationId, [HiXClassId("CSZISLIB_ARTS")] HiXObjectReference requestingPhysicianId, DateTime startDateTime, DateTime endDateTime, string description, string memo, [HiXClassId("AGENDA_MUTATIEREDEN")][HiXParameter(AllowNull = true)] HiXObjectReference movementReasonId, ServiceViewOptions options);

        /// <summary>
        /// Returns only a bool and takes no options, unlike DeleteAppointment, which returns the
        /// status-wrapped record and also takes deleteQuestionnaireResults.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        bool CancelAppointment(
            [HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId,
            [HiXClassId("AGENDA_MUTATIEREDEN")][HiXParameter(AllowNull = true)]HiXObjectReference appointmentCancelReasonId);

        [OperationContract]
        bool IsCreateAppointmentSettingEnabled();

        [OperationContract]
        [HiXPatientRequired]
        bool IsUpdateAppointmentAllowed([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId);

        [OperationContract]
        [HiXPatientRequired]
        bool IsCancelAppointmentAllowed([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId);

        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_PLANDEF")]
        ExchangeObject GetPlanDefinitionFromWorkflow([HiXClassId("ORDERCOM_ORDER")]HiXObjectReference workflowId, ServiceViewOptions options);

        /// <summary>
        /// The authorization group mostly uses the Recommended patient setting;
        /// SetPatientAuthorizationValues keeps the default form and SetResourceAuthorizationValues
        /// is Forbidden.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Recommended)]
        bool CanAuthorizeAppointment([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId);

        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Recommended)]
        [return: HiXClassId("AGENDA_AFSPCODE")]
        ExchangeCollection GetAppointmentCodeLookupFromAppointment([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId, ServiceQueryOptions options);

        /// <summary>
        /// Keeps the default HiXPatientRequired form and returns EPISODE_DBCPER records, the class
        /// id SetPatientAuthorizationValues takes as dbcId.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("EPISODE_DBCPER")]
        ExchangeCollection GetDBCLookupFromAppointment([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId, ServiceQueryOptions options);

        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Recommended)]
        [return: HiXClassId("CSZISLIB_ARTS")]
        ExchangeCollection GetRequestingPhysicianLookupFromAppointment([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId, ServiceQueryOptions options);

        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Recommended)]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeCollection GetResourcesForAuthorization([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId, ServiceQueryOptions options);

        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Recommended)]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeCollection GetPatientAppointmentsForAuthorization([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId, ServiceQueryOptions options);

        /// <summary>
        /// notPresentReasonId is the only AllowNull reference here; the DBC and requesting
        /// physician references must be supplied.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeObject SetPatientAuthorizationValues([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference patientAppointmentId, [HiXClassId("EPISODE_DBCPER")]HiXObjectReference dbcId, [HiXClassId("CSZISLIB_ARTS")]HiXObjectReference requestingPhysicianId, [HiXClassId("AGENDA_MUTATIEREDEN")][HiXParameter(AllowNull = true)]HiXObjectReference notPresentReasonId, ServiceViewOptions options);

        /// <summary>
        /// Takes direct time as a whole number of minutes together with a separate bool saying
        /// whether it was registered.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Forbidden)]
        [return: HiXClassId("AGENDA_AFSPRAAK")]
        ExchangeObject SetResourceAuthorizationValues([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference resourceAppointmentId, int directTimeInMinutes, bool directTimeRegistered, ServiceViewOptions options);

        /// <summary>
        /// Takes an AGENDA_AFSPRAAK reference but its result is tagged AGENDA_AFSPRAAKSLOT, so
        /// callers receive a slot-class record rather than the appointment they passed in.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Recommended)]
        [return: HiXClassId("AGENDA_AFSPRAAKSLOT")]
        ExchangeObject AuthorizeAppointment([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId, [HiXClassId("AGENDA_AFSPCODE")]HiXObjectReference appointmentCodeId, [HiXClassId("CSZISLIB_ARTS")]HiXObjectReference requestingPhysicianId, ServiceViewOptions options);
    }
}
