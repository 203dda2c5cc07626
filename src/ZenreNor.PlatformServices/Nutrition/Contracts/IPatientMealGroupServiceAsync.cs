using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Nutrition.Contracts
{
    /// <summary>
    /// Task-based form of IPatientMealGroupService. The Name on the contract is set to the blocking
    /// interface name, so both interfaces publish one service contract. Each operation takes its
    /// Name from the blocking method through nameof, so the Async suffix never reaches the wire.
    /// Both forms must keep the same parameter order, types and class id attributes, or they stop
    /// describing one operation. Here the class id attributes use literal strings, the same values
    /// the blocking form uses, and they must be changed together.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.vendor.example/platformservices/servicecontract", Name = "IPatientMealGroupService")]
    public interface IPatientMealGroupServiceAsync
    {
        /// <summary>
        /// Gets the patient meal groups for patient selection.
        /// Filtered on the full result set using the options parameter.
        /// </summary>
        /// <param name="date">Starting date.</param>
        /// <param name="menuTargetGroup">The menutargetgroup.</param>
        /// <param name="location">The location.</param>
        /// <param name="options">A object with options.
        /// Can be null, when there are no options.</param>
        /// <returns>A object with the PatientMealGroups.</returns>
        [OperationContract(Name = nameof(IPatientMealGroupService.GetPatientMealGroupsForPatientSelection))]
        [return: HiXClassId("NUT_PATMEALGRP")]
        Task<ExchangeCollection> GetPatientMealGroupsForPatientSelectionAsync(
            DateTime date,
            [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")]HiXObjectReference menuTargetGroup,
            [HiXParameter(true)]
            [HiXClassId(ClassId = "CSZISLIB_LOCATION")]HiXObjectReference location,
            ServiceQueryOptions options);

        /// <summary>
        /// Gets the patient meal group for the patient that is currently beeing worked with based on the passed:
        ///  - date ("what date will the meal take place on")
        ///  - PatientMealGroup (PatientInWardStay based on the ObjectUsage)
        ///  - Default MenuTargetGroup (When the patient is linked to a menuselectiontype, use the corresponding menuselectiontype, When not use the MenuTargetGroup for the patientWardStay)
        /// The current persoon needs:
        ///  - RWE on menuselectiontype for the patient. When it applies else
        ///  - RWE on Patient
        /// When the current persoon is linked to a employee then:
        ///  - PWE Patient
        ///  - Authorized on patient optisonal
        ///  - Menutargetgroup of wardstay  
        ///
        /// </summary>
        /// <returns>A object with the PatientMealGroups.</returns>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract(Name = nameof(IPatientMealGroupService.GetPatientMealGroupForPatient))]
        [return: HiXClassId("NUT_PATMEALGRP")]
        Task<ExchangeObject> GetPatientMealGroupForPatientAsync(
            DateTime date,
            ServiceViewOptions options);
    }
}
