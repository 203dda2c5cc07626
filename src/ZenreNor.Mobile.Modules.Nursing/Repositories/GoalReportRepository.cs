/*
 * Builds service callers for goal registrations and goal report questionnaires, each wrapping a
 * new service call definition in a caller from the inherited Factory; nothing is invoked here. The
 * shared instance is resolved through the service locator on first access and cached in a static
 * field.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Nursing.Models;
using ZenreNor.Mobile.Modules.Nursing.Publics.Repositories;
using ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.GoalReports;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.Repositories
{
    public class GoalReportRepository : Repository, IGoalReportRepository
    {
        private static GoalReportRepository _instance;

        /// <summary>
        /// Returns an instance of this repository.
        /// </summary>
        public static GoalReportRepository Instance
        {
            // This throws InvalidCastException if the repository registered for
            // IGoalReportRepository is not this class; after the first success the cached object
            // is returned.
            get { return _instance ?? (_instance = (GoalReportRepository) ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IGoalReportRepository>()); }
        }

        /// <summary>
        /// This returns a collection although the method name is singular; the definition it wraps
        /// is the one for active registrations of the given care instance type.
        /// </summary>
        public IServiceCaller<IEnumerable<GoalRegistration>> GetActiveGoalRegistrationForPatientServiceCaller(HiXObjectReference careInstanceTypeId)
        {
            return Factory.CreateCollectionServiceCaller<GoalRegistration>(new GetActiveGoalRegistrationsForPatientServiceCallDefinition(careInstanceTypeId));
        }

        public IServiceCaller<IEnumerable<GoalRegistration>> GetGoalRegistrationsForPatientServiceCaller(HiXObjectReference careInstanceTypeId)
        {
            return Factory.CreateCollectionServiceCaller<GoalRegistration>(new GetGoalRegistrationsForPatientServiceCallDefinition(careInstanceTypeId));
        }

        public IServiceCaller<IObjectModel> GetGoalReportQuestionnaireServiceCaller()
        {
            // Questionnaires come back as the generic object model: the caller exposes
            // IObjectModel, with Core.Data.ObjectModel as the concrete type. Neither questionnaire
            // call takes an id argument.
            return Factory.CreateObjectServiceCaller<IObjectModel, Core.Data.ObjectModel>(new GetGoalReportQuestionnaireServiceCallDefinition());
        }

        public IServiceCaller<IObjectModel> GetGoalReportForPatientQuestionnaireServiceCaller()
        {
            return Factory.CreateObjectServiceCaller<IObjectModel, Core.Data.ObjectModel>(new GetGoalReportForPatientQuestionnaireServiceCallDefinition());
        }

        public IServiceCaller<GoalRegistration> GetGoalRegistrationServiceCaller(HiXObjectReference goalRegistrationId)
        {
            return Factory.CreateObjectServiceCaller<GoalRegistration>(new GetGoalRegistrationServiceCallDefinition(goalRegistrationId));
        }
    }
}
