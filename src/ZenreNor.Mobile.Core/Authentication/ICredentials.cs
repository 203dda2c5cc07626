namespace ZenreNor.Mobile.Core.Authentication
{
    /// <summary>
    /// Marks the credentials an authentication method signs a user on with.
    /// </summary>
    public interface ICredentials
    {
    }
}
