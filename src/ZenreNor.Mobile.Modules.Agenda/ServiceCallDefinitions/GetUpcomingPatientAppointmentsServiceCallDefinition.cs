/*
 * Extends the base patient-appointment query so results come back earliest first, sorted by
 * planned start date and then by planned start time.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    public class GetUpcomingPatientAppointmentsServiceCallDefinition : GetPatientAppointmentsBaseServiceCallDefinition
    {
        public GetUpcomingPatientAppointmentsServiceCallDefinition() : base(true, false) {}

        protected override ServiceQueryOptions CreateQueryOptions(ServiceCallContext context)
        {
            var queryOptions = base.CreateQueryOptions(context);
            // The date sort is added first, so the time sort only orders appointments on the same
            // date. Swapping these two adds would break chronological order.
            queryOptions.SortOptions.Add(new SortOption("PlanObject.StartDatePlan", SortDirection.Ascending));
            queryOptions.SortOptions.Add(new SortOption("PlanObject.StartTimePlan", SortDirection.Ascending));
            return queryOptions;
        }
    }
}
