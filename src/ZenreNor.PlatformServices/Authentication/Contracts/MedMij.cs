/*
 * Defines the MedMij message contracts: an artifact resolution request and response, an
 * authentication request with its SAML 2.0 binding and destination, and two token-carrying request
 * types. The first three mark every member IsRequired, so the data contract serializer rejects a
 * message that lacks any of them. MedMijRequest and MedMijRequestInformation leave all their
 * members optional.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Authentication.Contracts
{
    ///<summary>
    ///Resolve an Artifact Message
    ///</summary>
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [Serializable]
    public class MedMijArtifactResolutionRequest
    {
        [DataMember(IsRequired = true)]
        public string Token { get; set; }

        [DataMember(IsRequired = true)]
        public Uri Destination { get; set; }
    }
    ///<summary>
    ///Response for an Artifact Resolution Request
    ///</summary>
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [Serializable]
    public class MedMijArtifactResolutionResponse
    {
        [DataMember(IsRequired = true)]
        public string Token { get; set; }

        [DataMember(IsRequired = true)]
        public int Status { get; set; }
    }
    ///<summary>
    ///Creates an Authentication request
    ///</summary>
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [Serializable]
    public class MedMijAuthnRequest
    {
        [DataMember(IsRequired = true)]
        public string Token { get; set; }

        [DataMember(IsRequired = true)]
        public Saml2Binding Binding { get; set; }

        [DataMember(IsRequired = true)]
        public Uri Destination { get; set; }
    }
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [Serializable]
    public class MedMijRequest
    {
        /// <summary>
        /// Still a data member despite Obsolete, so it keeps being serialized; Obsolete only makes
        /// the compiler warn where code reads or writes it.
        /// </summary>
        [DataMember]
        [Obsolete]
        public string ZplId { get; set; }

        [DataMember]
        public string Token { get; set; }

        /// <summary>
        /// Nullable, so an absent birthdate stays null; like ZplId it is obsolete but still part of
        /// the serialized contract.
        /// </summary>
        [DataMember]
        [Obsolete]
        public DateTime? Birthdate { get; set; }
    }
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [Serializable]
    public class MedMijRequestInformation
    {
        [DataMember]
        public string Token { get; set; }
    }
}
