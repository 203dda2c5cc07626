using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Routing.Contracts
{
    /// <summary>
    /// Header for text notification
    /// </summary>
    [DataContract(Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
    [Serializable]
    public class NotificationHeader
    {
        /// <summary>
        /// Notification sender
        /// </summary>
        [DataMember]
        public string Sender { get; set; }

        /// <summary>
        /// Notifcation subject
        /// </summary>
        [DataMember]
        public string Subject { get; set; }
    }
}
