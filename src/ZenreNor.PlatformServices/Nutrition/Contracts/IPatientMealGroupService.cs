using System;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Nutrition.Contracts
{
    /// <summary>
    /// Service contract for reading patient meal groups, published under the shared platform
    /// service namespace. The operation names here are the names on the wire.
    /// IPatientMealGroupServiceAsync gets its operation names from these members through nameof, so
    /// renaming a method here renames the matching async operation too.
    /// GetPatientMealGroupsForPatientSelection takes location as its only parameter marked with
    /// HiXParameter(true). GetPatientMealGroupForPatient requires a patient in context and takes no
    /// patient id. The patient comes from the calling context.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.vendor.example/platformservices/servicecontract")]
    public interface IPatientMealGroupService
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
        [return: HiXClassId("NUT_PATMEALGRP")]
        [OperationContract]
        ExchangeCollection GetPatientMealGroupsForPatientSelection(
            DateTime date,
            [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")]HiXObjectReference menuTargetGroup,
            [HiXParameter(true)]
            [HiXClassId(ClassId = "CSZISLIB_LOCATION")]HiXObjectReference location,
            ServiceQueryOptions options);

        /// <summary>
        /// Gets the patient meal group for the patient that is currently beeing worked with based on the passed:
        ///  - date ("what date will the meal take place on")
        ///  - PatientMealGroup (PatientInWardStay based on the ObjectUsage)
        ///  - Default MenuTargetGroup (When the patient is linked to a menuselectiontype, use the corresponding menuselectionty, When not use the MenuTargetGroup for the patientWardStay )
        /// The current persoon needs:
        ///  - RWE on menuselectiontype for the patient. When it applies else
        ///  - RWE on Patient
        /// When the current persoon is linked to a employee then 
        ///  - PWE Patient
        ///  - Authorized on patient optisonal
        ///  - Menutargetgroup of wardstay  
        ///
        /// </summary>
        /// <returns>A object with the PatientMealGroups.</returns>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("NUT_PATMEALGRP")]
        [OperationContract]
        ExchangeObject GetPatientMealGroupForPatient(
            DateTime date,
            ServiceViewOptions options);
    }
}
