/*
 * Declares an asynchronous service contract for resource planning, with queries that return
 * ExchangeCollection results and commands that add, update or delete non-client activities. Each
 * method returns a Task, and its OperationContractAttribute gives a wire name without the Async
 * suffix. HiXClassIdAttribute tags each reference parameter and each result with a class id, and
 * these ids chain the calls together. For example, GetMyContracts returns STAFF_CONTRACT items,
 * GetMyScheduleGroups takes a STAFF_CONTRACT and returns STAFF_SCHEDULEGROUP items, and the add
 * methods take both. No state is held here, so every call carries all of its own inputs.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.ResourcePlanning.Contracts
{
    /// <summary>
    /// The contract Name drops the Async suffix, so this Task-based interface is exposed under the
    /// name IResourcePlanningService.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IResourcePlanningService")]
public interface IResourcePlanningServiceAsync
    {
        /// <summary>
        /// Returns RP_PROGRAM items for one physician reference on the given date, shaped by the
        /// query options.
        /// </summary>
        [OperationContractAttribute(Name = "GetProgramsForPhysicianAndDate")]
        [return: HiXClassIdAttribute("RP_PROGRAM")]
        Task<ExchangeCollection> GetProgramsForPhysicianAndDateAsync(
            [HiXClassIdAttribute("CSZISLIB_ARTS")] HiXObjectReference physicianId,
            DateTime date,
            ServiceQueryOptions options);

        /// <summary>
        /// Takes the same date and options as the physician variant but filters by a CSZISLIB_SPEC
        /// reference instead.
        /// </summary>
        [OperationContractAttribute(Name = "GetProgramsForSpecialismAndDate")]
        [return: HiXClassIdAttribute("RP_PROGRAM")]
        Task<ExchangeCollection> GetProgramsForSpecialismAndDateAsync(
            [HiXClassIdAttribute("CSZISLIB_SPEC")] HiXObjectReference specialismId,
            DateTime date,
            ServiceQueryOptions options);
        
        /// <summary>
        /// Marked as always requiring a patient, so callers must supply patient context for every
        /// call that lists a program's plan objects.
        /// </summary>
        [OperationContractAttribute(Name = "GetPlanObjectsForProgram")]
        [return: HiXClassIdAttribute("RP_PLANOBJECT")]
        [HiXPatientRequiredAttribute(PatientRequired = HiXPatientRequiredType.Always)]
        Task<ExchangeCollection> GetPlanObjectsForProgramAsync(
            [HiXClassIdAttribute("RP_PROGRAM")] HiXObjectReference programId,
            ServiceQueryOptions options);

        /// <summary>
        /// Takes no reference, only view options, so the result depends on the calling user alone.
        /// </summary>
        [OperationContractAttribute(Name = "GetMySpecialismsForViewingPrograms")]
        [return: HiXClassIdAttribute("CSZISLIB_SPEC")]
        Task<ExchangeCollection> GetMySpecialismsForViewingProgramsAsync(
            ServiceViewOptions options);

        /// <summary>
        /// The specialismId here can come from GetMySpecialismsForViewingPrograms, because both
        /// carry the CSZISLIB_SPEC class id.
        /// </summary>
        [OperationContractAttribute(Name = "GetMyPhysiciansWithSpecialismForViewingPrograms")]
        [return: HiXClassIdAttribute("CSZISLIB_ARTS")]
        Task<ExchangeCollection> GetMyPhysiciansWithSpecialismForViewingProgramsAsync(
            [HiXClassIdAttribute("CSZISLIB_SPEC")] HiXObjectReference specialismId,
            ServiceQueryOptions options);

        /// <summary>
        /// Returns RP_PROGRAMRESMAP items rather than programs, keyed by specialism and date.
        /// </summary>
        [OperationContractAttribute(Name = "GetProgramResourceMapsForSpecialismAndDate")]
        [return: HiXClassIdAttribute("RP_PROGRAMRESMAP")]
        Task<ExchangeCollection> GetProgramResourceMapsForSpecialismAndDateAsync(
            [HiXClassIdAttribute("CSZISLIB_SPEC")] HiXObjectReference specialismId,
            DateTime date,
            ServiceQueryOptions options);

        /// <summary>
        /// Physician counterpart of the resource-map query above, keyed by a CSZISLIB_ARTS
        /// reference.
        /// </summary>
        [OperationContractAttribute(Name = "GetProgramResourceMapsForPhysicianAndDate")]
        [return: HiXClassIdAttribute("RP_PROGRAMRESMAP")]
        Task<ExchangeCollection> GetProgramResourceMapsForPhysicianAndDateAsync(
            [HiXClassIdAttribute("CSZISLIB_ARTS")] HiXObjectReference physicianId,
            DateTime date,
            ServiceQueryOptions options);

        /// <summary>
        /// Returns plan objects not tied to any program, so a patient is always required, as with
        /// GetPlanObjectsForProgram.
        /// </summary>
        [OperationContractAttribute(Name = "GetPlanObjectsWithoutProgramForSpecialismAndDate")]
        [return: HiXClassIdAttribute("RP_PLANOBJECT")]
        [HiXPatientRequiredAttribute(PatientRequired = HiXPatientRequiredType.Always)]
        Task<ExchangeCollection> GetPlanObjectsWithoutProgramForSpecialismAndDateAsync(
            [HiXClassIdAttribute("CSZISLIB_SPEC")] HiXObjectReference specialismId,
            DateTime date,
            ServiceQueryOptions options);

        /// <summary>
        /// Same as the specialism variant above but filtered by physician.
        /// </summary>
        [OperationContractAttribute(Name = "GetPlanObjectsWithoutProgramForPhysicianAndDate")]
        [return: HiXClassIdAttribute("RP_PLANOBJECT")]
        [HiXPatientRequiredAttribute(PatientRequired = HiXPatientRequiredType.Always)]
        Task<ExchangeCollection> GetPlanObjectsWithoutProgramForPhysicianAndDateAsync(
            [HiXClassIdAttribute("CSZISLIB_ARTS")] HiXObjectReference physicianId,
            DateTime date,
            ServiceQueryOptions options);

        /// <summary>
        /// agendaId is the only parameter marked AllowNull, so a null agenda is accepted here.
        /// </summary>
        [OperationContractAttribute(Name = "GetMyContracts")]
        [return: HiXClassIdAttribute("STAFF_CONTRACT")]
        Task<ExchangeCollection> GetMyContractsAsync(
            DateTime date,
            [HiXClassIdAttribute("AGENDA_AGENDA")]
            [HiXParameterAttribute(AllowNull = true)] HiXObjectReference agendaId,
            ServiceQueryOptions options);

        /// <summary>
        /// contractId has no AllowNull flag, unlike the agenda parameters, and can come from
        /// GetMyContracts.
        /// </summary>
        [OperationContractAttribute(Name = "GetMyScheduleGroups")]
        [return: HiXClassIdAttribute("STAFF_SCHEDULEGROUP")]
        Task<ExchangeCollection> GetMyScheduleGroupsAsync(
            DateTime date,
            [HiXClassIdAttribute("STAFF_CONTRACT")]
            HiXObjectReference contractId,
            ServiceQueryOptions options);

        /// <summary>
        /// Extends GetMyScheduleGroups with an agenda, but here agendaId carries no AllowNull flag.
        /// </summary>
        [OperationContractAttribute(Name = "GetMyScheduleGroupsWithAgenda")]
        [return: HiXClassIdAttribute("STAFF_SCHEDULEGROUP")]
        Task<ExchangeCollection> GetMyScheduleGroupsWithAgendaAsync(
            DateTime date,
            [HiXClassIdAttribute("STAFF_CONTRACT")]
            HiXObjectReference contractId,
            [HiXClassIdAttribute("AGENDA_AGENDA")]
            HiXObjectReference agendaId,
            ServiceQueryOptions options);

        /// <summary>
        /// The returned RP_PROGRAMBLUEPRINT items supply the blueprint id for the add methods
        /// below, and the agenda may be null.
        /// </summary>
        [OperationContractAttribute(Name = "GetMyAvailableNonClientActivityBlueprintsToPlan")]
        [return: HiXClassIdAttribute("RP_PROGRAMBLUEPRINT")]
        Task<ExchangeCollection> GetMyAvailableNonClientActivityBlueprintsToPlanAsync(
            DateTime date,
            [HiXClassIdAttribute("AGENDA_AGENDA")]
            [HiXParameterAttribute(AllowNull = true)] HiXObjectReference agendaId,
            ServiceQueryOptions options);

        /// <summary>
        /// Creates an activity from a blueprint, a contract and a start and end time, plus a memo
        /// and an agenda, and returns a single RP_PROGRAM object.
        /// </summary>
        [OperationContractAttribute(Name = "AddNonClientActivityWithAgenda")]
        [return: HiXClassIdAttribute("RP_PROGRAM")]
        Task<ExchangeObject> AddNonClientActivityWithAgendaAsync(
            [HiXClassIdAttribute("RP_PROGRAMBLUEPRINT")]
            HiXObjectReference nonClientActivityBlueprintId,
            [HiXClassIdAttribute("STAFF_CONTRACT")]
            HiXObjectReference contractId,
            DateTime startDateTime,
            DateTime endDateTime,
            string memo,
            [HiXClassIdAttribute("AGENDA_AGENDA")]
            HiXObjectReference agendaId,
            ServiceViewOptions options);

        /// <summary>
        /// This is the widest add overload, taking both a schedule group and an agenda.
        /// </summary>
        [OperationContractAttribute(Name = "AddNonClientActivityWithAgendaAndScheduleGroup")]
        [return: HiXClassIdAttribute("RP_PROGRAM")]
        Task<ExchangeObject> AddNonClientActivityWithAgendaAndScheduleGroupAsync(
            [HiXClassIdAttribute("RP_PROGRAMBLUEPRINT")]
            HiXObjectReference nonClientActivityBlueprintId,
            [HiXClassIdAttribute("STAFF_CONTRACT")]
            HiXObjectReference contractId,
            [HiXClassIdAttribute("STAFF_SCHEDULEGROUP")]
            HiXObjectReference scheduleGroupId,
            DateTime startDateTime,
            DateTime endDateTime,
            string memo,
            [HiXClassIdAttribute("AGENDA_AGENDA")]
            HiXObjectReference agendaId,
            ServiceViewOptions options);

        /// <summary>
        /// Adds with a schedule group but no agenda.
        /// </summary>
        [OperationContractAttribute(Name = "AddNonClientActivityWithScheduleGroup")]
        [return: HiXClassIdAttribute("RP_PROGRAM")]
        Task<ExchangeObject> AddNonClientActivityWithScheduleGroupAsync(
            [HiXClassIdAttribute("RP_PROGRAMBLUEPRINT")]
            HiXObjectReference nonClientActivityBlueprintId,
            [HiXClassIdAttribute("STAFF_CONTRACT")]
            HiXObjectReference contractId,
            [HiXClassIdAttribute("STAFF_SCHEDULEGROUP")]
            HiXObjectReference scheduleGroupId,
            DateTime startDateTime,
            DateTime endDateTime,
            string memo,
            ServiceViewOptions options);

        /// <summary>
        /// The minimal add, taking only a blueprint, contract, time range and memo.
        /// </summary>
        [OperationContractAttribute(Name = "AddNonClientActivity")]
        [return: HiXClassIdAttribute("RP_PROGRAM")]
        Task<ExchangeObject> AddNonClientActivityAsync(
            [HiXClassIdAttribute("RP_PROGRAMBLUEPRINT")]
            HiXObjectReference nonClientActivityBlueprintId,
            [HiXClassIdAttribute("STAFF_CONTRACT")]
            HiXObjectReference contractId,
            DateTime startDateTime,
            DateTime endDateTime,
            string memo,
            ServiceViewOptions options);

        /// <summary>
        /// Changes only the time range and memo of an existing RP_PROGRAM, then returns the updated
        /// object under the view options.
        /// </summary>
        [OperationContractAttribute(Name = "UpdateNonClientActivity")]
        [return: HiXClassIdAttribute("RP_PROGRAM")]
        Task<ExchangeObject> UpdateNonClientActivityAsync(
            [HiXClassIdAttribute("RP_PROGRAM")]
            HiXObjectReference nonClientActivityId,
            DateTime startDateTime,
            DateTime endDateTime,
            string memo,
            ServiceViewOptions options);

        /// <summary>
        /// Takes no options and returns only a bool instead of an object.
        /// </summary>
        [OperationContractAttribute(Name = "DeleteNonClientActivity")]
        Task<bool> DeleteNonClientActivityAsync(
            [HiXClassIdAttribute("RP_PROGRAM")]
            HiXObjectReference nonClientActivityId);
    }
}
