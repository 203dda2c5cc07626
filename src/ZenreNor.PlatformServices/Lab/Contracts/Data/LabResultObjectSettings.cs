/*
 * Plain settings contract for lab result objects: a template reference with class-id checks
 * disabled, plus physician types and masked result statuses. Each of the last two is held as one
 * string, and this code sets no format for it.
 */
using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Lab.Contracts.Data
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class LabResultObjectSettings
    {
        
        public LabResultObjectSettings() {}

        [DataMember]
        [DisableHiXClassIdValidation]
        public HiXObjectReference LabDataTemplateId { get; set; }
        [DataMember]
        public string PhysicianTypes { get; set; }
        [DataMember]
        public string MaskedResultStatuses { get; set; }
    }
}
