/*
 * Data contract for posting a fluid loss within a session. It follows
 * SessionFluidAdministrationPostData, but it references a loss definition, has no offered volume
 * and adds a BeingEmptied flag.
 */
using System;
using System.Runtime.Serialization;

using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Measurements.Contracts.PostObjects {
    [Serializable]
    [DataContract(Namespace = "http://schemas.vendor.example/platformservices/datacontract")]
    public class SessionFluidLossPostData {
        /// <summary>
        /// All members are IsRequired, so deserialization rejects a payload that is missing any of
        /// them, including the BeingEmptied flag.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Description { get; set; }
        [DataMember(IsRequired = true)]
        [HiXClassId("METINGEN_INVFBOUT")]
        public HiXObjectReference FluidLossDefinitionId { get; set; }
        [DataMember(IsRequired = true)]
        public double Volume { get; set; }
        /// <summary>
        /// Declares the same administration method class id as the fluid administration contract.
        /// </summary>
        [DataMember(IsRequired = true)]
        [HiXClassId("METINGEN_TOEDIENM")]
        public HiXObjectReference AdministrationMethodId { get; set; }
        [DataMember(IsRequired = true)]
        public string Comment { get; set; }
        [DataMember(IsRequired = true)]
        [HiXClassId("METINGEN_SESSINGM")]
        public HiXObjectReference SessionInsertedMaterialId { get; set; }
        [DataMember(IsRequired = true)]
        [HiXClassId("METINGEN_SESSINGL")]
        public HiXObjectReference SessionInsertedLineId { get; set; }
        [DataMember(IsRequired = true)]
        public DateTime DateTime { get; set; }
        [DataMember(IsRequired = true)]
        public bool BeingEmptied { get; set; }
    }
}
