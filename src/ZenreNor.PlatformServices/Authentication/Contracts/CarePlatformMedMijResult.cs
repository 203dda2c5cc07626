/*
 * Bundles a redirect address with a status value as a sealed data contract. RedirectUri may be
 * null, since nothing here requires it.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Authentication.Contracts
{
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [Serializable]
    public sealed class CarePlatformMedMijResult
    {
        [DataMember]
        public Uri RedirectUri { get; set; }

        [DataMember]
        public CarePlatformMedMijResultStatus Status { get; set; }

    }
}
