using ZenreNor.Mobile.Analytics.ServiceCallDefinitions;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Authentication.Models;
using ZenreNor.Mobile.Modules.Authentication.Publics.Models;
using ZenreNor.Mobile.Modules.Authentication.Publics.Repositories;
using ZenreNor.Mobile.Modules.Authentication.ServiceCallDefinitions;

namespace ZenreNor.Mobile.Modules.Authentication.Repositories
{
    /// <summary>
    /// Repository implementation for HiX authentication.
    /// </summary>
    /// <seealso cref="IHiXAuthenticationRepository" />
    /// <seealso cref="Repository" />
    /// <seealso cref="IRepository" />
    internal class HiXAuthenticationRepository : Repository, IHiXAuthenticationRepository
    {
        /// <summary>
        /// Gets a servicecaller that retrieves the Usercode to use for login based on the enviroment setting.
        /// </summary>
        /// <returns>The servicecaller</returns>
        public IServiceCaller<bool> GetUseUserCodeForAuthenticationServiceCaller()
        {
            // The boolean tells whether sign-in should use the usercode for this environment.
            return Factory.CreateServiceCaller(new UseUserCodeForAuthenticationServiceCallDefinition());
        }

        /// <summary>
        /// Gets a servicecaller that retrieves the LADP Usercode to use when no Usercode is available on enrollment.
        /// </summary>
        /// <returns>The servicecaller</returns>
        public IServiceCaller<string> GetMyLdapUserCodeServiceCaller()
        {
            // Used as the fallback usercode when enrollment carries none.
            return Factory.CreateServiceCaller(new GetMyLdapUserCodeServiceCallDefinition());
        }

        /// <summary>
        /// Gets a servicecaller that retrieves if device enrollment can be executed.
        /// </summary>
        /// <returns>The servicecaller</returns>
        public IServiceCaller<bool> GetCanDoDeviceEnrollmentServiceCaller()
        {
            // Only reports whether enrollment is allowed; it does not enroll the device.
            return Factory.CreateServiceCaller(new CanDoDeviceEnrollmentServiceCallDefinition());
        }

        /// <summary>
        /// Gets the <see cref="IMutationUser" />.
        /// </summary>
        /// <returns>An <see cref="IServiceCaller{IMutationUser}" /> that retrieves the <see cref="IMutationUser" />.</returns>
        public IServiceCaller<IMutationUser> GetMutationUserServiceCaller()
        {
            // The response object is wrapped in a MutationUser model.
            return Factory.CreateObjectServiceCaller<IMutationUser, MutationUser>(new GetMutationUserServiceCallDefinition());
        }

        /// <summary>
        /// Gets a servicecaller that retrieves the relay metadata for a specific environment.
        /// </summary>
        /// <param name="environmentId">The environment id.</param>
        /// <returns>The <see cref="IServiceCaller{RelayMetadata}"/>.</returns>
        public IServiceCaller<RelayMetadata> GetRelayMetadataServiceCaller(string environmentId)
        {
            // The environment id selects which environment's relay metadata is returned.
            return Factory.CreateServiceCaller(new HasRelayMetadataServiceCallDefinition(environmentId));
        }
    }
}
