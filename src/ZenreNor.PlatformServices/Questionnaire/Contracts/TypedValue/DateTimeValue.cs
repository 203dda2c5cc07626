/*
 * Date/time answer that can also carry an object-field value. Equality checks the object-field
 * value, then the DateTime, then the base comparison. DateTimeType is not part of equality. The
 * class is not sealed, so a subclass instance can compare equal to a plain DateTimeValue.
 */
using ZenreNor.PlatformServices.Questionnaire.Contracts.Utilities;
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platform.example/platformservices/datacontract")]
    public class DateTimeValue : TypedValueBase
    {
        [DataMember]
        public DateTime Value { get; set; }

        [DataMember]
        public DateTimeType DateTimeType { get; set; }

        [DataMember]
        public ObjectFieldValue ObjectFieldValue { get; set; }

        public override bool Equals(object obj)
        {
            DateTimeValue other = obj as DateTimeValue;
            if (other == null)
            {
                return false;
            }

            if (!Object.Equals(ObjectFieldValue, other.ObjectFieldValue))
            {
                return false;
            }

            // DateTime.Equals compares ticks only, so equal instants with different DateTimeKind
            // values count as equal.
            if (!DateTime.Equals(Value, other.Value))
            {
                return false;
            }

            return base.Equals(obj);
        }

        /// <summary>
        /// The hash uses only the base, so it cannot tell different dates apart.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
