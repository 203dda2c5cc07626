using ZenreNor.Mobile.Modules.Enrollment.Publics.Models;

namespace ZenreNor.Mobile.Modules.Enrollment.Models
{
    /// <inheritdoc />
    public class EnrollmentRequestStatus : IEnrollmentRequestStatus
    {
        /// <summary>
        /// A failed request, with the code shown to the user.
        /// </summary>
        public EnrollmentRequestStatus(int statusCode)
        {
            StatusCode = statusCode;
        }

        /// <summary>
        /// A succeeded request for the given user and enrollment type.
        /// </summary>
        public EnrollmentRequestStatus(string userDescription, EnrollmentType enrollmentType, int statusCode)
        {
            IsSucceeded = true;
            UserDescription = userDescription;
            EnrollmentType = enrollmentType;
            StatusCode = statusCode;
        }

        /// <inheritdoc />
        public bool IsSucceeded { get; }

        /// <inheritdoc />
        public string UserDescription { get; }

        /// <inheritdoc />
        public int StatusCode { get; }

        /// <inheritdoc />
        public EnrollmentType EnrollmentType { get; }
    }
}
