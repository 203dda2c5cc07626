using System;

namespace ZenreNor.PlatformServices.Authentication.Contracts
{
    /// <summary>
    /// Encapsulates the validation result for a DigiD logout response.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class DigiDValidateLogoutResponseResult
    {
        /// <summary>
        /// A value indicating whether the validation result is valid.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool Valid { get; set; }

        /// <summary>
        /// A value indicating whether the logout was successful.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool LogoutSuccess { get; set; }
    }
}
