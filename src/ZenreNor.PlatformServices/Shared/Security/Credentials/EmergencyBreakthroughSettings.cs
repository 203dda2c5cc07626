/*
 * Data-contract settings carrying only the reason text for an emergency procedure;
 * SelectPatientCredentials embeds it.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Security.Credentials
{
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public sealed class EmergencyBreakthroughSettings
    {
        [DataMember]
        public string EmergencyProcedureReason { get; set; }
    }
}
