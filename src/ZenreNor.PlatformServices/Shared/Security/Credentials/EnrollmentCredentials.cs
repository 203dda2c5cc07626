/*
 * Data-contract pair of device id and TOTP code, validated at construction and read-only from
 * outside.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Security.Credentials
{
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public sealed class EnrollmentCredentials
    {
        /// <summary>
        /// Private, so outside code must pass both values.
        /// </summary>
        private EnrollmentCredentials() {}
        public EnrollmentCredentials(string deviceId, string totpCode)
        {
            // The device id is only checked for null, so an empty string is accepted; the TOTP
            // code must be non-empty.
            if (deviceId == null)
            {
                throw new ArgumentNullException("deviceId");
            }
            if (String.IsNullOrEmpty(totpCode))
            {
                throw new ArgumentNullException("totpCode");
            }
            DeviceId = deviceId;
            TOTPCode = totpCode;
        }

        [DataMember]
        public string DeviceId { get; private set; }

        [DataMember]
        public string TOTPCode { get; private set; }
    }
}
