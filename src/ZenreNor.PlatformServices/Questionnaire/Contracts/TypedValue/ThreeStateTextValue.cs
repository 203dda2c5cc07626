/*
 * Three-state answer value that adds a free Text string.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    public sealed class ThreeStateTextValue : ThreeStateValue
    {
        [DataMember]
        public string Text { get; set; }

        public override bool Equals(object obj)
        {
            ThreeStateTextValue other = obj as ThreeStateTextValue;
            if (other == null) { return false; }

            // Text must match by ordinal comparison; the base then checks the three-state Value
            // and the remark. The hash comes from the remark alone, which equal values always
            // share.
            if (!string.Equals(Text, other.Text)) { return false; }

            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
