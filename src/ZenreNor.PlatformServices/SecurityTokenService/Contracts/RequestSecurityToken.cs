namespace ZenreNor.PlatformServices.SecurityTokenService.Contracts
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// RequestSecurityToken.
    /// </summary>
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [Serializable]
    public class RequestSecurityToken
    {
        /// <summary>
        /// Gets or sets the service URL.
        /// </summary>
        [DataMember]
        public Uri AppliesTo { get; set; }

        /// <summary>
        /// Gets or sets the token type
        /// </summary>
        /// <remarks>
        /// May be null. If not set or null, the value from the configuration is used.
        /// </remarks>
        [DataMember]
        public string TokenType { get; set; }
    }

    /// <summary>
    /// RequestSecurityTokenResponse.
    /// </summary>
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [KnownType(typeof(RequestSecurityTokenFormResponse))]
    [Serializable]
    public class RequestSecurityTokenResponse
    {
        /// <summary>
        /// Gets or sets the token.
        /// </summary>
        [DataMember]
        public string Token { get; set; }

        /// <summary>
        /// Gets or sets the token type
        /// </summary>
        [DataMember]
        public string TokenType { get; set; }
    }

    /// <summary>
    /// RequestSecurityTokenFormResponse.
    /// </summary>
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [Serializable]
    public class RequestSecurityTokenFormResponse : RequestSecurityTokenResponse
    {
        /// <summary>
        /// Copies only Token and TokenType; Target is left null for the caller to set, and a null
        /// response throws NullReferenceException.
        /// </summary>
        public static RequestSecurityTokenFormResponse CreateFrom(RequestSecurityTokenResponse response)
        {
            return new RequestSecurityTokenFormResponse
            {
                Token = response.Token,
                TokenType = response.TokenType,
            };
        }

        /// <summary>
        /// Gets or sets  the target URI.
        /// </summary>
        [DataMember]
        public Uri Target { get; set; }
    }
}
