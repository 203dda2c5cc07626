using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Repositories.Interfaces;
using ZenreNor.Mobile.Core.ServiceCallDefinitions;

namespace ZenreNor.Mobile.Core.Repositories
{
    /// <summary>
    /// Contains service calls that determine the current culture for the logged in user.
    /// </summary>
    public class CultureRepository : Repository, ICultureRepository
    {
        /// <summary>
        /// Retrieves the default culture.
        /// </summary>
        /// <returns>The service caller.</returns>
        public IServiceCaller<string> GetDefaultCultureServiceCaller()
        {
            // The default culture is the fallback when the user has no preferred culture, and is
            // fetched with its own caller.
            return Factory.CreateServiceCaller(
                new GetDefaultCultureServiceCallDefinition());
        }

        /// <summary>
        /// Retrieves the preferred culture of the current user.
        /// </summary>
        /// <returns>The service caller.</returns>
        public IServiceCaller<string> GetMyPreferredCultureServiceCaller()
        {
            // Returns the culture chosen for the logged in user, which can differ from the default
            // one.
            return Factory.CreateServiceCaller(
                new GetMyPreferredCultureServiceCallDefinition());
        }
    }
}
