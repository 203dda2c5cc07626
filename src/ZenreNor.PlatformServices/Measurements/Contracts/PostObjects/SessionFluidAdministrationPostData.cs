/*
 * Data contract for posting a fluid administration within a session. It carries a description, a
 * definition, the administered and offered volumes, an administration method, a comment, the
 * inserted material and line the fluid went through, and a time.
 */
using System;
using System.Runtime.Serialization;

using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Measurements.Contracts.PostObjects {
    [Serializable]
    [DataContract(Namespace = "http://schemas.vendor.example/platformservices/datacontract")]
    public class SessionFluidAdministrationPostData {
        /// <summary>
        /// Every member is IsRequired, so DataContractSerializer throws a SerializationException
        /// when any element is missing from the payload, including Comment.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Description { get; set; }
        [DataMember(IsRequired = true)]
        [HiXClassId("METINGEN_INVFBIN")]
        public HiXObjectReference FluidAdministrationDefinitionId { get; set; }
        /// <summary>
        /// Volume and OfferedVolume are separate doubles; this contract enforces no unit and no
        /// relation between them.
        /// </summary>
        [DataMember(IsRequired = true)]
        public double Volume { get; set; }
        [DataMember(IsRequired = true)]
        [HiXClassId("METINGEN_TOEDIENM")]
        public HiXObjectReference AdministrationMethodId { get; set; }
        [DataMember(IsRequired = true)]
        public string Comment { get; set; }
        [DataMember(IsRequired = true)]
        public double OfferedVolume { get; set; }
        [DataMember(IsRequired = true)]
        [HiXClassId("METINGEN_SESSINGM")]
        public HiXObjectReference SessionInsertedMaterialId { get; set; }
        [DataMember(IsRequired = true)]
        [HiXClassId("METINGEN_SESSINGL")]
        public HiXObjectReference SessionInsertedLineId { get; set; }
        [DataMember(IsRequired = true)]
        public DateTime DateTime { get; set; }
    }
}
