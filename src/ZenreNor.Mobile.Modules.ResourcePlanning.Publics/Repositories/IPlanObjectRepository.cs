using System.Collections.Generic;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Data;

using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;

using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Repositories
{
    /// <summary>
    /// This repository contains all the repository functions regarding plan objects.
    /// </summary>
    public interface IPlanObjectRepository : IRepository
    {
        /// <summary>
        /// Gets all the plan objects that are in a given program
        /// </summary>
        /// <param name="program">The program for which to get the plan objects</param>
        /// <returns>A service caller that contains all the plan objects in a program</returns>
        IServiceCaller<IEnumerable<IPlanObject>> GetPlanObjectsForProgram(IProgram program);

        /// <summary>
        /// Gets all the plan objects for a specified physician on a given date, the plan objects are
        /// requested if they have no program place on the specified date for this physician and if there is no block
        /// on the specified date for this physician.
        /// </summary>
        /// <param name="physician">The physician to retrieve the plan objects for</param>
        /// <param name="date">The date for which to retrieve the plan objects</param>
        /// <returns>A service caller that contains all the plan objects of a physician for a date</returns>
        IServiceCaller<IEnumerable<IPlanObject>> GetPlanObjectsWithoutProgramForPhysicianAndDate(IPhysician physician, System.DateTime date);

        /// <summary>
        /// Gets all the plan objects for a specified specialism on a given date, the plan objects are
        /// requested if they have no program place on the specified date for this specialism and if there is no block
        /// on the specified date for this specialism.
        /// </summary>
        /// <param name="specialism">The specialism to retrieve the plan objects for</param>
        /// <param name="date">The date for which to retrieve the plan objects</param>
        /// <returns>A service caller that contains all the plan objects of a specialism for a date</returns>
        IServiceCaller<IEnumerable<IPlanObject>> GetPlanObjectsWithoutProgramForSpecialismAndDate(ISpecialism specialism, System.DateTime date);

        /// <summary>
        /// Get all patient appointments under one group appointment in the form of plan objects.
        /// </summary>
        /// <param name="groupAppointmentId">The group appointment id to retrieve the appointments for</param>
        /// <returns>A service caller that contains all the patient appointments as <see cref="IPlanObject"/></returns>
        IServiceCaller<IEnumerable<IPlanObject>> GePatientAppointmentsInGroupAsPlanObjects(IObjectModel groupAppointmentId);
        
        /// <summary>
        /// Determines if the service call for retrieving patient appointments is available
        /// </summary>
        /// <returns>An awaitable task containing whether or not the servive call is available</returns>
        Task<bool> IsGetPatientAppointmentsInGroupAsPlanObjectsServiceCallerAvailableAsync();
    }
}
