/*
 * Describes an order definition as a three-level tree of plain data contracts: a definition holds
 * named test groups, and each test group holds named tests. Every level carries its own object
 * reference, with class-id validation switched off, and a name. The classes have no constructors
 * or logic, so TestGroups and Tests stay null until a caller assigns them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Common;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Lab.Contracts.Data
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public class LabOrderDefinitionModel
    {
        [DisableHiXClassIdValidation]
        [DataMember]
        public HiXObjectReference ObjectId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public List<LabOrderDefinitionTestGroupModel> TestGroups { get; set; }
    }

    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public class LabOrderDefinitionTestGroupModel
    {
        [DisableHiXClassIdValidation]
        [DataMember]
        public HiXObjectReference ObjectId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public List<LabOrderDefinitionTestModel> Tests { get; set; }
    }

    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public class LabOrderDefinitionTestModel
    {
        [DisableHiXClassIdValidation]
        [DataMember]
        public HiXObjectReference ObjectId { get; set; }

        [DataMember]
        public string Name { get; set; }
    }
}
