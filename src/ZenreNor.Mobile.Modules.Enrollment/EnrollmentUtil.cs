/*
 * Derives an account key string for an enrollment.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.Enrollment.Models;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Models;
using ZenreNor.Mobile.Modules.Enrollment.Repositories;
using ZenreNor.Mobile.Modules.Enrollment.ViewModels;

namespace ZenreNor.Mobile.Modules.Enrollment
{
    internal static class EnrollmentUtil
    {
        public static string GetEnrollmentAccountId(this Publics.Models.Enrollment enrollment)
        {
            // Only an IDeviceEnrollment of type Device gets the fixed key; every other enrollment
            // yields ProviderId_UserName, e.g. "p1" and "user1" give "p1_user1", and a null
            // UserName gives "p1_".
            if (enrollment is IDeviceEnrollment deviceEnrollment && deviceEnrollment.EnrollmentType == EnrollmentType.Device)
                return "DeviceEnrollment";
            return $"{enrollment.ProviderId}_{enrollment.UserName}";
        }
    }
}
