namespace ZenreNor.Mobile.Core.AuthenticationMethods.Interfaces
{
    using ZenreNor.Mobile.Core.Services.Interface;
    using System.Threading.Tasks;

    /// <summary>
    /// Exposes the enrollment-specific authentication used on top of CarePortal authentication.
    /// Implementations return it through EnrollmentAuthenticationMethod.
    /// </summary>
    public interface ICarePortalAuthenticationMethod
    {
        ICarePortalEnrollmentAuthenticationMethod EnrollmentAuthenticationMethod { get; }
    }

    /// <summary>
    /// Provides an interface to implement CarePortal enrollment specific authentication.
    /// </summary>
    public interface ICarePortalEnrollmentAuthenticationMethod
    {
        /// <summary>
        /// Performs the authentication, this method will be called every time the user opens the app
        /// </summary>
        /// <returns>Returns true if the user was authenticated and allowed entry otherwise false.</returns>
        Task<bool> AuthenticateAsync();
    }
}
