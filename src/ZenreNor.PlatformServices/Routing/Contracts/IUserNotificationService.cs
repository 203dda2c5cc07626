/*
 * Declares the service contract for user notifications. It covers storing and reading a
 * recipient's contact address per NotificationType, checking and saving verification codes,
 * sending notifications, and switching a named patient notification on or off. Most operations
 * return plain values, a string or a bool, rather than exchange objects. All operations but two
 * demand a patient context with HiXPatientRequiredType.AlwaysRequired.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Notifications;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Routing.Contracts
{
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IUserNotificationService
    {     
        /// <summary>
        /// recipientId skips class id validation in every operation that takes it, and this
        /// operation's result does the same while returning a ContactUpdateStatus with the object.
        /// </summary>
        [OperationContract()]
        [return: DisableHiXClassIdValidation()]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.AlwaysRequired)]
        ExchangeObjectWithStatus<ContactUpdateStatus> SetContactAddressFor(
            [DisableHiXClassIdValidation]HiXObjectReference recipientId,
            NotificationType type,
            string address,
            ServiceViewOptions options
       );

        
        /// <summary>
        /// This is the only operation marked Never for the patient requirement; it takes no
        /// recipient or options and tags its result with class id PATIENT_PATIENT.
        /// </summary>
        [OperationContract()]
        [return: HiXClassId("PATIENT_PATIENT")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Never)]
        ExchangeObjectWithStatus<SetNotificationStatus> SetNotificationForPatient(
            string notificationName,
            NotificationType notificationType,
            bool notificationEnabled
        );


        [OperationContract()]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.AlwaysRequired)]
        string GetContactAddressFor(
            [DisableHiXClassIdValidation]HiXObjectReference recipientId,
            NotificationType type,
            ServiceViewOptions options
        );


        [OperationContract()]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.AlwaysRequired)]
        bool IsRecipientAddressValidated(
            string address,
            NotificationType type,
            [DisableHiXClassIdValidation]HiXObjectReference recipientId
        );

  
        /// <summary>
        /// This operation takes no address, whereas IsRecipientAddressValidated above checks a
        /// given one.
        /// </summary>
        [OperationContract()]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.AlwaysRequired)]
        bool IsPatientAddressValidated(
            NotificationType type,
            [DisableHiXClassIdValidation]HiXObjectReference recipientId
        );

  
        [OperationContract()]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.AlwaysRequired)]
        bool SaveVerificationCode(
            string code,
            NotificationType type,
            [DisableHiXClassIdValidation]HiXObjectReference recipientId
        );

        [OperationContract()]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.AlwaysRequired)]
        bool SendTextNotification(
            TextClientNotification clientNotification
        );

        
        /// <summary>
        /// This operation takes only the NotificationType and names no recipient, unlike
        /// SendNotification below.
        /// </summary>
        [OperationContract()]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.AlwaysRequired)]
        bool SendVerifivationCodeToPatient(
            NotificationType notificationType
        );

        
        [OperationContract()]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.AlwaysRequired)]
        bool SendNotification(
            [DisableHiXClassIdValidation]HiXObjectReference recipientId,
            NotificationType type,
            string sender,
            string subject,
            string message
        );

        
        /// <summary>
        /// This operation uses HiXPatientRequired with its default setting instead of the explicit
        /// AlwaysRequired used by the other patient operations.
        /// </summary>
        [OperationContract()]
        [HiXPatientRequired()]
        bool IsPatientNotificationEnabled(
            string notificationId,
            NotificationType notificationType
        );
    }
}
