/*
 * Data-contract credentials naming a queue object, a reason-of-visit id and a shared secret.
 */
using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Shared.Security.Credentials
{
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public sealed class QueueCredentials
    {
        /// <summary>
        /// The attribute appears twice, so HiXClassIdAttribute must allow multiple uses on one
        /// property.
        /// </summary>
        [DataMember]
        [HiXClassId("QUEUE_QUEUEVIEWDEF")]
        [HiXClassId("QUEUE_CHECKINCONFIG")]
        public HiXObjectReference QueueObject { get; set; }

        [DataMember]
        public string ReasonOfVisitId { get; set; }

        [DataMember]
        public string SharedSecret { get; set; }
    }
}
