/*
 * Carries two bed occupation collections as a data contract, each tagged with the bed occupation
 * HiX class id.
 */
using System;
using System.Runtime.Serialization;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Admittance.Contracts.Models
{
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [Serializable]
    public sealed class BedOccupationResultModel
    {
        /// <summary>
        /// Both properties have the same ClassId and type; only their names tell them apart.
        /// </summary>
        [DataMember]
        [HiXClassId(ClassId = AdmittanceContractConstants.BedOccupation.ClassId)]
        public ExchangeCollection MyBedOccupation { get; set; }

        [DataMember]
        [HiXClassId(ClassId = AdmittanceContractConstants.BedOccupation.ClassId)]
        public ExchangeCollection Occupation { get; set; }
    }
}
