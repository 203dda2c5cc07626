/*
 * Describes a content change as four collection references: node groups and procedure codes, each
 * split into an added and a deleted set. The added and deleted sets of one kind share a class id.
 */
#pragma warning disable 1591

namespace ZenreNor.PlatformServices.Radiology.Contracts
{
    using System;
    using System.Runtime.Serialization;
    using ZenreNor.PlatformServices.Shared.Protocol;

    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.example/platformservices/datacontract")]
    public class UpdateContentItems
    {
        /// <summary>
        /// Data contract deserialization does not run constructors, so a property missing from an
        /// incoming message stays null instead of getting this default.
        /// </summary>
        public UpdateContentItems()
        {
            // Keep each string in step with its property's HiXClassId attribute.
            AddedGroups = new HiXCollectionReference("UNIBOOM_NODEGROUP");
            AddedProcedureCodes = new HiXCollectionReference("RONTGEN_VERRCODE");
            DeletedGroups = new HiXCollectionReference("UNIBOOM_NODEGROUP");
            DeletedProcedureCodes = new HiXCollectionReference("RONTGEN_VERRCODE");
        }

        [DataMember]
        [HiXClassId("UNIBOOM_NODEGROUP")]
        public HiXCollectionReference AddedGroups { get; set; }

        [DataMember]
        [HiXClassId("RONTGEN_VERRCODE")]
        public HiXCollectionReference AddedProcedureCodes { get; set; }

        [DataMember]
        [HiXClassId("UNIBOOM_NODEGROUP")]
        public HiXCollectionReference DeletedGroups { get; set; }

        [DataMember]
        [HiXClassId("RONTGEN_VERRCODE")]
        public HiXCollectionReference DeletedProcedureCodes { get; set; }
    }
}
