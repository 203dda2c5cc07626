/*
 * Data contract for posting material inserted during a session: a brand, a position, a parent
 * material, a line count, start and end times, a number, a comment, an article, and the physicians
 * and users involved. Every member is IsRequired, so deserialization rejects a payload that is
 * missing any element.
 */
using System;
using System.Runtime.Serialization;

using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Measurements.Contracts.PostObjects {
    [Serializable]
    [DataContract(Namespace = "http://schemas.vendor.example/platformservices/datacontract")]
    public class SessionInsertedMaterialPostData {
        [DataMember(IsRequired = true)]
        [HiXClassId("METINGEN_MATBRAND")]
        public HiXObjectReference BrandId { get; set; }
        [DataMember(IsRequired = true)]
        [HiXClassId("METINGEN_INGBEPOS")]
        public HiXObjectReference PositionId { get; set; }
        /// <summary>
        /// Declares the same class id as the SessionInsertedMaterialId references in the fluid
        /// contracts, so it points at an object of this same kind.
        /// </summary>
        [DataMember(IsRequired = true)]
        [HiXClassId("METINGEN_SESSINGM")]
        public HiXObjectReference ParentMaterialId { get; set; }
        [DataMember(IsRequired = true)]
        public int AmountOfLines { get; set; }
        [DataMember(IsRequired = true)]
        public DateTime StartDateTime { get; set; }
        /// <summary>
        /// EndDateTime is a non-nullable DateTime here, unlike the optional end times in
        /// EventPostData and ActionObjectPostData, so a value must always be sent.
        /// </summary>
        [DataMember(IsRequired = true)]
        public DateTime EndDateTime { get; set; }
        [DataMember(IsRequired = true)]
        public int Number { get; set; }
        [DataMember(IsRequired = true)]
        public string Comment { get; set; }
        /// <summary>
        /// Two physician references and three user references follow. Each group shares one class
        /// id, so only the property names tell them apart.
        /// </summary>
        [DataMember(IsRequired = true)]
        [HiXClassId("CSZISLIB_ARTS")]
        public HiXObjectReference RequestingPhysicianId { get; set; }
        [DataMember(IsRequired = true)]
        [HiXClassId("CSZISLIB_ARTS")]
        public HiXObjectReference ExecutingPhysicianId { get; set; }
        [DataMember(IsRequired = true)]
        [HiXClassId("LOGISTK_ARTIKEL")]
        public HiXObjectReference ArticleId { get; set; }
        [DataMember(IsRequired = true)]
        [HiXClassId("ZISCON_USER")]
        public HiXObjectReference InsertedById { get; set; }
        [DataMember(IsRequired = true)]
        [HiXClassId("ZISCON_USER")]
        public HiXObjectReference AssistantId { get; set; }
        [DataMember(IsRequired = true)]
        [HiXClassId("ZISCON_USER")]
        public HiXObjectReference SupervisorId { get; set; }
    }
}
