/*
 * Declares the contract for reading and changing a patient's billing acts, and every operation is
 * marked HiXPatientRequired. Adding an act starts from a template item reference, a quantity and a
 * date. The AddActFor variants also tie the act to an admittance period, appointment slot, surgery
 * schedule or emergency registration, each with a fallback hospital location. The cross
 * disciplinary care variants tie the act to a program part, and each has a matching CanAdd check
 * that takes the same inputs without the options. Every operation that changes an act returns it
 * with a PostObjectStatus, except DeleteAct, which returns nothing.
 */
using System;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Billing.Contracts {
    /// <summary>
    /// A service to retrieve activities. Also used for updating, adding and deleting activities.
    /// </summary>
    [ServiceContract(
        Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract"
    )]
    public interface IBillingService {
        /// <summary>
        /// Returns a collection tagged with the Act class ID; no operation in this contract
        /// declares a RequiredSecurityLevel.
        /// </summary>
        [OperationContract, HiXPatientRequired]
        [return: HiXClassId(BillingContractConstants.Act.ClassId)]
        ExchangeCollection GetActs(ServiceQueryOptions options);

        /// <summary>
        /// Besides the act reference and view options, quantity is the only value UpdateAct takes,
        /// and the result pairs the act with a PostObjectStatus.
        /// </summary>
        [OperationContract, HiXPatientRequired]
        [return: HiXClassId(BillingContractConstants.Act.ClassId)]
        ExchangeObjectWithStatus<PostObjectStatus> UpdateAct([HiXClassId(BillingContractConstants.Act.ClassId)] HiXObjectReference actId, int quantity, ServiceViewOptions options);

        /// <summary>
        /// DeleteAct and DeleteActWithResult take identical parameters; this one returns void, so
        /// use DeleteActWithResult when the Act-tagged result and its PostObjectStatus are needed.
        /// </summary>
        [OperationContract, HiXPatientRequired]
        void DeleteAct(
            [HiXClassId(BillingContractConstants.Act.ClassId)] HiXObjectReference actId,
            ServiceViewOptions options
        );

        [OperationContract, HiXPatientRequired]
        [return: HiXClassId(BillingContractConstants.Act.ClassId)]
        ExchangeObjectWithStatus<PostObjectStatus> DeleteActWithResult(
            [HiXClassId(BillingContractConstants.Act.ClassId)] HiXObjectReference actId,
            ServiceViewOptions options
        );

        /// <summary>
        /// templateItemId carries the TemplateItem class ID, while applicantId and executorId both
        /// use the Physician class ID; this form takes no context reference and no fallback
        /// location.
        /// </summary>
        [OperationContract, HiXPatientRequired]
        [return: HiXClassId(BillingContractConstants.Act.ClassId)]
        ExchangeObjectWithStatus<PostObjectStatus> AddAct(
            [HiXClassId(BillingContractConstants.TemplateItem.ClassId)] HiXObjectReference templateItemId,
            int quantity, DateTime actDate,
            [HiXClassId(BillingContractConstants.Physician.ClassId)] HiXObjectReference applicantId,
            [HiXClassId(BillingContractConstants.Physician.ClassId)] HiXObjectReference executorId,
            ServiceViewOptions options
        );

        /// <summary>
        /// Uses the same leading parameters as AddAct, then fallbackLocationId with the
        /// HospitalLocation class ID and the AdmittancePeriod reference; the appointment, surgery
        /// schedule and emergency variants differ only in that final reference and its class ID.
        /// </summary>
        [OperationContract, HiXPatientRequired]
        [return: HiXClassId(BillingContractConstants.Act.ClassId)]
        ExchangeObjectWithStatus<PostObjectStatus> AddActForAdmittancePeriod(
            [HiXClassId(BillingContractConstants.TemplateItem.ClassId)] HiXObjectReference templateItemId,
            int quantity, DateTime actDate,
            [HiXClassId(BillingContractConstants.Physician.ClassId)] HiXObjectReference applicantId,
            [HiXClassId(BillingContractConstants.Physician.ClassId)] HiXObjectReference executorId,
            [HiXClassId(BillingContractConstants.HospitalLocation.ClassId)] HiXObjectReference fallbackLocationId,
            [HiXClassId(BillingContractConstants.AdmittancePeriod.ClassId)] HiXObjectReference admittancePeriodId,
            ServiceViewOptions options
        );

        /// <summary>
        /// The final reference is an appointment slot tagged with the Appointment class ID.
        /// </summary>
        [OperationContract, HiXPatientRequired]
        [return: HiXClassId(BillingContractConstants.Act.ClassId)]
        ExchangeObjectWithStatus<PostObjectStatus> AddActForAppointment(
            [HiXClassId(BillingContractConstants.TemplateItem.ClassId)] HiXObjectReference templateItemId,
            int quantity, DateTime actDate,
            [HiXClassId(BillingContractConstants.Physician.ClassId)] HiXObjectReference applicantId,
            [HiXClassId(BillingContractConstants.Physician.ClassId)] HiXObjectReference executorId,
            [HiXClassId(BillingContractConstants.HospitalLocation.ClassId)] HiXObjectReference fallbackLocationId,
            [HiXClassId(BillingContractConstants.Appointment.ClassId)] HiXObjectReference appointmentSlotId,
            ServiceViewOptions options
        );

        /// <summary>
        /// The final reference uses the SurgerySchedule class ID.
        /// </summary>
        [OperationContract, HiXPatientRequired]
        [return: HiXClassId(BillingContractConstants.Act.ClassId)]
        ExchangeObjectWithStatus<PostObjectStatus> AddActForSurgerySchedule(
            [HiXClassId(BillingContractConstants.TemplateItem.ClassId)] HiXObjectReference templateItemId,
            int quantity, DateTime actDate,
            [HiXClassId(BillingContractConstants.Physician.ClassId)] HiXObjectReference applicantId,
            [HiXClassId(BillingContractConstants.Physician.ClassId)] HiXObjectReference executorId,
            [HiXClassId(BillingContractConstants.HospitalLocation.ClassId)] HiXObjectReference fallbackLocationId,
            [HiXClassId(BillingContractConstants.SurgerySchedule.ClassId)] HiXObjectReference surgeryScheduleId,
            ServiceViewOptions options
        );

        /// <summary>
        /// The only operation that returns a plain ExchangeObject, tagged with the Physician class
        /// ID; like GetActs, it takes query options rather than view options.
        /// </summary>
        [OperationContract, HiXPatientRequired]
        [return: HiXClassId(BillingContractConstants.Physician.ClassId)]
        ExchangeObject GetPhysicianFromCurrentAdmittance(ServiceQueryOptions options);

        /// <summary>
        /// The final reference uses the EmergencyRegistration class ID.
        /// </summary>
        [OperationContract, HiXPatientRequired]
        [return: HiXClassId(BillingContractConstants.Act.ClassId)]
        ExchangeObjectWithStatus<PostObjectStatus> AddActForEmergencyRegistration(
            [HiXClassId(BillingContractConstants.TemplateItem.ClassId)] HiXObjectReference templateItemId,
            int quantity, DateTime actDate,
            [HiXClassId(BillingContractConstants.Physician.ClassId)] HiXObjectReference applicantId,
            [HiXClassId(BillingContractConstants.Physician.ClassId)] HiXObjectReference executorId,
            [HiXClassId(BillingContractConstants.HospitalLocation.ClassId)] HiXObjectReference fallbackLocationId,
            [HiXClassId(BillingContractConstants.EmergencyRegistration.ClassId)] HiXObjectReference emergencyRegistrationId,
            ServiceViewOptions options
        );

        /// <summary>
        /// programPartId is tagged with the literal class ID XDC_PROGRAMPART, which has no entry in
        /// BillingContractConstants; this variant takes no applicant, executor or fallback
        /// location.
        /// </summary>
        [OperationContract, HiXPatientRequired]
        [return: HiXClassId(BillingContractConstants.Act.ClassId)]
        ExchangeObjectWithStatus<PostObjectStatus> AddActForCrossDisciplinaryCare(
            [HiXClassId("XDC_PROGRAMPART")] HiXObjectReference programPartId,
            [HiXClassId(BillingContractConstants.TemplateItem.ClassId)] HiXObjectReference templateItemId,
            int quantity, DateTime actDate,
            ServiceViewOptions options
        );

        /// <summary>
        /// Adds a practitionerId with the Physician class ID to the cross disciplinary care inputs,
        /// and names the date consultDateTime instead of actDate.
        /// </summary>
        [OperationContract, HiXPatientRequired]
        [return: HiXClassId(BillingContractConstants.Act.ClassId)]
        ExchangeObjectWithStatus<PostObjectStatus> AddActivityForCrossDisciplinaryCareWithPractitioner(
            [HiXClassId("XDC_PROGRAMPART")] HiXObjectReference programPartId,
            [HiXClassId(BillingContractConstants.TemplateItem.ClassId)] HiXObjectReference templateItemId,
            [HiXClassId(BillingContractConstants.Physician.ClassId)] HiXObjectReference practitionerId,
            int quantity,
            DateTime consultDateTime,
            ServiceViewOptions options
        );

        /// <summary>
        /// Takes the same program part, template item, quantity and date as
        /// AddActForCrossDisciplinaryCare, without options, and returns only a bool; keep both
        /// signatures aligned when either changes.
        /// </summary>
        [OperationContract, HiXPatientRequired]
        bool CanAddActForCrossDisciplinaryCare(
            [HiXClassId("XDC_PROGRAMPART")] HiXObjectReference programPartId,
            [HiXClassId(BillingContractConstants.TemplateItem.ClassId)] HiXObjectReference templateItemId,
            int quantity, DateTime actDate
        );

        /// <summary>
        /// The check that matches AddActivityForCrossDisciplinaryCareWithPractitioner, taking the
        /// same practitionerId and consultDateTime parameters.
        /// </summary>
        [OperationContract, HiXPatientRequired]
        bool CanAddActivityForCrossDisciplinaryCareWithPractitioner(
            [HiXClassId("XDC_PROGRAMPART")] HiXObjectReference programPartId,
            [HiXClassId(BillingContractConstants.TemplateItem.ClassId)] HiXObjectReference templateItemId,
            [HiXClassId(BillingContractConstants.Physician.ClassId)] HiXObjectReference practitionerId,
            int quantity, DateTime consultDateTime
        );
    }
}
