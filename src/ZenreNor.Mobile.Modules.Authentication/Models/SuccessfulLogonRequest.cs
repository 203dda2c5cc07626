/*
 * Data-contract holder for the organisation, user and application ids of a successful log-on. Only
 * UserId can be changed after construction.
 */
using System.Runtime.Serialization;
using ZenreNor.Mobile.Modules.Authentication.Publics.Models;

namespace ZenreNor.Mobile.Modules.Authentication.Models
{
    [DataContract]
    internal class SuccessfulLogonRequest : ISuccessfulLogOnRequest
    {
        /// <summary>
        /// The parameters come in organisation, user, application order, which differs from the
        /// order of the properties.
        /// </summary>
        public SuccessfulLogonRequest(string organisationId, string userId, string applicationId)
        {
            UserId = userId;
            ApplicationId = applicationId;
            OrganisationId = organisationId;
        }

        [DataMember]
        public string UserId { get; set; }

        [DataMember]
        public string ApplicationId { get; }

        [DataMember]
        public string OrganisationId { get; }
    }
}
