using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;

using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Interfaces;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Repositories
{
    /// <summary>
    /// This repositories contains all the repository functions regarding routing providers.
    /// </summary>
    public interface IRoutingRepository : IRepository
    {
        /// <summary>
        /// This method creates a new IRoutingProvider for managing navigation towards an appointment.
        /// On creation, the backend configuration of a site is checked to see if new functions are
        /// available and existing functions are called instead of the provided defaultNavigation.
        /// Multiple conflicts are resolved using a hidden priority setting. If navigation
        /// could not be performed the defaultNavigation is used.
        /// </summary>
        /// <param name="defaultNavigation">Navigation function that is used if nothing else can be performed.</param>
        /// <returns>A ready-to-use IRoutingProvider that navigates using multiple rules for appointments.</returns>
        IRoutingProvider GetAppointmentRoutingProvider(Func<IObjectModel, Task> defaultNavigation);

        /// <summary>
        /// This method creates a new IRoutingProvider for managing navigation towards an appointment slot.
        /// On creation, the backend configuration of a site is checked to see if new functions are
        /// available and existing functions are called instead of the provided defaultNavigation.
        /// Multiple conflicts are resolved using a hidden priority setting. If navigation
        /// could not be performed the defaultNavigation is used.
        /// </summary>
        /// <param name="defaultNavigation">Navigation function that is used if nothing else can be performed.</param>
        /// <returns>A ready-to-use IRoutingProvider that navigates using multiple rules for appointment slots.</returns>
        IRoutingProvider GetAppointmentSlotRoutingProvider(Func<IObjectModel, Task> defaultNavigation);
    }
}
