namespace ZenreNor.PlatformServices.Authentication.Contracts
{
    /// <summary>
    /// The protocol type of a federated authentication request.
    /// </summary>
    public enum FederatedAuthenticationRequestType
    {
        WSFederation = 0,
        Saml2 = 1,
        OAuth2 = 2,
        XUA = 3,
        IRMA = 4,
    }
}
