using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;


namespace ZenreNor.PlatformServices.Agenda.Contracts
{
	/// <summary>
	/// Interface for the async version of the AgendaService service
	/// </summary>
	[ServiceContract(Namespace="http://schemas.zenrenor.com/platformservices/servicecontract", Name="IAgendaService")]
	public interface IAgendaServiceAsync
	{
		/// <summary>
		/// Service method to get the list of agenda's for the healthcare provider, the user is authenticating for.
		/// </summary>
		/// <param name="options">Query options</param>
		/// <returns>The asynchronous task with a list of HiX agenda's</returns>
		[OperationContract(Name="GetMyAgendas")]
		[return: HiXClassId("AGENDA_AGENDA")]
		Task<ExchangeCollection> GetMyAgendasAsync(
				ServiceQueryOptions options);
		/// <summary>
		/// Service method to get the list of subagenda's for a parent agenda .
		/// </summary>
		/// <param name="agendaId">Object id of an agenda</param>
		/// <param name="options">Query options</param>
		/// <returns>The asynchronous task with a list of HiX subagenda's</returns>
		[OperationContract(Name="GetSubAgendasForAgenda")]
		[return: HiXClassId("AGENDA_SUBAGEND")]
		Task<ExchangeCollection> GetSubAgendasForAgendaAsync(
				[HiXClassId("AGENDA_AGENDA")]
				HiXObjectReference agendaId,
				ServiceQueryOptions options);
		/// <summary>
		/// Service method to get a appointment from HiX.
		/// </summary>
		/// <param name="appointmentId">The appointment id.</param>
		/// <param name="options">Query options</param>
		/// <returns>The asynchronous task with the requested HiX appointment</returns>
		[OperationContract(Name="GetAppointment")]
		[HiXPatientRequired]
		[ClientRegistryRegisterGetMethod]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeObject> GetAppointmentAsync(
				[HiXClassId("AGENDA_AFSPRAAK")]
				HiXObjectReference appointmentId,
				ServiceViewOptions options);
		/// <summary>
		/// Returns the appointment in an iCalendar format
		/// </summary>
		/// <param name="appointmentId">The appointment id.</param>
		/// <returns>The ByteArray containing the appointment in an iCalendar format</returns>
		[OperationContract(Name="GetAppoinmentAsIcs")]
		[HiXPatientRequired]
		Task<byte[]> GetAppoinmentAsIcsAsync(
				[HiXClassId("AGENDA_AFSPRAAK")]
				HiXObjectReference appointmentId);
		/// <summary>
		/// Service method to get a list of appointment mutations for a HiX appointment.
		/// </summary>
		/// <param name="appointmentId">The appointment id.</param>
		/// <param name="options">Query options</param>
		/// <returns>The asynchronous task with a list of HiX appointment mutations</returns>
		[OperationContract(Name="GetAppointmentMutationsForAppointment")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_MUTATIE")]
		Task<ExchangeCollection> GetAppointmentMutationsForAppointmentAsync(
				[HiXClassId("AGENDA_AFSPRAAK")]
				HiXObjectReference appointmentId,
				ServiceQueryOptions options);
		/// <summary>
		/// Returns the mutations not made by the automaton for an appointment.
		/// </summary>
		/// <param name="appointmentId">The appointment id.</param>
		/// <param name="options">Query options</param>
		/// <returns>An asynchronous task with a list of HiX appointment mutations.</returns>
		[OperationContract(Name="GetAppointmentMutationsForAppointmentByMutationUser")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_MUTATIE")]
		Task<ExchangeCollection> GetAppointmentMutationsForAppointmentByMutationUserAsync(
				[HiXClassId("AGENDA_AFSPRAAK")]
				HiXObjectReference appointmentId,
				ServiceQueryOptions options);
		/// <summary>
		/// Service method to get a lit of all referrals in HiX for the patient.
		/// </summary>
		/// <param name="includeOpenReferrals">Include open referrals.</param>
		/// <param name="includePlannedReferrals">Include planned referrals.</param>
		/// <param name="includeCancelledReferrals">Include cancelled referrals.</param>
		/// <param name="options">Query options</param>
		/// <returns>The asynchronous task with a list of HiX referrals</returns>
		[OperationContract(Name="GetReferrals")]
		[HiXPatientRequired]
		[return: HiXClassId("WEBAGEN_VERWIJS")]
		Task<ExchangeCollection> GetReferralsAsync(
				bool includeOpenReferrals,
				bool includePlannedReferrals,
				bool includeCancelledReferrals,
				ServiceQueryOptions options);
		/// <summary>
		/// Service method to register patient presence for an appointment.
		/// </summary>
		/// <param name="appointmentId">The object id of an appointment</param>
		/// <param name="options">View options</param>
		/// <returns>The asynchronous task with the result of the service call</returns>
		[OperationContract(Name="RegisterPresenceForAppointment")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterPresenceForAppointmentAsync(
				[HiXClassId("AGENDA_AFSPRAAK")]
				HiXObjectReference appointmentId,
				ServiceViewOptions options);
		/// <summary>
		/// Service method to register patient presence for an appointment, with status TooLate.
		/// </summary>
		/// <param name="appointmentId">The object id of an appointment</param>
		/// <param name="options">View options</param>
		/// <returns>The asynchronous task with the result of the service call</returns>
		[OperationContract(Name="RegisterPresenceStatusTooLateForAppointment")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterPresenceStatusTooLateForAppointmentAsync(
				[HiXClassId("AGENDA_AFSPRAAK")]
				HiXObjectReference appointmentId,
				ServiceViewOptions options);
		/// <summary>
		/// Gets the primary appointment when a combi appointment contains multiple referral definitions
		/// </summary>
		/// <param name="combiAppointmentId">The combi appointment id.</param>
		/// <param name="referralDefinitionId">The referral definition id.</param>
		/// <param name="options">Query options</param>
		/// <returns>The primary appointment, or <c>null</c> if the combi appointment did not contain any appointments for the referral definition.</returns>
		[OperationContract(Name="GetPrimaryAppointment")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeObject> GetPrimaryAppointmentAsync(
				[HiXClassId("AGENDA_COMBINAT")]
				HiXObjectReference combiAppointmentId,
				[HiXClassId("WEBAGEN_AGVRWVRG")]
				HiXObjectReference referralDefinitionId,
				ServiceViewOptions options);
		/// <summary>
		/// Service method to search for free combi appointment slots in HiX.
		/// </summary>
		/// <param name="referralDefinitionId">The id of the referral definition to use in the query.</param>
		/// <param name="preferredLocationId">The id of the location that is preferred in the query.</param>
		/// <param name="startDate">The start date of the search period.</param>
		/// <param name="endDate">The end date of the search period.</param>
		/// <param name="searchMonths">The amount of months used to perform the search, as of the start date.</param>
		/// <param name="currentSlotId">The id of the slot that is to be ignored by the search.  Use this to prevent the slot from showing up itself in the result.</param>
		/// <param name="options">View options</param>
		/// <returns>The asynchronous task with the result of the service call.</returns>
		[OperationContract(Name="SearchFreeCombiAppointmentSlots")]
		[return: HiXClassId("DYN_AGN_COMBSEARRES")]
		Task<ExchangeObject> SearchFreeCombiAppointmentSlotsAsync(
				[HiXClassId("WEBAGEN_AGVRWVRG")]
				HiXObjectReference referralDefinitionId,
				
				[HiXClassId("AGENDA_AGENLOC")]
				[HiXParameter(AllowNull=true)]
				HiXObjectReference preferredLocationId,
				DateTime startDate,
				DateTime endDate,
				int searchMonths,
				[HiXClassId("AGENDA_AFSPRAAKSLOT")]
				[HiXParameter(AllowNull=true)]
				HiXObjectReference currentSlotId,
				ServiceViewOptions options);
		/// <summary>
		/// Service method to search for existing combi appointments, to check whether a free combi appointment slot can also be added to the combi appointment.
		/// </summary>
		/// <param name="combiAppointmentId">The object id of a combi appointment</param>
		/// <param name="startDate">The start date of the search period.</param>
		/// <param name="searchMonths">The amount of months used to perform the search, as of the start date.</param>
		/// <param name="endDate">The end date of the search period.</param>
		/// <param name="currentSlotId">The id of the slot that is to be ignored by the search.  Use this to prevent the slot from showing up itself in the result.</param>
		/// <param name="options">View options</param>
		/// <returns>The asynchronous task with the result of the service call.</returns>
		[OperationContract(Name="SearchFreeCombiAppointmentSlotsForExistingCombi")]
		[HiXPatientRequired]
		[return: HiXClassId("DYN_AGN_COMBSEARRES")]
		Task<ExchangeObject> SearchFreeCombiAppointmentSlotsForExistingCombiAsync(
				[HiXClassId("AGENDA_COMBINAT")]
				HiXObjectReference combiAppointmentId,
				DateTime startDate,
				DateTime endDate,
				int searchMonths,
				[HiXClassId("AGENDA_AFSPRAAKSLOT")]
				[HiXParameter(AllowNull=true)]
				HiXObjectReference currentSlotId,
				ServiceViewOptions options);
		/// <summary>
		/// Searches free combi appointment slots based on HiX settings
		/// </summary>
		/// <param name="referralDefinitionId">The referral definition id.</param>
		/// <param name="minimumSearchDays">The minimum search days, the minimum amount of days to add to the current date.</param>
		/// <param name="options">Query options</param>
		/// <returns>The asynchronous task with a list of the found combi appointment slots</returns>
		[OperationContract(Name="SearchFreeCombiAppointmentSlotsMinimalSettings")]
		[return: HiXClassId("AGENDA_AFSPRAAKSLOT")]
		Task<ExchangeCollection> SearchFreeCombiAppointmentSlotsMinimalSettingsAsync(
				[HiXClassId("WEBAGEN_AGVRWVRG")]
				HiXObjectReference referralDefinitionId,
				int minimumSearchDays,
				ServiceViewOptions options);
		/// <summary>
		/// Gets a appointment slot
		/// </summary>
		/// <param name="slotId">The id of the slot</param>
		/// <param name="options">Query options</param>
		/// <returns>The requested appointment slot</returns>
		[OperationContract(Name="GetSlot")]
		[HiXPatientRequired(PatientRequired=HiXPatientRequiredType.Always)]
		[ClientRegistryRegisterGetMethod]
		[return: HiXClassId("AGENDA_AFSPRAAKSLOT")]
		Task<ExchangeObject> GetSlotAsync(
				[HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotId,
				ServiceViewOptions options);
		/// <summary>
		/// Service method to get a list of all appointments for the patient.
		/// </summary>
		/// <param name="showFutureAppointments">Indicates whether to show appointments in the future.</param>
		/// <param name="showHistoricalAppointments">Indicates whether to show appointments in the past.</param>
		/// <param name="options">Query options</param>
		/// <returns>The asynchronous task with a list of the found patient appointments</returns>
		[OperationContract(Name="GetAppointments")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeCollection> GetAppointmentsAsync(
				bool showFutureAppointments, 
				bool showHistoricalAppointments, 
				ServiceQueryOptions options);
		/// <summary>
		/// Service method to get a list of all appointments for the patient with data for overviews.
		/// </summary>
		/// <param name="showFutureAppointments">Indicates whether to show appointments in the future.</param>
		/// <param name="showHistoricalAppointments">Indicates whether to show appointments in the past.</param>
		/// <param name="hixOverviewId">The overview id</param>	
		/// <param name="options">Query options</param>
		/// <returns>The asynchronous task with a list of the found patient appointments</returns>
		[OperationContract(Name="GetAppointmentsWithOverview")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeCollection> GetAppointmentsWithOverviewAsync(
				bool showFutureAppointments, 
				bool showHistoricalAppointments, 
				[HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference hixOverviewId,
				ServiceQueryOptions options);
		/// <summary>
		/// Gets the patient's waiting list.
		/// </summary>
		/// <param name="options">Query options</param>	
		/// <returns>The asynchronous task with a collection of patient combi appointments.</returns>
		[OperationContract(Name="GetWaitingListForPatient")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_COMBINAT")]
		Task<ExchangeCollection> GetWaitingListForPatientAsync(ServiceQueryOptions options);
		/// <summary>
		/// Service method to add a new appointment in HiX based on a selected referral and the patient's choice of appointment slot.
		/// </summary>
		/// <param name="slotIds">The object id of a slot the patient has chosen.</param>
		/// <param name="referralId">The object id of a referral selected by the patient.</param>
		/// <param name="copyReferralText">Indicates whether the referral text is to be copied to the new appointment.</param>
		/// <param name="options">View options</param>
		/// <returns>The asynchronous task with the result of the service call</returns>
		[OperationContract(Name="RegisterAppointmentForReferral")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeObjectWithStatus<AgendaStatus>>
				RegisterAppointmentForReferralAsync(
				[HiXClassId("AGENDA_AFSPRAAKSLOT")]
				HiXObjectReference slotIds,
				[HiXClassId("WEBAGEN_VERWIJS")]
				HiXObjectReference referralId,
				bool copyReferralText,
				ServiceViewOptions options);
		/// <summary>
		/// Service method to add a new appointment in HiX and notify the referrer, based on a selected referral and the patient's choice of appointment slot.
		/// </summary>
		/// <param name="slotIds">The object id of a slot the patient has chosen.</param>
		/// <param name="referralId">The object id of a referral selected by the patient.</param>
		/// <param name="copyReferralText">Indicates whether the referral text is to be copied to the new appointment.</param>
		/// <param name="options">View options</param>
		/// <returns>The asynchronous task with the result of the service call</returns>
		[OperationContract(Name="RegisterAppointmentForReferralAndNotify")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeObjectWithStatus<AgendaStatus>>
				RegisterAppointmentForReferralAndNotifyAsync(
				[HiXClassId("AGENDA_AFSPRAAKSLOT")]
				HiXObjectReference slotIds,
				[HiXClassId("WEBAGEN_VERWIJS")]
				HiXObjectReference referralId,
				bool copyReferralText,
				ServiceViewOptions options);
		/// <summary>
		/// Service method to add a new regular appointment from a waiting list, in HiX, based on the patients choice of slot in a normal appointment slot.
		/// </summary>
		/// <param name="waitingListItemId">The id of the waiting list item with the referral definition selected by the patient.</param>
		/// <param name="slotId">The object id of a slot the patient has chosen.</param>
		/// <param name="options">View options</param>
		/// <returns>The asynchronous task with the result of the service call</returns>
		[OperationContract(Name="AddAppointmentForWaitingListItem")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeObjectWithStatus<AgendaStatus>> AddAppointmentForWaitingListItemAsync(
				[HiXClassId("AGENDA_COMBINAT")]
				HiXObjectReference waitingListItemId,
				[HiXClassId("AGENDA_AFSPRAAKSLOT")]
				HiXObjectReference slotId,
				ServiceViewOptions options);
		/// <summary>
		/// Service method to add a new regular appointment from a waiting list, in HiX and notify the referrer, based on the patients choice of slot in a normal appointment slot.
		/// </summary>
		/// <param name="waitingListItemId">The id of the waiting list item with the referral definition selected by the patient.</param>
		/// <param name="slotId">The object id of a slot the patient has chosen.</param>
		/// <param name="options">View options</param>
		/// <returns>The asynchronous task with the result of the service call</returns>
		[OperationContract(Name="AddAppointmentForWaitingListItemAndNotify")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeObjectWithStatus<AgendaStatus>> AddAppointmentForWaitingListItemAndNotifyAsync(
				[HiXClassId("AGENDA_COMBINAT")]
				HiXObjectReference waitingListItemId,
				[HiXClassId("AGENDA_AFSPRAAKSLOT")]
				HiXObjectReference slotId,
				ServiceViewOptions options);
		/// <summary>
		/// Service method by which the patient adds a combi appointment for a waiting list item.  A new combi appointment gets added to the waiting list item.
		/// </summary>
		/// <param name="waitingListItemId">The id of the waiting list item with the referral definition selected by the patient.</param>
		/// <param name="slotIds">The object id of a slot the patient has chosen.</param>
		/// <param name="options">View options</param>
		/// <returns>The asynchronous task with the result of the service call</returns>
		[OperationContract(Name="AddCombiAppointmentForWaitingListItem")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_COMBINAT")]
		Task<ExchangeObjectWithStatus<AgendaStatus>> AddCombiAppointmentForWaitingListItemAsync(
				[HiXClassId("AGENDA_COMBINAT")]
				HiXObjectReference waitingListItemId,
				[HiXClassId("AGENDA_AFSPRAAKSLOT")]
				HiXCollectionReference slotIds,
				ServiceViewOptions options);
		/// <summary>
		/// Service method by which the patient adds a combi appointment and notifies the referrer for a waiting list item.  A new combi appointment gets added to the waiting list item.
		/// </summary>
		/// <param name="waitingListItemId">The id of the waiting list item with the referral definition selected by the patient.</param>
		/// <param name="slotIds">The object id of a slot the patient has chosen.</param>
		/// <param name="options">View options</param>
		/// <returns>The asynchronous task with the result of the service call</returns>
		[OperationContract(Name="AddCombiAppointmentForWaitingListItemAndNotify")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_COMBINAT")]
		Task<ExchangeObjectWithStatus<AgendaStatus>> AddCombiAppointmentForWaitingListItemAndNotifyAsync(
				[HiXClassId("AGENDA_COMBINAT")]
				HiXObjectReference waitingListItemId,
				[HiXClassId("AGENDA_AFSPRAAKSLOT")]
				HiXCollectionReference slotIds,
				ServiceViewOptions options);
		/// <summary>
		/// Service method to create a new combi appointment based on a selected referral and the patient's choice of combi slots.
		/// </summary>
		/// <param name="slotIds">The object id(s) of the combi appointment slot(s) selected by the patient.</param>
		/// <param name="referralId">The object id of the referral selected by the patient.</param>
		/// <param name="options">View options</param>
		/// <returns>The asynchronous task with the result of the service call</returns>
		[OperationContract(Name="RegisterCombiAppointmentForReferral")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_COMBINAT")]
		Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterCombiAppointmentForReferralAsync(
				[HiXClassId("AGENDA_AFSPRAAKSLOT")]
				HiXCollectionReference slotIds,
				[HiXClassId("WEBAGEN_VERWIJS")]
				HiXObjectReference referralId,
				ServiceViewOptions options);
		/// <summary>
		/// Service method to create a new combi appointment and notify the referrer based on a selected referral and the patient's choice of combi slots.
		/// </summary>
		/// <param name="slotIds">The object id(s) of the combi appointment slot(s) selected by the patient.</param>
		/// <param name="referralId">The object id of the referral selected by the patient.</param>
		/// <param name="options">View options</param>
		/// <returns>The asynchronous task with the result of the service call</returns>
		[OperationContract(Name="RegisterCombiAppointmentForReferralAndNotify")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_COMBINAT")]
		Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterCombiAppointmentForReferralAndNotifyAsync(
				[HiXClassId("AGENDA_AFSPRAAKSLOT")]
				HiXCollectionReference slotIds,
				[HiXClassId("WEBAGEN_VERWIJS")]
				HiXObjectReference referralId,
				ServiceViewOptions options);
		/// <summary>
		/// Service method to create a new combi appointment based on the referral definition and the patient's choice of the combi slots.
		/// </summary>
		/// <param name="referralDefinitionId">The object id of the referral definition selected by the patient.</param>
		/// <param name="slotIds">The object id(s) of the combi appointment slot(s) selected by the patient.</param>
		/// <param name="options">View options</param>
		/// <returns>The asynchronous task with the result of the service call</returns>
		[OperationContract(Name="RegisterCombiAppointmentForReferralDefinition")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_COMBINAT")]
		Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterCombiAppointmentForReferralDefinitionAsync(
				[HiXClassId("WEBAGEN_AGVRWVRG")]
				HiXObjectReference referralDefinitionId,
				[HiXClassId("AGENDA_AFSPRAAKSLOT")]
				HiXCollectionReference slotIds,
				ServiceViewOptions options);
		/// <summary>
		/// Service method to create a new combi appointment based on the referral definition, notify the referrer and send an email to the patient with his description of the problem.
		/// </summary>
		/// <param name="referralDefinitionId">The object id of the referral definition selected by the patient.</param>
		/// <param name="slotIds">The object id(s) of the combi appointment slot(s) selected by the patient.</param>
		/// <param name="options">View options</param>
		/// <returns>The asynchronous task with the result of the service call</returns>
		[OperationContract(Name="RegisterCombiAppointmentForReferralDefinitionAndNotify")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_COMBINAT")]
		Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterCombiAppointmentForReferralDefinitionAndNotifyAsync(
				[HiXClassId("WEBAGEN_AGVRWVRG")]
				HiXObjectReference referralDefinitionId,
				[HiXClassId("AGENDA_AFSPRAAKSLOT")]
				HiXCollectionReference slotIds,
				ServiceViewOptions options);
		/// <summary>
		/// Service method to create a new combi appointment based on the referral definition, send an email to the patient with his description of the problem.
		/// </summary>
		/// <param name="referralDefinitionId">The object id of the referral definition selected by the patient.</param>
		/// <param name="slotIds">The object id(s) of the combi appointment slot(s) selected by the patient.</param>
		/// <param name="remark">The patient's description of the problem.</param>
		/// <param name="options">View options</param>
		/// <returns>The asynchronous task with the result of the service call</returns>
		[OperationContract(Name="RegisterCombiAppointmentForReferralDefinitionWithRemark")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_COMBINAT")]
		Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterCombiAppointmentForReferralDefinitionWithRemarkAsync(
				[HiXClassId("WEBAGEN_AGVRWVRG")]
				HiXObjectReference referralDefinitionId,
				[HiXClassId("AGENDA_AFSPRAAKSLOT")]
				HiXCollectionReference slotIds,
				string remark,
				ServiceViewOptions options);
		/// <summary>
		/// Service method to create a new combi appointment based on the referral definition, notify the referrer and send an email to the patient with his description of the problem.
		/// </summary>
		/// <param name="referralDefinitionId">The object id of the referral definition selected by the patient.</param>
		/// <param name="slotIds">The object id(s) of the combi appointment slot(s) selected by the patient.</param>
		/// <param name="remark">The patient's description of the problem.</param>
		/// <param name="options">View options</param>
		/// <returns>The asynchronous task with the result of the service call</returns>
		[OperationContract(Name="RegisterCombiAppointmentForReferralDefinitionWithRemarkAndNotify")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_COMBINAT")]
		Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterCombiAppointmentForReferralDefinitionWithRemarkAndNotifyAsync(
				[HiXClassId("WEBAGEN_AGVRWVRG")]
				HiXObjectReference referralDefinitionId,
				[HiXClassId("AGENDA_AFSPRAAKSLOT")]
				HiXCollectionReference slotIds,
				string remark,
				ServiceViewOptions options);
		/// <summary>
		/// Gets a collection of appointment slot.
		/// </summary>
		/// <param name="slotIds">The ids of the slots</param>
		/// <param name="options">Query options</param>
		/// <returns>The collection of requested appointment slots</returns>
		[OperationContract(Name="GetSlotCollection")]
		[Obsolete]
		[return: HiXClassId("AGENDA_AFSPRAAKSLOT")]
		Task<ExchangeCollection> GetSlotCollectionAsync(
				[HiXClassId("AGENDA_AFSPRAAKSLOT")]
				HiXCollectionReference slotIds,
				ServiceViewOptions options);
		/// <summary>
		/// Service method to modify a combi appointment.
		/// </summary>
		/// <param name="combiAppointmentId">The object id of the combi appointment being modified</param>
		/// <param name="slotIds">The object id(s) of the new combi appointment slot(s) selected by the patient.</param>
		/// <param name="appointmentModificationReasonId">The reason id for modifying this combi appointment.</param>
		/// <param name="options">View options</param>
		/// <returns>The asynchronous task with the result of the service call</returns>
		[OperationContract(Name="ModifyCombiAppointment")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_COMBINAT")]
		Task<ExchangeObjectWithStatus<AgendaStatus>> ModifyCombiAppointmentAsync(
				[HiXClassId("AGENDA_COMBINAT")]
				HiXObjectReference combiAppointmentId,
				[HiXClassId("AGENDA_AFSPRAAKSLOT")]
				HiXCollectionReference slotIds,
				[HiXClassId("AGENDA_MUTATIEREDEN")]
				[HiXParameter(AllowNull=true)]
				HiXObjectReference appointmentModificationReasonId,
				ServiceViewOptions options);
		/// <summary>
		/// Service method to modify a combi appointment and notify the referrer.
		/// </summary>		
		/// <param name="combiAppointmentId">The object id of the combi appointment being modified</param>
		/// <param name="slotIds">The object id(s) of the new combi appointment slot(s) selected by the patient.</param>
		/// <param name="appointmentModificationReasonId">The reason id for modifying this combi appointment</param>
		/// <param name="options">View options</param>
		/// <returns>The asynchronous task with the result of the service call</returns>
		[OperationContract(Name="ModifyCombiAppointmentAndNotify")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_COMBINAT")]
		Task<ExchangeObjectWithStatus<AgendaStatus>> ModifyCombiAppointmentAndNotifyAsync(
				[HiXClassId("AGENDA_COMBINAT")]
				HiXObjectReference combiAppointmentId,
				[HiXClassId("AGENDA_AFSPRAAKSLOT")]
				HiXCollectionReference slotIds,
				[HiXClassId("AGENDA_MUTATIEREDEN")]
				[HiXParameter(AllowNull=true)]
				HiXObjectReference appointmentModificationReasonId,
				ServiceViewOptions options);
		/// <summary>
		/// Service method to modify a combi appointment while attaching a remark explaining the change to the patient.
		/// </summary>
		/// <param name="combiAppointmentId">The object id of the combi appointment being modified</param>
		/// <param name="slotIds">The object id of the new combi appointment slot selected by the patient.</param>
		/// <param name="appointmentModificationReasonId">The reason id for modifying this combi appointment</param>
		/// <param name="remark">The remark explaining the change to the combi appointment</param>
		/// <param name="options">View options</param>
		/// <returns>The asynchronous task with the result of the service call</returns>
		[OperationContract(Name="ModifyCombiAppointmentWithRemark")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_COMBINAT")]
		Task<ExchangeObjectWithStatus<AgendaStatus>> ModifyCombiAppointmentWithRemarkAsync(
				[HiXClassId("AGENDA_COMBINAT")]
				HiXObjectReference combiAppointmentId,
				[HiXClassId("AGENDA_AFSPRAAKSLOT")]
				HiXCollectionReference slotIds,
				[HiXClassId("AGENDA_MUTATIEREDEN")]
				[HiXParameter(AllowNull=true)]
				HiXObjectReference appointmentModificationReasonId,
				string remark,
				ServiceViewOptions options);
		/// <summary>
		/// Service method to modify a combi appointment and notify the referrer while attaching a remark explaining the change to the patient.
		/// </summary>
		/// <param name="combiAppointmentId">The object id of the combi appointment being modified</param>
		/// <param name="slotIds">The object id(s) of the new combi appointment slot(s) selected by the patient.</param>
		/// <param name="appointmentModificationReasonId">The reason id for modifying this combi appointment</param>
		/// <param name="remark">The remark explaining the change to the combi appointment</param>
		/// <param name="options">View options</param>
		/// <returns>The asynchronous task with the result of the service call</returns>
		[OperationContract(Name="ModifyCombiAppointmentWithRemarkAndNotify")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_COMBINAT")]
		Task<ExchangeObjectWithStatus<AgendaStatus>> ModifyCombiAppointmentWithRemarkAndNotifyAsync(
				[HiXClassId("AGENDA_COMBINAT")]
				HiXObjectReference combiAppointmentId,
				[HiXClassId("AGENDA_AFSPRAAKSLOT")]
				HiXCollectionReference slotIds,
				[HiXClassId("AGENDA_MUTATIEREDEN")]
				[HiXParameter(AllowNull=true)]
				HiXObjectReference appointmentModificationReasonId,
				string remark,
				ServiceViewOptions options);
		/// <summary>
		/// Gets a combi appointment.
		/// </summary>
		/// <param name="combiAppointmentId">The object id of the combi appointment to request</param>
		/// <param name="options">View options</param>
		/// <returns>The requested combi appointment.</returns>
		[OperationContract(Name="GetCombiAppointment")]
		[HiXPatientRequired]
		[ClientRegistryRegisterGetMethod]
		[return: HiXClassId("AGENDA_COMBINAT")]
		Task<ExchangeObject> GetCombiAppointmentAsync(
				[HiXClassId("AGENDA_COMBINAT")]
				HiXObjectReference combiAppointmentId,
				ServiceViewOptions options);
		/// <summary>
		/// Checks if the patient has the right to plan an appointment (typically through an ELO appointment workflow) based on a referral
		/// </summary>
		/// <param name="referralId">The object id of the referral</param>
		/// <returns>True if they have the right to plan an appointment, false otherwise</returns>
		[OperationContract(Name="CanPlanAppointmentWithReferral")]
		[HiXPatientRequired]
		Task<bool> CanPlanAppointmentWithReferralAsync(
				[HiXClassId("WEBAGEN_VERWIJS")]
				HiXObjectReference referralId);
		/// <summary>
		/// Checks if the patient has the right to plan an appointment (typically through an ELO appointment workflow) based on a referral definition
		/// </summary>
		/// <param name="referralDefinitionId">The object id of the referral definition</param>
		/// <param name="planRights">The plan rights.</param>
		/// <returns>True if they have the right to plan an appointment, false otherwise</returns>
		[OperationContract(Name="CanPlanAppointmentWithReferralDefinition")]
		[HiXPatientRequired]
		Task<bool> CanPlanAppointmentWithReferralDefinitionAsync(
				[HiXClassId("WEBAGEN_AGVRWVRG")]
				HiXObjectReference referralDefinitionId,
				AgendaServicePlanRights planRights);
		/// <summary>
		/// Checks if the patient has the right to plan an appointment (typically through an ELO appointment workflow) based on a waiting list item.
		/// </summary>
		/// <param name="waitingListItemId">The object id for the waiting list item.</param>
		/// <returns>True if they have the right to plan an appointment, false otherwise.</returns>
		[OperationContract(Name="CanPlanAppointmentForWaitingListItem")]
		[HiXPatientRequired]
		Task<bool> CanPlanAppointmentForWaitingListItemAsync(
			[HiXClassId("AGENDA_COMBINAT")]
				HiXObjectReference waitingListItemId);
		/// <summary>
		/// Checks if the patient has the right to plan an appointment (typically through an ELO appointment workflow) for a workflow 
		/// </summary>
		/// <param name="globalActionId">The object id of the a global action that contains the global action definition for a workflow (agenda rights are defined in DEF_DOS_AFSPRA)</param>
		/// <param name="workflowId">The object id of the workflow. This is needed in case no global action exists (e.g. when it is expired)</param>
		/// <returns>True if they have the right to plan an appointment, false otherwise</returns>
		[OperationContract(Name="CanPlanAppointmentForWorkflow")]
		[HiXPatientRequired]
		Task<bool> CanPlanAppointmentForWorkflowAsync(
				[HiXClassId("ORDERCOM_GLOBACT")]
				HiXObjectReference globalActionId,
				[HiXClassId("ORDERCOM_ORDER")]
				HiXObjectReference workflowId);
		 /// <summary>
		/// Service method to register an appointment based on the referral definition and the patient's choice of appointment slot.
		/// </summary>
		/// <param name="referralDefinitionId">The object id of the referral definition selected by the patient.</param>
		/// <param name="slotId">The object id of the appointment slot selected by the patient.</param>
		/// <param name="options">View options</param>
		/// <returns>The asynchronous task with the result of the service call</returns>
		[OperationContract(Name="RegisterAppointmentForReferralDefinition")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterAppointmentForReferralDefinitionAsync(
				[HiXClassId("AGENDA_AFSPRAAKSLOT")]
				HiXObjectReference slotId,
				[HiXClassId("WEBAGEN_AGVRWVRG")]
				HiXObjectReference referralDefinitionId,
				ServiceViewOptions options);
		 /// <summary>
		/// Service method to register an appointment based on the referral definition, and the patient's choice of appointment slot and notify the referrer.
		/// </summary>
		/// <param name="referralDefinitionId">The object id of the referral definition selected by the patient.</param>
		/// <param name="slotId">The object id of the appointment slot selected by the patient.</param>
		/// <param name="options">View options</param>
		/// <returns>The asynchronous task with the result of the service call</returns>
		[OperationContract(Name="RegisterAppointmentForReferralDefinitionAndNotify")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterAppointmentForReferralDefinitionAndNotifyAsync(
				[HiXClassId("AGENDA_AFSPRAAKSLOT")]
				HiXObjectReference slotId,
				[HiXClassId("WEBAGEN_AGVRWVRG")]
				HiXObjectReference referralDefinitionId,
				ServiceViewOptions options);
		 /// <summary>
		/// Service method to register an appointment based on the referral definition and the patient's choice of appointment slot and notify the referrer, the method then sends an email to the patient with his description of the problem.
		/// </summary>
		/// <param name="referralDefinitionId">The object id of the referral definition selected by the patient.</param>
		/// <param name="slotId">The object id of the appointment slot selected by the patient.</param>
		/// <param name="remark">The patient's description of the problem.</param>
		/// <param name="options">View options</param>
		/// <returns>The asynchronous task with the result of the service call</returns>
		[OperationContract(Name="RegisterAppointmentForReferralDefinitionWithRemark")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterAppointmentForReferralDefinitionWithRemarkAsync(
				[HiXClassId("AGENDA_AFSPRAAKSLOT")]
				HiXObjectReference slotId,
				[HiXClassId("WEBAGEN_AGVRWVRG")]
				HiXObjectReference referralDefinitionId,
				string remark,
				ServiceViewOptions options);
		/// <summary>
		/// Service method to register an appointment based on the referral definition and the patient's choice of appointment slot and notify the referrer, the method then sends an email to the patient with his description of the problem.
		/// </summary>
		/// <param name="referralDefinitionId">The object id of the referral definition selected by the patient.</param>
		/// <param name="slotId">The object id of the appointment slot selected by the patient.</param>
		/// <param name="remark">The patient's description of the problem.</param>
		/// <param name="options">View options</param>
		/// <returns>The asynchronous task with the result of the service call</returns>
		[OperationContract(Name="RegisterAppointmentForReferralDefinitionWithRemarkAndNotify")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterAppointmentForReferralDefinitionWithRemarkAndNotifyAsync(
				[HiXClassId("AGENDA_AFSPRAAKSLOT")]
				HiXObjectReference slotId,
				[HiXClassId("WEBAGEN_AGVRWVRG")]
				HiXObjectReference referralDefinitionId,
				string remark,
				ServiceViewOptions options);
		/// <summary>
		/// Service method by which the patient can delete his appointment.
		/// </summary>
		/// <param name="appointmentId">The object id of the appointment to delete.</param>
		/// <param name="appointmentCancelReasonId">The reason id for cancelling this appointment.</param>
		/// <param name="deleteQuestionnaireResults">Indicates whether the results of the questionnaire need to be dstroyed or not.</param>
		/// <param name="options">View options</param>
		/// <returns>The asynchronous task with the result of the service call</returns>
		[OperationContract(Name="DeleteAppointment")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeObjectWithStatus<AgendaStatus>> DeleteAppointmentAsync(
				[HiXClassId("AGENDA_AFSPRAAK")]
				HiXObjectReference appointmentId,
				[HiXClassId("AGENDA_MUTATIEREDEN")]
				[HiXParameter(AllowNull=true)]
				HiXObjectReference appointmentCancelReasonId,
				bool deleteQuestionnaireResults,
				ServiceViewOptions options);
		/// <summary>
		/// Service method by which the patient can delete his appointment and notify the referrer.
		/// </summary>
		/// <param name="appointmentId">The object id of the appointment to delete.</param>
		/// <param name="appointmentCancelReasonId">The reason id for cancelling this appointment.</param>
		/// <param name="deleteQuestionnaireResults">Indicates whether the results of the questionnaire need to be dstroyed or not.</param>
		/// <param name="options">View options</param>
		/// <returns>The asynchronous task with the result of the service call</returns>
		[OperationContract(Name="DeleteAppointmentAndNotify")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeObjectWithStatus<AgendaStatus>> DeleteAppointmentAndNotifyAsync(
				[HiXClassId("AGENDA_AFSPRAAK")]
				HiXObjectReference appointmentId,
				[HiXClassId("AGENDA_MUTATIEREDEN")]
				[HiXParameter(AllowNull=true)]
				HiXObjectReference appointmentCancelReasonId,
				bool deleteQuestionnaireResults,
				ServiceViewOptions options);
		/// <summary>
		/// Service method by which the patient can delete his combi appointment.
		/// </summary>
		/// <param name="combiAppointmentId">The object id of the combi appointment to delete.</param>
		/// <param name="appointmentCancelReasonId">The reason id for cancelling this combi appointment.</param>
		/// <param name="deleteQuestionnaireResults">Indicates whether the results of the questionnaire need to be dstroyed or not.</param>
		/// <param name="options">View options</param>
		/// <returns>The asynchronous task with the result of the service call</returns>
		[OperationContract(Name="DeleteCombiAppointment")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_COMBINAT")]
		Task<ExchangeObjectWithStatus<AgendaStatus>> DeleteCombiAppointmentAsync(
				[HiXClassId("AGENDA_COMBINAT")]
				HiXObjectReference combiAppointmentId,
				[HiXClassId("AGENDA_MUTATIEREDEN")]
				[HiXParameter(AllowNull=true)]
				HiXObjectReference appointmentCancelReasonId,
				bool deleteQuestionnaireResults,
				ServiceViewOptions options);
		/// <summary>
		/// Service method by which the patient can delete his combi appointment and notify the referrer.
		/// </summary>
		/// <param name="combiAppointmentId">The object id of the combi appointment to delete.</param>
		/// <param name="appointmentCancelReasonId">The reason id for cancelling this combi appointment.</param>
		/// <param name="deleteQuestionnaireResults">Indicates whether the results of the questionnaire need to be dstroyed or not.</param>
		/// <param name="options">View options</param>
		/// <returns>The asynchronous task with the result of the service call</returns>
		[OperationContract(Name="DeleteCombiAppointmentAndNotify")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_COMBINAT")]
		Task<ExchangeObjectWithStatus<AgendaStatus>> DeleteCombiAppointmentAndNotifyAsync(
				[HiXClassId("AGENDA_COMBINAT")]
				HiXObjectReference combiAppointmentId,
				[HiXClassId("AGENDA_MUTATIEREDEN")]
				[HiXParameter(AllowNull=true)]
				HiXObjectReference appointmentCancelReasonId,
				bool deleteQuestionnaireResults,
				ServiceViewOptions options);
		/// <summary>
		/// Service method by which the patient can modify his appointment.
		/// </summary>
		/// <param name="appointmentId">The object id of the appointment being modified/</param>
		/// <param name="slotId">The object id of the new appointment slot selected by the patient.</param>
		/// <param name="appointmentModificationReasonId">The reason id for modifying this appointment.</param>
		/// <param name="options">View options</param>
		/// <returns>The asynchronous task with the result of the service call</returns>
		[OperationContract(Name="ModifyAppointment")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeObjectWithStatus<AgendaStatus>> ModifyAppointmentAsync(
				[HiXClassId("AGENDA_AFSPRAAK")]
				HiXObjectReference appointmentId,
				[HiXClassId("AGENDA_AFSPRAAKSLOT")]
				HiXObjectReference slotId,
				[HiXClassId("AGENDA_MUTATIEREDEN")]
				[HiXParameter(AllowNull=true)]
				HiXObjectReference appointmentModificationReasonId,
				ServiceViewOptions options);
		/// <summary>
		/// Service method by which the patient can modify his appointment (and thus notify the referrer).
		/// </summary>
		/// <param name="appointmentId">The object id of the appointment being modified/</param>
		/// <param name="slotId">The object id of the new appointment slot selected by the patient.</param>
		/// <param name="appointmentModificationReasonId">The reason id for modifying this appointment.</param>
		/// <param name="options">View options</param>
		/// <returns>The asynchronous task with the result of the service call</returns>
		[OperationContract(Name="ModifyAppointmentAndNotify")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeObjectWithStatus<AgendaStatus>> ModifyAppointmentAndNotifyAsync(
				[HiXClassId("AGENDA_AFSPRAAK")]
				HiXObjectReference appointmentId,
				[HiXClassId("AGENDA_AFSPRAAKSLOT")]
				HiXObjectReference slotId,
				[HiXClassId("AGENDA_MUTATIEREDEN")]
				[HiXParameter(AllowNull=true)]
				HiXObjectReference appointmentModificationReasonId,
				ServiceViewOptions options);
		/// <summary>
		/// Service method by which the patient can modify his appointment while attaching a remark explaining the change.
		/// </summary>
		/// <param name="appointmentId">The object id of the appointment being modified/</param>
		/// <param name="slotId">The object id of the new appointment slot selected by the patient.</param>
		/// <param name="appointmentModificationReasonId">The reason id for modifying this appointment.</param>
		/// <param name="remark">The remark explaining the change.</param>
		/// <param name="options">View options</param>
		/// <returns>The asynchronous task with the result of the service call</returns>
		[OperationContract(Name="ModifyAppointmentWithRemark")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeObjectWithStatus<AgendaStatus>> ModifyAppointmentWithRemarkAsync(
				[HiXClassId("AGENDA_AFSPRAAK")]
				HiXObjectReference appointmentId,
				[HiXClassId("AGENDA_AFSPRAAKSLOT")]
				HiXObjectReference slotId,
				[HiXClassId("AGENDA_MUTATIEREDEN")]
				[HiXParameter(AllowNull=true)]
				HiXObjectReference appointmentModificationReasonId,
				string remark,
				ServiceViewOptions options);
		/// <summary>
		/// Service method by which the patient can modify his appointment, and notify the referrer while attaching a remark explaining the change.
		/// </summary>
		/// <param name="appointmentId">The object id of the appointment being modified/</param>
		/// <param name="slotId">The object id of the new appointment slot selected by the patient.</param>
		/// <param name="appointmentModificationReasonId">The reason id for modifying this appointment.</param>
		/// <param name="remark">The remark explaining the change.</param>
		/// <param name="options">View options</param>
		/// <returns>The asynchronous task with the result of the service call</returns>
		[OperationContract(Name="ModifyAppointmentWithRemarkAndNotify")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeObjectWithStatus<AgendaStatus>> ModifyAppointmentWithRemarkAndNotifyAsync(
				[HiXClassId("AGENDA_AFSPRAAK")]
				HiXObjectReference appointmentId,
				[HiXClassId("AGENDA_AFSPRAAKSLOT")]
				HiXObjectReference slotId,
				[HiXClassId("AGENDA_MUTATIEREDEN")]
				[HiXParameter(AllowNull=true)]
				HiXObjectReference appointmentModificationReasonId,
				string remark,
				ServiceViewOptions options);
		/// <summary>
		/// Service method to get the start date and time of the first appointment.
		/// </summary>
		/// <param name="appointmentId">The object id of the appointment.</param>
		/// <returns>An asynchronous task with the start date time of the first appointment.</returns>
		/// <remarks>Performs bullet Appointment Schedule.Get First Appointment Date in the Appointments view.</remarks>
		[OperationContract(Name="GetFirstAppointmentStartDateTime")]
		[HiXPatientRequired]
		Task<DateTime> GetFirstAppointmentStartDateTimeAsync(
			[HiXClassId("AGENDA_AFSPRAAK")]
			HiXObjectReference appointmentId);
		/// <summary>
		/// Service method to check the patient has the right to change this appointment
		/// </summary>
		/// <param name="appointmentId">The id of the appointment.</param>
		/// <returns>True if the appointment can be edited, false otherwise.</returns>
		[OperationContract(Name="CanEditAppointment")]
		[HiXPatientRequired]
		Task<bool> CanEditAppointmentAsync(
				[HiXClassId("AGENDA_AFSPRAAK")]
				HiXObjectReference appointmentId);
		/// <summary>
		/// Service method to get a list of HiX appointment slots.
		/// </summary>
		/// <param name="appointmentId">The ids of the appointment.</param>
		/// <param name="startDate">The start date of the search.</param>
		/// <param name="endDate">The end date of the search.</param>
		/// <param name="beginTime">The begin time of the search.</param>
		/// <param name="endTime">The end time of the search.</param>
		/// <param name="minimumNumberOfSlots">The minimum number of slots to request</param>
		/// <param name="days">Contains the days that may be used in the search.</param>
		/// <param name="options">Query options</param>
		/// <returns>The asynchronous task with a list of HiX appointment slots</returns>
		[OperationContract(Name="SearchFreeSlotsWithAppointment")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAKSLOT")]
		Task<ExchangeCollection> SearchFreeSlotsWithAppointmentAsync(
				[HiXClassId("AGENDA_AFSPRAAK")]
				HiXObjectReference appointmentId,
				DateTime startDate,
				DateTime endDate,
				DateTime beginTime,
				DateTime endTime,
				int minimumNumberOfSlots,
				WeekDay days,
				ServiceViewOptions options);
		/// <summary>
		/// Service method to get a list of HiX appointment slots.
		/// </summary>
		/// <param name="referralDefinitionId">The id of the referral definition lookup.</param>
		/// <param name="minimumSearchDays">The minimum search days.</param>
		/// <param name="minimumSlotCount">The minimum slot count.</param>
		/// <param name="options">Query options</param>
		/// <returns>The asynchronous task with a list of HiX appointment slots</returns>
		[OperationContract(Name="SearchFreeAppointmentSlotsMinimalSettings")]
		[return: HiXClassId("AGENDA_AFSPRAAKSLOT")]
		Task<ExchangeCollection> SearchFreeAppointmentSlotsMinimalSettingsAsync(
				[HiXClassId("WEBAGEN_AGVRWVRG")]
				HiXObjectReference referralDefinitionId,
				int minimumSearchDays,
				int minimumSlotCount,
				ServiceViewOptions options);
		/// <summary>
		/// Service method to get a list of HiX appointment slots.
		/// </summary>
		/// <param name="waitingListItem">The ids of the waiting list items.</param>
		/// <param name="startDate">The start date of the search.</param>
		/// <param name="endDate">The end date of the search.</param>
		/// <param name="beginTime">The begin time of the search.</param>
		/// <param name="endTime">The end time of the search.</param>
		/// <param name="minimumNumberOfSlots">The minimum number of slots to request</param>
		/// <param name="days">Contains the days that may be used in the search.</param>
		/// <param name="options">Query options</param>
		/// <returns>The asynchronous task with a list of HiX appointment slots</returns>
		[OperationContract(Name="SearchFreeSlotsWithWaitingListItem")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAKSLOT")]
		Task<ExchangeCollection> SearchFreeSlotsWithWaitingListItemAsync(
				[HiXClassId("AGENDA_COMBINAT")]
				HiXObjectReference waitingListItem,
				DateTime startDate,
				DateTime endDate,
				DateTime beginTime,
				DateTime endTime,
				int minimumNumberOfSlots,
				WeekDay days,
				ServiceViewOptions options);
		/// <summary>
		/// Service method to get a list of HiX appointment slots.
		/// </summary>
		/// <param name="referralDefinitionId">The ids of the referral definitions.</param>
		/// <param name="startDate">The start date of the search.</param>
		/// <param name="endDate">The end date of the search.</param>
		/// <param name="beginTime">The begin time of the search.</param>
		/// <param name="endTime">The end time of the search.</param>
		/// <param name="minimumNumberOfSlots">The minimum number of slots to request</param>
		/// <param name="days">Contains the days that may be used in the search.</param>
		/// <param name="preferredSubAgendaId">The preferred sub agenda identifier.</param>
		/// <param name="preferredLocationId">The preferred location identifier.</param>
		/// <param name="options">Query options</param>
		/// <returns>The asynchronous task with a list of HiX appointment slots</returns>
		[OperationContract(Name="SearchFreeAppointmentSlots")]
		[return: HiXClassId("AGENDA_AFSPRAAKSLOT")]
		Task<ExchangeCollection> SearchFreeAppointmentSlotsAsync(
				[HiXClassId("WEBAGEN_AGVRWVRG")]
				HiXObjectReference referralDefinitionId,
				DateTime startDate,
				DateTime endDate,
				DateTime beginTime,
				DateTime endTime,
				int minimumNumberOfSlots,
				WeekDay days,
				[HiXClassId("AGENDA_SUBAGEND")]
				[HiXParameter(AllowNull=true)]
				HiXObjectReference preferredSubAgendaId,
				[HiXClassId("AGENDA_AGENLOC")]
				[HiXParameter(AllowNull=true)]
				HiXObjectReference preferredLocationId,
				ServiceViewOptions options);
		/// <summary>
		/// Service method to check the patient has the right to delete this appointment
		/// </summary>
		/// <param name="appointmentId">The id of the appointment.</param>
		/// <returns>True if the appointment can be cancelled, false otherwise.</returns>
		[OperationContract(Name="CanCancelAppointment")]
		[HiXPatientRequired]
		Task<bool> CanCancelAppointmentAsync(
				[HiXClassId("AGENDA_AFSPRAAK")]
				HiXObjectReference appointmentId);
		/// <summary>
		/// Service method to get a referral.
		/// </summary>
		/// <param name="referralId">The id of the referral</param>
		/// <param name="options">View options</param>
		/// <returns>The requested referral.</returns>
		[OperationContract(Name="GetReferral")]
		[HiXPatientRequired]
		[ClientRegistryRegisterGetMethod]
		[return: HiXClassId("WEBAGEN_VERWIJS")]
		Task<ExchangeObject> GetReferralAsync(
				[HiXClassId("WEBAGEN_VERWIJS")]
				HiXObjectReference referralId,
				ServiceViewOptions options);
		/// <summary>
		/// Gets the next date with consulation slots.
		/// </summary>
		/// <param name="subAgendaId">The sub agenda identifier.</param>
		/// <param name="currentDate">The current date.</param>
		/// <param name="showAppointments">if set to <c>true</c> get the next date with appointment consult slots.</param>
		/// <param name="showFreeSpaces">if set to <c>true</c> get the next date with free consultation slots.</param>
		/// <returns>A HiX datetime with the next date with consulation slots.</returns>
		[OperationContract(Name="GetNextDateWithConsulationSlots")]
		Task<DateTime> GetNextDateWithConsulationSlotsAsync(
				[HiXClassId("AGENDA_SUBAGEND")]
				HiXObjectReference subAgendaId,
				DateTime currentDate,
				bool showAppointments,
				bool showFreeSpaces);
		/// <summary>
		/// Gets the previous date with consulation slots.
		/// </summary>
		/// <param name="subAgendaId">The sub agenda identifier.</param>
		/// <param name="currentDate">The current date.</param>
		/// <param name="showAppointments">if set to <c>true</c> get the previous date with appointment consult slots.</param>
		/// <param name="showFreeSpaces">if set to <c>true</c> get the previous date with free consultation slots.</param>
		/// <returns>A HiX datetime with the previous date with consulation slots.</returns>
		[OperationContract(Name="GetPreviousDateWithConsulationSlots")]
		Task<DateTime> GetPreviousDateWithConsulationSlotsAsync(
				[HiXClassId("AGENDA_SUBAGEND")]
				HiXObjectReference subAgendaId,
				DateTime currentDate,
				bool showAppointments,
				bool showFreeSpaces);
		/// <summary>
		/// Gets the consultation slots.
		/// </summary>
		/// <param name="subAgendaId">The sub agenda identifier.</param>
		/// <param name="date">The date.</param>
		/// <param name="showAppointments">if set to <c>true</c>, the appointments will get a response element.</param>
		/// <param name="showFreeSpaces">if set to <c>true</c>, the free space appointments will get a response element.</param>
		/// <param name="splitBlockade">if set to <c>true</c>, the blockade will be split up per blockade type.</param>
		/// <param name="options">The view options.</param>
		/// <returns>
		/// A HiX exchange collection containing the consultation slots.
		/// </returns>
		[OperationContract(Name = "GetConsultationSlots")]
		[return: HiXClassId("AGENDA_AFSPRAAKSLOT")]
		Task<ExchangeCollection> GetConsultationSlotsAsync(
			[HiXClassId("AGENDA_SUBAGEND")]
			HiXObjectReference subAgendaId,
			DateTime date,
			bool showAppointments,
			bool showFreeSpaces,
			bool splitBlockade,
			ServiceQueryOptions options);
		/// <summary>
		/// Gets the consultation slots without child appointments.
		/// </summary>
		/// <param name="subAgendaId">The sub agenda identifier.</param>
		/// <param name="date">The date.</param>
		/// <param name="options">The view options.</param>
		/// <returns>
		/// A HiX exchange collection containing the consultation slots.
		/// </returns>
		[OperationContract(Name = "GetConsultationSlotsWithoutChildAppointments")]
		[return: HiXClassId("AGENDA_AFSPRAAKSLOT")]
		Task<ExchangeCollection> GetConsultationSlotsWithoutChildAppointmentsAsync(
			[HiXClassId("AGENDA_SUBAGEND")]
			HiXObjectReference subAgendaId,
			DateTime date,
			ServiceQueryOptions options);

		/// <summary>
		/// Получить список слотов консультации для сотрудника
		/// </summary>
		/// <param name="date">Дата</param>
		/// <param name="showAppointments">Флаг отображения записей</param>
		/// <param name="showFreeSpaces">Флаг отображения свободных мест</param>
		/// <param name="splitBlockade">Флаг отображения записей без блокировок</param>
		/// <param name="options">Query options</param>
		/// <returns>A HiX exchange collection containing the consultation slots.</returns>
		[OperationContract(Name="GetMyConsultationSlotsForDate")]
		[return: HiXClassId("AGENDA_AFSPRAAKSLOT")]
		Task<ExchangeCollection> GetMyConsultationSlotsForDateAsync(
			DateTime date,
			bool showAppointments,
			bool showFreeSpaces,
			bool splitBlockade,
			ServiceQueryOptions options);

		/// <summary>
		/// Check a patient in for the scheduled appointment.
		/// </summary>
		/// <param name="appointmentId">The object id for the appointment to be checked in for.</param>
		/// <param name="dateTime">The check in date time.</param>
		/// <param name="options">The view options.</param>
		/// <returns>An asynchronous task with the updated appointment.</returns>
		[OperationContract(Name="MarkAppointmentAsCheckedIn")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeObject> MarkAppointmentAsCheckedInAsync(
			[HiXClassId("AGENDA_AFSPRAAK")]
			HiXObjectReference appointmentId,
			DateTime dateTime,
			ServiceViewOptions options);
		/// <summary>
		/// Сheck a patient out for the scheduled appointment.
		/// </summary>
		/// <param name="appointmentId">The object id for the appointment to be checked out for.</param>
		/// <param name="dateTime">The check out date time.</param>
		/// <param name="options">The view options.</param>
		/// <returns>An asynchronous task with the updated appointment.</returns>
		/// <remarks>Bullet Appointment Schedule.Check Out Patient on the appointment item in the Appointment view.</remarks>
		[OperationContract(Name="MarkAppointmentAsCheckedOut")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeObject> MarkAppointmentAsCheckedOutAsync(
			[HiXClassId("AGENDA_AFSPRAAK")]
			HiXObjectReference appointmentId,
			DateTime dateTime,
			ServiceViewOptions options);
		/// <summary>
		/// Service method to create an emtpy referral, using the referral definition.
		/// </summary>
		/// <param name="referralDefinitionId">The referral definition to use in the creation of the referral.</param>
		/// <param name="options">View options</param>
		/// <returns>The asynchronous task with the result of the service call</returns>
		[OperationContract(Name="CreateEmptyReferralAndPost")]
		[HiXPatientRequired]
		[return: HiXClassId("WEBAGEN_VERWIJS")]
		Task<ExchangeObject> CreateEmptyReferralAndPostAsync(
				[HiXClassId("WEBAGEN_AGVRWVRG")]
				HiXObjectReference referralDefinitionId,
				ServiceViewOptions options);
		/// <summary>
		/// Checks if a reason for appointment cancelation is required. To be used before deleting the appointment.
		/// </summary>
		/// <param name="appointmentId">The object id of the appointment.</param>
		/// <returns>True if a cancelation reason is required, false otherwise.</returns>
		[OperationContract(Name="IsAppointmentCancelReasonRequired")]
		[HiXPatientRequired]
		Task<bool> IsAppointmentCancelReasonRequiredAsync(
				[HiXClassId("AGENDA_AFSPRAAK")]
				HiXObjectReference appointmentId);
		/// <summary>
		/// Checks if a reason for appointment cancelation is required. To be used before deleting the appointment.
		/// </summary>
		/// <param name="combiAppointmentId">The object id of the combi appointment.</param>
		/// <returns>True if a cancelation reason is required, false otherwise.</returns>
		[OperationContract(Name="IsCombiAppointmentCancelReasonRequired")]
		[HiXPatientRequired]
		Task<bool> IsCombiAppointmentCancelReasonRequiredAsync(
				[HiXClassId("AGENDA_COMBINAT")]
				HiXObjectReference combiAppointmentId);
		/// <summary>
		/// Checks if a reason for appointment modification is required. To be used before modifying the appointment.
		/// </summary>
		/// <param name="appointmentId">The object id of the appointment.</param>
		/// <returns>True if a modification reason is required, false otherwise.</returns>
		[OperationContract(Name="IsAppointmentModificationReasonRequired")]
		[HiXPatientRequired]
		Task<bool> IsAppointmentModificationReasonRequiredAsync(
				[HiXClassId("AGENDA_AFSPRAAK")]
				HiXObjectReference appointmentId);
		/// <summary>
		/// Checks if a reason for appointment modification is required. To be used before modifying the combi appointment.
		/// </summary>
		/// <param name="combiAppointmentId">The object id of the combi appointment.</param>
		/// <returns>True if a modification reason is required, false otherwise.</returns>
		[OperationContract(Name="IsCombiAppointmentModificationReasonRequired")]
		[HiXPatientRequired]
		Task<bool> IsCombiAppointmentModificationReasonRequiredAsync(
				[HiXClassId("AGENDA_COMBINAT")]
				HiXObjectReference combiAppointmentId);
		/// <summary>
		/// Check an appointment is completed.
		/// </summary>
		/// <param name="appointmentId">The object id for the appointment to be checked.</param>
		/// <param name="dateTime">The completed date time.</param>
		/// <param name="options">The view options.</param>
		/// <returns>An asynchronous task with the updated appointment.</returns>
		[OperationContract(Name="MarkAppointmentAsComplete")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeObject> MarkAppointmentAsCompleteAsync(
			[HiXClassId("AGENDA_AFSPRAAK")]
			HiXObjectReference appointmentId,
			DateTime dateTime,
			ServiceViewOptions options);
		/// <summary>
		/// Sets an appointment to not completed
		/// </summary>
		/// <param name="appointmentId">The object id of the appointment.</param>
		/// <param name="options">The view options.</param>
		/// <returns>An asynchronous task with the updated appointment.</returns>
		[OperationContract(Name = "MarkAppointmentAsNotComplete")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeObject> MarkAppointmentAsNotCompleteAsync(
			[HiXClassId("AGENDA_AFSPRAAK")]
			HiXObjectReference appointmentId,
			ServiceViewOptions options);
		/// <summary>
		/// Sets an appointment to not present.
		/// </summary>
		/// <param name="appointmentId">The object id of the appointment.</param>
		/// <param name="options">The view options.</param>
		/// <returns>An asynchronous task with the updated appointment.</returns>
		[OperationContract(Name="MarkAppointmentAsNotPresent")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeObject> MarkAppointmentAsNotPresentAsync(
			[HiXClassId("AGENDA_AFSPRAAK")]
			HiXObjectReference appointmentId,
			ServiceViewOptions options);
		/// <summary>
		/// Take on an appointment.
		/// </summary>
		/// <param name="appointmentId">The object id for the appointment to be taken on.</param>
		/// <returns>An asynchronous task without result.</returns>
		[OperationContract(Name="TakeOnAppointment")]
		[HiXPatientRequired]
		Task TakeOnAppointmentAsync(
			[HiXClassId("AGENDA_AFSPRAAK")]
			HiXObjectReference appointmentId);
		/// <summary>
		/// Checks if the appointment can be taken on.
		/// </summary>
		/// <param name="appointmentId">The object id of the appointment.</param>
		/// <returns>An asynchronous task whether the appointment can be taken on.</returns>
		[OperationContract(Name="CanTakeOnAppointment")]
		[HiXPatientRequired]
		Task<bool> CanTakeOnAppointmentAsync(
			[HiXClassId("AGENDA_AFSPRAAK")]
			HiXObjectReference appointmentId);
		/// <summary>
		/// Gets the homecare activities overviews for a date range for my agenda's.
		/// </summary>
		/// <param name="startDate">The start date.</param>
		/// <param name="endDate">The end date.</param>
		/// <param name="options">The query options.</param>
		/// <returns>A asynchronous task with the homecare activities overviews grouped per date.</returns>
		/// <exception cref="CommunicationException">HiX error (copied from HiX server): No trackable object</exception>
		[OperationContract(Name="GetMyHomecareActivitiesOverviewsForRange")]
		[return: HiXClassId("AGENDA_HCACTOVERVIEW")]
		Task<ExchangeCollection> GetMyHomecareActivitiesOverviewsForRangeAsync(
			DateTime startDate,
			DateTime endDate,
			ServiceQueryOptions options);
		/// <summary>
		/// Gets the homecare activities for date.
		/// </summary>
		/// <param name="date">The date.</param>
		/// <param name="options">The options.</param>
		/// <returns>A asynchronous task with a collection of homecare activities for the requested date.</returns>
		[Obsolete("Use 'GetMyHomecareActivityDetailsForDateRange' instead")]
		[OperationContract(Name="GetMyHomecareActivitiesForDate")]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeCollection> GetMyHomecareActivitiesForDateAsync(
			DateTime date, ServiceQueryOptions options);
		/// <summary>
		/// Determines whether the homecare activity setting is enabled.
		/// </summary>
		/// <returns>A asynchronous task whether the HiX setting is enabled.</returns>
		[OperationContract(Name="IsHomecareActivitySettingEnabled")]
		Task<bool> IsHomecareActivitySettingEnabledAsync();
		/// <summary>
		/// Gets the homecare activities overviews for agenda and date.
		/// </summary>
		/// <param name="agendaId">The agenda object id.</param>
		/// <param name="date">The date.</param>
		/// <param name="options">The query options.</param>
		/// <returns>A asynchronous task with the homecare activities overviews.</returns>
		/// <exception cref="CommunicationException">HiX error (copied from HiX server): No trackable object</exception>
		[OperationContract(Name="GetHomecareActivitiesOverviewsForAgendaAndDate")]
		[return: HiXClassId("AGENDA_HCACTOVERVIEW")]
		Task<ExchangeCollection> GetHomecareActivitiesOverviewsForAgendaAndDateAsync(
			[HiXClassId("AGENDA_AGENDA")]
			HiXObjectReference agendaId,
			DateTime date,
			ServiceQueryOptions options);
		/// <summary>
		/// Gets the homecare activities for executer and date.
		/// </summary>
		/// <param name="physicianId">The physician id.</param>
		/// <param name="date">The date.</param>
		/// <param name="options">The options.</param>
		/// <returns>A asynchronous task with a collection of homecare activities for the requested date and executer.</returns>
		[Obsolete("Use 'GetHomecareActivityDetailsForExecutorAndDateRange' instead")]
		[OperationContract(Name="GetHomecareActivitiesForExecuterAndDate")]
		[HiXPatientRequired(PatientRequired=HiXPatientRequiredType.Optional)]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeCollection> GetHomecareActivitiesForExecuterAndDateAsync(
			[HiXClassId("CSZISLIB_ARTS")]
			HiXObjectReference physicianId,
			DateTime date, ServiceQueryOptions options);
		/// <summary>
		/// Gets the homecare activities for executor and date.
		/// </summary>
		/// <param name="physicianId">The physician identifier.</param>
		/// <param name="startDate">The start date.</param>
		/// <param name="endDate">The end date.</param>
		/// <param name="options">The view options.</param>
		/// <returns>A asynchronous task with a collection of homecare activities for the requested date and executor.</returns>
		[OperationContract(Name = "GetHomecareActivityDetailsForExecutorAndDateRange")]
		[return: HiXClassId("AGENDA_HCACTOVERVIEW")]
		Task<ExchangeCollection> GetHomecareActivityDetailsForExecutorAndDateRangeAsync(
			[HiXClassId("CSZISLIB_ARTS")]
			HiXObjectReference physicianId,
			DateTime startDate,
			DateTime endDate,
			ServiceViewOptions options);
		/// <summary>
		/// Gets the homecare activities in range.
		/// </summary>
		/// <param name="startDate">The start date.</param>
		/// <param name="endDate">The end date.</param>
		/// <param name="options">The options.</param>
		/// <returns>A asynchronous task with a collection of homecare activities for the requested date and executer.</returns>
		[OperationContract(Name="GetMyHomecareActivityDetailsForDateRange")]
		[return: HiXClassId("AGENDA_HCACTOVERVIEW")]
		Task<ExchangeCollection> GetMyHomecareActivityDetailsForDateRangeAsync(
			DateTime startDate,
			DateTime endDate,
		ServiceViewOptions options);
		/// <summary>
		/// Sets an appointment to not complete with a reason.
		/// </summary>
		/// <param name="appointmentId">The object id of the appointment.</param>
		/// <param name="cancelReasonId">The object id of the mutation reason.</param>
		/// <param name="options">The options.</param>
		/// <returns></returns>
		[OperationContract(Name="MarkAppointmentAsNotCompleteWithReason")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeObject> MarkAppointmentAsNotCompleteWithReasonAsync(
			[HiXClassId("AGENDA_AFSPRAAK")]
			HiXObjectReference appointmentId,
			[HiXClassId("AGENDA_MUTATIEREDEN")]
			HiXObjectReference cancelReasonId,
			ServiceViewOptions options);
		/// <summary>
		/// Gets whether the cancelation reason setting is enabled.
		/// </summary>
		/// <param name="appointmentId">The object id of the appointment.</param>
		/// <returns>A asynchronous task whether the setting is enabled.</returns>
		[OperationContract(Name="IsCancellationReasonSettingEnabled")]
		[HiXPatientRequired]
		[NotImplemented]
		Task<bool> IsCancellationReasonSettingEnabledAsync(
			[HiXClassId("AGENDA_AFSPRAAK")]
			HiXObjectReference appointmentId);
		/// <summary>
		/// Gets the previous date with consulation slots for agenda.
		/// </summary>
		/// <param name="agendaId">The agenda object id.</param>
		/// <param name="fromDate">From date.</param>
		/// <param name="searchArgument">The filter used to search.</param>
		/// <returns>The previous date with consulation slots for the agenda.</returns>
		[OperationContract(Name="GetPreviousDateWithConsulationSlotsForAgenda")]
		Task<DateTime> GetPreviousDateWithConsulationSlotsForAgendaAsync(
			[HiXClassId("AGENDA_AGENDA")]
			HiXObjectReference agendaId,
			DateTime fromDate,
			SearchArgument searchArgument);
		/// <summary>
		/// Gets the next date with consulation slots for agenda.
		/// </summary>
		/// <param name="agendaId">The agenda object id.</param>
		/// <param name="fromDate">From date.</param>
		/// <param name="searchArgument">The filter used to search.</param>
		/// <returns>The next date with consulation slots for the agenda.</returns>
		[OperationContract(Name="GetNextDateWithConsulationSlotsForAgenda")]
		Task<DateTime> GetNextDateWithConsulationSlotsForAgendaAsync(
			[HiXClassId("AGENDA_AGENDA")]
			HiXObjectReference agendaId,
			DateTime fromDate,
			SearchArgument searchArgument);
		/// <summary>
		/// Получить расписания за дату для сотрудника
		/// </summary>
		/// <param name="startDateTime">Начальная дата</param>
		/// <param name="endDateTime">Конечная дата</param>
		/// <param name="options">Query options</param>
		/// <returns>A asynchronous task with a collection of homecare activities for the requested date and executer.</returns>
		[OperationContract(Name="GetMyHomecareAppointmentsForDateTimeRange")]
		[HiXPatientRequired(PatientRequired=HiXPatientRequiredType.Optional)]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeCollection> GetMyHomecareAppointmentsForDateTimeRangeAsync(
			DateTime startDateTime, 
			DateTime endDateTime, 
			ServiceQueryOptions options);
		/// <summary>
		/// Удалить блокировку из расписания
		/// </summary>
		/// <param name="appointmentId">Идентификатор блокировки</param>
		[OperationContract(Name="DeleteBlockade")]
		[HiXPatientRequired(PatientRequired=HiXPatientRequiredType.Optional)]
		Task<bool> DeleteBlockadeAsync(
			[HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId);
		/// <summary>
		/// Изменения блокировки расписания
		/// </summary>
		/// <param name="appointmentId">Идентификатор блокировки</param>
		/// <param name="mutationReasonId">Идентфикатор описания причины блокировки </param>
		/// <param name="startDateTime">Начальное время</param>
		/// <param name="endDateTime">Конечное время</param>
		/// <param name="memo">Заметка для изменений</param>
		[OperationContract(Name="EditBlockade")]
		[HiXPatientRequired(PatientRequired=HiXPatientRequiredType.Optional)]
		Task<bool> EditBlockadeAsync(
			[HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId,
			[HiXClassId("AGENDA_MUTATIEREDEN")] HiXObjectReference mutationReasonId,
			DateTime startDateTime,
			DateTime endDateTime,
			string memo);
		/// <summary>
		/// Service method to add a new blockade.
		/// </summary>
		/// <param name="executerId">The object id of the executer.</param>
		/// <param name="mutationReasonId">The object id of the mutation reason.</param>
		/// <param name="startDateTime">The start date time of the blockade.</param>
		/// <param name="endDateTime">The end date time of the blockade.</param>
		/// <param name="memo">The memo of the blockade.</param>
		/// <param name="options">View options</param>
		/// <returns>The asynchronous task with the result of the service call</returns>
		[OperationContract(Name="AddBlockade")]
		[HiXPatientRequired(PatientRequired=HiXPatientRequiredType.Optional)]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeObject> AddBlockadeAsync(
				[HiXClassId("CSZISLIB_ARTS")]
				HiXObjectReference executerId,
				[HiXClassId("AGENDA_MUTATIEREDEN")]
				HiXObjectReference mutationReasonId,
				DateTime startDateTime,
				DateTime endDateTime,
				string memo,
				ServiceViewOptions options);
		/// <summary>
		/// Gets whether the mutate blockade setting is enabled.
		/// </summary>
		/// <returns>A asynchronous task whether the setting is enabled.</returns>
		[OperationContract(Name="IsMobileMutateBlockadeSettingEnabledForUser")]
		Task<bool> IsMobileMutateBlockadeSettingEnabledForUserAsync();

		/// <summary>
		/// Отметить явку пациента на видеоконсультацию
		/// </summary>
		/// <param name="appointmentId">Идентификатор записи</param>
		/// <param name="present">Признак явки пациента</param>
		/// <param name="options">Параметры запроса</param>
		/// <returns>An asynchronous task with a data.</returns>
		[OperationContract(Name = "CheckinVideoConsult")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeObjectWithStatus<AgendaStatus>> CheckinVideoConsultAsync(
			[HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId,
			bool present,
			ServiceViewOptions options);

		/// <summary>
		/// Gets the appointment mutation reasons of type for the executer
		/// </summary>
		/// <param name="filterType">The appointment mutation type</param>
		/// <param name="options">The view options</param>
		/// <returns>The filtered mutation reason collection for the executer</returns>
		[OperationContract(Name="GetAppointmentMutationReasonsOfTypeForExecuter")]
		[return: HiXClassId("AGENDA_MUTATIEREDEN")]
		Task<ExchangeCollection> GetAppointmentMutationReasonsOfTypeForExecuterAsync(AppointmentMutationReasonType filterType, ServiceQueryOptions options);

		/// <summary>
		/// Gets the appointment mutation reasons of type for the agenda
		/// </summary>
		/// <param name="agendaId">The object id of the agenda</param>
		/// <param name="filterType">The appointment mutation type</param>
		/// <param name="options">The view options</param>
		/// <returns>The filtered mutation reason collection for the agenda</returns>
		[OperationContract(Name="GetAppointmentMutationReasonsOfTypeForAgenda")]
		[return: HiXClassId("AGENDA_MUTATIEREDEN")]
		Task<ExchangeCollection> GetAppointmentMutationReasonsOfTypeForAgendaAsync(
			[HiXClassId("AGENDA_AGENDA")]
			HiXObjectReference agendaId, AppointmentMutationReasonType filterType, ServiceQueryOptions options);

		/// <summary>
		/// Service method to register an appointment (ELO) workflow.
		/// </summary>
		/// <param name="workflowId">The workflow object id of the workflow.</param>
		/// <param name="slotId">The object id of the slot the patient has chosen.</param>
		/// <param name="options">The view options.</param>
		/// <returns>The method result</returns>
		[OperationContract(Name = "RegisterAppointmentForWorkflow")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterAppointmentForWorkflowAsync(
			[HiXClassId("ORDERCOM_ORDER")]
			HiXObjectReference workflowId,
			[HiXClassId("AGENDA_AFSPRAAKSLOT")]
			HiXObjectReference slotId,
			ServiceViewOptions options);

		/// <summary>
		/// Service method to register an appointment (ELO) workflow and notify.
		/// </summary>
		/// <param name="workflowId">The workflow object id of the workflow.</param>
		/// <param name="slotId">The object id of the slot the patient has chosen.</param>
		/// <param name="options">The view options.</param>
		/// <returns>The method result</returns>
		[OperationContract(Name = "RegisterAppointmentForWorkflowAndNotify")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterAppointmentForWorkflowAndNotifyAsync(
			[HiXClassId("ORDERCOM_ORDER")]
			HiXObjectReference workflowId,
			[HiXClassId("AGENDA_AFSPRAAKSLOT")]
			HiXObjectReference slotId,
			ServiceViewOptions options);


		/// <summary>
		/// Service method to search for free appointment slots for an appointment (ELO flow) workflow.
		/// </summary>
		/// <param name="globalActionId">The object id for the global action, this contains the global action definition used for the appointment search.</param>
		/// <param name="workflowId">The object id for the workflow.</param>
		/// <param name="startDate">The start date of the search period.</param>
		/// <param name="endDate">The end date of the search period.</param>
		/// <param name="beginTime">The begin time of the search period.</param>
		/// <param name="endTime">The end time of the search period.</param>
		/// <param name="minimumNumberOfSlots">The minimum number of slots which should be found.</param>
		/// <param name="days">Limits search to certain weekdays.</param>
		/// <param name="options">The view options.</param>
		/// <returns>The method result</returns>
		[OperationContract(Name = "SearchFreeSlotsWithWorkflow")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAKSLOT")]
		Task<ExchangeCollection> SearchFreeSlotsWithWorkflowAsync(
			[HiXClassId("ORDERCOM_GLOBACT")]
			HiXObjectReference globalActionId,
			[HiXClassId("ORDERCOM_ORDER")]
			HiXObjectReference workflowId,
			DateTime startDate,
			DateTime endDate,
			DateTime beginTime,
			DateTime endTime,
			int minimumNumberOfSlots,
			WeekDay days,
			ServiceViewOptions options);

		/// <summary>
		/// Gets the referral categories for the patient.
		/// </summary>
		/// <param name="plannable">true to include only referrals with the plannable flag enabled, false to include only non plannable referrals, null to include both.</param>
		/// <param name="options">The query options.</param>
		/// <returns>The referral categories</returns>
		[OperationContract(Name = "GetReferralCategoriesForPatient")]
		[HiXPatientRequired]
		[return: HiXClassId("WEBAGEN_AGVRWCAT")]
		Task<ExchangeCollection> GetReferralCategoriesForPatientAsync(bool? plannable, ServiceQueryOptions options);

		/// <summary>
		/// Gets the referral categories for the caregiver which he has planning rights for.
		/// </summary>
		/// <param name="plannable">true to include only referrals with the plannable flag enabled, false to include only non plannable referrals, null to include both.</param>
		/// <param name="options">The query options.</param>
		/// <returns>A collection of referral categories which the caregiver can plan referrals of.</returns>
		[OperationContract(Name = "GetReferralCategoriesForCaregiver")]
		[HiXPatientRequired]
		[return: HiXClassId("WEBAGEN_AGVRWCAT")]
		Task<ExchangeCollection> GetReferralCategoriesForCaregiverAsync(bool? plannable, ServiceQueryOptions options);

		/// <summary>
		/// Service method to get a list of the patient's appointments for specified agenda's.
		/// </summary>
		/// <param name="agendaIds">The object ids of the agenda to request patient appointments for.</param>
		/// <param name="showFutureAppointments">Indicates whether to show appointments in the future.</param>
		/// <param name="showHistoricalAppointments">Indicates whether to show appointments in the past.</param>
		/// <param name="options">Query options</param>
		/// <returns>The requested patient appointments.</returns>
		[OperationContract(Name = "GetPatientAppointmentsForAgendas")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeCollection> GetPatientAppointmentsForAgendasAsync(
			[HiXClassId("AGENDA_AGENDA")]
			[HiXParameter(AllowNull=true)]
		HiXCollectionReference agendaIds,
			bool showFutureAppointments,
			bool showHistoricalAppointments,
			ServiceQueryOptions options);
		/// <summary>
		/// Service method to get a list of the patient's waiting lists agendas.
		/// </summary>
		/// <param name="agendaIds">The object ids of the agenda to request patient waiting list appointments for.</param>
		/// <param name="options">Query options</param>
		/// <returns>The requested patient combi's.</returns>
		[OperationContract(Name = "GetPatientWaitingListAppointmentsForAgendas")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_COMBINAT")]
		Task<ExchangeCollection> GetPatientWaitingListAppointmentsForAgendasAsync(
			[HiXClassId("AGENDA_AGENDA")]
			[HiXParameter(AllowNull=true)]
		HiXCollectionReference agendaIds,
			ServiceQueryOptions options);
		/// <summary>
		/// Gets my appointment history agendas.
		/// </summary>
		/// <param name="options">Query options</param>
		/// <returns>The requested my appointment history agendas.</returns>
		[OperationContract(Name = "GetMyAppointmentHistoryAgendas")]
		[return: HiXClassId("AGENDA_AGENDA")]
		Task<ExchangeCollection> GetMyAppointmentHistoryAgendasAsync(ServiceQueryOptions options);
		/// <summary>
		/// Gets the appointment codes for a specified agenda.
		/// </summary>
		/// <param name="agendaId">The object id of the agenda to request appointment codes for.</param>
		/// <param name="options">Query options</param>
		/// <returns>The requested appointment codes.</returns>
		[OperationContract(Name="GetAppointmentCodesForAgenda")]
		[return: HiXClassId("AGENDA_AFSPCODE")]
		Task<ExchangeCollection> GetAppointmentCodesForAgendaAsync(
			[HiXClassId("AGENDA_AGENDA")]
			HiXObjectReference agendaId,
			ServiceQueryOptions options);
		/// <summary>
		/// Gets the appointment codes for a specified subagenda.
		/// </summary>
		/// <param name="subagendaId">The object id of the subagenda to request appointment codes for.</param>
		/// <param name="options">Query options</param>
		/// <returns>The requested appointment codes.</returns>
		[OperationContract(Name = "GetAppointmentCodesForSubagenda")]
		[return: HiXClassId("AGENDA_AFSPCODE")]
		Task<ExchangeCollection> GetAppointmentCodesForSubagendaAsync(
			[HiXClassId("AGENDA_SUBAGEND")]
			HiXObjectReference subagendaId,
			ServiceQueryOptions options);
		/// <summary>
		/// Gets the locations for a specified subagenda.
		/// </summary>
		/// <param name="subagendaId">The object id of the subagenda to request appointment codes for.</param>
		/// <param name="options">Query options</param>
		/// <returns>The requested locations.</returns>
		[OperationContract(Name="GetLocationsForSubagenda")]
		[return: HiXClassId("CSZISLIB_LOCATION")]
		Task<ExchangeCollection> GetLocationsForSubagendaAsync(
			[HiXClassId("AGENDA_SUBAGEND")]
			HiXObjectReference subagendaId,
			ServiceQueryOptions options);
		/// <summary>
		/// Gets the first available appointment slots.
		/// </summary>
		/// <param name="subagendaIds">The object ids of the subagendas to request.</param>
		/// <param name="appointmentCodeId">The object id of the appointment code to request.</param>
		/// <param name="locationId">The object id of the location to request.</param>
		/// <param name="searchDateStart">The search date to start from.</param>
		/// <param name="searchDateEnd">The latest date to search for free slots.</param>
		/// <param name="options">Query options</param>
		/// <returns>The requested time slots</returns>
		[OperationContract(Name = "GetFreeTimeSlotsForSubagenda")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAKSLOT")]
		Task<ExchangeCollection> GetFreeTimeSlotsForSubagendaAsync(
			[HiXClassId("AGENDA_SUBAGEND")]
			HiXCollectionReference subagendaIds,
			[HiXClassId("AGENDA_AFSPCODE")]
			[HiXParameter(AllowNull=true)]
		HiXObjectReference appointmentCodeId,
			[HiXClassId("CSZISLIB_LOCATION")]
			[HiXParameter(AllowNull=true)]
		HiXObjectReference locationId,
			DateTime searchDateStart,
			DateTime searchDateEnd,
			ServiceQueryOptions options);
		/// <summary>
		/// Creates a new appointment in the database.
		/// </summary>
		/// <param name="agendaId">The object id of the agenda to create the appointment in.</param>
		/// <param name="subagendaId">The object id of the subagenda to create the appointment in.</param>
		/// <param name="requestingPhysicianId">The object id of the requesting physician to create the appointment for.</param>
		/// <param name="appointmentCodeId">The object id of the appointment code to create the appointment for.</param>
		/// <param name="locationId">The object id of the location to create the appointment in.</param>
		/// <param name="startDateTime">The requested start date time of the appointment.</param>
		/// <param name="endDateTime">The requested end date time of the appointment.</param>
		/// <param name="description">The description of the appointment.</param>
		/// <param name="memo">The memo of the appointment.</param>
		/// <param name="options">Query options</param>
		/// <returns>The requested appointment.</returns>
		[OperationContract(Name = "AddAppointment")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeObject> AddAppointmentAsync(
			[HiXClassId("AGENDA_AGENDA")]
			HiXObjectReference agendaId,
			[HiXClassId("AGENDA_SUBAGEND")]
			HiXObjectReference subagendaId,
			[HiXClassId("CSZISLIB_ARTS")]
			HiXObjectReference requestingPhysicianId,
			[HiXClassId("AGENDA_AFSPCODE")]
			HiXObjectReference appointmentCodeId,
			[HiXClassId("CSZISLIB_LOCATION")]
			HiXObjectReference locationId,
			DateTime startDateTime,
			DateTime endDateTime,
			string description,
			string memo,
			ServiceViewOptions options);
		/// <summary>
		/// Updates an appointment in the database.
		/// </summary>
		/// <param name="appointmentId">The object id of the appointment.</param>
		/// <param name="agendaId">The object id of the agenda.</param>
		/// <param name="subagendaId">The object id of the subagenda.</param>
		/// <param name="appointmentCodeId">The object id of the appointment code.</param>
		/// <param name="requestingPhysicianId">The object id of the requesing physician.</param>
		/// <param name="locationId">The object id of the location.</param>
		/// <param name="startDateTime">The requested start date time of the appointment.</param>
		/// <param name="endDateTime">The requested end date time of the appointment.</param>
		/// <param name="description">The description of the appointment.</param>
		/// <param name="memo">The memo of the appointment.</param>
		/// <param name="movementReasonId">The mutation reason.</param>
		/// <param name="options">Query options</param>
		/// <returns>The requested appointment</returns>
		[OperationContract(Name = "UpdateAppointment")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeObject> UpdateAppointmentAsync(
			[HiXClassId("AGENDA_AFSPRAAK")]
			HiXObjectReference appointmentId,
			[HiXClassId("AGENDA_AGENDA")]
			HiXObjectReference agendaId,
			[HiXClassId("AGENDA_SUBAGEND")]
			HiXObjectReference subagendaId,
			[HiXClassId("AGENDA_AFSPCODE")]
			HiXObjectReference appointmentCodeId,
			[HiXClassId("CSZISLIB_LOCATION")]
			HiXObjectReference locationId,
			[HiXClassId("CSZISLIB_ARTS")]
			HiXObjectReference requestingPhysicianId,
			DateTime startDateTime,
			DateTime endDateTime,
			string description,
			string memo,
			[HiXClassId("AGENDA_MUTATIEREDEN")]
			[HiXParameter(AllowNull=true)]
		HiXObjectReference movementReasonId,
			ServiceViewOptions options);
		/// <summary>
		/// Cancels an appointment in the database.
		/// </summary>
		/// <param name="appointmentId">The object id of the appointment to cancel.</param>
		/// <param name="appointmentCancelReasonId">The object id of the mutation reason.</param>
		/// <returns>An asynchrounous task with whether the appointment got canceled or not.</returns>
		[OperationContract(Name = "CancelAppointment")]
		[HiXPatientRequired]
		Task<bool> CancelAppointmentAsync(
			[HiXClassId("AGENDA_AFSPRAAK")]
			HiXObjectReference appointmentId,
			[HiXClassId("AGENDA_MUTATIEREDEN")]
			[HiXParameter(AllowNull=true)]
		HiXObjectReference appointmentCancelReasonId);
		/// <summary>
		/// Gets whether the create appointment setting is enabled.
		/// </summary>
		/// <returns>A asynchronous task whether the setting is enabled.</returns>
		[OperationContract(Name = "IsCreateAppointmentSettingEnabled")]
		Task<bool> IsCreateAppointmentSettingEnabledAsync();
		/// <summary>
		/// Gets whether the update appointment setting is enabled.
		/// </summary>
		/// <param name="appointmentId">The object id of the appointment.</param>
		/// <returns>A asynchronous task whether the setting is enabled.</returns>
		[OperationContract(Name="IsUpdateAppointmentAllowed")]
		[HiXPatientRequired]
		Task<bool> IsUpdateAppointmentAllowedAsync(
			[HiXClassId("AGENDA_AFSPRAAK")]
			HiXObjectReference appointmentId);
		/// <summary>
		/// Determines if cancel appointment is allowed.
		/// </summary>
		/// <param name="appointmentId">The object id of the appointment.</param>
		/// <returns>Whether cancel appointment is allowed.</returns>
		[OperationContract(Name = "IsCancelAppointmentAllowed")]
		[HiXPatientRequired]
		Task<bool> IsCancelAppointmentAllowedAsync(
			[HiXClassId("AGENDA_AFSPRAAK")]
			HiXObjectReference appointmentId);
		/// <summary>
		/// Service method to get the plan definition from a workflow.
		/// </summary>
		/// <param name="workflowId">The workflow object id of the workflow.</param>
		/// <param name="options">The view options.</param>
		/// <returns>The method result</returns>
		[OperationContract(Name="GetPlanDefinitionFromWorkflow")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_PLANDEF")]
		Task<ExchangeObject> GetPlanDefinitionFromWorkflowAsync(
			[HiXClassId("ORDERCOM_ORDER")]
			HiXObjectReference workflowId,
			ServiceViewOptions options);
		/// <summary>
		/// Determines whether an appointment can be authorized
		/// </summary>
		/// <param name="appointmentId">The appointment identifier.</param>
		/// <returns>whether the appointment can be authorized</returns>
		[OperationContract(Name="CanAuthorizeAppointment")]
		[HiXPatientRequired(PatientRequired=HiXPatientRequiredType.Always)]
		Task<bool> CanAuthorizeAppointmentAsync(
			[HiXClassId("AGENDA_AFSPRAAK")]
			HiXObjectReference appointmentId);
		/// <summary>
		/// Gets the appointment code lookup from an appointment.
		/// </summary>
		/// <param name="appointmentId">The appointment id to retrieve the appointment code lookup for.</param>
		/// <param name="options">Query options</param>
		/// <returns>The requested appointment code lookup.</returns>
		[OperationContract(Name="GetAppointmentCodeLookupFromAppointment")]
		[HiXPatientRequired(PatientRequired=HiXPatientRequiredType.Always)]
		[return: HiXClassId("AGENDA_AFSPCODE")]
		Task<ExchangeCollection> GetAppointmentCodeLookupFromAppointmentAsync(
			[HiXClassId("AGENDA_AFSPRAAK")]
			HiXObjectReference appointmentId,
			ServiceQueryOptions options);
		/// <summary>
		/// Gets the DBC lookup from an appointment.
		/// </summary>
		/// <param name="appointmentId">The appointment id to retrieve the DBC lookup for.</param>
		/// <param name="options">Query options</param>
		/// <returns>The requested appointment dbc lookup.</returns>
		[OperationContract(Name="GetDBCLookupFromAppointment")]
		[HiXPatientRequired]
		[return: HiXClassId("EPISODE_DBCPER")]
		Task<ExchangeCollection> GetDBCLookupFromAppointmentAsync(
			[HiXClassId("AGENDA_AFSPRAAK")]
			HiXObjectReference appointmentId,
			ServiceQueryOptions options);
		/// <summary>
		/// Gets the requesting physician lookup from an appointment.
		/// </summary>
		/// <param name="appointmentId">The appointment id to retrieve the requesting physician lookup for.</param>
		/// <param name="options">Query options</param>
		/// <returns>The requested appointment requesting physician.</returns>
		[OperationContract(Name="GetRequestingPhysicianLookupFromAppointment")]
		[HiXPatientRequired(PatientRequired=HiXPatientRequiredType.Always)]
		[return: HiXClassId("CSZISLIB_ARTS")]
		Task<ExchangeCollection> GetRequestingPhysicianLookupFromAppointmentAsync(
			[HiXClassId("AGENDA_AFSPRAAK")]
			HiXObjectReference appointmentId,
			ServiceQueryOptions options);
		/// <summary>
		/// Gets the resources for an appointment which can be authorized.
		/// </summary>
		/// <param name="appointmentId">The object id of the appointment.</param>
		/// <param name="options">Query options</param>
		/// <returns>The requested appointment resources.</returns>
		[OperationContract(Name="GetResourcesForAuthorization")]
		[HiXPatientRequired(PatientRequired=HiXPatientRequiredType.Always)]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeCollection> GetResourcesForAuthorizationAsync(
			[HiXClassId("AGENDA_AFSPRAAK")]
			HiXObjectReference appointmentId,
			ServiceQueryOptions options);
		/// <summary>
		/// Gets the patient appointments for authorization, returns only appoitnments which can have resources attached.
		/// </summary>
		/// <param name="appointmentId">The object id of the appointment.</param>
		/// <param name="options">Query options</param>
		/// <returns>The requested appointments.</returns>
		[OperationContract(Name="GetPatientAppointmentsForAuthorization")]
		[HiXPatientRequired(PatientRequired=HiXPatientRequiredType.Always)]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeCollection> GetPatientAppointmentsForAuthorizationAsync(
			[HiXClassId("AGENDA_AFSPRAAK")]
			HiXObjectReference appointmentId,
			ServiceQueryOptions options);
		/// <summary>
		/// Sets the patient authorization values.
		/// </summary>
		/// <param name="patientAppointmentId">The patient appointment id.</param>
		/// <param name="dbcId">The dbc id.</param>
		/// <param name="requestingPhysicianId">The requesting physician id.</param>
		/// <param name="notPresentReasonId">The not present reason id.</param>
		/// <param name="options">The view options.</param>
		/// <returns>The updated appointment.</returns>
		[OperationContract(Name="SetPatientAuthorizationValues")]
		[HiXPatientRequired]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeObject> SetPatientAuthorizationValuesAsync(
			[HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference patientAppointmentId,
			[HiXClassId("EPISODE_DBCPER")]HiXObjectReference dbcId,
			[HiXClassId("CSZISLIB_ARTS")]HiXObjectReference requestingPhysicianId,
			[HiXClassId("AGENDA_MUTATIEREDEN")]
			[HiXParameter(AllowNull=true)]
			HiXObjectReference notPresentReasonId,
			ServiceViewOptions options);
		/// <summary>
		/// Sets the resource authorization values.
		/// </summary>
		/// <param name="resourceAppointmentId">The resource appointment id.</param>
		/// <param name="directTimeInMinutes">The direct time in minutes.</param>
		/// <param name="directTimeRegistered">Direct time has been registered.</param>
		/// <param name="options">The view options.</param>
		/// <returns>The updated appointment.</returns>
		[OperationContract(Name="SetResourceAuthorizationValues")]
		[HiXPatientRequired(PatientRequired=HiXPatientRequiredType.Optional)]
		[return: HiXClassId("AGENDA_AFSPRAAK")]
		Task<ExchangeObject> SetResourceAuthorizationValuesAsync(
			[HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference resourceAppointmentId,
			int directTimeInMinutes,
			bool directTimeRegistered,
			ServiceViewOptions options);
		/// <summary>
		/// Autohorizes an appointment.
		/// </summary>
		/// <param name="appointmentId">The appointment id.</param>
		/// <param name="appointmentCodeId">The appointment code id.</param>
		/// <param name="requestingPhysicianId">The requesting physican id.</param>
		/// <param name="options">The view options.</param>
		/// <returns>The slot corresponding to the authorized appointment.</returns>
		[OperationContract(Name="AuthorizeAppointment")]
		[HiXPatientRequired(PatientRequired=HiXPatientRequiredType.Always)]
		[return: HiXClassId("AGENDA_AFSPRAAKSLOT")]
		Task<ExchangeObject> AuthorizeAppointmentAsync(
			[HiXClassId("AGENDA_AFSPRAAK")]
			HiXObjectReference appointmentId,
			[HiXClassId("AGENDA_AFSPCODE")]
			HiXObjectReference appointmentCodeId,
			[HiXClassId("CSZISLIB_ARTS")]
			HiXObjectReference requestingPhysicianId,
			ServiceViewOptions options);
	}
}
