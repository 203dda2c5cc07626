/*
 * Turns each agenda operation into a call description and hands it to a shared asynchronous
 * worker, so callers get typed results without building requests themselves. Every method packs
 * its own name, a request action identifier, a matching response identifier, its arguments and the
 * expected return type with a default value into an ActionInfo. It then awaits the _workAsyncFunc
 * delegate with that ActionInfo, and every method except TakeOnAppointmentAsync casts the returned
 * object to its declared result type. The delegate is the only state these methods use, and the
 * code here imposes no order between calls.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    #pragma warning disable
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;
    using System;
    using System.Threading.Tasks;
    using Shared.Utilities;
    using Agenda.Contracts;

    public sealed partial class IAgendaServiceAsyncProxy : global::ZenreNor.PlatformServices.Agenda.Contracts.IAgendaServiceAsync, global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
    {
        
        /// <summary>
        /// Marks an appointment given by appointmentId and resolves to the ExchangeObject produced
        /// by the worker. The options value is forwarded untouched alongside the identifier.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> MarkAppointmentAsNotCompleteAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AGENDA_AFSPRAAK")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference appointmentId, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // The ActionInfo arguments go in a fixed order: the method name, the request action
            // identifier, the response action identifier (the request one with a Response suffix),
            // the parameter array, the expected result type and a default value. Parameter names
            // are string literals, so renaming a C# parameter leaves the name sent to the worker
            // unchanged unless the literal is edited too.
            var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("MarkAppointmentAsNotCompleteAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/MarkAppointmentAsNotComplete", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/MarkAppointmentAsNotCompleteResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("appointmentId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), appointmentId),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)}, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
            // A null result passes through the reference cast as null, while an object of another
            // type throws InvalidCastException here rather than inside the worker.
            // ConfigureAwait(false) lets the continuation run without returning to the caller's
            // synchronization context.
            return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)(await _workAsyncFunc(actionInfo)
                                                                                                                .ConfigureAwait(false));
        }

        /// <summary>
        /// Has the same shape and parameters as MarkAppointmentAsNotCompleteAsync; only the method
        /// name and the two action identifiers differ, so the worker tells the two operations apart
        /// solely by those strings.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> MarkAppointmentAsNotPresentAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AGENDA_AFSPRAAK")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference appointmentId, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // The parameter array keeps the signature order, appointmentId before options, and
            // each entry pairs the value with its declared type rather than its runtime type.
            var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("MarkAppointmentAsNotPresentAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/MarkAppointmentAsNotPresent", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/MarkAppointmentAsNotPresentResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("appointmentId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), appointmentId),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)}, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
            // Returns the worker's object cast to ExchangeObject; a null from the worker reaches
            // the caller as a null ExchangeObject.
            return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)(await _workAsyncFunc(actionInfo)
                                                                                                                .ConfigureAwait(false));
        }

        /// <summary>
        /// Unlike its neighbours, this method resolves to a plain Task, so the caller only learns
        /// of completion or of an exception propagated from the worker.
        /// </summary>
        public async global::System.Threading.Tasks.Task TakeOnAppointmentAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AGENDA_AFSPRAAK")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference appointmentId)
        {
            // The result type is given as typeof(void) with a null default, which tells the worker
            // description that no value is expected back.
            var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("TakeOnAppointmentAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/TakeOnAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/TakeOnAppointmentResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("appointmentId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), appointmentId)}, typeof(void), null);
            // The worker's result is awaited and then discarded; awaiting it still matters,
            // because a faulted worker task rethrows here and faults the Task returned to the
            // caller.
            await _workAsyncFunc(actionInfo)
                        .ConfigureAwait(false);
        }

        /// <summary>
        /// Asks whether the appointment can be taken on and resolves to a bool, which callers can
        /// check before calling TakeOnAppointmentAsync with the same appointmentId.
        /// </summary>
        public async global::System.Threading.Tasks.Task<bool> CanTakeOnAppointmentAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AGENDA_AFSPRAAK")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference appointmentId)
        {
            // For a bool result the default passed is false, the value default(bool) would give,
            // next to typeof(bool).
            var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("CanTakeOnAppointmentAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanTakeOnAppointment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/CanTakeOnAppointmentResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("appointmentId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), appointmentId)}, typeof(bool), false);
            // The (bool) cast unboxes the object: a boxed bool yields its value, a null result
            // throws NullReferenceException, and a boxed value of any other type, for example a
            // boxed int 1, throws InvalidCastException because unboxing needs the exact type.
            return (bool)(await _workAsyncFunc(actionInfo)
                                   .ConfigureAwait(false));
        }

        /// <summary>
        /// Forwards both ends of a date range unchanged; this code checks neither their order nor
        /// their DateTime Kind, so a startDate after endDate reaches the worker as given.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetMyHomecareActivitiesOverviewsForRangeAsync(global::System.DateTime startDate, global::System.DateTime endDate, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            // The three entries keep the order startDate, endDate, options, and both DateTime
            // values are boxed into the parameter array as objects.
            var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetMyHomecareActivitiesOverviewsForRangeAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetMyHomecareActivitiesOverviewsForRange", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetMyHomecareActivitiesOverviewsForRangeResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("startDate", typeof(global::System.DateTime), startDate),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("endDate", typeof(global::System.DateTime), endDate),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
            // The worker's object is cast to ExchangeCollection; null passes through, and an
            // ExchangeObject or other type throws InvalidCastException.
            return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(await _workAsyncFunc(actionInfo)
                                                                                                                .ConfigureAwait(false));
        }

        /// <summary>
        /// Uses a single DateTime instead of a range; the whole value, time part included, is
        /// forwarded, so any trimming to a calendar day happens beyond this method if at all.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetMyHomecareActivitiesForDateAsync(global::System.DateTime date, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            // Two parameter entries only, date then options, with ServiceQueryOptions as the
            // declared options type.
            var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetMyHomecareActivitiesForDateAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetMyHomecareActivitiesForDate", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetMyHomecareActivitiesForDateResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("date", typeof(global::System.DateTime), date),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
            // Same ExchangeCollection cast as the range query, so an empty or null collection from
            // the worker reaches the caller unchanged.
            return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(await _workAsyncFunc(actionInfo)
                                                                                                                .ConfigureAwait(false));
        }

        /// <summary>
        /// Takes no arguments, so the worker gets nothing but the operation identity and expected
        /// bool type to decide the answer.
        /// </summary>
        public async global::System.Threading.Tasks.Task<bool> IsHomecareActivitySettingEnabledAsync()
        {
            // With no parameters the array is empty rather than null, so code reading the
            // parameter list can iterate it without a null check.
            var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("IsHomecareActivitySettingEnabledAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsHomecareActivitySettingEnabled", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsHomecareActivitySettingEnabledResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        }, typeof(bool), false);
            // Unboxes the worker's result to bool; a null result throws NullReferenceException
            // instead of reading as false.
            return (bool)(await _workAsyncFunc(actionInfo)
                                   .ConfigureAwait(false));
        }

        /// <summary>
        /// The agendaId parameter carries a different class id attribute from the appointment
        /// identifiers; the ActionParameterInfo entries below hold only name, declared type and
        /// value, so that attribute stays on the method signature.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetHomecareActivitiesOverviewsForAgendaAndDateAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AGENDA_AGENDA")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference agendaId, global::System.DateTime date, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            // Three entries in signature order: agendaId, date, options.
            var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetHomecareActivitiesOverviewsForAgendaAndDateAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetHomecareActivitiesOverviewsForAgendaAndDate", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetHomecareActivitiesOverviewsForAgendaAndDateResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("agendaId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), agendaId),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("date", typeof(global::System.DateTime), date),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
            // The result is cast to ExchangeCollection as in the other overview queries.
            return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(await _workAsyncFunc(actionInfo)
                                                                                                                .ConfigureAwait(false));
        }

        /// <summary>
        /// Selects activities by physicianId and date; the parameter keeps its own name in the
        /// parameter array even though the method name refers to an executer.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetHomecareActivitiesForExecuterAndDateAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_ARTS")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference physicianId, global::System.DateTime date, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            // The name strings copy the method name exactly, spelling included, so the worker sees
            // the same identifier that appears in the C# signature.
            var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetHomecareActivitiesForExecuterAndDateAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetHomecareActivitiesForExecuterAndDate", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetHomecareActivitiesForExecuterAndDateResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("physicianId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), physicianId),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("date", typeof(global::System.DateTime), date),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
            // Casts to ExchangeCollection; an unexpected result type fails at this line with
            // InvalidCastException.
            return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(await _workAsyncFunc(actionInfo)
                                                                                                                .ConfigureAwait(false));
        }

        /// <summary>
        /// Combines a physician identifier with a date range and, unlike the other activity queries
        /// here, takes ServiceViewOptions instead of ServiceQueryOptions; the declared type in the
        /// parameter entry follows that signature.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetHomecareActivityDetailsForExecutorAndDateRangeAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_ARTS")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference physicianId, global::System.DateTime startDate, global::System.DateTime endDate, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // Four entries in order physicianId, startDate, endDate, options; the worker receives
            // them positionally as well as by name, so reordering either the signature or the
            // array changes what it sees.
            var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetHomecareActivityDetailsForExecutorAndDateRangeAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetHomecareActivityDetailsForExecutorAndDateRange", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetHomecareActivityDetailsForExecutorAndDateRangeResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("physicianId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), physicianId),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("startDate", typeof(global::System.DateTime), startDate),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("endDate", typeof(global::System.DateTime), endDate),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)}, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
            // The detail query still resolves to an ExchangeCollection, cast the same way as the
            // overview queries.
            return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(await _workAsyncFunc(actionInfo)
                                                                                                                .ConfigureAwait(false));
        }

        /// <summary>
        /// Same range and ServiceViewOptions as the executor detail query, but without a physician
        /// identifier, so no explicit person is passed to the worker.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetMyHomecareActivityDetailsForDateRangeAsync(global::System.DateTime startDate, global::System.DateTime endDate, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // Three entries: startDate, endDate, options, with ServiceViewOptions as the declared
            // options type.
            var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetMyHomecareActivityDetailsForDateRangeAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetMyHomecareActivityDetailsForDateRange", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetMyHomecareActivityDetailsForDateRangeResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("startDate", typeof(global::System.DateTime), startDate),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("endDate", typeof(global::System.DateTime), endDate),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)}, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
            // Casts the worker's object to ExchangeCollection; null comes back as null.
            return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(await _workAsyncFunc(actionInfo)
                                                                                                                .ConfigureAwait(false));
        }

        /// <summary>
        /// Extends MarkAppointmentAsNotCompleteAsync with a cancelReasonId whose class id attribute
        /// differs from the appointment's, and is reached through its own action identifiers rather
        /// than the reasonless variant's.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> MarkAppointmentAsNotCompleteWithReasonAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AGENDA_AFSPRAAK")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference appointmentId, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AGENDA_MUTATIEREDEN")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference cancelReasonId, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // The two HiXObjectReference entries have the same declared type, so only their names
            // and positions tell appointmentId and cancelReasonId apart; swapping them in the
            // array would not be caught at compile time.
            var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("MarkAppointmentAsNotCompleteWithReasonAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/MarkAppointmentAsNotCompleteWithReason", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/MarkAppointmentAsNotCompleteWithReasonResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("appointmentId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), appointmentId),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("cancelReasonId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), cancelReasonId),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)}, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
            // Resolves to the ExchangeObject from the worker, cast as in the reasonless variant.
            return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)(await _workAsyncFunc(actionInfo)
                                                                                                                .ConfigureAwait(false));
        }

        /// <summary>
        /// Unlike the other setting checks here, this one takes an appointmentId, so the answer is
        /// requested per appointment rather than globally.
        /// </summary>
        public async global::System.Threading.Tasks.Task<bool> IsCancellationReasonSettingEnabledAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AGENDA_AFSPRAAK")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference appointmentId)
        {
            // A single parameter entry with a false default next to typeof(bool).
            var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("IsCancellationReasonSettingEnabledAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsCancellationReasonSettingEnabled", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsCancellationReasonSettingEnabledResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("appointmentId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), appointmentId)}, typeof(bool), false);
            // Unboxes the result; a null from the worker throws NullReferenceException here.
            return (bool)(await _workAsyncFunc(actionInfo)
                                   .ConfigureAwait(false));
        }

        /// <summary>
        /// Searches backwards from fromDate for the agenda given by agendaId, filtered by
        /// searchArgument, and resolves to a DateTime rather than an exchange object.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::System.DateTime> GetPreviousDateWithConsulationSlotsForAgendaAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AGENDA_AGENDA")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference agendaId, global::System.DateTime fromDate, global::ZenreNor.PlatformServices.Agenda.Contracts.SearchArgument searchArgument)
        {
            // The default passed for the DateTime result is default(DateTime), the zero-tick
            // value, matching the typeof(DateTime) result type just before it.
            var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetPreviousDateWithConsulationSlotsForAgendaAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetPreviousDateWithConsulationSlotsForAgenda", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetPreviousDateWithConsulationSlotsForAgendaResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("agendaId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), agendaId),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("fromDate", typeof(global::System.DateTime), fromDate),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("searchArgument", typeof(global::ZenreNor.PlatformServices.Agenda.Contracts.SearchArgument), searchArgument)}, typeof(global::System.DateTime), default(global::System.DateTime));
            // The (DateTime) cast unboxes: a boxed DateTime yields its value, while a null result
            // throws NullReferenceException rather than producing the zero-tick value.
            return (global::System.DateTime)(await _workAsyncFunc(actionInfo)
                                                                        .ConfigureAwait(false));
        }

        /// <summary>
        /// Mirrors the previous-date search with identical parameters and types; only the method
        /// name and the two action identifiers differ, so direction is carried solely by those
        /// strings.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::System.DateTime> GetNextDateWithConsulationSlotsForAgendaAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AGENDA_AGENDA")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference agendaId, global::System.DateTime fromDate, global::ZenreNor.PlatformServices.Agenda.Contracts.SearchArgument searchArgument)
        {
            // Three entries in order agendaId, fromDate, searchArgument, with SearchArgument as
            // the declared type of the last one.
            var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetNextDateWithConsulationSlotsForAgendaAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetNextDateWithConsulationSlotsForAgenda", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetNextDateWithConsulationSlotsForAgendaResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("agendaId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), agendaId),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("fromDate", typeof(global::System.DateTime), fromDate),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("searchArgument", typeof(global::ZenreNor.PlatformServices.Agenda.Contracts.SearchArgument), searchArgument)}, typeof(global::System.DateTime), default(global::System.DateTime));
            // Same unboxing rules as the previous-date search: a boxed DateTime is returned, null
            // throws NullReferenceException, any other type throws InvalidCastException.
            return (global::System.DateTime)(await _workAsyncFunc(actionInfo)
                                                                        .ConfigureAwait(false));
        }

        /// <summary>
        /// Takes a start and end moment, not just dates; both DateTime values are forwarded as
        /// given, time of day included.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetMyHomecareAppointmentsForDateTimeRangeAsync(global::System.DateTime startDateTime, global::System.DateTime endDateTime, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            // Entries keep the order startDateTime, endDateTime, options, with ServiceQueryOptions
            // as the options type.
            var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetMyHomecareAppointmentsForDateTimeRangeAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetMyHomecareAppointmentsForDateTimeRange", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/GetMyHomecareAppointmentsForDateTimeRangeResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("startDateTime", typeof(global::System.DateTime), startDateTime),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("endDateTime", typeof(global::System.DateTime), endDateTime),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
            // Casts the worker's object to ExchangeCollection.
            return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(await _workAsyncFunc(actionInfo)
                                                                                                                .ConfigureAwait(false));
        }

        /// <summary>
        /// Deletes by an appointmentId tagged with the same class id as the appointment operations
        /// and resolves to the worker's bool.
        /// </summary>
        public async global::System.Threading.Tasks.Task<bool> DeleteBlockadeAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AGENDA_AFSPRAAK")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference appointmentId)
        {
            // A single appointmentId entry, with typeof(bool) and false as result type and
            // default.
            var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("DeleteBlockadeAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/DeleteBlockade", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/DeleteBlockadeResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("appointmentId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), appointmentId)}, typeof(bool), false);
            // Unboxes the worker's reply to bool; a null reply throws NullReferenceException.
            return (bool)(await _workAsyncFunc(actionInfo)
                                   .ConfigureAwait(false));
        }

        /// <summary>
        /// Sends five values with no options parameter and returns a bool; the memo string is
        /// passed as is, so an empty or null memo reaches the worker unchanged.
        /// </summary>
        public async global::System.Threading.Tasks.Task<bool> EditBlockadeAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AGENDA_AFSPRAAK")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference appointmentId, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AGENDA_MUTATIEREDEN")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference mutationReasonId, global::System.DateTime startDateTime, global::System.DateTime endDateTime, string memo)
        {
            // Each entry names its declared type separately from the value, so a null memo still
            // travels with typeof(string) and the two DateTime values keep typeof(DateTime) after
            // boxing.
            var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("EditBlockadeAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/EditBlockade", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/EditBlockadeResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("appointmentId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), appointmentId),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("mutationReasonId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), mutationReasonId),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("startDateTime", typeof(global::System.DateTime), startDateTime),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("endDateTime", typeof(global::System.DateTime), endDateTime),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("memo", typeof(string), memo)}, typeof(bool), false);
            // Unboxes the result to bool as in DeleteBlockadeAsync.
            return (bool)(await _workAsyncFunc(actionInfo)
                                   .ConfigureAwait(false));
        }

        /// <summary>
        /// Creates a blockade for executerId, a physician-class reference, rather than editing an
        /// existing appointment, and resolves to an ExchangeObject shaped by options instead of a
        /// bool.
        /// </summary>
        public async global::System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> AddBlockadeAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_ARTS")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference executerId, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AGENDA_MUTATIEREDEN")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference mutationReasonId, global::System.DateTime startDateTime, global::System.DateTime endDateTime, string memo, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // Six entries in order executerId, mutationReasonId, startDateTime, endDateTime, memo,
            // options; they share EditBlockadeAsync's middle four names and types but begin with
            // executerId rather than appointmentId.
            var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("AddBlockadeAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AddBlockade", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/AddBlockadeResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("executerId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), executerId),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("mutationReasonId", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), mutationReasonId),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("startDateTime", typeof(global::System.DateTime), startDateTime),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("endDateTime", typeof(global::System.DateTime), endDateTime),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("memo", typeof(string), memo),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)}, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
            // Casts the worker's object to ExchangeObject; null passes through and a different
            // type throws InvalidCastException.
            return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)(await _workAsyncFunc(actionInfo)
                                                                                                                .ConfigureAwait(false));
        }

        /// <summary>
        /// Takes no arguments, so the worker receives only the operation identity and the expected
        /// bool type.
        /// </summary>
        public async global::System.Threading.Tasks.Task<bool> IsMobileMutateBlockadeSettingEnabledForUserAsync()
        {
            // An empty parameter array, as in IsHomecareActivitySettingEnabledAsync, together with
            // typeof(bool) and a false default.
            var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("IsMobileMutateBlockadeSettingEnabledForUserAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsMobileMutateBlockadeSettingEnabledForUser", "http://schemas.zenrenor.com/platformservices/servicecontract/IAgendaService/IsMobileMutateBlockadeSettingEnabledForUserResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        }, typeof(bool), false);
            // Unboxes the worker's result; a null result throws NullReferenceException rather than
            // reading as false.
            return (bool)(await _workAsyncFunc(actionInfo)
                                   .ConfigureAwait(false));
        }
    }
}
#pragma warning restore
