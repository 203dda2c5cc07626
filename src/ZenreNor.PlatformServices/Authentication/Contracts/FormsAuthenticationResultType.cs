namespace ZenreNor.PlatformServices.Authentication.Contracts
{
    /// <summary>
    /// The result type of a forms authentication.
    /// </summary>
    public enum FormsAuthenticationResultType
    {
        Error = 0,
        Success = 1,
        InvalidCredentials = 2,
    }
}
