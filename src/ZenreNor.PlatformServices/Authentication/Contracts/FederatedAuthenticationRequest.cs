/*
 * Defines the wire contracts for federated sign-in. FederatedAuthenticationRequest pairs a request
 * type with a polymorphic AuthenticationRequestInfo payload.
 * InitializeFederatedAuthenticationRequest is the base for the start requests for WS-Federation,
 * SAML 2.0, OAuth2 and IRMA. Both bases are abstract and empty, and the KnownType attributes on
 * them tell the data contract serializer which concrete types may appear where the base type is
 * declared. OAuth2ContextRequest and InitializeOAuth2AuthenticationRequest differ mainly in how
 * RequestType is supplied: fixed in the first, serialized and settable in the second.
 */
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Authentication.Contracts
{
    ///<summary>
    ///An `AuthenticationRequestInfo` instance for specific use with the Federation AuthenticationMethod
    ///</summary>
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [Serializable]
    [KnownType(typeof(WSFederationRequestInfo))]
    [KnownType(typeof(Saml2AuthnRequestInfo))]
    [KnownType(typeof(Saml2LogoutRequestInfo))]
    [KnownType(typeof(OAuth2RequestInfo))]
    [KnownType(typeof(WebRequestInfo))]
    [KnownType(typeof(OAuth2ContextRequestInfo))]
    [KnownType(typeof(Saml2LogoutRequestInfo))]
    [KnownType(typeof(IrmaRequestInfo))]
    [KnownType(typeof(Oauth2LogoutRequestInfo))]
    public abstract class AuthenticationRequestInfo
    {
    }
    ///<summary>
    ///Data contract for Federated authentication requests
    ///</summary>
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [Serializable]
    public sealed class FederatedAuthenticationRequest
    {
        /// <summary>
        /// Nothing in this class ties this value to the concrete type held in RequestInfo; the two
        /// are set independently.
        /// </summary>
        [DataMember]
        public FederatedAuthenticationRequestType RequestType { get; set; }

        /// <summary>
        /// Declared as the abstract base, so the concrete payload type must be among the KnownType
        /// attributes on AuthenticationRequestInfo to be deserialized through this member.
        /// </summary>
        [DataMember]
        public AuthenticationRequestInfo RequestInfo { get; set; }
    }
    ///<summary>
    ///An `InitializeFederatedAuthenticationRequest` instance for specific use with the Federation AuthenticationMethod
    ///</summary>
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [Serializable]
    [KnownType(typeof(InitializeWSFederationAuthenticationRequest))]
    [KnownType(typeof(InitializeSaml2AuthenticationRequest))]
    [KnownType(typeof(OAuth2ContextRequest))]
    [KnownType(typeof(InitializeOAuth2AuthenticationRequest))]
    [KnownType(typeof(InitializeIrmaAuthenticationRequest))]
    public abstract class InitializeFederatedAuthenticationRequest
    {
    }
    ///<summary>
    ///A WS-Federation authentication request
    ///</summary>
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [Serializable]
    public sealed class InitializeWSFederationAuthenticationRequest : InitializeFederatedAuthenticationRequest
    {
        [DataMember]
        public Uri ReturnUrl { get; set; }
    }
    ///<summary>
    ///A SAML 2.0 authentication request
    ///</summary>
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [Serializable]
    public sealed class InitializeSaml2AuthenticationRequest : InitializeFederatedAuthenticationRequest
    {
        [DataMember]
        public Uri ReturnUrl { get; set; }

        /// <summary>
        /// A plain bool, so a request serialized without this member deserializes with false.
        /// </summary>
        [DataMember]
        public bool ForceAuthn { get; set; }

        /// <summary>
        /// Free-form string pairs sent along with the request; null unless the sender fills it,
        /// since the property has no initializer.
        /// </summary>
        [DataMember]
        public System.Collections.Generic.Dictionary<string, string> AdditionalContext { get; set; }

    }
    ///<summary>
    ///An OAuth2 authentication request
    ///</summary>
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [Serializable]
    public sealed class OAuth2ContextRequest : InitializeFederatedAuthenticationRequest, IOAuth2Request
    {
        [DataMember]
        public string AccessToken { get; set; }

        /// <summary>
        /// Computed and not marked DataMember, so it is never serialized; every
        /// OAuth2ContextRequest reports Context, and the sender supplies only AccessToken.
        /// </summary>
        public InitializeOAuth2AuthenticationRequestType RequestType { get { return InitializeOAuth2AuthenticationRequestType.Context; } }
    }
    ///<summary>
    ///An OAuth2 authentication request
    ///</summary>
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [Serializable]
    public sealed class InitializeOAuth2AuthenticationRequest : InitializeFederatedAuthenticationRequest, IOAuth2Request
    {
        [DataMember]
        public Uri ReturnUrl { get; set; }

        [DataMember]
        public string ClientId { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string RefreshToken { get; set; }

        [DataMember]
        public string Issuer { get; set; }

        [DataMember]
        public string LoginHint { get; set; }

        [DataMember]
        public string Launch { get; set; }

        /// <summary>
        /// Unlike OAuth2ContextRequest, the type here is a serialized, settable member, so the
        /// caller chooses it and any value of the enum may arrive.
        /// </summary>
        [DataMember]
        public InitializeOAuth2AuthenticationRequestType RequestType { get; set; }

        /// <summary>
        /// StateFromRequest and StateFromSession travel side by side; this contract only carries
        /// them and compares nothing.
        /// </summary>
        [DataMember]
        public string StateFromRequest { get; set; }

        [DataMember]
        public string StateFromSession { get; set; }

        [DataMember]
        public string ClientRequestId { get; set; }

        /// <summary>
        /// Same shape as the SAML request's AdditionalContext: a string-to-string dictionary that
        /// stays null unless the sender sets it.
        /// </summary>
        [DataMember]
        public System.Collections.Generic.Dictionary<string, string> AdditionalContext { get; set; }

    }
    ///<summary>
    ///An IRMA authentication request
    ///</summary>
    [DataContract(Namespace = "http://schemas.zenrenor.com/platformservices/datacontract")]
    [Serializable]
    public sealed class InitializeIrmaAuthenticationRequest : InitializeFederatedAuthenticationRequest, IIrmaRequest
    {
        /// <summary>
        /// Like the OAuth2 start request, the IRMA request carries its own serialized RequestType
        /// rather than a fixed one.
        /// </summary>
        [DataMember]
        public InitializeIrmaAuthenticationRequestType RequestType { get; set; }

        [DataMember]
        public string SessionToken { get; set; }

        [DataMember]
        public string ClientReturnUrl { get; set; }

    }
}
