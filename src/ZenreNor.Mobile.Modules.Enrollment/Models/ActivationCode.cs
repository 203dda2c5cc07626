using System.Runtime.Serialization;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Models;

namespace ZenreNor.Mobile.Modules.Enrollment.Models
{
    /// <summary>
    /// The activation code of an enrollment, kept in secure storage; the one-time log-on values
    /// are calculated from it.
    /// </summary>
    [DataContract]
    [DataStructureVersion(1)]
    public class ActivationCode : IActivationCode
    {
        /// <inheritdoc />
        [DataMember]
        public string EnrollmentId { get; private set; }

        /// <inheritdoc />
        [DataMember]
        public string Code { get; private set; }

        /// <summary>
        /// Creates the activation code of an enrollment.
        /// </summary>
        public static ActivationCode Create(string enrollmentId, string code)
        {
            return new ActivationCode { EnrollmentId = enrollmentId, Code = code };
        }
    }
}
