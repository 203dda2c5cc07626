/*
 * Typed answer value for a risk result: an object reference together with a description and a
 * color.
 */
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    public sealed class RiskResultValue : TypedValueBase
    {
        [HiXClassId("VRLIJST_RISKRESULT")]
        [DataMember]
        public HiXObjectReference Id { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Color { get; set; }

        /// <summary>
        /// Only the Id reference and the base remark decide equality, and Description and Color are
        /// ignored. The hash comes from the remark alone, which equal values always share.
        /// </summary>
        public override bool Equals(object obj)
        {
            RiskResultValue other = obj as RiskResultValue;
            if (other == null) { return false; }

            if (!Equals(Id, other.Id)) { return false; }

            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
