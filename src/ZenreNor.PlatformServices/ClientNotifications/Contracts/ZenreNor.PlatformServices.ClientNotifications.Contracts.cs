/*
 * Defines the data and service contracts of the client notification service: a constant
 * notification type name, the ClientNotification record, the ClientNotificationInfo wrapper
 * returned by PollNotifications2, and the synchronous INotificationSubscriptionService contract.
 * ClientNotificationInfo uses serialization callbacks to set a flag, and that flag changes what
 * its Notifications getter returns. As a result, an empty list is left out of the serialized form,
 * while ordinary callers never get null.
 */
namespace ZenreNor.PlatformServices.ClientNotifications.Contracts
{
    public static class ClientNotificationsContractConstants
    {
        public static class Notifications
        {
            /// <summary>
            /// Because the value is const, it is compiled into every assembly that reads it, so
            /// changing it also requires rebuilding those callers.
            /// </summary>
            public const string LogicInvalidation = "hixlogic.invalidation";
        }
    }

    /// <summary>
    /// Marked both Serializable and DataContract; the DebuggerDisplay shows Type, Filter and
    /// Argument but not DateTime.
    /// </summary>
    [System.Serializable]
    [System.Diagnostics.DebuggerDisplay("Type = {Type}, Filter = {Filter}, Argument = {Argument}")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class ClientNotification
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Argument { set; get; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DateTime { set; get; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Filter { set; get; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type { set; get; }
    }
    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class ClientNotificationInfo
    {
        /// <summary>
        /// Excluded from binary serialization, so it never travels with the object; it is true only
        /// between the OnSerializing and OnSerialized callbacks.
        /// </summary>
        [System.NonSerialized]
        private bool _isSerializing;
        /// <summary>
        /// Stays null until its first read outside serialization, and also after deserialization
        /// when the n element was absent.
        /// </summary>
        private System.Collections.Generic.List<ClientNotification> _notifications;

        [System.Runtime.Serialization.OnSerializing]
        private void OnSerializing(System.Runtime.Serialization.StreamingContext context)
        {
            _isSerializing = true;
        }

        [System.Runtime.Serialization.OnSerialized]
        private void OnSerialized(System.Runtime.Serialization.StreamingContext context)
        {
            _isSerializing = false;
        }

        /// <summary>
        /// With EmitDefaultValue=false the serializer skips this member whenever the getter returns
        /// null, and the getter returns null for an empty list during serialization.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Name="n")]
        public System.Collections.Generic.List<ClientNotification> Notifications
        {
            get
            {
                // Outside serialization a null field is replaced with a new empty list, so callers
                // can add to Notifications without a null check.
                if (_notifications == null && !_isSerializing)
                {
                    _notifications = new System.Collections.Generic.List<ClientNotification>();
                }
                else if (_isSerializing && _notifications != null && _notifications.Count == 0)
                {
                    // While serializing, an empty list is reported as null so the n element is
                    // omitted: a list with 0 items writes nothing, and a list with 2 items is
                    // written as it is. A null field while serializing also returns null, without
                    // allocating a list.
                    return null;
                }
                return _notifications;
            }
            // Only code with internal access can replace the list; other callers change its
            // contents through the getter.
            internal set
            {
                _notifications = value;
            }
        }
        /// <summary>
        /// Written as element i; it has no EmitDefaultValue setting, so a null value is still
        /// written, unlike n.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name="i")]
        public string HostIdentifier { get; internal set; }
    }

    /// <summary>
    /// Synchronous form of the notification contract; each of its ten operations needs only the
    /// None security level, and INotificationSubscriptionServiceProxy implements it.
    /// </summary>
    [ZenreNor.PlatformServices.Shared.ServiceContractAttribute(Namespace="http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface INotificationSubscriptionService
    {
        /// <summary>
        /// Returns a string for a connection type; every other operation here takes a clientId
        /// string.
        /// </summary>
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [ZenreNor.PlatformServices.Shared.Protocol.RequiredSecurityLevelAttribute(MinimumLevel=ZenreNor.PlatformServices.Shared.Protocol.ServiceSecurityLevel.None)]
        string EnableNotifcations(NotificationConnectionType connectionType);
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [ZenreNor.PlatformServices.Shared.Protocol.RequiredSecurityLevelAttribute(MinimumLevel=ZenreNor.PlatformServices.Shared.Protocol.ServiceSecurityLevel.None)]
        bool ResumeNotifications(string clientId);
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [ZenreNor.PlatformServices.Shared.Protocol.RequiredSecurityLevelAttribute(MinimumLevel=ZenreNor.PlatformServices.Shared.Protocol.ServiceSecurityLevel.None)]
        bool ResumeNotificationSubscription(string clientId, string notificationType);
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [ZenreNor.PlatformServices.Shared.Protocol.RequiredSecurityLevelAttribute(MinimumLevel=ZenreNor.PlatformServices.Shared.Protocol.ServiceSecurityLevel.None)]
        bool ResumeNotificationSubscriptionWithFilter(string clientId, string notificationType, string filterToken);
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [ZenreNor.PlatformServices.Shared.Protocol.RequiredSecurityLevelAttribute(MinimumLevel=ZenreNor.PlatformServices.Shared.Protocol.ServiceSecurityLevel.None)]
        bool DisableNotifcations(string clientId);
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [ZenreNor.PlatformServices.Shared.Protocol.RequiredSecurityLevelAttribute(MinimumLevel=ZenreNor.PlatformServices.Shared.Protocol.ServiceSecurityLevel.None)]
        bool UnsubscribeNotification(string clientId, string notificationType);
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [ZenreNor.PlatformServices.Shared.Protocol.RequiredSecurityLevelAttribute(MinimumLevel=ZenreNor.PlatformServices.Shared.Protocol.ServiceSecurityLevel.None)]
        bool SubscribeNotification(string clientId, string notificationType);
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [ZenreNor.PlatformServices.Shared.Protocol.RequiredSecurityLevelAttribute(MinimumLevel=ZenreNor.PlatformServices.Shared.Protocol.ServiceSecurityLevel.None)]
        bool SubscribeNotificationWithFilter(string clientId, string notificationType, string filterToken);
        /// <summary>
        /// PollNotifications returns a bare list, whereas PollNotifications2 below returns the list
        /// wrapped together with a HostIdentifier.
        /// </summary>
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [ZenreNor.PlatformServices.Shared.Protocol.RequiredSecurityLevelAttribute(MinimumLevel=ZenreNor.PlatformServices.Shared.Protocol.ServiceSecurityLevel.None)]
        System.Collections.Generic.List<ClientNotification> PollNotifications(string clientId);
        [ZenreNor.PlatformServices.Shared.OperationContractAttribute()]
        [ZenreNor.PlatformServices.Shared.Protocol.RequiredSecurityLevelAttribute(MinimumLevel=ZenreNor.PlatformServices.Shared.Protocol.ServiceSecurityLevel.None)]
        ClientNotificationInfo PollNotifications2(string clientId);
    }
}
