using System.Runtime.Serialization;
using ZenreNor.Mobile.Modules.Enrollment.Publics;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Models;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Models.Enum;

namespace ZenreNor.Mobile.Modules.Enrollment.Models
{
    /// <summary>
    /// The enrollment the enrollment service returns, with the service's lowercase camel-case wire
    /// names like the other response shapes.
    /// </summary>
    [DataContract(Namespace = Constants.DtoNamespace)]
    public class ResponseEnrollmentObject : ILdapResponseEnrollmentObject
    {
        /// <inheritdoc />
        [DataMember(Name = "id")]
        public string Id { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "providerId")]
        public string ProviderId { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "userDescription")]
        public string UserDescription { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "userName")]
        public string UserName { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "status")]
        public EnrollmentStatus StatusData { get; private set; }

        /// <inheritdoc />
        [DataMember(Name = "additionalInformation")]
        public string AdditionalInformation { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "appId")]
        public string AppId { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "message")]
        public string Message { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "configuration")]
        public EnrollmentResponseConfiguration Configuration { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "healthcareInstitutionName")]
        public string HealthcareInstitutionName { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "ldapUserCode")]
        public string LdapUserCode { get; set; }
    }
}
