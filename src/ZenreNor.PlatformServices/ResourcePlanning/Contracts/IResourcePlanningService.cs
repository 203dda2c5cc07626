using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Agenda.Contracts;
using System;

namespace ZenreNor.PlatformServices.ResourcePlanning.Contracts
{
    /// <summary>
    /// Service that allows to plan and view in Resource Planning.
    /// </summary>
    [ServiceContract(Namespace = SharedConstants.Addressing.Namespaces.ServiceContractNS)]
    public interface IResourcePlanningService
    {
        /// <summary>
        /// Fetch the Programs planned for a Physician and Date.
        /// 
        /// Programs can related to:
        /// Appointments or other programs.
        /// 
        /// Include:
        /// PatientRequired = HiXPatientRequiredType.ForView. Includes both patient based Programs and patient independent Programs.
        /// </summary>
        /// <param name="physicianId">The ID of the physician.</param>
        /// <param name="date">The date to retrieve the Programs for.</param>
        /// <param name="options">Optional parameters.</param>
        /// <returns>A collection of <see cref="ResourcePlanningContractsConstants.Program.ClassId"/>.</returns>
        [OperationContract]
        [return: HiXClassId(ResourcePlanningContractsConstants.Program.ClassId)]
        ExchangeCollection GetProgramsForPhysicianAndDate(
            [HiXClassId(ResourcePlanningContractsConstants.Physician.ClassId)] HiXObjectReference physicianId,
            DateTime date,
            ServiceQueryOptions options
        );

        /// <summary>
        /// Fetch the Programs planned for a Specialism and Date.
        /// 
        /// Programs can related to:
        /// Appointments or other programs.
        /// 
        /// Include:
        /// PatientRequired = HiXPatientRequiredType.ForView. Includes both patient based Programs and patient independent Programs.
        /// </summary>
        /// <param name="specialismId">The ID of the specialism.</param>
        /// <param name="date">The date to retrieve the Programs for.</param>
        /// <param name="options">Optional parameters.</param>
        /// <returns>A collection of <see cref="ResourcePlanningContractsConstants.Program.ClassId"/>.</returns>
        [OperationContract]
        [return: HiXClassId(ResourcePlanningContractsConstants.Program.ClassId)]
        ExchangeCollection GetProgramsForSpecialismAndDate(
            [HiXClassId(ResourcePlanningContractsConstants.Specialism.ClassId)] HiXObjectReference specialismId,
            DateTime date,
            ServiceQueryOptions options
        );

        /// <summary>
        /// Fetch the PlanObjects used for a Program.
        /// 
        /// Include:
        /// PatientRequired = HiXPatientRequiredType.ForView.
        /// </summary>
        /// <param name="programId">The ID of the program.</param>
        /// <param name="options">Optional parameters.</param>
        /// <returns>A collection of <see cref="ResourcePlanningContractsConstants.PlanObject.ClassId"/>.</returns>
        [OperationContract]
        [HiXPatientRequired(PatientRequired =  HiXPatientRequiredType.ForView)]
        [return: HiXClassId(ResourcePlanningContractsConstants.PlanObject.ClassId)]
        ExchangeCollection GetPlanObjectsForProgram(
            [HiXClassId(ResourcePlanningContractsConstants.Program.ClassId)] HiXObjectReference programId,
            ServiceQueryOptions options
        );

        /// <summary>
        /// Fetch all Specialisms for the current user that can be viewed in Resource Planning.
        /// 
        /// Limitations:
        /// Includes all specialisms of all physicians that are defined through PhysicianSpecialism.
        /// </summary>
        /// <param name="options">Optional parameters.</param>
        /// <returns>A collection of <see cref="ResourcePlanningContractsConstants.Specialism.ClassId"/>.</returns>
        [OperationContract]
        [return: HiXClassId(ResourcePlanningContractsConstants.Specialism.ClassId)]
        ExchangeCollection GetMySpecialismsForViewingPrograms(ServiceViewOptions options);

        /// <summary>
        /// Fetch all Physicians that have a specific Specialism for the current user that can be viewed in Resource Planning.
        /// </summary>
        /// <param name="specialismId">The ID of the Specialism to retrieve Physicians for.</param>
        /// <param name="options">Optional parameters.</param>
        /// <returns>A collection of <see cref="ResourcePlanningContractsConstants.Physician.ClassId"/>.</returns>
        [OperationContract]
        [return: HiXClassId(ResourcePlanningContractsConstants.Physician.ClassId)]
        ExchangeCollection GetMyPhysiciansWithSpecialismForViewingPrograms(
            [HiXClassId(ResourcePlanningContractsConstants.Specialism.ClassId)] HiXObjectReference specialismId,
            ServiceQueryOptions options
        );

        /// <summary>
        /// Fetch the ProgramResourceMaps for a Specialism and Date.
        /// </summary>
        /// <param name="specialismId">The ID of the Specialism to retrieve ProgramResourceMaps for.</param>
        /// <param name="date">The date to retrieve the Programs for.</param>
        /// <param name="options">Optional parameters.</param>
        /// <returns>A collection of <see cref="ResourcePlanningContractsConstants.ProgramResourceMap.ClassId"/>.</returns>
        [OperationContract]
        [return: HiXClassId(ResourcePlanningContractsConstants.ProgramResourceMap.ClassId)]
        ExchangeCollection GetProgramResourceMapsForSpecialismAndDate(
            [HiXClassId(ResourcePlanningContractsConstants.Specialism.ClassId)] HiXObjectReference specialismId,
            DateTime date,
            ServiceQueryOptions options
        );

        /// <summary>
        /// Fetch the ProgramResourceMaps for a Physician and Date.
        /// </summary>
        /// <param name="physicianId">The ID of the physician.</param>
        /// <param name="date">The date to retrieve the Programs for.</param>
        /// <param name="options">Optional parameters.</param>
        /// <returns>A collection of <see cref="ResourcePlanningContractsConstants.ProgramResourceMap.ClassId"/>.</returns>
        [OperationContract]
        [return: HiXClassId(ResourcePlanningContractsConstants.ProgramResourceMap.ClassId)]
        ExchangeCollection GetProgramResourceMapsForPhysicianAndDate(
            [HiXClassId(ResourcePlanningContractsConstants.Physician.ClassId)] HiXObjectReference physicianId,
            DateTime date,
            ServiceQueryOptions options
        );

        /// <summary>
        /// Those Planobjects that are not in the context of any Program for the specified Specialism and date.
        /// </summary>
        /// <param name="specialismId">The ID of the Specialism to retrieve PlanObjects for.</param>
        /// <param name="date">The date to retrieve the PlanObjects for.</param>
        /// <param name="options">Optional parameters.</param>
        /// <returns>A collection of <see cref="ResourcePlanningContractsConstants.PlanObject.ClassId"/>.</returns>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.ForView)]
        [return: HiXClassId(ResourcePlanningContractsConstants.PlanObject.ClassId)]
        ExchangeCollection GetPlanObjectsWithoutProgramForSpecialismAndDate(
            [HiXClassId(ResourcePlanningContractsConstants.Specialism.ClassId)] HiXObjectReference specialismId,
            DateTime date,
            ServiceQueryOptions options
        );

        /// <summary>
        /// Those Planobjects that are not in the context of any Program for the specified Physician and date.
        /// </summary>
        /// <param name="physicianId">The ID of the Physician to retrieve PlanObjects for.</param>
        /// <param name="date">The date to retrieve the PlanObjects for.</param>
        /// <param name="options">Optional parameters.</param>
        /// <returns>A collection of <see cref="ResourcePlanningContractsConstants.PlanObject.ClassId"/>.</returns>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.ForView)]
        [return: HiXClassId(ResourcePlanningContractsConstants.PlanObject.ClassId)]
        ExchangeCollection GetPlanObjectsWithoutProgramForPhysicianAndDate(
            [HiXClassId(ResourcePlanningContractsConstants.Physician.ClassId)] HiXObjectReference physicianId,
            DateTime date,
            ServiceQueryOptions options
        );

        /// <summary>
        /// Returns a listing for the Contracts of the current user.
        /// 
        /// Limitations:
        /// Includes all contracts of all physicians and auxiliaries.
        /// </summary>
        /// <param name="date">Fetch all contracts for the specific date.</param>
        /// <param name="agendaId">Fetch all contracts for the given agenda, from the respective staff.</param>
        /// <param name="options">Optional parameters.</param>
        /// <returns>A collection of <see cref="ResourcePlanningContractsConstants.Contract.ClassId"/>.</returns>
        [OperationContract]
        [return: HiXClassId(ResourcePlanningContractsConstants.Contract.ClassId)]
        ExchangeCollection GetMyContracts(
            DateTime date,
            [HiXClassId(AgendaContractConstants.Agenda.ClassId), HiXParameter(AllowNull = true)] HiXObjectReference agendaId,
            ServiceQueryOptions options
        );

        /// <summary>
        /// Returns a listing of ScheduleGroups for the current staff and given date.
        /// 
        /// Limitations:
        /// Includes all schedule groups of the current user, so also of physicians, auxiliaries etc.
        /// </summary>
        /// <param name="date">Fetch the ScheduleGroups that are active on the specific date.</param>
        /// <param name="contractId">Fetch the ScheduleGroups for the specific Contract.</param>
        /// <param name="options">Optional parameters.</param>
        /// <returns>A collection of <see cref="ResourcePlanningContractsConstants.ScheduleGroup.ClassId"/>.</returns>
        [OperationContract]
        [return: HiXClassId(ResourcePlanningContractsConstants.ScheduleGroup.ClassId)]
        ExchangeCollection GetMyScheduleGroups(
            DateTime date,
            [HiXClassId(ResourcePlanningContractsConstants.Contract.ClassId)] HiXObjectReference contractId,
            ServiceQueryOptions options
        );

        /// <summary>
        /// Works like GetMyScheduleGroups, with an extra agendaId to narrow the result. Unlike
        /// GetMyContracts and GetMyAvailableNonClientActivityBlueprintsToPlan, agendaId here
        /// carries no HiXParameter(AllowNull = true), so a null agenda is not declared as allowed.
        /// </summary>
        [OperationContract]
        [return: HiXClassId(ResourcePlanningContractsConstants.ScheduleGroup.ClassId)]
        ExchangeCollection GetMyScheduleGroupsWithAgenda(
            DateTime date,
            [HiXClassId(ResourcePlanningContractsConstants.Contract.ClassId)] HiXObjectReference contractId,
            [HiXClassId(AgendaContractConstants.Agenda.ClassId)] HiXObjectReference agendaId,
            ServiceQueryOptions options
        );

        /// <summary>
        /// Returns a listing of the NonClientActivityBlueprints for the given staff and date.
        /// </summary>
        /// <param name="date">Fetch the NonClientActivityBlueprints for the specific date.</param>
        /// <param name="agendaId">Fetch NonClientActivityBlueprints for the given user, if the clusters of this contract are localised on the latter staff's agenda.</param>
        /// <param name="options">Optional parameters.</param>
        /// <returns>A collection of <see cref="ResourcePlanningContractsConstants.ProgramBlueprint.ClassId"/>.</returns>
        [OperationContract]
        [return: HiXClassId(ResourcePlanningContractsConstants.ProgramBlueprint.ClassId)]
        ExchangeCollection GetMyAvailableNonClientActivityBlueprintsToPlan(
            DateTime date,
            [HiXClassId(AgendaContractConstants.Agenda.ClassId), HiXParameter(AllowNull = true)] HiXObjectReference agendaId,
            ServiceQueryOptions options
        );

        /// <summary>
        /// Non-Client Activities (NCA) are Programs that are not related to an appointment. 
        /// They can only be planned by users that are assigned the Supervisor rights role. If this is not the case, any call to this method will result in an 'Incorrect rights' error message.
        /// 
        /// This method adds a NCA.
        /// 
        /// A NCA is based on a NonClientActivityBlueprint. To obtain a list of NonClientActivityBlueprints the client must call <see cref="GetMyAvailableNonClientActivityBlueprintsToPlan"/> and present the users with a selection. 
        /// 
        /// The service will perform the usual checks, as would be in a planning action. Moreover it will check whether the period is not planned in any staffs schedule (for which there are clusters mapped to the NonClientActivityBlueprint). Valid times are only in the past or future. So not same-day.
        /// 
        /// The appropriate clusters that are linked to the selected Blueprint and the equivalent resources will be used automatically and planned immediately.
        /// 
        /// </summary>
        /// <returns>The ID field of the newly created <see cref="ResourcePlanningContractsConstants.Program.ClassId"/>.</returns>
        [OperationContract]
        [return: HiXClassId(ResourcePlanningContractsConstants.Program.ClassId)]
        ExchangeObject AddNonClientActivityWithAgenda(
            [HiXClassId(ResourcePlanningContractsConstants.ProgramBlueprint.ClassId)] HiXObjectReference nonClientActivityBlueprintId,
            [HiXClassId(ResourcePlanningContractsConstants.Contract.ClassId)] HiXObjectReference contractId,
            DateTime startDateTime,
            DateTime endDateTime,
            string memo,
            [HiXClassId(AgendaContractConstants.Agenda.ClassId)] HiXObjectReference agendaId,
            ServiceViewOptions options
        );

        /// <summary>
        /// Non-Client Activities (NCA) are Programs that are not related to an appointment. 
        /// They can only be planned by users that are assigned the Supervisor rights role. If this is not the case, any call to this method will result in an 'Incorrect rights' error message.
        /// 
        /// This method adds a NCA.
        /// 
        /// A NCA is based on a NonClientActivityBlueprint. To obtain a list of NonClientActivityBlueprints the client must call <see cref="GetMyAvailableNonClientActivityBlueprintsToPlan"/> and present the users with a selection. 
        /// 
        /// The service will perform the usual checks, as would be in a planning action. Moreover it will check whether the period is not planned in any staffs schedule (for which there are clusters mapped to the NonClientActivityBlueprint). Valid times are only in the past or future. So not same-day.
        /// 
        /// The appropriate clusters that are linked to the selected Blueprint and the equivalent resources will be used automatically and planned immediately.
        /// 
        /// </summary>
        /// <returns>The ID field of the newly created <see cref="ResourcePlanningContractsConstants.Program.ClassId"/>.</returns>
        [OperationContract]
        [return: HiXClassId(ResourcePlanningContractsConstants.Program.ClassId)]
        ExchangeObject AddNonClientActivityWithAgendaAndScheduleGroup(
            [HiXClassId(ResourcePlanningContractsConstants.ProgramBlueprint.ClassId)] HiXObjectReference nonClientActivityBlueprintId,
            [HiXClassId(ResourcePlanningContractsConstants.Contract.ClassId)] HiXObjectReference contractId,
            [HiXClassId(ResourcePlanningContractsConstants.ScheduleGroup.ClassId)] HiXObjectReference scheduleGroupId,
            DateTime startDateTime,
            DateTime endDateTime,
            string memo,
            [HiXClassId(AgendaContractConstants.Agenda.ClassId)] HiXObjectReference agendaId,
            ServiceViewOptions options
        );

        /// <summary>
        /// Non-Client Activities (NCA) are Programs that are not related to an appointment. 
        /// They can only be planned by users that are assigned the Supervisor rights role. If this is not the case, any call to this method will result in an 'Incorrect rights' error message.
        /// 
        /// This method adds a NCA.
        /// 
        /// A NCA is based on a NonClientActivityBlueprint. To obtain a list of NonClientActivityBlueprints the client must call <see cref="GetMyAvailableNonClientActivityBlueprintsToPlan"/> and present the users with a selection. 
        /// 
        /// The service will perform the usual checks, as would be in a planning action. Moreover it will check whether the period is not planned in any staffs schedule (for which there are clusters mapped to the NonClientActivityBlueprint). Valid times are only in the past or future. So not same-day.
        /// 
        /// The appropriate clusters that are linked to the selected Blueprint and the equivalent resources will be used automatically and planned immediately.
        /// 
        /// </summary>
        /// <returns>The ID field of the newly created <see cref="ResourcePlanningContractsConstants.Program.ClassId"/>.</returns>
        [OperationContract]
        [return: HiXClassId(ResourcePlanningContractsConstants.Program.ClassId)]
        ExchangeObject AddNonClientActivityWithScheduleGroup(
            [HiXClassId(ResourcePlanningContractsConstants.ProgramBlueprint.ClassId)] HiXObjectReference nonClientActivityBlueprintId,
            [HiXClassId(ResourcePlanningContractsConstants.Contract.ClassId)] HiXObjectReference contractId,
            [HiXClassId(ResourcePlanningContractsConstants.ScheduleGroup.ClassId)] HiXObjectReference scheduleGroupId,
            DateTime startDateTime,
            DateTime endDateTime,
            string memo,
            ServiceViewOptions options
        );

        /// <summary>
        /// Non-Client Activities (NCA) are Programs that are not related to an appointment. 
        /// They can only be planned by users that are assigned the Supervisor rights role. If this is not the case, any call to this method will result in an 'Incorrect rights' error message.
        /// 
        /// This method adds a NCA.
        /// 
        /// A NCA is based on a NonClientActivityBlueprint. To obtain a list of NonClientActivityBlueprints the client must call <see cref="GetMyAvailableNonClientActivityBlueprintsToPlan"/> and present the users with a selection. 
        /// 
        /// The service will perform the usual checks, as would be in a planning action. Moreover it will check whether the period is not planned in any staffs schedule (for which there are clusters mapped to the NonClientActivityBlueprint). Valid times are only in the past or future. So not same-day.
        /// 
        /// The appropriate clusters that are linked to the selected Blueprint and the equivalent resources will be used automatically and planned immediately.
        /// 
        /// </summary>
        /// <returns>The ID field of the newly created <see cref="ResourcePlanningContractsConstants.Program.ClassId"/>.</returns>
        [OperationContract]
        [return: HiXClassId(ResourcePlanningContractsConstants.Program.ClassId)]
        ExchangeObject AddNonClientActivity(
            [HiXClassId(ResourcePlanningContractsConstants.ProgramBlueprint.ClassId)] HiXObjectReference nonClientActivityBlueprintId,
            [HiXClassId(ResourcePlanningContractsConstants.Contract.ClassId)] HiXObjectReference contractId,
            DateTime startDateTime,
            DateTime endDateTime,
            string memo,
            ServiceViewOptions options
        );

        /// <summary>
        /// This method updates a NCA with a single new timestamp. The client must retrieve the original timestamp, attach the new timestamp and send that back to the service using this methhod.
        /// 
        /// The service does not allow updating the Memo.
        /// 
        /// The service will perform the usual checks, as would be in a planning action. Moreover it will check whether the period is not planned in any staffs schedule (for which there are clusters mapped to the NonClientActivityBlueprint). Valid times are only in the past or future. So not same-day.
        /// </summary>
        [OperationContract]
        [return: HiXClassId(ResourcePlanningContractsConstants.Program.ClassId)]
        ExchangeObject UpdateNonClientActivity(
            [HiXClassId(ResourcePlanningContractsConstants.Program.ClassId)] HiXObjectReference nonClientActivityId,
            DateTime startDateTime,
            DateTime endDateTime,
            string memo,
            ServiceViewOptions options
        );

        /// <summary>
        /// This method deletes a NCA.
        /// 
        /// The NCA is deleted and the NCA becomes available again on the Planner grid.
        /// </summary>
        [OperationContract]
        bool DeleteNonClientActivity([HiXClassId(ResourcePlanningContractsConstants.Program.ClassId)] HiXObjectReference nonClientActivityId);
    }
}
