/*
 * Holds a settable list of health-check enrollments that callers may read or replace.
 */
using ZenreNor.Mobile.Core.Models;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    public interface IHealthcheckStatusService
    {
        IList<HealthcheckEnrollment> HealthcheckEnrollments { get; set; }
    }
}
