/*
 * Lists groups and tests to add and to delete as four object-reference collections. Groups use one
 * class id and tests another. The constructor gives each collection the same class id its
 * attribute names, so a new instance starts with all four collections in place and none of them
 * null.
 */
using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Lab.Contracts.Data
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public class UpdateContentItems
    {
        [DataMember]
        [HiXClassId("UNIBOOM_NODEGROUP")]
        public HiXCollectionReference AddedGroups { get; set; }
        
        [DataMember]
        [HiXClassId("ORDERLAB_TESTCODE")]
        public HiXCollectionReference AddedTests  { get; set; }

        [DataMember]
        [HiXClassId("UNIBOOM_NODEGROUP")]
        public HiXCollectionReference DeletedGroups { get; set; }

        [DataMember]
        [HiXClassId("ORDERLAB_TESTCODE")]
        public HiXCollectionReference DeletedTests { get; set; }

        public UpdateContentItems()
        {
            AddedGroups = new HiXCollectionReference("UNIBOOM_NODEGROUP");
            AddedTests = new HiXCollectionReference("ORDERLAB_TESTCODE");
            DeletedGroups = new HiXCollectionReference("UNIBOOM_NODEGROUP");
            DeletedTests = new HiXCollectionReference("ORDERLAB_TESTCODE");
        }

    }
}
