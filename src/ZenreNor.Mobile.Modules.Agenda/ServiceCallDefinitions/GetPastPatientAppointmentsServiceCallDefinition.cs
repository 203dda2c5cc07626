/*
 * Asks the shared patient appointment call for past appointments only, and orders them oldest
 * first by planned start date and then by planned start time.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;
using SortOption = ZenreNor.PlatformServices.Shared.Protocol.SortOption;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <summary>
    //      Service to get the past Appointments from/for a patient
    /// </summary>
    public class GetPastPatientAppointmentsServiceCallDefinition : GetPatientAppointmentsBaseServiceCallDefinition
    {
        /// <summary>
        /// Passes false for future and true for past appointments, in the order the base
        /// constructor takes them.
        /// </summary>
        public GetPastPatientAppointmentsServiceCallDefinition() : base(false, true)
        {
        }

        protected override ServiceQueryOptions CreateQueryOptions(ServiceCallContext context)
        {
            var queryOptions = base.CreateQueryOptions(context);
            // Date is added before time, so date is the main key and time only breaks ties on the
            // same date. Both are appended after any sort options the base already put in the
            // list.
            queryOptions.SortOptions.Add(new SortOption("PlanObject.StartDatePlan", SortDirection.Ascending));
            queryOptions.SortOptions.Add(new SortOption("PlanObject.StartTimePlan", SortDirection.Ascending));

            return queryOptions;
        }
    }
}
