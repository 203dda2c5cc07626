/*
 * Builds service callers that fetch plan objects by program, by physician and date, by specialism
 * and date, or as patient appointments within a group. Each method only pairs a service call
 * definition with the factory and returns the caller without running it. Results are typed as
 * IPlanObject, with PlanObject as the model type. One method lets callers check whether the
 * group-appointment call is supported before they use it.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Repositories;
using ZenreNor.Mobile.Modules.ResourcePlanning.ServiceCallDefinitions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IPlanObject = ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models.IPlanObject;
using PlanObject = ZenreNor.Mobile.Modules.ResourcePlanning.Models.PlanObject;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Repositories
{
    public class PlanObjectRepository : Repository, IPlanObjectRepository
    {
        public IServiceCaller<IEnumerable<IPlanObject>> GetPlanObjectsForProgram(Publics.Models.IProgram program)
        {
            // The program's ObjectId is read here, so a null program fails before any caller is
            // built; the same holds for the physician and specialism arguments below.
            return Factory.CreateCollectionServiceCaller<IPlanObject, PlanObject>(
                new GetPlanObjectsForProgramServiceCallDefinition(program.ObjectId));
        }

        public IServiceCaller<IEnumerable<IPlanObject>> GetPlanObjectsWithoutProgramForPhysicianAndDate(SystemResources.Publics.Models.IPhysician physician, DateTime date)
        {
            return Factory.CreateCollectionServiceCaller<IPlanObject, PlanObject>(
                new GetPlanObjectsWithoutProgramForPhysicianAndDateServiceCallDefinition(physician.ObjectId, date));
        }

        public IServiceCaller<IEnumerable<IPlanObject>> GetPlanObjectsWithoutProgramForSpecialismAndDate(SystemResources.Publics.Models.ISpecialism specialism, DateTime date)
        {
            return Factory.CreateCollectionServiceCaller<IPlanObject, PlanObject>(
                new GetPlanObjectsWithoutProgramForSpecialismAndDateServiceCallDefinition(specialism.ObjectId, date));
        }

        /// <summary>
        /// The group appointment is passed to the definition whole, as an IObjectModel, not as its
        /// ObjectId like the other methods pass their arguments.
        /// </summary>
        public IServiceCaller<IEnumerable<IPlanObject>> GePatientAppointmentsInGroupAsPlanObjects(IObjectModel groupAppointmentId)
        {
            return Factory.CreateCollectionServiceCaller<IPlanObject, PlanObject>(
                new GetPatientAppointmentsInGroupAsPlanObjectServiceCallDefinition(groupAppointmentId));
        }

        /// <summary>
        /// Asks the VersionChecker about the definition type itself, so no instance or group
        /// appointment is needed to check support.
        /// </summary>
        public Task<bool> IsGetPatientAppointmentsInGroupAsPlanObjectsServiceCallerAvailableAsync()
        {
           return VersionChecker.IsAvailableAsync<GetPatientAppointmentsInGroupAsPlanObjectServiceCallDefinition>();
        }
    }
}
