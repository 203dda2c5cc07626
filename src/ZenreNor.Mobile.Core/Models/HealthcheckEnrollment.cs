/*
 * Mutable data holder for one enrollment: id, name and lists of addresses, internet URLs and
 * intranet URLs. The constructor stores the given lists as they are, with no copy or null check,
 * so later changes to them show here.
 */
using System.Collections.Generic;

namespace ZenreNor.Mobile.Core.Models
{
    public class HealthcheckEnrollment
    {
        public string Id { get; set; }
        public string EnrollmentName { get; set; }
        public IList<string> EnrollmentAdresses { get; set; }
        public IList<string> EnrollmentInternetUrls { get; set; }
        public IList<string> EnrollmentIntranetUrls { get; set; }

        public HealthcheckEnrollment(string id, string enrollmentName, IList<string> enrollmentAdresses, IList<string> enrollmentInternetUrls, IList<string> enrollmentIntranetUrls)
        {
            Id = id;
            EnrollmentName = enrollmentName;
            EnrollmentAdresses = enrollmentAdresses;
            EnrollmentInternetUrls = enrollmentInternetUrls;
            EnrollmentIntranetUrls = enrollmentIntranetUrls;
        }
    }
}
