/*
 * Data contract for posting an event: a start time and an optional end time, a description, a
 * remark, a closed flag, optional nested action details and two physician references.
 */
using System;
using System.Runtime.Serialization;

using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Measurements.Contracts.PostObjects {
    [Serializable]
    [DataContract(Namespace = "http://schemas.vendor.example/platformservices/datacontract")]
    public class EventPostData {
        /// <summary>
        /// No member here sets IsRequired, so a payload without this element still deserializes and
        /// leaves the property null.
        /// </summary>
        [DataMember]
        public ActionObjectPostData ActionObjectPostData { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public DateTime StartDateTime { get; set; }
        [DataMember]
        public DateTime? EndDateTime { get; set; }
        /// <summary>
        /// Both physician references declare the same class id, so only the property name tells
        /// them apart.
        /// </summary>
        [HiXClassId("CSZISLIB_ARTS")]
        [DataMember]
        public HiXObjectReference RequestingPhysician { get; set; }
        [HiXClassId("CSZISLIB_ARTS")]
        [DataMember]
        public HiXObjectReference PerformingPhysician { get; set; }
        [DataMember]
        public bool IsClosed { get; set; }
        [DataMember]
        public string Remark { get; set; }
    }
}
