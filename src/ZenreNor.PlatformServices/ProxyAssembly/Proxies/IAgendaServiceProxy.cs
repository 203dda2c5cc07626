/*
 * Implements the agenda service interface as a thin proxy in which every operation does the same
 * two steps. It packs its operation name, a request action URI, the matching response URI, its
 * arguments and its expected return type into an ActionInfo. It then hands that to the synchronous
 * work delegate and casts whatever comes back. The proxy holds no state beyond the two delegates
 * given to its constructor, so instances are independent and calls need no particular order.
 * Instances come from the static NewProxy factory, which NewProxyDelegate exposes as a
 * CreateServiceProxyDelegate so callers can build proxies without naming this type.
 */
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

#pragma warning disable 108 //Disable unused new keyword warning (useless warning)
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Proxy for the IAgendaService.
    /// </summary>
    public sealed partial class IAgendaServiceProxy : IAgendaService, IServiceProxy
    {
        /// <summary>
        /// Synchronous executor for every operation below: each method passes its ActionInfo here
        /// and returns the result after a cast, so how the call is carried out and how errors
        /// surface is decided by this delegate, not by the proxy.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Asynchronous executor received together with the synchronous one and stored alongside
        /// it.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Returns a new service proxy delegate.
        /// </summary>
        /// <returns>The service proxy delegate.</returns>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            // The method group NewProxy is converted to CreateServiceProxyDelegate, so NewProxy's
            // parameter list and return type must stay compatible with that delegate type or this
            // line stops compiling.
            return NewProxy;
        }

        /// <summary>
        /// Creates a new service proxy.
        /// </summary>
        /// <param name="workFunc">The function that does work.</param>
        /// <param name="workAsyncFunc">The asynchronous function that does work.</param>
        /// <returns>The service proxy.</returns>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // Each call builds a separate proxy bound to exactly the delegates given; nothing is
            // cached or shared between proxies.
            return new IAgendaServiceProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Constructs a new proxy.
        /// </summary>
        /// <param name="workFunc">The function that does work.</param>
        /// <param name="workAsyncFunc">The asynchronous function that does work.</param>
        public IAgendaServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // Delegates are stored without a null check; a null workFunc is only noticed when an
            // operation is invoked, where calling it throws NullReferenceException.
            _workFunc = workFunc;
            // Both fields are readonly, so a proxy's delegates cannot be swapped after
            // construction; a different executor needs a new proxy.
            _workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// Gets the Agenda of the BSNn that is logged into the context
        /// </summary>
        public ExchangeCollection GetMyAgendas(ServiceQueryOptions options)
        {
            // The operation name and both action strings are literals independent of the method
            // name, so renaming this method does not change what the work delegate receives; the
            // response URI is the request URI with Response appended. With no identifier argument,
            // options is the only parameter entry.
            var info = new ActionInfo("GetMyAgendas", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetMyAgendas", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetMyAgendasResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // The cast type must match the result type recorded in the ActionInfo; a null result
            // passes through unchanged, while an object of any other type throws
            // InvalidCastException here rather than in the caller.
            return (ExchangeCollection)_workFunc(info);
        }

        /// <summary>
        /// Get the subagendas for an agenda. If the agenda id is invalid it's the one from the LoginContext, this is always AGENDA_MPGEBR. If the agenda is a  subagenda (with AGMS_SubAgendaMetAgenda) return an empty AGENDA_AGENDA collection
        /// </summary>
        public ExchangeCollection GetSubAgendasForAgenda([HiXClassId("AGENDA_AGENDA")]HiXObjectReference agendaId, ServiceQueryOptions options)
        {
            // Parameters are listed in signature order, agendaId then options, each paired with
            // its declared type via typeof rather than the runtime type of the value, so a null
            // agendaId still arrives typed as HiXObjectReference.
            var info = new ActionInfo("GetSubAgendasForAgenda", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetSubAgendasForAgenda", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetSubAgendasForAgendaResponse", new ActionParameterInfo[] { new ActionParameterInfo("agendaId", typeof(HiXObjectReference), agendaId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)_workFunc(info);
        }

        /// <summary>
        /// Get the appointment AGENDA_AFSPRAAK. An Invalid object reference returns NULL for rk_Id
        /// </summary>
        public ExchangeObject GetAppointment([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId, ServiceViewOptions options)
        {
            // ServiceViewOptions rather than ServiceQueryOptions is recorded as the options type,
            // and the expected result is a single ExchangeObject instead of a collection.
            var info = new ActionInfo("GetAppointment", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointment", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(info);
        }

        /// <summary>
        /// Converts an appointment into an ics, can be used for downloading
        /// </summary>
        public byte[] GetAppoinmentAsIcs([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId)
        {
            // The strings keep the method's spelling GetAppoinmentAsIcs; editing either the method
            // name or these literals alone makes them differ. Only the appointment reference is
            // sent, and byte[] is recorded as the expected result type.
            var info = new ActionInfo("GetAppoinmentAsIcs", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppoinmentAsIcs", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppoinmentAsIcsResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId) }, typeof(byte[]), null);
            // The array returned by the work delegate is handed back as is, since a cast does not
            // copy it; a null result stays null.
            return (byte[])_workFunc(info);
        }

        /// <summary>
        /// Get the mutations of an appointment
        /// </summary>
        public ExchangeCollection GetAppointmentMutationsForAppointment([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId, ServiceQueryOptions options)
        {
            // Same argument shape as GetSubAgendasForAgenda, a reference followed by query
            // options; only the operation name and action strings tell the two calls apart for the
            // work delegate.
            var info = new ActionInfo("GetAppointmentMutationsForAppointment", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentMutationsForAppointment", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentMutationsForAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)_workFunc(info);
        }

        /// <summary>
        /// Get the mutations of an appointment made by the user in the loginContext
        /// </summary>
        public ExchangeCollection GetAppointmentMutationsForAppointmentByMutationUser([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId, ServiceQueryOptions options)
        {
            // Carries exactly the same parameter entries as GetAppointmentMutationsForAppointment;
            // the two calls differ only in operation name and action URIs, so those strings must
            // not be copied between methods.
            var info = new ActionInfo("GetAppointmentMutationsForAppointmentByMutationUser", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentMutationsForAppointmentByMutationUser", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentMutationsForAppointmentByMutationUserResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)_workFunc(info);
        }

        /// <summary>
        /// Get all referrals for a given set of options
        /// </summary>
        public ExchangeCollection GetReferrals(bool includeOpenReferrals, bool includePlannedReferrals, bool includeCancelledReferrals, ServiceQueryOptions options)
        {
            // The three flags become three separate entries before options, in signature order;
            // for example GetReferrals(true, false, false, opts) yields includeOpenReferrals=true,
            // includePlannedReferrals=false, includeCancelledReferrals=false, options=opts, the
            // first three typed as bool.
            var info = new ActionInfo("GetReferrals", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetReferrals", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetReferralsResponse", new ActionParameterInfo[] { new ActionParameterInfo("includeOpenReferrals", typeof(bool), includeOpenReferrals), new ActionParameterInfo("includePlannedReferrals", typeof(bool), includePlannedReferrals), new ActionParameterInfo("includeCancelledReferrals", typeof(bool), includeCancelledReferrals), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)_workFunc(info);
        }

        /// <summary>
        /// Registers the presence of the patient for an appointment
        /// </summary>
        public ExchangeObjectWithStatus<AgendaStatus> RegisterPresenceForAppointment([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId, ServiceViewOptions options)
        {
            // The expected result type is the closed generic
            // ExchangeObjectWithStatus<AgendaStatus>, so the work delegate is told the exact type
            // to produce rather than a bare ExchangeObject.
            var info = new ActionInfo("RegisterPresenceForAppointment", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterPresenceForAppointment", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterPresenceForAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            // An object that is not an ExchangeObjectWithStatus<AgendaStatus> throws
            // InvalidCastException here, even if it is some other ExchangeObject.
            return (ExchangeObjectWithStatus<AgendaStatus>)_workFunc(info);
        }

        /// <summary>
        /// Registers the too late presence status for an appointment
        /// </summary>
        public ExchangeObjectWithStatus<AgendaStatus> RegisterPresenceStatusTooLateForAppointment([HiXClassId("AGENDA_AFSPRAAK")]HiXObjectReference appointmentId, ServiceViewOptions options)
        {
            // Same parameter entries and result type as RegisterPresenceForAppointment; only the
            // operation name and action strings differ.
            var info = new ActionInfo("RegisterPresenceStatusTooLateForAppointment", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterPresenceStatusTooLateForAppointment", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterPresenceStatusTooLateForAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("appointmentId", typeof(HiXObjectReference), appointmentId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObjectWithStatus<AgendaStatus>), null);
            return (ExchangeObjectWithStatus<AgendaStatus>)_workFunc(info);
        }

        /// <summary>
        /// Get the primary appointment within a combi, creates the primary if it doesn't exist yet
        /// </summary>
        public ExchangeObject GetPrimaryAppointment([HiXClassId("AGENDA_COMBINAT")]HiXObjectReference combiAppointmentId, [HiXClassId("WEBAGEN_AGVRWVRG")]HiXObjectReference referralDefinitionId, ServiceViewOptions options)
        {
            // Two references are sent, the combination reference first and the referral definition
            // second; neither carries AllowNull in the signature, unlike the optional references
            // of the slot searches below.
            var info = new ActionInfo("GetPrimaryAppointment", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetPrimaryAppointment", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetPrimaryAppointmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("combiAppointmentId", typeof(HiXObjectReference), combiAppointmentId), new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(info);
        }

        /// <summary>
        /// Searches the combi appointment slots that fit the needed combination for the referral definition
        /// </summary>
        public ExchangeObject SearchFreeCombiAppointmentSlots([HiXClassId("WEBAGEN_AGVRWVRG")]HiXObjectReference referralDefinitionId, [HiXClassId("AGENDA_AGENLOC")][HiXParameter(AllowNull=true)]HiXObjectReference preferredLocationId, System.DateTime startDate, System.DateTime endDate, int searchMonths, [HiXClassId("AGENDA_AFSPRAAKSLOT")][HiXParameter(AllowNull=true)]HiXObjectReference currentSlotId, ServiceViewOptions options)
        {
            // Seven entries are recorded in signature order. preferredLocationId and currentSlotId
            // are marked AllowNull, and a null value for them is still sent typed as
            // HiXObjectReference because the type comes from typeof. Dates and searchMonths are
            // forwarded as given with no range check here, so a startDate after endDate or a zero
            // searchMonths reaches the work delegate unchanged.
            var info = new ActionInfo("SearchFreeCombiAppointmentSlots", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SearchFreeCombiAppointmentSlots", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SearchFreeCombiAppointmentSlotsResponse", new ActionParameterInfo[] { new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("preferredLocationId", typeof(HiXObjectReference), preferredLocationId), new ActionParameterInfo("startDate", typeof(System.DateTime), startDate), new ActionParameterInfo("endDate", typeof(System.DateTime), endDate), new ActionParameterInfo("searchMonths", typeof(int), searchMonths), new ActionParameterInfo("currentSlotId", typeof(HiXObjectReference), currentSlotId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(info);
        }

        /// <summary>
        /// Searches the combi appointment slots that fit the combination of appointments of an existing combi
        /// </summary>
        public ExchangeObject SearchFreeCombiAppointmentSlotsForExistingCombi([HiXClassId("AGENDA_COMBINAT")]HiXObjectReference combiAppointmentId, System.DateTime startDate, System.DateTime endDate, int searchMonths, [HiXClassId("AGENDA_AFSPRAAKSLOT")][HiXParameter(AllowNull=true)]HiXObjectReference currentSlotId, ServiceViewOptions options)
        {
            // Drops the referral definition and preferred location of the previous search:
            // combiAppointmentId comes first, then the dates, searchMonths, the nullable
            // currentSlotId and options, six entries in all.
            var info = new ActionInfo("SearchFreeCombiAppointmentSlotsForExistingCombi", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SearchFreeCombiAppointmentSlotsForExistingCombi", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SearchFreeCombiAppointmentSlotsForExistingCombiResponse", new ActionParameterInfo[] { new ActionParameterInfo("combiAppointmentId", typeof(HiXObjectReference), combiAppointmentId), new ActionParameterInfo("startDate", typeof(System.DateTime), startDate), new ActionParameterInfo("endDate", typeof(System.DateTime), endDate), new ActionParameterInfo("searchMonths", typeof(int), searchMonths), new ActionParameterInfo("currentSlotId", typeof(HiXObjectReference), currentSlotId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(info);
        }

        /// <summary>
        /// Searches the combi appointment slots that fit the needed combination for the referral definition ignoring the minimum distances. Minimum and maximum distance use the days from the ports instead of the ports
        /// </summary>
        public ExchangeCollection SearchFreeCombiAppointmentSlotsMinimalSettings([HiXClassId("WEBAGEN_AGVRWVRG")]HiXObjectReference referralDefinitionId, int minimumSearchDays, ServiceViewOptions options)
        {
            // Unlike the other combi searches, this one expects an ExchangeCollection rather than
            // a single ExchangeObject and sends only the referral definition, minimumSearchDays
            // and options; minimumSearchDays is forwarded without validation.
            var info = new ActionInfo("SearchFreeCombiAppointmentSlotsMinimalSettings", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SearchFreeCombiAppointmentSlotsMinimalSettings", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SearchFreeCombiAppointmentSlotsMinimalSettingsResponse", new ActionParameterInfo[] { new ActionParameterInfo("referralDefinitionId", typeof(HiXObjectReference), referralDefinitionId), new ActionParameterInfo("minimumSearchDays", typeof(int), minimumSearchDays), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeCollection), null);
            // The cast is to ExchangeCollection to match the result type recorded above; the two
            // must change together.
            return (ExchangeCollection)_workFunc(info);
        }

        /// <summary>
        /// Gets the slot detail
        /// </summary>
        public ExchangeObject GetSlot([HiXClassId("AGENDA_AFSPRAAKSLOT")]HiXObjectReference slotId, ServiceViewOptions options)
        {
            // One slot reference followed by view options, in that order.
            var info = new ActionInfo("GetSlot", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetSlot", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetSlotResponse", new ActionParameterInfo[] { new ActionParameterInfo("slotId", typeof(HiXObjectReference), slotId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(info);
        }

        /// <summary>
        /// Gets the appointments for a patient in the context
        /// </summary>
        public ExchangeCollection GetAppointments(bool showFutureAppointments, bool showHistoricalAppointments, ServiceQueryOptions options)
        {
            // The two flags are independent bools passed as given, so both false or both true
            // reach the work delegate unchanged; no patient reference is sent, only the flags and
            // options.
            var info = new ActionInfo("GetAppointments", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointments", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentsResponse", new ActionParameterInfo[] { new ActionParameterInfo("showFutureAppointments", typeof(bool), showFutureAppointments), new ActionParameterInfo("showHistoricalAppointments", typeof(bool), showHistoricalAppointments), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)_workFunc(info);
        }

        /// <summary>
        /// Gets the appointments and overview for a patient in the context
        /// </summary>
        public ExchangeCollection GetAppointmentsWithOverview(bool showFutureAppointments, bool showHistoricalAppointments, [HiXClassId("OVZGEN_OVZGEN")]HiXObjectReference hixOverviewId, ServiceQueryOptions options)
        {
            // Extends the GetAppointments entries with hixOverviewId, placed third between the
            // flags and options to match the signature.
            var info = new ActionInfo("GetAppointmentsWithOverview", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentsWithOverview", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentsWithOverviewResponse", new ActionParameterInfo[] { new ActionParameterInfo("showFutureAppointments", typeof(bool), showFutureAppointments), new ActionParameterInfo("showHistoricalAppointments", typeof(bool), showHistoricalAppointments), new ActionParameterInfo("hixOverviewId", typeof(HiXObjectReference), hixOverviewId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)_workFunc(info);
        }

        /// <summary>
        /// Gets all waiting list slots from a patient
        /// </summary>
        public ExchangeCollection GetWaitingListForPatient(ServiceQueryOptions options)
        {
            // Like GetMyAgendas, options is the only entry, so the work delegate receives no
            // identifier argument for this call.
            var info = new ActionInfo("GetWaitingListForPatient", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetWaitingListForPatient", @"http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetWaitingListForPatientResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // Same cast rule as every other operation: null passes through, a wrong result type
            // throws InvalidCastException.
            return (ExchangeCollection)_workFunc(info);
        }
    }
}
#pragma warning restore 108 //Restore unused new keyword warning
