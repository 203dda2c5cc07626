using System.Collections.Generic;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Data;

using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;

using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Repositories
{
    /// <summary>
    /// This repository contains all the repository functions regarding programs.
    /// </summary>
    public interface IProgramRepository : IRepository
    {
        /// <summary>
        /// Gets all the programs for a physician on a certain date
        /// </summary>
        /// <param name="physician">The physician to retrieve the programs for</param>
        /// <param name="date">The date for which to retrieve the programs</param>
        /// <returns>A service caller that contains all the programs of a physician for a date</returns>
        IServiceCaller<IEnumerable<IProgram>> GetProgramsForPhysicianAndDate(IObjectModel physician, System.DateTime date);

        /// <summary>
        /// Gets all the programs for a specialism on a certain date
        /// </summary>
        /// <param name="specialism">The specialism to retrieve the programs for</param>
        /// <param name="date">The date for which to retrieve the programs</param>
        /// <returns>A service caller that contains all the programs of a specialism for a date</returns>
        IServiceCaller<IEnumerable<IProgram>> GetProgramsForSpecialismAndDate(ISpecialism specialism, System.DateTime date);

        /// <summary>
        /// Determines if the service call for <see cref="IProgram"/> for a specialism on a given date is available
        /// on the backend.
        /// </summary>
        /// <returns>An awaitable task containing whether or not the service call for a specialism on a given date is available</returns>
        Task<bool> IsGetProgramsForSpecialismAndDateServiceCallerAvailableAsync();
        
        /// <summary>
        /// Gets all specialisms accessible for the currently logged in user
        /// </summary>
        /// <returns>A service caller that contains a list of specialisms that are available</returns>
        IServiceCaller<IEnumerable<ISpecialism>> GetSpecialismsForCurrentUser();

        /// <summary>
        /// Gets all program resource maps for a physician on a certain date
        /// </summary>
        /// <param name="physician">The physician for which to retrieve the program resource maps</param>
        /// <param name="date">The date for which to retrieve the program resource maps</param>
        /// <returns>A service caller that contains all the program resource maps of a physician for a date</returns>
        IServiceCaller<IEnumerable<IProgramResourceMap>> GetProgramResourceMapsForPhysicianAndDate(IPhysician physician, System.DateTime date);

        /// <summary>
        /// Gets all program resource maps for a specialism on a certain date
        /// </summary>
        /// <param name="specialism">The specialism to retrieve the program resource maps for</param>
        /// <param name="date">The date for which to retrieve the program resource maps</param>
        /// <returns>A service caller that contains all the program resource maps of a specialism for a date</returns>
        IServiceCaller<IEnumerable<IProgramResourceMap>> GetProgramResourceMapsForSpecialismAndDate(ISpecialism specialism, System.DateTime date);

        /// <summary>
        /// Determines if the service call for <see cref="IProgramResourceMap"/>s on a given date is available
        /// on the backend.
        /// </summary>
        /// <returns>An awaitable task containing whether or not the service call for the <see cref="IProgramResourceMap"/> collection on a given date is available</returns>
        Task<bool> IsProgramResourceMapCollectionServiceCallerAvailableAsync();
    }
}
