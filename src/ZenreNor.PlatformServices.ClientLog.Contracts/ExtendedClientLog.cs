/*
 * Adds three text fields to ClientLogItemWithStackTrace: a user id, the action being performed and
 * an exception type name.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.ClientLog.Contracts
{
    /// <summary>
    /// All three added members are data members, so they are serialized alongside whatever the base
    /// class contributes.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    public class ExtendedClientLog : ClientLogItemWithStackTrace
    {
        /// <summary>
        /// UserId.
        /// </summary>
        [DataMember]
        public string LogUserId { get; set; }

        /// <summary>
        /// Action being performed.
        /// </summary>
        [DataMember]
        public string Action { get; set; }

        /// <summary>
        /// Exception type.
        /// </summary>
        [DataMember]
        public string ExceptionType { get; set; }
    }
}
