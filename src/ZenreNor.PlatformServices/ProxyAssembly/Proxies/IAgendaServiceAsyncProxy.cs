/*
 * Forwards every agenda service call to a pair of delegates handed in at construction, so the
 * class holds no service logic of its own. Each async method packs its call into an ActionInfo
 * that records the method name, an action and reply action URI, the arguments with their declared
 * types in signature order, the expected result type and a null default. The packed call goes to
 * the async delegate, whose boxed result is cast back to the method's return type. The static
 * factory pair lets callers obtain construction as a CreateServiceProxyDelegate instead of calling
 * the constructor.
 */
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	public sealed partial class IAgendaServiceAsyncProxy : IAgendaServiceAsync, IServiceProxy
	{
		/// <summary>
		/// Synchronous counterpart of _workAsyncFunc, taking an ActionInfo and returning a boxed
		/// result; it is set once by the constructor and never reassigned.
		/// </summary>
		private readonly Func<ActionInfo, object> _workFunc;
		/// <summary>
		/// Async work delegate that every method in this class awaits. It receives the packed call
		/// and must produce an object of the type recorded as the ActionInfo result type, or null,
		/// because the caller casts it directly.
		/// </summary>
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>
		/// Returns the NewProxy method group converted to a CreateServiceProxyDelegate. This
		/// compiles only while that delegate type's signature matches NewProxy: two work delegates
		/// in, an IServiceProxy out.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}

		/// <summary>
		/// Typed as IServiceProxy rather than the concrete class so it fits the factory delegate;
		/// each call builds a fresh proxy around the given delegates.
		/// </summary>
		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IAgendaServiceAsyncProxy(workFunc, workAsyncFunc);
		}

		/// <summary>
		/// Neither delegate is checked for null here. A null async delegate only surfaces as a
		/// NullReferenceException when a service method first invokes it.
		/// </summary>
		public IAgendaServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}

		/// <summary>
		/// Pattern shared by every method below: the name is the C# method name, the action is the
		/// contract base URI plus IAgendaService/ plus the name without its Async suffix, and the
		/// reply action appends Response. Here GetMyAgendasAsync gives
		/// .../IAgendaService/GetMyAgendas and .../IAgendaService/GetMyAgendasResponse.
		/// </summary>
		public async Task<ExchangeCollection> GetMyAgendasAsync(ServiceQueryOptions options)
		{
      // Each parameter entry carries the C# parameter name as a string, its declared type and the
      // value. If the signature changes, the name strings and their order must be changed to
      // match.
      ActionInfo actionInfo = new ActionInfo(name: "GetMyAgendasAsync",
         action: "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetMyAgendas",          
         replyAction: "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetMyAgendasResponse",
         new ActionParameterInfo[] { 
           new ActionParameterInfo("options",typeof(ServiceQueryOptions), options )},
         typeof(ExchangeCollection),            
         defaultReturnValue: null);

			// ConfigureAwait(false) lets the continuation, which only casts, run without returning
			// to the caller's synchronization context. A null result passes through the cast as
			// null; a result of any other type throws InvalidCastException here.
			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Two entries in signature order: agendaId first, then options. The HiXClassId attribute
		/// sits only on the proxy parameter; the ActionParameterInfo receives the name, the
		/// declared type HiXObjectReference and the value, but not the attribute.
		/// </summary>
		public async Task<ExchangeCollection> GetSubAgendasForAgendaAsync([HiXClassId("AGENDA_AGENDA")] HiXObjectReference agendaId, ServiceQueryOptions options)
		{
      ActionInfo actionInfo = new ActionInfo(name: "GetSubAgendasForAgendaAsync",
         action: "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetSubAgendasForAgenda",          
         replyAction: "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetSubAgendasForAgendaResponse",
         new ActionParameterInfo[] { 
           new ActionParameterInfo("agendaId",typeof(HiXObjectReference), agendaId ),
         new ActionParameterInfo("options",typeof(ServiceQueryOptions), options )},
         typeof(ExchangeCollection),            
         defaultReturnValue: null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// A single-object lookup: the result type is ExchangeObject rather than
		/// ExchangeCollection, and options is a ServiceViewOptions. The other single-item methods
		/// here follow the same pairing.
		/// </summary>
		public async Task<ExchangeObject> GetAppointmentAsync([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, ServiceViewOptions options)
		{
      ActionInfo actionInfo = new ActionInfo(name: "GetAppointmentAsync",
         action: "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointment",          
         replyAction: "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentResponse",
         new ActionParameterInfo[] { 
           new ActionParameterInfo("appointmentId",typeof(HiXObjectReference), appointmentId ),
         new ActionParameterInfo("options",typeof(ServiceViewOptions), options )},
         typeof(ExchangeObject),            
         defaultReturnValue: null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The result is raw bytes. typeof(byte[]) is recorded as the result type and the awaited
		/// object is cast to byte[], so a delegate that returned a string or a stream for this
		/// action would fail at the cast. The action follows the name minus Async:
		/// GetAppoinmentAsIcsAsync gives .../GetAppoinmentAsIcs, spelled exactly as the method
		/// name.
		/// </summary>
		public async Task<byte[]> GetAppoinmentAsIcsAsync([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId)
		{
      ActionInfo actionInfo = new ActionInfo(name: "GetAppoinmentAsIcsAsync",
         action: "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppoinmentAsIcs",          
         replyAction: "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppoinmentAsIcsResponse",
         new ActionParameterInfo[] { 
           new ActionParameterInfo("appointmentId",typeof(HiXObjectReference), appointmentId )},
         typeof(byte[]),            
         defaultReturnValue: null);

			return (byte[]) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Same shape as GetSubAgendasForAgendaAsync apart from the names: one appointment
		/// reference and query options, yielding a collection.
		/// </summary>
		public async Task<ExchangeCollection> GetAppointmentMutationsForAppointmentAsync([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, ServiceQueryOptions options)
		{
      ActionInfo actionInfo = new ActionInfo(name: "GetAppointmentMutationsForAppointmentAsync",
         action: "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentMutationsForAppointment",          
         replyAction: "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentMutationsForAppointmentResponse",
         new ActionParameterInfo[] { 
           new ActionParameterInfo("appointmentId",typeof(HiXObjectReference), appointmentId ),
         new ActionParameterInfo("options",typeof(ServiceQueryOptions), options )},
         typeof(ExchangeCollection),            
         defaultReturnValue: null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Parameters and result type are identical to GetAppointmentMutationsForAppointmentAsync.
		/// Only the name, action and reply action strings differ, so those strings alone
		/// distinguish the two calls in the ActionInfo the delegate receives.
		/// </summary>
		public async Task<ExchangeCollection> GetAppointmentMutationsForAppointmentByMutationUserAsync([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, ServiceQueryOptions options)
		{
      ActionInfo actionInfo = new ActionInfo(name: "GetAppointmentMutationsForAppointmentByMutationUserAsync",
         action: "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentMutationsForAppointmentByMutationUser",          
         replyAction: "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentMutationsForAppointmentByMutationUserResponse",
         new ActionParameterInfo[] { 
           new ActionParameterInfo("appointmentId",typeof(HiXObjectReference), appointmentId ),
         new ActionParameterInfo("options",typeof(ServiceQueryOptions), options )},
         typeof(ExchangeCollection),            
         defaultReturnValue: null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The three bool flags are boxed into the entry values with typeof(bool) recorded, in the
		/// order open, planned, cancelled, followed by options, for four entries in total.
		/// </summary>
		public async Task<ExchangeCollection> GetReferralsAsync(bool includeOpenReferrals, bool includePlannedReferrals, bool includeCancelledReferrals, ServiceQueryOptions options)
		{
      ActionInfo actionInfo = new ActionInfo(name: "GetReferralsAsync",
         action: "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetReferrals",          
         replyAction: "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetReferralsResponse",
         new ActionParameterInfo[] { 
           new ActionParameterInfo("includeOpenReferrals",typeof(bool), includeOpenReferrals ),
         new ActionParameterInfo("includePlannedReferrals",typeof(bool), includePlannedReferrals ),
         new ActionParameterInfo("includeCancelledReferrals",typeof(bool), includeCancelledReferrals ),
         new ActionParameterInfo("options",typeof(ServiceQueryOptions), options )},
         typeof(ExchangeCollection),            
         defaultReturnValue: null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The result type is the generic ExchangeObjectWithStatus&lt;AgendaStatus&gt;. The same
		/// closed generic type appears in the Task, the recorded result type and the cast, and all
		/// three must change together.
		/// </summary>
		public async Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterPresenceForAppointmentAsync([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, ServiceViewOptions options)
		{
      ActionInfo actionInfo = new ActionInfo(name: "RegisterPresenceForAppointmentAsync",
         action: "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterPresenceForAppointment",          
         replyAction: "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterPresenceForAppointmentResponse",
         new ActionParameterInfo[] { 
           new ActionParameterInfo("appointmentId",typeof(HiXObjectReference), appointmentId ),
         new ActionParameterInfo("options",typeof(ServiceViewOptions), options )},
         typeof(ExchangeObjectWithStatus<AgendaStatus>),            
         defaultReturnValue: null);

			return (ExchangeObjectWithStatus<AgendaStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Packaged the same way as RegisterPresenceForAppointmentAsync apart from the name and
		/// both action strings.
		/// </summary>
		public async Task<ExchangeObjectWithStatus<AgendaStatus>> RegisterPresenceStatusTooLateForAppointmentAsync([HiXClassId("AGENDA_AFSPRAAK")] HiXObjectReference appointmentId, ServiceViewOptions options)
		{
      ActionInfo actionInfo = new ActionInfo(name: "RegisterPresenceStatusTooLateForAppointmentAsync",
         action: "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterPresenceStatusTooLateForAppointment",          
         replyAction: "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/RegisterPresenceStatusTooLateForAppointmentResponse",
         new ActionParameterInfo[] { 
           new ActionParameterInfo("appointmentId",typeof(HiXObjectReference), appointmentId ),
         new ActionParameterInfo("options",typeof(ServiceViewOptions), options )},
         typeof(ExchangeObjectWithStatus<AgendaStatus>),            
         defaultReturnValue: null);

			return (ExchangeObjectWithStatus<AgendaStatus>) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Two references of the same declared type, HiXObjectReference, are passed. They are told
		/// apart only by their entry names and positions, with combiAppointmentId before
		/// referralDefinitionId.
		/// </summary>
		public async Task<ExchangeObject> GetPrimaryAppointmentAsync([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference combiAppointmentId, [HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, ServiceViewOptions options)
		{
      ActionInfo actionInfo = new ActionInfo(name: "GetPrimaryAppointmentAsync",
         action: "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetPrimaryAppointment",          
         replyAction: "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetPrimaryAppointmentResponse",
         new ActionParameterInfo[] { 
           new ActionParameterInfo("combiAppointmentId",typeof(HiXObjectReference), combiAppointmentId ),
         new ActionParameterInfo("referralDefinitionId",typeof(HiXObjectReference), referralDefinitionId ),
         new ActionParameterInfo("options",typeof(ServiceViewOptions), options )},
         typeof(ExchangeObject),            
         defaultReturnValue: null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Seven entries, the longest list here. preferredLocationId and currentSlotId are marked
		/// AllowNull on the signature, and the proxy places a null for either into its entry
		/// unchanged. The DateTime and int values are boxed as given; the proxy applies no range
		/// checks to them.
		/// </summary>
		public async Task<ExchangeObject> SearchFreeCombiAppointmentSlotsAsync([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, [HiXParameter(AllowNull=true)][HiXClassId("AGENDA_AGENLOC")] HiXObjectReference preferredLocationId, DateTime startDate, DateTime endDate, int searchMonths, [HiXParameter(AllowNull=true)][HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference currentSlotId, ServiceViewOptions options)
		{
      ActionInfo actionInfo = new ActionInfo(name: "SearchFreeCombiAppointmentSlotsAsync",
         action: "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SearchFreeCombiAppointmentSlots",          
         replyAction: "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SearchFreeCombiAppointmentSlotsResponse",
         new ActionParameterInfo[] { 
           new ActionParameterInfo("referralDefinitionId",typeof(HiXObjectReference), referralDefinitionId ),
         new ActionParameterInfo("preferredLocationId",typeof(HiXObjectReference), preferredLocationId ),
         new ActionParameterInfo("startDate",typeof(DateTime), startDate ),
         new ActionParameterInfo("endDate",typeof(DateTime), endDate ),
         new ActionParameterInfo("searchMonths",typeof(int), searchMonths ),
         new ActionParameterInfo("currentSlotId",typeof(HiXObjectReference), currentSlotId ),
         new ActionParameterInfo("options",typeof(ServiceViewOptions), options )},
         typeof(ExchangeObject),            
         defaultReturnValue: null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Same as SearchFreeCombiAppointmentSlotsAsync, but keyed by an existing
		/// combiAppointmentId instead of referralDefinitionId and without preferredLocationId,
		/// which leaves six entries.
		/// </summary>
		public async Task<ExchangeObject> SearchFreeCombiAppointmentSlotsForExistingCombiAsync([HiXClassId("AGENDA_COMBINAT")] HiXObjectReference combiAppointmentId, DateTime startDate, DateTime endDate, int searchMonths, [HiXParameter(AllowNull=true)][HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference currentSlotId, ServiceViewOptions options)
		{
      ActionInfo actionInfo = new ActionInfo(name: "SearchFreeCombiAppointmentSlotsForExistingCombiAsync",
         action: "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SearchFreeCombiAppointmentSlotsForExistingCombi",          
         replyAction: "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SearchFreeCombiAppointmentSlotsForExistingCombiResponse",
         new ActionParameterInfo[] { 
           new ActionParameterInfo("combiAppointmentId",typeof(HiXObjectReference), combiAppointmentId ),
         new ActionParameterInfo("startDate",typeof(DateTime), startDate ),
         new ActionParameterInfo("endDate",typeof(DateTime), endDate ),
         new ActionParameterInfo("searchMonths",typeof(int), searchMonths ),
         new ActionParameterInfo("currentSlotId",typeof(HiXObjectReference), currentSlotId ),
         new ActionParameterInfo("options",typeof(ServiceViewOptions), options )},
         typeof(ExchangeObject),            
         defaultReturnValue: null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Unlike the two search methods above, this one returns an ExchangeCollection and takes
		/// only a referral definition and an int minimumSearchDays alongside options.
		/// </summary>
		public async Task<ExchangeCollection> SearchFreeCombiAppointmentSlotsMinimalSettingsAsync([HiXClassId("WEBAGEN_AGVRWVRG")] HiXObjectReference referralDefinitionId, int minimumSearchDays, ServiceViewOptions options)
		{
      ActionInfo actionInfo = new ActionInfo(name: "SearchFreeCombiAppointmentSlotsMinimalSettingsAsync",
         action: "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SearchFreeCombiAppointmentSlotsMinimalSettings",          
         replyAction: "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/SearchFreeCombiAppointmentSlotsMinimalSettingsResponse",
         new ActionParameterInfo[] { 
           new ActionParameterInfo("referralDefinitionId",typeof(HiXObjectReference), referralDefinitionId ),
         new ActionParameterInfo("minimumSearchDays",typeof(int), minimumSearchDays ),
         new ActionParameterInfo("options",typeof(ServiceViewOptions), options )},
         typeof(ExchangeCollection),            
         defaultReturnValue: null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Two entries, slotId then options; the result is cast to ExchangeObject.
		/// </summary>
		public async Task<ExchangeObject> GetSlotAsync([HiXClassId("AGENDA_AFSPRAAKSLOT")] HiXObjectReference slotId, ServiceViewOptions options)
		{
      ActionInfo actionInfo = new ActionInfo(name: "GetSlotAsync",
         action: "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetSlot",          
         replyAction: "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetSlotResponse",
         new ActionParameterInfo[] { 
           new ActionParameterInfo("slotId",typeof(HiXObjectReference), slotId ),
         new ActionParameterInfo("options",typeof(ServiceViewOptions), options )},
         typeof(ExchangeObject),            
         defaultReturnValue: null);

			return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Both flags are forwarded as given, so combinations such as both false are not rejected
		/// here.
		/// </summary>
		public async Task<ExchangeCollection> GetAppointmentsAsync(bool showFutureAppointments, bool showHistoricalAppointments, ServiceQueryOptions options)
		{
      ActionInfo actionInfo = new ActionInfo(name: "GetAppointmentsAsync",
         action: "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointments",          
         replyAction: "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentsResponse",
         new ActionParameterInfo[] { 
           new ActionParameterInfo("showFutureAppointments",typeof(bool), showFutureAppointments ),
         new ActionParameterInfo("showHistoricalAppointments",typeof(bool), showHistoricalAppointments ),
         new ActionParameterInfo("options",typeof(ServiceQueryOptions), options )},
         typeof(ExchangeCollection),            
         defaultReturnValue: null);

			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Extends GetAppointmentsAsync with hixOverviewId, placed between the flags and options.
		/// The entry order is showFutureAppointments, showHistoricalAppointments, hixOverviewId,
		/// options.
		/// </summary>
		public async Task<ExchangeCollection> GetAppointmentsWithOverviewAsync(bool showFutureAppointments, bool showHistoricalAppointments, [HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference hixOverviewId, ServiceQueryOptions options)
		{
      ActionInfo actionInfo = new ActionInfo(name: "GetAppointmentsWithOverviewAsync",
         action: "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentsWithOverview",          
         replyAction: "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetAppointmentsWithOverviewResponse",
         new ActionParameterInfo[] { 
           new ActionParameterInfo("showFutureAppointments",typeof(bool), showFutureAppointments ),
         new ActionParameterInfo("showHistoricalAppointments",typeof(bool), showHistoricalAppointments ),
         new ActionParameterInfo("hixOverviewId",typeof(HiXObjectReference), hixOverviewId ),
         new ActionParameterInfo("options",typeof(ServiceQueryOptions), options )},
         typeof(ExchangeCollection),            
         defaultReturnValue: null);

			// No method here catches exceptions, so an exception thrown by the delegate or by its
			// task reaches the caller unchanged.
			return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

  }
}
