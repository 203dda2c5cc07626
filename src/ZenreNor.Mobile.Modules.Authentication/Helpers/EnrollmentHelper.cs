/*
 * Answers two questions about stored enrollment: whether the active one is a device enrollment,
 * and which server connections to use for an enrolled environment. Connections are listed in
 * priority order: relay endpoints from HasRelayServer first, then intranet, then internet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Models;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.Authentication.Helpers
{
    public static class EnrollmentHelper
    {
        public static async Task<bool> ActiveEnrollmentIsDeviceEnrollmentAsync()
        {
            var enrollments = await ServiceLocator.Default
                                                  .GetService<IRepositoryService>()
                                                  .GetRepository<IEnrollmentV2Repository>()
                                                  .GetActivePersistedEnrollmentsAsync();

            // Only the first active persisted enrollment is checked. A null or empty result gives
            // false, because a null reference never matches the type pattern.
            var activeEnrollment = enrollments?.FirstOrDefault();
            return activeEnrollment is IDeviceEnrollment;
        }

        public static async Task<List<ConnectionInfo>> CalculateConnectionInfosAsync(EnrolledEnvironment enrolledEnvironment)
        {
            // Starts from the relay connections, which is an empty list when the environment has
            // no relay data, and extends that list in place.
            var connectionInfos = await HasRelayServer.CreateConnectionInfosAsync(enrolledEnvironment.HasRelay);
            if (enrolledEnvironment.Intranet)
            {
                connectionInfos.Add(new ConnectionInfo(enrolledEnvironment.Environment.Intranet));
            }

            // Internet is skipped when intranet was added with the same address, so the same server is
            // not listed twice.
            if (enrolledEnvironment.Internet && (!enrolledEnvironment.Intranet || enrolledEnvironment.Environment.Internet != enrolledEnvironment.Environment.Intranet))
            {
                connectionInfos.Add(new ConnectionInfo(enrolledEnvironment.Environment.Internet));
            }

            return connectionInfos;
        }
    }
}
