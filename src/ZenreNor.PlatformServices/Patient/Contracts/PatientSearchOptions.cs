/*
 * Carries patient search criteria, marked both DataContract and Serializable, so every listed
 * property crosses the service boundary.
 */
using System;
using System.Runtime.Serialization;

using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Patient.Contracts
{
    [DataContract(Namespace = "http://schemas.vendor.example/platformservices/datacontract")]
    [Serializable]
    public class PatientSearchOptions
    {
        /// <summary>
        /// This reference has no HiXClassId tag, and the attribute turns off class-identifier
        /// validation for it.
        /// </summary>
        [DataMember]
        [DisableHiXClassIdValidation]
        public HiXObjectReference PatientServiceNumberTypeId { get; set; }
        [DataMember]
        public string PatientNumber { get; set; }
        [DataMember]
        public string PatientServiceNumber { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string PartnerName { get; set; }
        [DataMember]
        public string GenderCode { get; set; }
        /// <summary>
        /// BirthDate is a non-nullable DateTime, so an unset birth date arrives as
        /// DateTime.MinValue, not null.
        /// </summary>
        [DataMember]
        public DateTime BirthDate { get; set; }
        [DataMember]
        public string PostCode { get; set; }
        [DataMember]
        public string HouseNumber { get; set; }
    }
}
