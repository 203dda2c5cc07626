/*
 * Data contract for posting an action: a message, a fixed-time flag, an optional end time, a
 * period with a unit string, an optional reminder with its own period and unit, and whether the
 * action is cancelled on close.
 */
using System;
using System.Runtime.Serialization;

using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Measurements.Contracts.PostObjects {
    [Serializable]
    [DataContract(Namespace = "http://schemas.vendor.example/platformservices/datacontract")]
    public class ActionObjectPostData {
        [DataMember]
        public string Message { get; set; }
        [DataMember]
        public bool FixedExecutionTime { get; set; }
        [DataMember]
        public DateTime? EndDateTime { get; set; }
        /// <summary>
        /// Period and ReminderPeriod are plain ints paired with free-form unit strings, and this
        /// contract checks neither.
        /// </summary>
        [DataMember]
        public int Period { get; set; }
        [DataMember]
        public string PeriodUnit { get; set; }

        [DataMember]
        public bool HasReminder { get; set; }
        [DataMember]
        public int ReminderPeriod { get; set; }
        [DataMember]
        public string ReminderPeriodUnit { get; set; }
        [DataMember]
        public bool CancelOnClose { get; set; }
    }
}
