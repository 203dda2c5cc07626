using System;

namespace ZenreNor.PlatformServices.Authentication.Contracts
{
    /// <summary>
    /// Encapsulates the result of checking a Nuzi sign-request.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public class NuziSignRequestResult
    {
        /// <summary>
        /// A value indicating whether the request is ready.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool IsReady { get; set; }

        /// <summary>
        /// The result in JSON, if ready.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string Result { get; set; }
    }
}
