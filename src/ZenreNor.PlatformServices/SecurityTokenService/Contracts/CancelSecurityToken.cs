namespace ZenreNor.PlatformServices.SecurityTokenService.Contracts
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// CancelSecurityToken.
    /// </summary>
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [Serializable]
    public class CancelSecurityToken
    {
        /// <summary>
        /// Defaults to true, so a cancel request ends the session unless the caller sets this to
        /// false.
        /// </summary>
        private bool _endSession = true;

        /// <summary>
        /// Gets or sets a value indicating whether to also end the session.
        /// </summary>
        [DataMember]
        public bool EndSession
        {
            get { return _endSession; }
            set { _endSession = value; }
        }
    }
}
