using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.EmergencyRoom.Publics.Models
{
    /// <summary>
    /// The options of the registrations overview filter, with the preselected defaults.
    /// </summary>
    public interface IFilterData : IObjectModel
    {
        /// <summary>
        /// The locations to choose from.
        /// </summary>
        IEnumerable<IObjectModel> Locations { get; }

        /// <summary>
        /// The specialisms to choose from.
        /// </summary>
        IEnumerable<IObjectModel> Specialisms { get; }

        /// <summary>
        /// The practitioners to choose from.
        /// </summary>
        IEnumerable<IObjectModel> Practitioners { get; }

        /// <summary>
        /// The registration statuses to choose from.
        /// </summary>
        IEnumerable<IObjectModel> Statuses { get; }

        /// <summary>
        /// The preselected location when the filter is first shown.
        /// </summary>
        IObjectModel DefaultLocation { get; }

        /// <summary>
        /// The preselected specialisms.
        /// </summary>
        IEnumerable<IObjectModel> DefaultSpecialisms { get; }
    }
}
