/*
 * Builds service callers for the nursing activity plan. Each method packs its arguments into a
 * matching service call definition and hands it to the inherited Factory, which returns an
 * IServiceCaller typed for a single value, one object or a collection. None of these methods runs
 * a call; the returned caller decides when to run it. The paging check is the exception: it only
 * asks a caller whether its service is available. A shared instance is resolved once through the
 * service locator and cached in a static field.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Nursing.Models;
using ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.ActivityPlan;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models;
using ZenreNor.Mobile.Modules.Nursing.Publics.Repositories;
using ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.ActivityPlan.Legacy;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;

namespace ZenreNor.Mobile.Modules.Nursing.Repositories
{
    public class ActivityPlanRepository : Repository, IActivityPlanRepository
    {
        /// <summary>
        /// Holds the result of the first Instance access and stays null until then.
        /// </summary>
        private static ActivityPlanRepository _instance;

        /// <summary>
        /// Returns an instance of this repository.
        /// </summary>
        public static ActivityPlanRepository Instance
        {
            // On first access this asks the repository service for whatever is registered under
            // IActivityPlanRepository and casts it. The cast throws InvalidCastException if that
            // registration is another type. Later reads return the cached object without asking
            // again.
            get { return _instance ?? (_instance = (ActivityPlanRepository) ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IActivityPlanRepository>()); }
        }

        public IServiceCaller<IEnumerable<Activity>> GetNursingActivitiesForPatientServiceCaller(HiXObjectReference selectedViewId, HiXObjectReference shiftId, bool groupByCategory, bool hideCompletedActivities, DateTime startDate, DateTime endDate)
        {
            // The six arguments go into the definition in the order received. Nothing here checks
            // that startDate precedes endDate or validates the two flags.
            GetNursingActivitiesForPatientServiceCallDefinition getNursingActivitiesForPatientServiceCallDefinition = new GetNursingActivitiesForPatientServiceCallDefinition(selectedViewId,
                                                                                                                                                                            shiftId,
                                                                                                                                                                            groupByCategory,
                                                                                                                                                                            hideCompletedActivities,
                                                                                                                                                                            startDate,
                                                                                                                                                                            endDate);
            return Factory.CreateCollectionServiceCaller<Activity>(getNursingActivitiesForPatientServiceCallDefinition);
        }

        public IServiceCaller<bool> GetIsUserAllowedToMoveActivitiesServiceCaller()
        {
            return base.Factory.CreateServiceCaller<bool>(new IsUserAllowedToMoveActivitiesServiceCallDefinition());
        }

        public IServiceCaller<IEnumerable<Activity>> GetMoveActivitiesServiceCaller(HiXCollectionReference activitiesToMove, DateTime toDate)
        {
            // Every activity named by the collection reference goes into one definition with a
            // single target date, so the whole move is one call whose result is a collection of
            // Activity.
            MoveActivityServiceCallDefinition moveActivitiesServiceCallDefinition = new MoveActivityServiceCallDefinition(activitiesToMove, toDate);
            return Factory.CreateCollectionServiceCaller<Activity>(moveActivitiesServiceCallDefinition);
        }

        public IServiceCaller<Activity> GetNursingActivityServiceCaller(HiXObjectReference activityId)
        {
            return Factory.CreateObjectServiceCaller<Activity>(new GetNursingActivityServiceCallDefinition(activityId));
        }

        public IServiceCaller<bool> GetCanAddActivityServiceCaller()
        {
            return base.Factory.CreateServiceCaller<bool>(new CanAddActivityServiceCallDefinition());
        }

        public IServiceCaller<IActivity> GetAddTextOrderActivityServiceCaller(HiXObjectReference selectedViewId, HiXObjectReference viewItemId, string text, DateTime dateTime)
        {
            // The caller is typed to IActivity, with Activity given as the second type argument as
            // the concrete type for the result.
            return Factory.CreateObjectServiceCaller<IActivity, Activity>(new AddTextOrderActivityServiceCallDefinition(selectedViewId, viewItemId, text, dateTime));
        }

        public IServiceCaller<IActivity> GetAddNoteActivityServiceCaller(HiXObjectReference selectedViewId, HiXObjectReference viewItemId, string text, DateTime dateTime)
        {
            // This has the same shape as the text order call; only the definition type differs.
            return Factory.CreateObjectServiceCaller<IActivity, Activity>(new AddNoteActivityServiceCallDefinition(selectedViewId, viewItemId, text, dateTime));
        }

        public IServiceCaller<IEnumerable<ActivityView>> GetMyNursingActivityViewsServiceCaller()
        {
            return Factory.CreateCollectionServiceCaller<ActivityView>(new GetMyNursingActivityViewsServiceCallDefinition());
        }

        public IServiceCaller<ActivityView> GetNursingActivityViewServiceCaller(HiXObjectReference activityViewId)
        {
            return Factory.CreateObjectServiceCaller<ActivityView>(new GetNursingActivityViewServiceCallDefinition(activityViewId));
        }

        /// <summary>
        /// The result is a plain int rather than a model, so this uses the same single-value
        /// factory method as the two bool checks.
        /// </summary>
        public IServiceCaller<int> GetMaxTextLengthForOrderServiceCaller()
        {
            return base.Factory.CreateServiceCaller<int>(new GetMaxTextLengthForOrderServiceCallDefinition());
        }

        public IServiceCaller<IEnumerable<Shift>> GetNursingShiftsServiceCaller()
        {
            return Factory.CreateCollectionServiceCaller<Shift>(new GetNursingShiftsServiceCallDefinition());
        }

        public IServiceCaller<IEnumerable<Shift>> GetShiftsForActivityPlanFilterServiceCaller()
        {
            return this.Factory.CreateCollectionServiceCaller<Shift>(new GetShiftsForActivityPlanFilterServiceCallDefinition());
        }

        public System.Threading.Tasks.Task<bool> IsGetNursingActivitiesForPatientWithPagingEnabledAsync()
        {
            // The definition is built with no arguments because this caller is never run. It
            // exists only so IsAvailableAsync can report whether the service behind that
            // definition is available.
            IServiceCaller<IEnumerable<IActivity>> availabilityChecker = Factory.CreateCollectionServiceCaller<IActivity, Activity>(new GetNursingActivitiesForPatientServiceCallDefinition());
            return availabilityChecker.IsAvailableAsync();
        }

        public IServiceCaller<IEnumerable<Activity>> NursingActivitiesForPatientServiceCaller(HiXObjectReference selectedView, DateTime startDate, DateTime endDate)
        {
            // Unlike GetNursingActivitiesForPatientServiceCaller, this takes only a view and a
            // date range, with no shift or flags, and wraps a different definition type.
            NursingActivitiesForPatientServiceCallDefinition serviceCallDefinition = new NursingActivitiesForPatientServiceCallDefinition(selectedView, startDate, endDate);
            return Factory.CreateCollectionServiceCaller<Activity>(serviceCallDefinition);
        }
    }
}
