using ZenreNor.Mobile.Analytics.ServiceCallDefinitions;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Analytics.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;


namespace ZenreNor.Mobile.Analytics.Repositories
{
    /// <summary>
    /// Repository for <see cref="PerformanceLoggingService"/>.
    /// </summary>
    /// <seealso cref="Repository" />
    sealed class PerformanceLoggingRepository : Repository
    {
        /// <summary>
        /// Null until Instance is first read, then holds the one PerformanceLoggingRepository that
        /// every later read returns. The private constructor makes Instance the only source. Each
        /// call wraps sessionId, flushId and measurements in a new definition; the measurements
        /// sequence is passed on as given and not enumerated here.
        /// </summary>
        private static PerformanceLoggingRepository _instance;

        /// <summary>
        /// Gets the instance.
        /// </summary>
        public static PerformanceLoggingRepository Instance => _instance ?? (_instance = new PerformanceLoggingRepository());


        /// <summary>
        /// Prevents a default instance of the <see cref="PerformanceLoggingRepository"/> class from being created.
        /// </summary>
        private PerformanceLoggingRepository() { }


        /// <summary>
        /// Gets the service caller for <see cref="PerformanceLoggingService.LogActionMeasurements(HiXObjectReference, int, IEnumerable{ActionMeasurement})"/>.
        /// </summary>
        /// <param name="sessionId">The session identifier.</param>
        /// <param name="flushId">The flush identifier.</param>
        /// <param name="measurements">The measurements.</param>
        /// <returns>The <see cref="IServiceCaller"/>.</returns>
        public IServiceCaller LogActionMeasurementsServiceCaller(
            HiXObjectReference sessionId, int flushId, IEnumerable<ActionMeasurement> measurements) =>
            Factory.CreateServiceCaller(
                new LogActionMeasurementsServiceCallDefinition(sessionId, flushId, measurements));
    }
}
