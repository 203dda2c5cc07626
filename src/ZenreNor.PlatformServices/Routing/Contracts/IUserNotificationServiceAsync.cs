namespace ZenreNor.PlatformServices.Routing.Contracts
{
	using System;
	using System.Threading.Tasks;

	using ZenreNor.PlatformServices.Shared;
	using ZenreNor.PlatformServices.Shared.Notifications;
	using ZenreNor.PlatformServices.Shared.Protocol;

	using static ZenreNor.PlatformServices.Routing.Contracts.RoutingServiceContractConstants;

	using static ZenreNor.PlatformServices.Shared.Protocol.HiXPatientRequiredType;

	/// <summary>
	/// Service for handling user notifications via for example email and the portal
	/// </summary>
	[ServiceContract(Namespace= "http://schemas.platform.example/platformservices/servicecontract", Name = "IUserNotificationService")]
	public interface IUserNotificationServiceAsync
	{
		/// <summary>
		/// Sets the contact address for recipient.
		/// </summary>
		/// <returns>An ExchangeObjectWithStatus containing the result of the update; with additional DetailedInformation in case of failure, defaults to success</returns>
		[OperationContract(Name = "SetContactAddressFor")]
		[return: DisableHiXClassIdValidation]
		[HiXPatientRequired(PatientRequired = Required)]
		Task<ExchangeObjectWithStatus<ContactUpdateStatus>> SetContactAddressForAsync([DisableHiXClassIdValidation] HiXObjectReference recipientId, NotificationType type, string address, ServiceViewOptions options);

		/// <summary>
		/// Sets the notification value for patient.
		/// </summary>
		/// <param name="notificationName">Name of the notification.</param>
		/// <param name="notificationType">Type of the notification.</param>
		/// <param name="notificationEnabled">if set to <c>true</c> [notification enabled].</param>
		/// <returns>An <see cref="ExchangeObjectWithStatus{TStatus}"/>. When failed additional details will be included.</returns>
		[OperationContract(Name = "SetNotificationForPatient")]
		[return: HiXClassId("PATIENT_PATIENT")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Never)]
		Task<ExchangeObjectWithStatus<SetNotificationStatus>> SetNotificationForPatientAsync(string notificationName, NotificationType notificationType, bool notificationEnabled);


		/// <summary>
		/// Gets the contact address for recipient.
		/// </summary>
		/// <param name="recipientId">The recipient identifier.</param>
		/// <param name="type">The type.</param>
		/// <returns>contact address string</returns>
		[OperationContract(Name = "GetContactAddressFor")]
		[HiXPatientRequired(PatientRequired = Required)]
		Task<string> GetContactAddressForAsync([DisableHiXClassIdValidation] HiXObjectReference recipientId, NotificationType type, ServiceViewOptions options);

		/// <summary>
		/// Determines whether [is address validated] [the specified address].
		/// </summary>
		/// <param name="address">The address.</param>
		/// <param name="type">The type.</param>
		/// <param name="recipientId">The recipient identifier.</param>
		/// <returns></returns>
		[OperationContract(Name = "IsRecipientAddressValidated")]
		[HiXPatientRequired(PatientRequired = Required)]
		Task<bool> IsRecipientAddressValidatedAsync(string address, NotificationType type, [DisableHiXClassIdValidation] HiXObjectReference recipientId);

		/// <summary>
		/// Determines whether the address of the patient is validated.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <param name="recipientId">The recipient identifier.</param>
		/// <returns></returns>
		[OperationContract(Name = "IsPatientAddressValidated")]
		[HiXPatientRequired(PatientRequired = Required)]
		Task<bool> IsPatientAddressValidatedAsync(NotificationType type, [DisableHiXClassIdValidation] HiXObjectReference recipientId);

		/// <summary>
		/// Saves the verification code.
		/// </summary>
		/// <param name="code">The code.</param>
		/// <param name="type">The type.</param>
		/// <param name="recipientId">The recipient identifier.</param>
		/// <returns></returns>
		[OperationContract(Name = "SaveVerificationCode")]
		[HiXPatientRequired(PatientRequired = Required)]
		Task<bool> SaveVerificationCodeAsync(string code, NotificationType type, [DisableHiXClassIdValidation] HiXObjectReference recipientId);

		/// <summary>
		/// Sends a text notification.
		/// </summary>
		/// <param name="clientNotification">The notification to send.</param>
		/// <returns></returns>
		[OperationContract(Name = "SendTextNotification")]
		[HiXPatientRequired(PatientRequired = Required)]
		Task<bool> SendTextNotificationAsync(TextClientNotification clientNotification);

		/// <summary>
		/// Sends the verifivation code to patient.
		/// </summary>
		/// <param name="notificationType">Type of the notification.</param>
		/// <returns></returns>
		[OperationContract(Name = "SendVerifivationCodeToPatient")]
		[HiXPatientRequired(PatientRequired = Required)]
		Task<bool> SendVerifivationCodeToPatientAsync(NotificationType notificationType);


		/// <summary>
		/// Sends the notification.
		/// </summary>
		/// <param name="recipientId">The recipient identifier.</param>
		/// <param name="type">The type.</param>
		/// <param name="sender">The sender. </param>
		/// <param name="subject">The subject.</param>
		/// <param name="message">The message.</param>
		/// <returns>task</returns>
		/// <remarks>Mostly used in backend logic</remarks>
		[OperationContract(Name = "SendNotification")]
		[HiXPatientRequired(PatientRequired = Required)]
		Task<bool> SendNotificationAsync([DisableHiXClassIdValidation] HiXObjectReference recipientId, NotificationType type, string sender, string subject, string message);

		/// <summary>
		/// Determines whether [is patient notification enabled] [the specified notification].
		/// </summary>
		/// <param name="notificationId">The notification.</param>
		/// <param name="notificationType">Type of the notification.</param>
		/// <returns></returns>
		[OperationContract(Name = "IsPatientNotificationEnabled")]
		[HiXPatientRequired]
		Task<bool> IsPatientNotificationEnabledAsync(string notificationId, NotificationType notificationType);
	}
}
