using System;
using System.Runtime.Serialization;
using ZenreNor.Mobile.Modules.Enrollment.Publics;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Models;

namespace ZenreNor.Mobile.Modules.Enrollment.Models
{
    /// <summary>
    /// An enrollment whose user logs on with an LDAP user code, optionally with a domain
    /// ("usercode@domain").
    /// </summary>
    [DataContract(Namespace = Constants.DtoNamespace)]
    public class LdapEnrollment : Publics.Models.Enrollment, ILdapEnrollment
    {
        /// <summary>
        /// Creates an empty LDAP enrollment.
        /// </summary>
        public LdapEnrollment()
        {
        }

        /// <summary>
        /// Creates an LDAP enrollment from an existing enrollment; the user code is set separately.
        /// </summary>
        public LdapEnrollment(Publics.Models.Enrollment enrollment) : base(enrollment)
        {
        }

        /// <inheritdoc />
        [DataMember]
        public string UserCode { get; private set; }

        /// <inheritdoc />
        [DataMember]
        public string Domain { get; private set; }

        /// <summary>
        /// Stores a log-on name: the part before '@' is the user code, the part after it the domain.
        /// </summary>
        public void SetUserCodeAndDomain(string logOnName)
        {
            int separatorIndex = logOnName.IndexOf('@');
            UserCode = separatorIndex < 0 ? logOnName : logOnName.Substring(0, separatorIndex);
            Domain = separatorIndex < 0 ? null : logOnName.Substring(separatorIndex + 1);
        }

        /// <inheritdoc />
        public bool CheckUserCode(string userCode)
        {
            return string.Equals(UserCode, userCode, StringComparison.OrdinalIgnoreCase);
        }

        /// <inheritdoc />
        public bool CheckUserCodeDomain(string userCode)
        {
            return string.Equals(GetLogOnName(), userCode, StringComparison.OrdinalIgnoreCase);
        }

        /// <inheritdoc />
        public string GetLogOnName()
        {
            return string.IsNullOrEmpty(Domain) ? UserCode : UserCode + "@" + Domain;
        }
    }
}
