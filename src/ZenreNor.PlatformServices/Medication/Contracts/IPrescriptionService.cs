using System.Collections.Generic;
using System.Linq;

namespace ZenreNor.PlatformServices.Medication.Contracts
{
    using ZenreNor.PlatformServices.Shared;
    using ZenreNor.PlatformServices.Shared.Protocol;

    /// <summary>
    /// With no Name set, the contract name is the interface name itself, so renaming this interface
    /// changes the wire contract. The namespace matches the draft service contract. Operations here
    /// are synchronous, take no Name, and so are published under their method names.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IPrescriptionService
    {
        /// <summary>
        /// Returns a collection of MEDICAT_RECDEEL for active prescription overview.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Ignore)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEEL")]
        ExchangeCollection GetActivePrescriptions(ServiceQueryOptions options);

        /// <summary>
        /// Returns a collection of MEDICAT_RECDEEL for planned prescription overview.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Ignore)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEEL")]
        ExchangeCollection GetPlannedPrescriptions(ServiceQueryOptions options);

        /// <summary>
        /// Returns a collection of MEDICAT_RECDEEL for active and planned prescription overview.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Ignore)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEEL")]
        ExchangeCollection GetActiveAndPlannedPrescriptions(ServiceQueryOptions options);

        /// <summary>
        /// Returns a collection of MEDICAT_RECDEEL for stopped and completed prescription overview.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Ignore)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEEL")]
        ExchangeCollection GetStoppedAndCompletedPrescriptions(ServiceQueryOptions options);

        /// <summary>
        /// Returns the prescription.
        /// </summary>
        /// <param name="prescription">The prescription to get. (HiXClass = MEDICAT_RECDEEL)</param>
        /// <returns>The prescription. (HiXClass = MEDICAT_RECDEEL)</returns>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Ignore)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEEL")]
        ExchangeObject GetPrescription([HiXClassId(ClassId = "MEDICAT_RECDEEL")] HiXObjectReference prescription, ServiceViewOptions options);

        /// <summary>
        /// Creates a prescription using an existing template.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Ignore)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEEL")]
        ExchangeObject CreatePrescriptionFromTemplate([HiXClassId(ClassId = "MEDICAT_SJABLOON")] HiXObjectReference prescriptionTemplate, ServiceViewOptions options);
        /// <summary>
        /// Adds a prescription from a template, with warning handling texts, a supplemental product indication,
        /// an optional expensive medicine custom indication and a DBC.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Ignore)]
        [return: HiXClassId(ClassId = "MEDICAT_RECDEEL")]
        ExchangeObject AddPrescriptionFromTemplateWithWarningsSupplementalProductIndicationDbc([HiXClassId(ClassId = "MEDICAT_SJABLOON")] HiXObjectReference prescriptionTemplate, Dictionary<string, string> warningHandlingTexts, [HiXClassId(ClassId = "ZINDEX_132")] HiXObjectReference supplementalProductIndication, [HiXParameter(AllowNull = true)] string expensiveMedicineCustomIndication, [HiXClassId(ClassId = "EPISODE_DBCPER")] HiXObjectReference dbc, ServiceViewOptions options);

        /// <summary>
        /// Returns the available supplemental product indications for the specified prescription template.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Ignore)]
        [return: HiXClassId(ClassId = "ZINDEX_132")]
        ExchangeCollection GetSupplementalProductIndicationsForPrescription([HiXClassId(ClassId = "MEDICAT_SJABLOON")] HiXObjectReference prescriptionTemplate, ServiceQueryOptions options);

        /// <summary>
        /// Returns the available DBCs for the specified prescription template.
        /// </summary>
        [OperationContract]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Ignore)]
        [return: HiXClassId(ClassId = "EPISODE_DBCPER")]
        ExchangeCollection GetDbcsForPrescription([HiXClassId(ClassId = "MEDICAT_SJABLOON")] HiXObjectReference prescriptionTemplate, ServiceQueryOptions options);
    }
}
