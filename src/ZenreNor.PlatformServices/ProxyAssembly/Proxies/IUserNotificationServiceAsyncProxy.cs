/*
 * Implements IUserNotificationServiceAsync, which covers contact addresses, address validation,
 * verification codes, notification settings and sending, by packing each call into an ActionInfo
 * and awaiting the asynchronous work function given at construction. Every method follows one
 * path: list the arguments in signature order, await _workAsyncFunc with ConfigureAwait(false),
 * then cast the result object to the declared return type. The proxy keeps no state besides the
 * two delegates, so it imposes no order between calls; for example, nothing here ties
 * SaveVerificationCodeAsync to a later validation check.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using System;
    using System.Threading.Tasks;
    using ZenreNor.PlatformServices.Routing.Contracts;
    using ZenreNor.PlatformServices.Shared.Notifications;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;

    public sealed class IUserNotificationServiceAsyncProxy
        : IUserNotificationServiceAsync, IServiceProxy
    {
        /// <summary>
        /// The asynchronous delegate behind every method in this class; it has to return a task
        /// whose result matches each method's declared return type, or the cast after the await
        /// fails.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Hands out NewProxy as a CreateServiceProxyDelegate, the factory form that builds this
        /// proxy from a pair of work functions.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        public static IServiceProxy NewProxy(
            Func<ActionInfo, object> workFunc,
            Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IUserNotificationServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Keeps both delegates as given, without null checks; a null asynchronous delegate fails
        /// only when a method calls it.
        /// </summary>
        public IUserNotificationServiceAsyncProxy(
            Func<ActionInfo, object> workFunc,
            Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// The result type is ExchangeObjectWithStatus&lt;ContactUpdateStatus&gt;, and the same
        /// closed generic type is passed to ActionInfo as the expected return type, so the two
        /// match.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<ContactUpdateStatus>>
            SetContactAddressForAsync(
                [DisableHiXClassIdValidation] HiXObjectReference recipientId,
                NotificationType type,
                string address,
                ServiceViewOptions options)
        {
            // Four arguments are recorded in signature order with their declared types;
            // recipientId goes in as a HiXObjectReference and type as a NotificationType.
            var actionInfo = new ActionInfo(
                "SetContactAddressForAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IUserNotificationService/SetContactAddressFor",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IUserNotificationService/SetContactAddressForResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("recipientId", typeof(HiXObjectReference), recipientId),
                    new ActionParameterInfo("type", typeof(NotificationType), type),
                    new ActionParameterInfo("address", typeof(string), address),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options),
                },
                typeof(ExchangeObjectWithStatus<ContactUpdateStatus>),
                null);
            var returnValue = await _workAsyncFunc(actionInfo).ConfigureAwait(false);
            // A result of another type faults the task with InvalidCastException; a null result
            // completes it with null.
            return (ExchangeObjectWithStatus<ContactUpdateStatus>)returnValue;
        }
        /// <summary>
        /// Takes no recipient or options argument, only the notification name, the type and the
        /// enabled flag.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<SetNotificationStatus>>
            SetNotificationForPatientAsync(
                string notificationName,
                NotificationType notificationType,
                bool notificationEnabled)
        {
            // notificationEnabled is recorded as a boxed bool under typeof(bool), after the name
            // and type.
            var actionInfo = new ActionInfo(
                "SetNotificationForPatientAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IUserNotificationService/SetNotificationForPatient",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IUserNotificationService/SetNotificationForPatientResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("notificationName", typeof(string), notificationName),
                    new ActionParameterInfo("notificationType", typeof(NotificationType), notificationType),
                    new ActionParameterInfo("notificationEnabled", typeof(bool), notificationEnabled),
                },
                typeof(ExchangeObjectWithStatus<SetNotificationStatus>),
                null);
            var returnValue = await _workAsyncFunc(actionInfo).ConfigureAwait(false);
            return (ExchangeObjectWithStatus<SetNotificationStatus>)returnValue;
        }
        /// <summary>
        /// Returns the stored address as a string; a null result from the work function completes
        /// the task with null rather than throwing.
        /// </summary>
        public async Task<string> GetContactAddressForAsync(
                [DisableHiXClassIdValidation] HiXObjectReference recipientId,
                NotificationType type,
                ServiceViewOptions options)
        {
            var actionInfo = new ActionInfo(
                "GetContactAddressForAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IUserNotificationService/GetContactAddressFor",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IUserNotificationService/GetContactAddressForResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("recipientId", typeof(HiXObjectReference), recipientId),
                    new ActionParameterInfo("type", typeof(NotificationType), type),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options),
                },
                typeof(string),
                null);
            var returnValue = await _workAsyncFunc(actionInfo).ConfigureAwait(false);
            return (string)returnValue;
        }
        public async Task<bool> IsRecipientAddressValidatedAsync(
                string address,
                NotificationType type,
                [DisableHiXClassIdValidation] HiXObjectReference recipientId)
        {
            // The expected return type is bool and the last ActionInfo argument is false, the
            // pairing used by every bool-returning method in this class.
            var actionInfo = new ActionInfo(
                "IsRecipientAddressValidatedAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IUserNotificationService/IsRecipientAddressValidated",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IUserNotificationService/IsRecipientAddressValidatedResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("address", typeof(string), address),
                    new ActionParameterInfo("type", typeof(NotificationType), type),
                    new ActionParameterInfo("recipientId", typeof(HiXObjectReference), recipientId),
                },
                typeof(bool),
                false);
            var returnValue = await _workAsyncFunc(actionInfo).ConfigureAwait(false);
            // The awaited object must be a boxed bool: a null result faults the task with
            // NullReferenceException, another type with InvalidCastException.
            return (bool)returnValue;
        }
        /// <summary>
        /// Differs from IsRecipientAddressValidatedAsync only in carrying no address argument, just
        /// type and recipientId.
        /// </summary>
        public async Task<bool> IsPatientAddressValidatedAsync(
                NotificationType type,
                [DisableHiXClassIdValidation] HiXObjectReference recipientId)
        {
            var actionInfo = new ActionInfo(
                "IsPatientAddressValidatedAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IUserNotificationService/IsPatientAddressValidated",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IUserNotificationService/IsPatientAddressValidatedResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("type", typeof(NotificationType), type),
                    new ActionParameterInfo("recipientId", typeof(HiXObjectReference), recipientId),
                },
                typeof(bool),
                false);
            var returnValue = await _workAsyncFunc(actionInfo).ConfigureAwait(false);
            return (bool)returnValue;
        }
        public async Task<bool> SaveVerificationCodeAsync(
                string code,
                NotificationType type,
                [DisableHiXClassIdValidation] HiXObjectReference recipientId)
        {
            // The verification code travels as a plain string argument named code, followed by
            // type and recipientId in signature order.
            var actionInfo = new ActionInfo(
                "SaveVerificationCodeAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IUserNotificationService/SaveVerificationCode",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IUserNotificationService/SaveVerificationCodeResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("code", typeof(string), code),
                    new ActionParameterInfo("type", typeof(NotificationType), type),
                    new ActionParameterInfo("recipientId", typeof(HiXObjectReference), recipientId),
                },
                typeof(bool),
                false);
            var returnValue = await _workAsyncFunc(actionInfo).ConfigureAwait(false);
            return (bool)returnValue;
        }
        public async Task<bool> SendTextNotificationAsync(
                TextClientNotification clientNotification)
        {
            // The whole TextClientNotification object is passed as one argument, typed as
            // TextClientNotification.
            var actionInfo = new ActionInfo(
                "SendTextNotificationAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IUserNotificationService/SendTextNotification",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IUserNotificationService/SendTextNotificationResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("clientNotification", typeof(TextClientNotification), clientNotification),
                },
                typeof(bool),
                false);
            var returnValue = await _workAsyncFunc(actionInfo).ConfigureAwait(false);
            return (bool)returnValue;
        }
        public async Task<bool> SendVerifivationCodeToPatientAsync(
                NotificationType notificationType)
        {
            // The spelling SendVerifivationCodeToPatient is the same in the method name, the
            // action name and both URIs, so the four agree.
            var actionInfo = new ActionInfo(
                "SendVerifivationCodeToPatientAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IUserNotificationService/SendVerifivationCodeToPatient",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IUserNotificationService/SendVerifivationCodeToPatientResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("notificationType", typeof(NotificationType), notificationType),
                },
                typeof(bool),
                false);
            var returnValue = await _workAsyncFunc(actionInfo).ConfigureAwait(false);
            return (bool)returnValue;
        }
        public async Task<bool> SendNotificationAsync(
                [DisableHiXClassIdValidation] HiXObjectReference recipientId,
                NotificationType type,
                string sender,
                string subject,
                string message)
        {
            // Five arguments in signature order; sender, subject and message are recorded as
            // separate strings instead of as one notification object, unlike
            // SendTextNotificationAsync.
            var actionInfo = new ActionInfo(
                "SendNotificationAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IUserNotificationService/SendNotification",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IUserNotificationService/SendNotificationResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("recipientId", typeof(HiXObjectReference), recipientId),
                    new ActionParameterInfo("type", typeof(NotificationType), type),
                    new ActionParameterInfo("sender", typeof(string), sender),
                    new ActionParameterInfo("subject", typeof(string), subject),
                    new ActionParameterInfo("message", typeof(string), message),
                },
                typeof(bool),
                false);
            var returnValue = await _workAsyncFunc(actionInfo).ConfigureAwait(false);
            return (bool)returnValue;
        }
        public async Task<bool> IsPatientNotificationEnabledAsync(
                string notificationId,
                NotificationType notificationType)
        {
            // notificationId is a string here, not a HiXObjectReference, and is recorded with
            // typeof(string).
            var actionInfo = new ActionInfo(
                "IsPatientNotificationEnabledAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IUserNotificationService/IsPatientNotificationEnabled",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IUserNotificationService/IsPatientNotificationEnabledResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("notificationId", typeof(string), notificationId),
                    new ActionParameterInfo("notificationType", typeof(NotificationType), notificationType),
                },
                typeof(bool),
                false);
            var returnValue = await _workAsyncFunc(actionInfo).ConfigureAwait(false);
            // As with the other bool methods, the cast runs after ConfigureAwait(false) on
            // whichever thread completed the task, and fails the same way on null or a non-bool
            // result.
            return (bool)returnValue;
        }
    }
}
