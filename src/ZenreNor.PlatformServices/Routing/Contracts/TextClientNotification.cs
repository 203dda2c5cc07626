using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Routing.Contracts
{
    /// <summary>
    /// Represent notification that can be send to client
    /// </summary>
    [DataContract(Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
    [Serializable]
    public class TextClientNotification : ClientNotificationBase
    {
        /// <summary>
        /// Notification message
        /// </summary>
        [DataMember]
        public string Message { get; set; }
    }
}
