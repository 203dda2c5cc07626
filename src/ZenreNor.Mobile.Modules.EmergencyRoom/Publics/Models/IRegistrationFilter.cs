using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.EmergencyRoom.Publics.Models
{
    /// <summary>
    /// The selection of the registrations overview filter, as object references for the registration query.
    /// </summary>
    public interface IRegistrationFilter
    {
        /// <summary>
        /// The selected location.
        /// </summary>
        HiXObjectReference LocationId { get; }

        /// <summary>
        /// The selected specialisms.
        /// </summary>
        HiXCollectionReference SpecialismIds { get; }

        /// <summary>
        /// The selected practitioner.
        /// </summary>
        HiXObjectReference PractitionerId { get; }

        /// <summary>
        /// The selected registration statuses.
        /// </summary>
        HiXCollectionReference StatusIds { get; }

        /// <summary>
        /// Takes the selection over from the filters of the overview.
        /// </summary>
        Task SetFilterValueAsync(IEnumerable<IFilter> allFilters);
    }
}
