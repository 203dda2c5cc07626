/*
 * Data-contract user credentials: username, password, new password, token and login group, all
 * plain strings, each written out even when null.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Shared.Security.Credentials
{
    [Serializable]
    [DataContract(Namespace = SharedConstants.CSNamespace)]
    public sealed class HiXUserCredentials
    {
        [DataMember]
        public string Username { get; set; }
        [DataMember]
        public string Password { get; set; }
        [DataMember]
        public string NewPassword { get; set; }
        [DataMember]
        public string Token { get; set; }
        [DataMember]
        public string LoginGroup { get; set; }
    }
}
