/*
 * A serializable data-contract fault for unhandled exceptions; it carries no members, so only its
 * type reaches the client and the log.
 */
using System;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
    [Serializable]
    [System.Runtime.Serialization.DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    public sealed class CSPlatformServicesUnhandledExceptionFault : IPlatformServicesFault
    {
        public CSPlatformServicesUnhandledExceptionFault()
        {

        }

        /// <summary>
        /// Should return a string without confidential information
        /// </summary>
        /// <returns></returns>
        public string ToLogString()
        {
            // With no fields to report, the log string is just the class name,
            // "CSPlatformServicesUnhandledExceptionFault".
            return GetType().Name;
        }
    }
}
