/*
 * Describes one simple order entry: definition, order and recurrence references, a recurrence
 * description, an optional start date and time, a description and a cancel flag. Two entries count
 * as equal when their definition reference and description match, whatever their other members
 * hold.
 */
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue
{
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    public class SimpleOrderItem
    {
        [DataMember]
        [HiXClassId("ORDERCOM_SMPDEF")]
        public HiXObjectReference SimpleOrderDefinitionId { get; set; }

        [DataMember]
        [HiXClassId("ORDERCOM_ORDER")]
        public HiXObjectReference OrderId { get; set; }

        [DataMember]
        [HiXClassId("ORDERCOM_TKPATRNI")]
        public HiXObjectReference RecurrencePatternId { get; set; }

        [DataMember]
        public string RecurrencePatternDescription { get; set; }

        /// <summary>
        /// Nullable, so a missing start date or time stays distinct from any real value.
        /// </summary>
        [DataMember]
        public DateTime? StartDate { get; set; }

        [DataMember]
        public TimeSpan? StartTime { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public bool CanCancel { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as SimpleOrderItem;
            if (other == null) { return false; }

            if (SimpleOrderDefinitionId != other.SimpleOrderDefinitionId) { return false; }

            // Description uses string ==, which compares ordinally and treats two nulls as equal;
            // an item whose description is null never equals one whose description is empty.
            if (Description != other.Description) { return false; }

            return true;
        }

        /// <summary>
        /// Multiply-add combination of the definition id and description hashes, the members
        /// Equals compares, so equal items hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = -1528721476;
            hashCode = hashCode * -1521134295 + EqualityComparer<HiXObjectReference>.Default.GetHashCode(SimpleOrderDefinitionId);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Description);
            return hashCode;
        }
    }
}
