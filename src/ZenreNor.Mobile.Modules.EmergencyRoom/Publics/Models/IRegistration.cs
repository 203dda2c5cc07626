using System.Collections.Generic;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics;

namespace ZenreNor.Mobile.Modules.EmergencyRoom.Publics.Models
{
    /// <summary>
    /// An emergency room registration: the patient it is for, its status and its fellow practitioners.
    /// </summary>
    public interface IRegistration : IPatientInfo, IObjectsProviderSource
    {
        /// <summary>
        /// The status of the registration.
        /// </summary>
        IStatus Status { get; }

        /// <summary>
        /// The fellow practitioners; empty, never null, when there are none.
        /// </summary>
        IEnumerable<IFellowPractitioner> FellowPractitioners { get; }
    }
}
