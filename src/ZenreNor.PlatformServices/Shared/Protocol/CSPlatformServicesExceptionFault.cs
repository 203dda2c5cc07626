namespace ZenreNor.PlatformServices.Shared.Protocol
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The CSPlatformServicesExceptionFault class.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class CSPlatformServicesExceptionFault : IPlatformServicesFault
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CSPlatformServicesExceptionFault"/> class.
        /// </summary>
        public CSPlatformServicesExceptionFault()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CSPlatformServicesExceptionFault"/> class.
        /// </summary>
        /// <param name="clientMessage"></param>
        public CSPlatformServicesExceptionFault(string clientMessage)
        {
            // This text is meant for the client and is serialized as is. A null message is
            // allowed.
            Message = clientMessage;
        }

        /// <summary>
        /// should return message that can go to the client
        /// </summary>
        [DataMember]
        public string Message { get; private set; }

        /// <summary>
        /// Should return a string without confidential information
        /// </summary>
        /// <returns></returns>
        public string ToLogString()
        {
            // The message is embedded as is, so it must not carry confidential details. A null
            // message appears as "(Message=)".
            return GetType().Name + "(Message=" + Message + ")";
        }

    }
}
