using ZenreNor.Mobile.Analytics.ServiceCallDefinitions;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Analytics.Contracts.Performance;
using System.Collections.Generic;


namespace ZenreNor.Mobile.Analytics.Repositories
{
    /// <summary>
    /// Repository for <see cref="LPTService"/>.
    /// </summary>
    /// <seealso cref="Repository" />
    sealed class LPTRepository : Repository
    {
        /// <summary>
        /// Stays null until Instance is first read, which builds the single LPTRepository; every
        /// later read returns that same object. The private constructor leaves Instance as the only
        /// way to get one. Each caller method builds a new call definition, so sessions and
        /// activity lists are not stored here.
        /// </summary>
        private static LPTRepository _instance;

        /// <summary>
        /// Gets the instance.
        /// </summary>
        public static LPTRepository Instance => _instance ?? (_instance = new LPTRepository());


        /// <summary>
        /// Prevents a default instance of the <see cref="LPTRepository"/> class from being created.
        /// </summary>
        private LPTRepository() { }


        /// <summary>
        /// Gets the service caller for the active session.
        /// </summary>
        public IServiceCaller<LPTSession> GetActiveSessionServiceCaller() =>
        Factory.CreateServiceCaller(new GetActiveSessionServiceCallDefinition());


        /// <summary>
        /// Gets the service caller for <see cref="LPTService.LogActivities(LPTSession, System.Collections.Generic.List{ActivityModel})"/>.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="activities">The activities.</param>
        /// <returns>The <see cref="IServiceCaller"/>.</returns>
        public IServiceCaller LogLptActivitiesServiceCaller(LPTSession session, List<ActivityModel> activities) =>
            Factory.CreateServiceCaller(new LogLPTActivitiesServiceCallDefinition(session, activities));
    }
}
