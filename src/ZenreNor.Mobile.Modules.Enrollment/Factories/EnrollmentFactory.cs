/*
 * Turns an enrollment service response into the enrollment that is stored. Each public method
 * creates the right Enrollment subtype and passes it to the shared Fill, which copies the common
 * response fields. The method then sets what only that subtype carries: the device enrollment
 * type, or the LDAP user code and domain.
 */
using ZenreNor.Mobile.Modules.Enrollment.Models;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Models;

namespace ZenreNor.Mobile.Modules.Enrollment.Factories
{
    /// <summary>
    /// Builds the stored enrollment from the enrollment service's response.
    /// </summary>
    internal static class EnrollmentFactory
    {
        /// <summary>
        /// A plain user enrollment.
        /// </summary>
        public static Publics.Models.Enrollment CreateFromResponse(IResponseEnrollmentObject response)
        {
            return Fill(new Publics.Models.Enrollment(), response);
        }

        /// <summary>
        /// A device enrollment of the given type.
        /// </summary>
        public static Publics.Models.Enrollment CreateDeviceEnrollment(IResponseEnrollmentObject response, EnrollmentType enrollmentType)
        {
            var enrollment = Fill(new DeviceEnrollment(), response);
            // Set after Fill, because Fill copies only the base Enrollment fields and leaves this
            // one untouched.
            enrollment.EnrollmentType = enrollmentType;
            return enrollment;
        }

        /// <summary>
        /// An enrollment for the response's LDAP user code.
        /// </summary>
        public static Publics.Models.Enrollment CreateLdapEnrollmentFromResponse(ILdapResponseEnrollmentObject response)
        {
            var enrollment = Fill(new LdapEnrollment(), response);
            // The split is at the first '@'. For example, "abc@xyz" gives user code "abc" and
            // domain "xyz", while a value without '@' leaves the domain null.
            enrollment.SetUserCodeAndDomain(response.LdapUserCode);
            return enrollment;
        }

        /// <summary>
        /// Generic, so each caller gets its own subtype back without a cast. The constraint lets
        /// Fill set the base properties on any subtype.
        /// </summary>
        private static TEnrollment Fill<TEnrollment>(TEnrollment enrollment, IResponseEnrollmentObject response) where TEnrollment : Publics.Models.Enrollment
        {
            // Only these nine response fields are copied, each as it stands, so nulls in the
            // response stay null.
            enrollment.Id = response.Id;
            enrollment.ProviderId = response.ProviderId;
            enrollment.UserDescription = response.UserDescription;
            enrollment.UserName = response.UserName;
            enrollment.StatusData = response.StatusData;
            enrollment.AdditionalInformation = response.AdditionalInformation;
            enrollment.Message = response.Message;
            enrollment.Configuration = response.Configuration;
            enrollment.HealthcareInstitutionName = response.HealthcareInstitutionName;
            return enrollment;
        }
    }
}
