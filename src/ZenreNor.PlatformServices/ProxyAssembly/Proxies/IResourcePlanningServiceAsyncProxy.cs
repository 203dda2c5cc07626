/*
 * Turns each call on the asynchronous resource-planning contract into a description of the remote
 * action, hands that description to an injected asynchronous worker, and casts the worker's
 * untyped result back to the contract's return type. The proxy keeps no state besides the worker
 * delegates passed to its constructor. Every service method follows one path: pack the arguments
 * into an ActionInfo with their names and declared types, invoke the async worker once, await it
 * without resuming on the caller's context, and cast the result. No method checks or changes its
 * arguments before handing them on.
 */
using System;
using ZenreNor.PlatformServices.ResourcePlanning.Contracts;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Callers program against the contract, and the worker decides how each action is carried out.
    /// The IServiceProxy side is what NewProxy and the factory delegate return.
    /// </summary>
    public sealed class IResourcePlanningServiceAsyncProxy : IResourcePlanningServiceAsync, IServiceProxy
    {
        readonly Func<ActionInfo, Object> _workFunc;
        /// <summary>
        /// The worker that every service method in this class awaits. It receives the ActionInfo
        /// and must complete with an object of the action's declared return type, or null where
        /// that type is a reference type, because the result is cast directly with no conversion.
        /// </summary>
        readonly Func<ActionInfo, System.Threading.Tasks.Task<Object>> _workAsyncFunc;
        
        /// <summary>
        /// Converts the NewProxy method group to CreateServiceProxyDelegate, so code holding only
        /// the delegate can build proxies without referring to this type. The cast compiles only
        /// while NewProxy's signature stays compatible with the delegate, so changing NewProxy's
        /// parameters breaks this line. Each call returns a new delegate instance.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate() => (CreateServiceProxyDelegate) NewProxy;
        
        /// <summary>
        /// Factory with the delegate's shape. It hands both workers unchanged to the constructor
        /// and returns the new proxy typed as IServiceProxy.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, System.Threading.Tasks.Task<Object>> workAsyncFunc)
        {
            return new IResourcePlanningServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Stores both workers as given, with no null checks. A null async worker is therefore not
        /// detected here; it surfaces as a NullReferenceException from the first service method
        /// that invokes it.
        /// </summary>
        public IResourcePlanningServiceAsyncProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, System.Threading.Tasks.Task<Object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }
        
        /// <summary>
        /// The class-id attribute on physicianId is metadata on the parameter only; this method
        /// never reads it. The date is passed on as the DateTime it is, with no truncation of the
        /// time of day and no time-zone conversion here.
        /// </summary>
        public async System.Threading.Tasks.Task<ExchangeCollection> GetProgramsForPhysicianAndDateAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_ARTS")] HiXObjectReference physicianId, DateTime date, ServiceQueryOptions options)
        {
            // ActionInfo arguments, in order: the C# method name, the request action, the response
            // action, the parameters, the declared result type and that type's default value. The
            // action strings are the operation name without the Async suffix, plus Response for
            // the reply. For example, GetProgramsForPhysicianAndDateAsync maps to
            // .../GetProgramsForPhysicianAndDate and .../GetProgramsForPhysicianAndDateResponse.
            var info = new ActionInfo(
                "GetProgramsForPhysicianAndDateAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetProgramsForPhysicianAndDate",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetProgramsForPhysicianAndDateResponse",
                new[]
                {
                    new ActionParameterInfo("physicianId", typeof(HiXObjectReference), physicianId),
                    new ActionParameterInfo("date", typeof(DateTime), date),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                default(ExchangeCollection));
            // ConfigureAwait(false) lets the continuation run without the caller's synchronization
            // context, so a caller that blocks on this task from a UI thread does not deadlock.
            // The cast to a reference type passes a null result through as null and throws
            // InvalidCastException if the worker returns some other type.
            return (ExchangeCollection) await _workAsyncFunc.Invoke(info).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Same shape as the physician variant; only the identifying parameter's name and class id
        /// differ. Each ActionParameterInfo repeats its parameter's name as a string literal, and
        /// that literal does not follow a rename of the C# parameter, so edit both together.
        /// </summary>
        public async System.Threading.Tasks.Task<ExchangeCollection> GetProgramsForSpecialismAndDateAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_SPEC")] HiXObjectReference specialismId, DateTime date, ServiceQueryOptions options)
        {
            var info = new ActionInfo(
                "GetProgramsForSpecialismAndDateAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetProgramsForSpecialismAndDate",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetProgramsForSpecialismAndDateResponse",
                new[]
                {
                    new ActionParameterInfo("specialismId", typeof(HiXObjectReference), specialismId),
                    new ActionParameterInfo("date", typeof(DateTime), date),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                default(ExchangeCollection));
            return (ExchangeCollection) await _workAsyncFunc.Invoke(info).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Takes only a program reference and query options, so its parameter array has two entries
        /// and no date. Its class id is the same one placed on nonClientActivityId in the update
        /// and delete methods below.
        /// </summary>
        public async System.Threading.Tasks.Task<ExchangeCollection> GetPlanObjectsForProgramAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RP_PROGRAM")] HiXObjectReference programId, ServiceQueryOptions options)
        {
            var info = new ActionInfo(
                "GetPlanObjectsForProgramAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetPlanObjectsForProgram",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetPlanObjectsForProgramResponse",
                new[]
                {
                    new ActionParameterInfo("programId", typeof(HiXObjectReference), programId),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                default(ExchangeCollection));
            return (ExchangeCollection) await _workAsyncFunc.Invoke(info).ConfigureAwait(false);
        }
        
        /// <summary>
        /// The only query here without an object reference, and it takes ServiceViewOptions rather
        /// than ServiceQueryOptions. Declared types are written with typeof instead of being read
        /// from the values, so a null options argument still travels with its type, and a signature
        /// change needs a matching change to that typeof.
        /// </summary>
        public async System.Threading.Tasks.Task<ExchangeCollection> GetMySpecialismsForViewingProgramsAsync(ServiceViewOptions options)
        {
            var info = new ActionInfo(
                "GetMySpecialismsForViewingProgramsAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetMySpecialismsForViewingPrograms",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetMySpecialismsForViewingProgramsResponse",
                new[]
                {
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeCollection),
                default(ExchangeCollection));
            return (ExchangeCollection) await _workAsyncFunc.Invoke(info).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Takes a specialism reference and options but no date, so its array has two entries. Keep
        /// the entries in the signature's order, as every method in this class does.
        /// </summary>
        public async System.Threading.Tasks.Task<ExchangeCollection> GetMyPhysiciansWithSpecialismForViewingProgramsAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_SPEC")] HiXObjectReference specialismId, ServiceQueryOptions options)
        {
            var info = new ActionInfo(
                "GetMyPhysiciansWithSpecialismForViewingProgramsAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetMyPhysiciansWithSpecialismForViewingPrograms",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetMyPhysiciansWithSpecialismForViewingProgramsResponse",
                new[]
                {
                    new ActionParameterInfo("specialismId", typeof(HiXObjectReference), specialismId),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                default(ExchangeCollection));
            return (ExchangeCollection) await _workAsyncFunc.Invoke(info).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Resource-map counterpart of GetProgramsForSpecialismAndDateAsync, with the same three
        /// parameters in the same order. Only the method name, the two action strings and the
        /// operation behind them differ.
        /// </summary>
        public async System.Threading.Tasks.Task<ExchangeCollection> GetProgramResourceMapsForSpecialismAndDateAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_SPEC")] HiXObjectReference specialismId, DateTime date, ServiceQueryOptions options)
        {
            var info = new ActionInfo(
                "GetProgramResourceMapsForSpecialismAndDateAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetProgramResourceMapsForSpecialismAndDate",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetProgramResourceMapsForSpecialismAndDateResponse",
                new[]
                {
                    new ActionParameterInfo("specialismId", typeof(HiXObjectReference), specialismId),
                    new ActionParameterInfo("date", typeof(DateTime), date),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                default(ExchangeCollection));
            return (ExchangeCollection) await _workAsyncFunc.Invoke(info).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Physician counterpart of the resource-map query above. The physician reference carries
        /// the same class id as in GetProgramsForPhysicianAndDateAsync, and the date again goes out
        /// unchanged.
        /// </summary>
        public async System.Threading.Tasks.Task<ExchangeCollection> GetProgramResourceMapsForPhysicianAndDateAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_ARTS")] HiXObjectReference physicianId, DateTime date, ServiceQueryOptions options)
        {
            var info = new ActionInfo(
                "GetProgramResourceMapsForPhysicianAndDateAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetProgramResourceMapsForPhysicianAndDate",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetProgramResourceMapsForPhysicianAndDateResponse",
                new[]
                {
                    new ActionParameterInfo("physicianId", typeof(HiXObjectReference), physicianId),
                    new ActionParameterInfo("date", typeof(DateTime), date),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                default(ExchangeCollection));
            return (ExchangeCollection) await _workAsyncFunc.Invoke(info).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Queries plan objects for a specialism and date and, unlike
        /// GetPlanObjectsForProgramAsync, takes no program reference. The result is still an
        /// ExchangeCollection, so a null from the worker arrives at the caller as null.
        /// </summary>
        public async System.Threading.Tasks.Task<ExchangeCollection> GetPlanObjectsWithoutProgramForSpecialismAndDateAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_SPEC")] HiXObjectReference specialismId, DateTime date, ServiceQueryOptions options)
        {
            var info = new ActionInfo(
                "GetPlanObjectsWithoutProgramForSpecialismAndDateAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetPlanObjectsWithoutProgramForSpecialismAndDate",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetPlanObjectsWithoutProgramForSpecialismAndDateResponse",
                new[]
                {
                    new ActionParameterInfo("specialismId", typeof(HiXObjectReference), specialismId),
                    new ActionParameterInfo("date", typeof(DateTime), date),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                default(ExchangeCollection));
            return (ExchangeCollection) await _workAsyncFunc.Invoke(info).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Physician form of the query above, with the same parameter order: reference, date,
        /// options.
        /// </summary>
        public async System.Threading.Tasks.Task<ExchangeCollection> GetPlanObjectsWithoutProgramForPhysicianAndDateAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_ARTS")] HiXObjectReference physicianId, DateTime date, ServiceQueryOptions options)
        {
            var info = new ActionInfo(
                "GetPlanObjectsWithoutProgramForPhysicianAndDateAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetPlanObjectsWithoutProgramForPhysicianAndDate",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetPlanObjectsWithoutProgramForPhysicianAndDateResponse",
                new[]
                {
                    new ActionParameterInfo("physicianId", typeof(HiXObjectReference), physicianId),
                    new ActionParameterInfo("date", typeof(DateTime), date),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                default(ExchangeCollection));
            return (ExchangeCollection) await _workAsyncFunc.Invoke(info).ConfigureAwait(false);
        }
        
        /// <summary>
        /// The date comes before the reference here, and the parameter array keeps that order.
        /// agendaId carries AllowNull=true, unlike the agendaId of the WithAgenda methods below; a
        /// null reference is packed into the array like any other value, since this method does not
        /// check it.
        /// </summary>
        public async System.Threading.Tasks.Task<ExchangeCollection> GetMyContractsAsync(DateTime date, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AGENDA_AGENDA")][global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(AllowNull=true)] HiXObjectReference agendaId, ServiceQueryOptions options)
        {
            var info = new ActionInfo(
                "GetMyContractsAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetMyContracts",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetMyContractsResponse",
                new[]
                {
                    new ActionParameterInfo("date", typeof(DateTime), date),
                    new ActionParameterInfo("agendaId", typeof(HiXObjectReference), agendaId),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                default(ExchangeCollection));
            return (ExchangeCollection) await _workAsyncFunc.Invoke(info).ConfigureAwait(false);
        }
        
        /// <summary>
        /// contractId carries the same class id as the contractId of the add methods below. The
        /// date is the first parameter, as in GetMyContractsAsync.
        /// </summary>
        public async System.Threading.Tasks.Task<ExchangeCollection> GetMyScheduleGroupsAsync(DateTime date, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("STAFF_CONTRACT")] HiXObjectReference contractId, ServiceQueryOptions options)
        {
            var info = new ActionInfo(
                "GetMyScheduleGroupsAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetMyScheduleGroups",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetMyScheduleGroupsResponse",
                new[]
                {
                    new ActionParameterInfo("date", typeof(DateTime), date),
                    new ActionParameterInfo("contractId", typeof(HiXObjectReference), contractId),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                default(ExchangeCollection));
            return (ExchangeCollection) await _workAsyncFunc.Invoke(info).ConfigureAwait(false);
        }
        
        /// <summary>
        /// The GetMyScheduleGroupsAsync parameters plus an agenda reference inserted before
        /// options, four entries in total. This agendaId has no AllowNull marker, whereas
        /// GetMyContractsAsync and the next method mark theirs.
        /// </summary>
        public async System.Threading.Tasks.Task<ExchangeCollection> GetMyScheduleGroupsWithAgendaAsync(DateTime date, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("STAFF_CONTRACT")] HiXObjectReference contractId, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AGENDA_AGENDA")] HiXObjectReference agendaId, ServiceQueryOptions options)
        {
            var info = new ActionInfo(
                "GetMyScheduleGroupsWithAgendaAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetMyScheduleGroupsWithAgenda",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetMyScheduleGroupsWithAgendaResponse",
                new[]
                {
                    new ActionParameterInfo("date", typeof(DateTime), date),
                    new ActionParameterInfo("contractId", typeof(HiXObjectReference), contractId),
                    new ActionParameterInfo("agendaId", typeof(HiXObjectReference), agendaId),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                default(ExchangeCollection));
            return (ExchangeCollection) await _workAsyncFunc.Invoke(info).ConfigureAwait(false);
        }

        /// <summary>
        /// Same parameter list as GetMyContractsAsync: date, an agendaId marked AllowNull=true,
        /// then options. Only the name, the action strings and the operation behind them differ.
        /// </summary>
        public async System.Threading.Tasks.Task<ExchangeCollection> GetMyAvailableNonClientActivityBlueprintsToPlanAsync(DateTime date, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AGENDA_AGENDA")][global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(AllowNull=true)] HiXObjectReference agendaId, ServiceQueryOptions options)
        {
            var info = new ActionInfo(
                "GetMyAvailableNonClientActivityBlueprintsToPlanAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetMyAvailableNonClientActivityBlueprintsToPlan",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetMyAvailableNonClientActivityBlueprintsToPlanResponse",
                new[]
                {
                    new ActionParameterInfo("date", typeof(DateTime), date),
                    new ActionParameterInfo("agendaId", typeof(HiXObjectReference), agendaId),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                default(ExchangeCollection));
            return (ExchangeCollection) await _workAsyncFunc.Invoke(info).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns a single ExchangeObject, whose default value passed to ActionInfo is null. Its
        /// seven parameters are: the blueprint reference, the contract, the start and end times,
        /// the memo, the agenda and the view options. The memo is declared as string with typeof,
        /// so a null memo still carries its type.
        /// </summary>
        public async System.Threading.Tasks.Task<ExchangeObject> AddNonClientActivityWithAgendaAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RP_PROGRAMBLUEPRINT")] HiXObjectReference nonClientActivityBlueprintId, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("STAFF_CONTRACT")] HiXObjectReference contractId, DateTime startDateTime, DateTime endDateTime, string memo, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AGENDA_AGENDA")] HiXObjectReference agendaId, ServiceViewOptions options)
        {
            var info = new ActionInfo(
                "AddNonClientActivityWithAgendaAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/AddNonClientActivityWithAgenda",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/AddNonClientActivityWithAgendaResponse",
                new[]
                {
                    new ActionParameterInfo("nonClientActivityBlueprintId", typeof(HiXObjectReference), nonClientActivityBlueprintId),
                    new ActionParameterInfo("contractId", typeof(HiXObjectReference), contractId),
                    new ActionParameterInfo("startDateTime", typeof(DateTime), startDateTime),
                    new ActionParameterInfo("endDateTime", typeof(DateTime), endDateTime),
                    new ActionParameterInfo("memo", typeof(string), memo),
                    new ActionParameterInfo("agendaId", typeof(HiXObjectReference), agendaId),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject),
                default(ExchangeObject));
            return (ExchangeObject) await _workAsyncFunc.Invoke(info).ConfigureAwait(false);
        }

        /// <summary>
        /// The widest add variant: AddNonClientActivityWithAgendaAsync's parameters plus
        /// scheduleGroupId placed after contractId, giving eight entries. The agenda still comes
        /// after memo, and the array follows the signature's order exactly.
        /// </summary>
        public async System.Threading.Tasks.Task<ExchangeObject> AddNonClientActivityWithAgendaAndScheduleGroupAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RP_PROGRAMBLUEPRINT")] HiXObjectReference nonClientActivityBlueprintId, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("STAFF_CONTRACT")] HiXObjectReference contractId, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("STAFF_SCHEDULEGROUP")] HiXObjectReference scheduleGroupId, DateTime startDateTime, DateTime endDateTime, string memo, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AGENDA_AGENDA")] HiXObjectReference agendaId, ServiceViewOptions options)
        {
            var info = new ActionInfo(
                "AddNonClientActivityWithAgendaAndScheduleGroupAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/AddNonClientActivityWithAgendaAndScheduleGroup",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/AddNonClientActivityWithAgendaAndScheduleGroupResponse",
                new[]
                {
                    new ActionParameterInfo("nonClientActivityBlueprintId", typeof(HiXObjectReference), nonClientActivityBlueprintId),
                    new ActionParameterInfo("contractId", typeof(HiXObjectReference), contractId),
                    new ActionParameterInfo("scheduleGroupId", typeof(HiXObjectReference), scheduleGroupId),
                    new ActionParameterInfo("startDateTime", typeof(DateTime), startDateTime),
                    new ActionParameterInfo("endDateTime", typeof(DateTime), endDateTime),
                    new ActionParameterInfo("memo", typeof(string), memo),
                    new ActionParameterInfo("agendaId", typeof(HiXObjectReference), agendaId),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject),
                default(ExchangeObject));
            return (ExchangeObject) await _workAsyncFunc.Invoke(info).ConfigureAwait(false);
        }

        /// <summary>
        /// Like the method above but without agendaId, so options directly follows memo and the
        /// array has seven entries.
        /// </summary>
        public async System.Threading.Tasks.Task<ExchangeObject> AddNonClientActivityWithScheduleGroupAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RP_PROGRAMBLUEPRINT")] HiXObjectReference nonClientActivityBlueprintId, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("STAFF_CONTRACT")] HiXObjectReference contractId, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("STAFF_SCHEDULEGROUP")] HiXObjectReference scheduleGroupId, DateTime startDateTime, DateTime endDateTime, string memo, ServiceViewOptions options)
        {
            var info = new ActionInfo(
                "AddNonClientActivityWithScheduleGroupAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/AddNonClientActivityWithScheduleGroup",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/AddNonClientActivityWithScheduleGroupResponse",
                new[]
                {
                    new ActionParameterInfo("nonClientActivityBlueprintId", typeof(HiXObjectReference), nonClientActivityBlueprintId),
                    new ActionParameterInfo("contractId", typeof(HiXObjectReference), contractId),
                    new ActionParameterInfo("scheduleGroupId", typeof(HiXObjectReference), scheduleGroupId),
                    new ActionParameterInfo("startDateTime", typeof(DateTime), startDateTime),
                    new ActionParameterInfo("endDateTime", typeof(DateTime), endDateTime),
                    new ActionParameterInfo("memo", typeof(string), memo),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject),
                default(ExchangeObject));
            return (ExchangeObject) await _workAsyncFunc.Invoke(info).ConfigureAwait(false);
        }

        /// <summary>
        /// The four add methods differ only in whether scheduleGroupId and agendaId are present;
        /// this one sends neither and has six entries. The start and end times are passed on as
        /// given, with no check here that start precedes end.
        /// </summary>
        public async System.Threading.Tasks.Task<ExchangeObject> AddNonClientActivityAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RP_PROGRAMBLUEPRINT")] HiXObjectReference nonClientActivityBlueprintId, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("STAFF_CONTRACT")] HiXObjectReference contractId, DateTime startDateTime, DateTime endDateTime, string memo, ServiceViewOptions options)
        {
            var info = new ActionInfo(
                "AddNonClientActivityAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/AddNonClientActivity",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/AddNonClientActivityResponse",
                new[]
                {
                    new ActionParameterInfo("nonClientActivityBlueprintId", typeof(HiXObjectReference), nonClientActivityBlueprintId),
                    new ActionParameterInfo("contractId", typeof(HiXObjectReference), contractId),
                    new ActionParameterInfo("startDateTime", typeof(DateTime), startDateTime),
                    new ActionParameterInfo("endDateTime", typeof(DateTime), endDateTime),
                    new ActionParameterInfo("memo", typeof(string), memo),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject),
                default(ExchangeObject));
            return (ExchangeObject) await _workAsyncFunc.Invoke(info).ConfigureAwait(false);
        }

        /// <summary>
        /// Identifies the existing activity by its own reference, with the RP_PROGRAM class id,
        /// rather than by blueprint and contract. Only times, memo and view options are sent
        /// alongside it, so contract, schedule group and agenda cannot be changed through this
        /// call.
        /// </summary>
        public async System.Threading.Tasks.Task<ExchangeObject> UpdateNonClientActivityAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RP_PROGRAM")] HiXObjectReference nonClientActivityId, DateTime startDateTime, DateTime endDateTime, string memo, ServiceViewOptions options)
        {
            var info = new ActionInfo(
                "UpdateNonClientActivityAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/UpdateNonClientActivity",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/UpdateNonClientActivityResponse",
                new[]
                {
                    new ActionParameterInfo("nonClientActivityId", typeof(HiXObjectReference), nonClientActivityId),
                    new ActionParameterInfo("startDateTime", typeof(DateTime), startDateTime),
                    new ActionParameterInfo("endDateTime", typeof(DateTime), endDateTime),
                    new ActionParameterInfo("memo", typeof(string), memo),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject),
                default(ExchangeObject));
            return (ExchangeObject) await _workAsyncFunc.Invoke(info).ConfigureAwait(false);
        }

        /// <summary>
        /// The only method here returning a value type. ActionInfo therefore receives
        /// typeof(Boolean) and default(Boolean), which is false rather than null.
        /// </summary>
        public async System.Threading.Tasks.Task<Boolean> DeleteNonClientActivityAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RP_PROGRAM")] HiXObjectReference nonClientActivityId)
        {
            var info = new ActionInfo(
                "DeleteNonClientActivityAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/DeleteNonClientActivity",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/DeleteNonClientActivityResponse",
                new[]
                {
                    new ActionParameterInfo("nonClientActivityId", typeof(HiXObjectReference), nonClientActivityId)
                },
                typeof(Boolean),
                default(Boolean));
            // This cast unboxes the result. The worker must complete with a boxed Boolean: a null
            // result throws NullReferenceException and any other boxed type throws
            // InvalidCastException. The reference-type casts above instead pass null through.
            return (Boolean) await _workAsyncFunc.Invoke(info).ConfigureAwait(false);
        }
    }
}
