namespace ZenreNor.PlatformServices.SecurityTokenService.Contracts
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// CancelSecurityTokenResponse.
    /// </summary>
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [Serializable]
    public class CancelSecurityTokenResponse
    {
        /// <summary>
        /// Gets or sets Result of the operation.
        /// </summary>
        [DataMember]
        public CancelSecurityTokenResult Result { get; set; }
    }

    /// <summary>
    /// CancelSecurityTokenResult.
    /// </summary>
    [Flags]
    public enum CancelSecurityTokenResult
    {
        /// <summary>
        /// Flags value; a response can carry TokenCancelled and SessionEnded together, giving 3.
        /// </summary>
        None = 0,
        TokenCancelled = 1,
        /// <summary>
        /// Values must stay powers of two so that combined results stay unambiguous.
        /// </summary>
        SessionEnded = 2
    }
}
