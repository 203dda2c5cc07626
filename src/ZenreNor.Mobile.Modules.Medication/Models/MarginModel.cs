/*
 * Holds a margin's description, integer value and day-margin flag, each marked as a data contract
 * member so a data contract serializer can write and read all three.
 */
using ZenreNor.Mobile.Modules.Medication.Publics.Models;
using System.Runtime.Serialization;

namespace ZenreNor.Mobile.Modules.Medication.Models
{
    [DataContract]
    internal class MarginModel : IMarginModel
    {
        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public int Value { get; set; }

        [DataMember]
        public bool IsDayMargin { get; set; }

        public MarginModel(string description, int value, bool isDayMargin = false)
        {
            Description = description;
            Value = value;
            IsDayMargin = isDayMargin;
        }

        /// <summary>
        /// Returns only the description, so any text rendering of the margin shows it.
        /// </summary>
        public override string ToString()
        {
            return Description;
        }
    }
}
