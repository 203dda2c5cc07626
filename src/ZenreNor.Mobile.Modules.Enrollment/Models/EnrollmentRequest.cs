using System;
using System.Text;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Models;

namespace ZenreNor.Mobile.Modules.Enrollment.Models
{
    /// <summary>
    /// The enrollment request read from a scanned access code. The enrollment string is the Base64
    /// (UTF-8) form of the fields enrollment id, organization id, user id, app id, access code,
    /// signature, timestamp, enrollment type (User, Device or LDAP) and correlation id, joined by '|'; a tenth
    /// field, when present, is the address of the enrollment service to enroll against.
    /// </summary>
    public class EnrollmentRequest : IEnrollmentRequest
    {
        private const char Separator = '|';

        /// <inheritdoc />
        public string EnrollmentId { get; private set; }

        /// <inheritdoc />
        public string OrganizationId { get; private set; }

        /// <inheritdoc />
        public string UserId { get; private set; }

        /// <inheritdoc />
        public string AppId { get; private set; }

        /// <inheritdoc />
        public string AccessCode { get; private set; }

        /// <inheritdoc />
        public string Signature { get; private set; }

        /// <inheritdoc />
        public string Timestamp { get; private set; }

        /// <inheritdoc />
        public EnrollmentType EnrollmentType { get; private set; }

        /// <inheritdoc />
        public string CorrelationId { get; private set; }

        /// <summary>
        /// The enrollment service address the string carries, or null to use the active connection cluster.
        /// </summary>
        public string ConnectionString { get; private set; }

        /// <summary>
        /// Reads a request from its enrollment string.
        /// </summary>
        /// <exception cref="ArgumentNullException">No enrollment string is given.</exception>
        /// <exception cref="FormatException">The string is not Base64 or names an unknown enrollment type.</exception>
        /// <exception cref="ArgumentException">The string does not hold the nine fields and an optional address.</exception>
        /// <exception cref="InvalidOperationException">The enrollment id or access code is empty.</exception>
        public static EnrollmentRequest Create(string enrollmentString)
        {
            if (enrollmentString == null)
            {
                throw new ArgumentNullException(nameof(enrollmentString));
            }

            var request = new EnrollmentRequest();
            string[] fields = request.DecodeEnrollmentString(enrollmentString).Split(Separator);
            if (fields.Length != 9 && fields.Length != 10)
            {
                throw new ArgumentException("The enrollment string does not hold the nine enrollment fields and an optional address", nameof(enrollmentString));
            }

            if (!Enum.TryParse(fields[7], true, out EnrollmentType enrollmentType))
            {
                throw new FormatException($"Unknown enrollment type '{fields[7]}'");
            }

            request.EnrollmentId = fields[0];
            request.OrganizationId = fields[1];
            request.UserId = fields[2];
            request.AppId = fields[3];
            request.AccessCode = fields[4];
            request.Signature = fields[5];
            request.Timestamp = fields[6];
            request.EnrollmentType = enrollmentType;
            request.CorrelationId = fields[8];
            request.ConnectionString = fields.Length == 10 ? fields[9] : null;

            if (string.IsNullOrEmpty(request.EnrollmentId) || string.IsNullOrEmpty(request.AccessCode))
            {
                throw new InvalidOperationException("The enrollment string has no enrollment id or access code");
            }

            return request;
        }

        /// <inheritdoc />
        public string EncodeEnrollmentString()
        {
            string fields = string.Join(Separator.ToString(), EnrollmentId, OrganizationId, UserId, AppId, AccessCode, Signature, Timestamp, EnrollmentType, CorrelationId)
                + (ConnectionString == null ? string.Empty : Separator + ConnectionString);
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(fields));
        }

        /// <inheritdoc />
        public string DecodeEnrollmentString(string encodedEnrollmentString)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(encodedEnrollmentString));
        }
    }
}
