/*
 * Wraps a single revalidation status value in a sealed data contract so it can be serialized on
 * its own.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Authentication.Contracts
{
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [Serializable]
    public sealed class CarePlatformMedMijRevalidation
    {
        [DataMember]
        public CarePlatformMedMijRevalidationStatus Status { get; set; }

    }
}
