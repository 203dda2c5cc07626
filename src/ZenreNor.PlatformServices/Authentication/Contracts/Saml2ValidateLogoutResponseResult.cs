using System;

namespace ZenreNor.PlatformServices.Authentication.Contracts
{
    /// <summary>
    /// Encapsulates the validation result for a SAML 2.0 logout response.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class Saml2ValidateLogoutResponseResult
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
