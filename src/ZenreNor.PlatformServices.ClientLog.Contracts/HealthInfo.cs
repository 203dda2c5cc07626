/*
 * Pairs a health category with a value string and optional extra text; the constructors differ
 * only in how many of the three they set.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.ClientLog.Contracts
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    public class HealthInfo
    {
        [DataMember]
        public HealthInfoType HealthInfoType { get; set; }

        [DataMember]
        public string Value { get; set; }

        [DataMember]
        public string ExtraInfo { get; set; }

        public HealthInfo(HealthInfoType healthInfoType, string value, string extraInfo)
        {
            HealthInfoType = healthInfoType;
            Value = value;
            ExtraInfo = extraInfo;
        }

        /// <summary>
        /// Chains to the three-argument constructor with ExtraInfo set to null.
        /// </summary>
        public HealthInfo(HealthInfoType healthInfoType, string value) : this(healthInfoType, value, null)
        {
        }

        public HealthInfo() { }
    }

    /// <summary>
    /// Members take implicit values 0 to 3 in declared order, so inserting one renumbers those
    /// after it wherever the numeric value is stored.
    /// </summary>
    public enum HealthInfoType
    {
        HotfixLevel,
        Deployment,
        SPHealthIssue,
        Service
    }
}
