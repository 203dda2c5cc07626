/*
 * Holds a settable list of healthcheck enrollments as shared state; it does no loading or checking
 * itself.
 */
namespace ZenreNor.Mobile.Core.Services
{
    using ZenreNor.Mobile.Core.Models;
    using ZenreNor.Mobile.Core.Services.Interface;
    using System.Collections.Generic;

    internal sealed class HealthcheckStatusService : IHealthcheckStatusService
    {
        public IList<HealthcheckEnrollment> HealthcheckEnrollments { get; set; }
    }
}
