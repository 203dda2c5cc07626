/*
 * Implements IResourcePlanningService on the client side by turning each interface call into an
 * ActionInfo description and handing it to a delegate supplied at construction. Every method
 * follows the same path. It packs the operation name, an action URI, a response URI (the action
 * URI with "Response" appended), the arguments in signature order with their declared types, and
 * the expected result type into a fresh ActionInfo. It then passes that to _workFunc and casts the
 * returned object back to the contract's return type. The class keeps no state beyond the two
 * readonly delegates. No argument is validated here: nulls, empty memos or an end time before the
 * start time are forwarded unchanged to whatever runs behind the delegate.
 */
using ZenreNor.PlatformServices.ResourcePlanning.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Sealed, and implements both the service contract and IServiceProxy, so one instance can be
    /// handed out wherever either interface is expected. Each public method maps to one contract
    /// operation. The operation name given to ActionInfo is identical to the C# method name, and
    /// all URIs share one prefix ending in the contract name.
    /// </summary>
    public sealed class IResourcePlanningServiceProxy : IResourcePlanningService, IServiceProxy
    {
        /// <summary>
        /// Synchronous dispatcher that receives the ActionInfo built by each method and returns the
        /// raw result as object; every method below calls it exactly once and casts what it
        /// returns. It is not null-checked, so a null delegate surfaces as a NullReferenceException
        /// on the first service call rather than at construction.
        /// </summary>
        private readonly System.Func<ActionInfo, Object> _workFunc;
        /// <summary>
        /// Task-returning delegate with the same ActionInfo input as _workFunc, stored as passed to
        /// the constructor.
        /// </summary>
        private readonly System.Func<ActionInfo, System.Threading.Tasks.Task<Object>> _workAsyncFunc;

        /// <summary>
        /// Returns NewProxy as a CreateServiceProxyDelegate, so a caller that only knows the
        /// delegate type can create instances of this proxy without naming the class. The
        /// method-group conversion compiles only while NewProxy's parameters and return type stay
        /// compatible with that delegate, so changing either signature breaks this line at compile
        /// time.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }
        /// <summary>
        /// Factory with the delegate-compatible signature: it returns the new proxy typed as
        /// IServiceProxy, passing the two functions to the constructor in the same order.
        /// </summary>
        public static IServiceProxy NewProxy(System.Func<ActionInfo, Object> workFunc, System.Func<ActionInfo, System.Threading.Tasks.Task<Object>> workAsyncFunc)
        {
            // Each call yields a separate instance. Delegates are reference types, so proxies
            // built from the same pair share the very same delegate objects.
            return new IResourcePlanningServiceProxy(workFunc, workAsyncFunc);
        }
        
        /// <summary>
        /// Stores both delegates without checking them; because the fields are readonly, the pair
        /// cannot be replaced after construction.
        /// </summary>
        public IResourcePlanningServiceProxy(System.Func<ActionInfo, Object> workFunc, System.Func<ActionInfo, System.Threading.Tasks.Task<Object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// Query with three arguments. For example, a call with a physician reference, a date and
        /// query options produces an ActionInfo whose parameter array holds exactly three entries
        /// (physicianId, date, options, in that order) and whose result type is ExchangeCollection.
        /// The HiXClassIdAttribute on physicianId exists only on the method signature; the proxy
        /// copies just the name, declared type and value into ActionParameterInfo.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetProgramsForPhysicianAndDate([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_ARTS")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference physicianId, System.DateTime date, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            // A new ActionInfo is built on every call, so nothing from one request carries into
            // the next. The arguments are, in order: the operation name, the action URI, the
            // response URI, the parameter array, the expected result type, and a final value that
            // is null for the reference-typed results in this class.
            ActionInfo actionInfo = new ActionInfo(
                "GetProgramsForPhysicianAndDate",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetProgramsForPhysicianAndDate",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetProgramsForPhysicianAndDateResponse",
                new ActionParameterInfo[]
                {
new ActionParameterInfo("physicianId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), physicianId),
new ActionParameterInfo("date", typeof(System.DateTime), date),
new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
                },
                typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                null);
            // The delegate's result is cast, not converted: a null result comes back as null, and
            // an object of any other type throws InvalidCastException here.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)_workFunc(actionInfo);
        }

        /// <summary>
        /// Same shape as GetProgramsForPhysicianAndDate, but keyed by a specialism reference whose
        /// attribute names CSZISLIB_SPEC instead of CSZISLIB_ARTS. Only the operation name, the
        /// URIs and the first parameter name differ.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetProgramsForSpecialismAndDate([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_SPEC")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference specialismId, System.DateTime date, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo(
                "GetProgramsForSpecialismAndDate",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetProgramsForSpecialismAndDate",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetProgramsForSpecialismAndDateResponse",
                new ActionParameterInfo[]
                {
new ActionParameterInfo("specialismId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), specialismId),
new ActionParameterInfo("date", typeof(System.DateTime), date),
new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
                },
                typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                null);
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)_workFunc(actionInfo);
        }

        /// <summary>
        /// Takes no date, so its parameter array has two entries, programId and options. The
        /// programId attribute names RP_PROGRAM, the same class id used for nonClientActivityId in
        /// UpdateNonClientActivity and DeleteNonClientActivity below.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetPlanObjectsForProgram([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RP_PROGRAM")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference programId, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo(
                "GetPlanObjectsForProgram",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetPlanObjectsForProgram",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetPlanObjectsForProgramResponse",
                new ActionParameterInfo[]
                {
new ActionParameterInfo("programId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), programId),
new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
                },
                typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                null);
            // An empty collection and a null result are both handed back to the caller unchanged;
            // the proxy does not replace one with the other.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)_workFunc(actionInfo);
        }

        /// <summary>
        /// The only query here that takes no identifying argument and uses ServiceViewOptions
        /// instead of ServiceQueryOptions. Its single parameter entry records that view-options
        /// type, while the result is still an ExchangeCollection.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetMySpecialismsForViewingPrograms(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            ActionInfo actionInfo = new ActionInfo(
                "GetMySpecialismsForViewingPrograms",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetMySpecialismsForViewingPrograms",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetMySpecialismsForViewingProgramsResponse",
                new ActionParameterInfo[]
                {
new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options),
                },
                typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                null);
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)_workFunc(actionInfo);
        }

        /// <summary>
        /// Two-argument query keyed only by specialism; unlike the neighbouring program queries, it
        /// carries no date entry.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetMyPhysiciansWithSpecialismForViewingPrograms([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_SPEC")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference specialismId, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo(
                "GetMyPhysiciansWithSpecialismForViewingPrograms",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetMyPhysiciansWithSpecialismForViewingPrograms",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetMyPhysiciansWithSpecialismForViewingProgramsResponse",
                new ActionParameterInfo[]
                {
new ActionParameterInfo("specialismId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), specialismId),
new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
                },
                typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                null);
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)_workFunc(actionInfo);
        }

        /// <summary>
        /// Date-bound query by specialism with the same three-entry layout (specialismId, date,
        /// options) as GetProgramsForSpecialismAndDate. The two differ only in the operation name
        /// and URIs, so the name is the only thing distinguishing these requests.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetProgramResourceMapsForSpecialismAndDate([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_SPEC")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference specialismId, System.DateTime date, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo(
                "GetProgramResourceMapsForSpecialismAndDate",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetProgramResourceMapsForSpecialismAndDate",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetProgramResourceMapsForSpecialismAndDateResponse",
                new ActionParameterInfo[]
                {
new ActionParameterInfo("specialismId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), specialismId),
new ActionParameterInfo("date", typeof(System.DateTime), date),
new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
                },
                typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                null);
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)_workFunc(actionInfo);
        }

        /// <summary>
        /// Physician-keyed counterpart of the method above, mirroring how
        /// GetProgramsForPhysicianAndDate pairs with GetProgramsForSpecialismAndDate.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetProgramResourceMapsForPhysicianAndDate([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_ARTS")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference physicianId, System.DateTime date, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo(
                "GetProgramResourceMapsForPhysicianAndDate",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetProgramResourceMapsForPhysicianAndDate",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetProgramResourceMapsForPhysicianAndDateResponse",
                new ActionParameterInfo[]
                {
new ActionParameterInfo("physicianId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), physicianId),
new ActionParameterInfo("date", typeof(System.DateTime), date),
new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
                },
                typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                null);
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)_workFunc(actionInfo);
        }

        /// <summary>
        /// Another specialism-and-date query. The date is handed to ActionParameterInfo as the
        /// DateTime value received, with no truncation to a day boundary in this class.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetPlanObjectsWithoutProgramForSpecialismAndDate([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_SPEC")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference specialismId, System.DateTime date, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo(
                "GetPlanObjectsWithoutProgramForSpecialismAndDate",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetPlanObjectsWithoutProgramForSpecialismAndDate",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetPlanObjectsWithoutProgramForSpecialismAndDateResponse",
                new ActionParameterInfo[]
                {
new ActionParameterInfo("specialismId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), specialismId),
new ActionParameterInfo("date", typeof(System.DateTime), date),
new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
                },
                typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                null);
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)_workFunc(actionInfo);
        }

        /// <summary>
        /// Physician-keyed variant of the previous query, with the same three-entry layout.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetPlanObjectsWithoutProgramForPhysicianAndDate([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_ARTS")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference physicianId, System.DateTime date, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo(
                "GetPlanObjectsWithoutProgramForPhysicianAndDate",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetPlanObjectsWithoutProgramForPhysicianAndDate",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetPlanObjectsWithoutProgramForPhysicianAndDateResponse",
                new ActionParameterInfo[]
                {
new ActionParameterInfo("physicianId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), physicianId),
new ActionParameterInfo("date", typeof(System.DateTime), date),
new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
                },
                typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                null);
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)_workFunc(actionInfo);
        }

        /// <summary>
        /// Here the date comes first, unlike the program queries where it follows the identifier;
        /// the array order always follows the signature. agendaId carries HiXParameterAttribute
        /// with AllowNull = true, so null is an expected value. The proxy forwards a null reference
        /// unchanged, and the explicit typeof in its ActionParameterInfo still records
        /// HiXObjectReference as the declared type.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetMyContracts(System.DateTime date, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AGENDA_AGENDA")][ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(AllowNull = true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference agendaId, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo(
                "GetMyContracts",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetMyContracts",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetMyContractsResponse",
                new ActionParameterInfo[]
                {
new ActionParameterInfo("date", typeof(System.DateTime), date),
new ActionParameterInfo("agendaId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), agendaId),
new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
                },
                typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                null);
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)_workFunc(actionInfo);
        }

        /// <summary>
        /// contractId carries no AllowNull marker, unlike agendaId in GetMyContracts. This class
        /// does not enforce that difference; it only passes the reference on.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetMyScheduleGroups(System.DateTime date, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("STAFF_CONTRACT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference contractId, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo(
                "GetMyScheduleGroups",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetMyScheduleGroups",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetMyScheduleGroupsResponse",
                new ActionParameterInfo[]
                {
new ActionParameterInfo("date", typeof(System.DateTime), date),
new ActionParameterInfo("contractId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), contractId),
new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
                },
                typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                null);
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)_workFunc(actionInfo);
        }

        /// <summary>
        /// Extends GetMyScheduleGroups with an agenda reference inserted between contractId and
        /// options, giving four entries. Here agendaId has no AllowNull marker, in contrast to the
        /// agendaId of GetMyContracts and GetMyAvailableNonClientActivityBlueprintsToPlan.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetMyScheduleGroupsWithAgenda(System.DateTime date, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("STAFF_CONTRACT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference contractId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AGENDA_AGENDA")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference agendaId, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo(
                "GetMyScheduleGroupsWithAgenda",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetMyScheduleGroupsWithAgenda",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetMyScheduleGroupsWithAgendaResponse",
                new ActionParameterInfo[]
                {
new ActionParameterInfo("date", typeof(System.DateTime), date),
new ActionParameterInfo("contractId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), contractId),
new ActionParameterInfo("agendaId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), agendaId),
new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
                },
                typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                null);
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)_workFunc(actionInfo);
        }

        /// <summary>
        /// Same parameter layout and nullable agendaId as GetMyContracts; the returned collection
        /// is whatever the delegate produces for this operation name.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetMyAvailableNonClientActivityBlueprintsToPlan(System.DateTime date, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AGENDA_AGENDA")][ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(AllowNull = true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference agendaId, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo(
                "GetMyAvailableNonClientActivityBlueprintsToPlan",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetMyAvailableNonClientActivityBlueprintsToPlan",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/GetMyAvailableNonClientActivityBlueprintsToPlanResponse",
                new ActionParameterInfo[]
                {
new ActionParameterInfo("date", typeof(System.DateTime), date),
new ActionParameterInfo("agendaId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), agendaId),
new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options),
                },
                typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                null);
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)_workFunc(actionInfo);
        }

        /// <summary>
        /// First of four Add variants that differ only in whether a schedule group and an agenda
        /// are supplied. AddNonClientActivity has neither, AddNonClientActivityWithScheduleGroup
        /// adds scheduleGroupId, this method adds agendaId, and
        /// AddNonClientActivityWithAgendaAndScheduleGroup adds both. In all four the entries run:
        /// blueprint, contract, optional schedule group, start, end, memo, optional agenda,
        /// options. This one therefore sends seven entries and expects a single ExchangeObject
        /// rather than a collection.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject AddNonClientActivityWithAgenda([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RP_PROGRAMBLUEPRINT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference nonClientActivityBlueprintId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("STAFF_CONTRACT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference contractId, System.DateTime startDateTime, System.DateTime endDateTime, string memo, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AGENDA_AGENDA")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference agendaId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            ActionInfo actionInfo = new ActionInfo(
                "AddNonClientActivityWithAgenda",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/AddNonClientActivityWithAgenda",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/AddNonClientActivityWithAgendaResponse",
                new ActionParameterInfo[]
                {
new ActionParameterInfo("nonClientActivityBlueprintId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), nonClientActivityBlueprintId),
new ActionParameterInfo("contractId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), contractId),
new ActionParameterInfo("startDateTime", typeof(System.DateTime), startDateTime),
new ActionParameterInfo("endDateTime", typeof(System.DateTime), endDateTime),
new ActionParameterInfo("memo", typeof(string), memo),
new ActionParameterInfo("agendaId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), agendaId),
new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options),
                },
                typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
                null);
            // A single object is cast here; as with the collection casts, null passes through and
            // any other type throws InvalidCastException.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)_workFunc(actionInfo);
        }

        /// <summary>
        /// Largest request in the class, with eight entries. scheduleGroupId sits right after
        /// contractId and agendaId right before options, the same positions those two parameters
        /// take in the single-option variants.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject AddNonClientActivityWithAgendaAndScheduleGroup([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RP_PROGRAMBLUEPRINT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference nonClientActivityBlueprintId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("STAFF_CONTRACT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference contractId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("STAFF_SCHEDULEGROUP")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference scheduleGroupId, System.DateTime startDateTime, System.DateTime endDateTime, string memo, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("AGENDA_AGENDA")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference agendaId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            ActionInfo actionInfo = new ActionInfo(
                "AddNonClientActivityWithAgendaAndScheduleGroup",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/AddNonClientActivityWithAgendaAndScheduleGroup",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/AddNonClientActivityWithAgendaAndScheduleGroupResponse",
                new ActionParameterInfo[]
                {
new ActionParameterInfo("nonClientActivityBlueprintId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), nonClientActivityBlueprintId),
new ActionParameterInfo("contractId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), contractId),
new ActionParameterInfo("scheduleGroupId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), scheduleGroupId),
new ActionParameterInfo("startDateTime", typeof(System.DateTime), startDateTime),
new ActionParameterInfo("endDateTime", typeof(System.DateTime), endDateTime),
new ActionParameterInfo("memo", typeof(string), memo),
new ActionParameterInfo("agendaId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), agendaId),
new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options),
                },
                typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
                null);
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)_workFunc(actionInfo);
        }

        /// <summary>
        /// Seven entries, like AddNonClientActivityWithAgenda, but with scheduleGroupId after
        /// contractId instead of agendaId before options. The two requests are told apart by
        /// operation name and by these parameter names.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject AddNonClientActivityWithScheduleGroup([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RP_PROGRAMBLUEPRINT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference nonClientActivityBlueprintId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("STAFF_CONTRACT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference contractId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("STAFF_SCHEDULEGROUP")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference scheduleGroupId, System.DateTime startDateTime, System.DateTime endDateTime, string memo, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            ActionInfo actionInfo = new ActionInfo(
                "AddNonClientActivityWithScheduleGroup",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/AddNonClientActivityWithScheduleGroup",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/AddNonClientActivityWithScheduleGroupResponse",
                new ActionParameterInfo[]
                {
new ActionParameterInfo("nonClientActivityBlueprintId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), nonClientActivityBlueprintId),
new ActionParameterInfo("contractId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), contractId),
new ActionParameterInfo("scheduleGroupId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), scheduleGroupId),
new ActionParameterInfo("startDateTime", typeof(System.DateTime), startDateTime),
new ActionParameterInfo("endDateTime", typeof(System.DateTime), endDateTime),
new ActionParameterInfo("memo", typeof(string), memo),
new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options),
                },
                typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
                null);
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)_workFunc(actionInfo);
        }

        /// <summary>
        /// Base Add variant with six entries. startDateTime and endDateTime are passed as given,
        /// and nothing here requires the end to follow the start. memo may be null or empty without
        /// changing the shape of the request.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject AddNonClientActivity([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RP_PROGRAMBLUEPRINT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference nonClientActivityBlueprintId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("STAFF_CONTRACT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference contractId, System.DateTime startDateTime, System.DateTime endDateTime, string memo, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            ActionInfo actionInfo = new ActionInfo(
                "AddNonClientActivity",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/AddNonClientActivity",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/AddNonClientActivityResponse",
                new ActionParameterInfo[]
                {
new ActionParameterInfo("nonClientActivityBlueprintId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), nonClientActivityBlueprintId),
new ActionParameterInfo("contractId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), contractId),
new ActionParameterInfo("startDateTime", typeof(System.DateTime), startDateTime),
new ActionParameterInfo("endDateTime", typeof(System.DateTime), endDateTime),
new ActionParameterInfo("memo", typeof(string), memo),
new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options),
                },
                typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
                null);
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)_workFunc(actionInfo);
        }

        /// <summary>
        /// Identifies the existing activity by an RP_PROGRAM reference, not the RP_PROGRAMBLUEPRINT
        /// reference the Add methods take, and sends new start, end and memo values. No contract,
        /// schedule group or agenda is part of this request.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject UpdateNonClientActivity([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RP_PROGRAM")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference nonClientActivityId, System.DateTime startDateTime, System.DateTime endDateTime, string memo, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            ActionInfo actionInfo = new ActionInfo(
                "UpdateNonClientActivity",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/UpdateNonClientActivity",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/UpdateNonClientActivityResponse",
                new ActionParameterInfo[]
                {
new ActionParameterInfo("nonClientActivityId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), nonClientActivityId),
new ActionParameterInfo("startDateTime", typeof(System.DateTime), startDateTime),
new ActionParameterInfo("endDateTime", typeof(System.DateTime), endDateTime),
new ActionParameterInfo("memo", typeof(string), memo),
new ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options),
                },
                typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
                null);
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)_workFunc(actionInfo);
        }

        /// <summary>
        /// The only operation here with a value-type result and no options argument; its request
        /// holds a single entry.
        /// </summary>
        public bool DeleteNonClientActivity([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RP_PROGRAM")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference nonClientActivityId)
        {
            // The expected result type is typeof(System.Boolean), and the final ActionInfo
            // argument is false (the default of bool), where the reference-returning methods pass
            // null.
            ActionInfo actionInfo = new ActionInfo(
                "DeleteNonClientActivity",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/DeleteNonClientActivity",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningService/DeleteNonClientActivityResponse",
                new ActionParameterInfo[]
                {
new ActionParameterInfo("nonClientActivityId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), nonClientActivityId),
                },
                typeof(System.Boolean),
                false);
            // The (bool) cast is an unboxing conversion. A boxed bool is returned as is, a null
            // result throws NullReferenceException, and any other boxed type, even an int, throws
            // InvalidCastException.
            return (bool)_workFunc(actionInfo);
        }
   }
}
