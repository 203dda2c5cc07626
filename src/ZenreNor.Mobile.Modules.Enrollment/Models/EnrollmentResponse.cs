using ZenreNor.Mobile.Modules.Enrollment.Publics.Models;

namespace ZenreNor.Mobile.Modules.Enrollment.Models
{
    /// <inheritdoc />
    public class EnrollmentResponse : IEnrollmentResponse
    {
        /// <inheritdoc />
        public IResponseEnrollmentObject EnrollmentObject { get; set; }

        /// <inheritdoc />
        public int StatusCode { get; set; }
    }
}
