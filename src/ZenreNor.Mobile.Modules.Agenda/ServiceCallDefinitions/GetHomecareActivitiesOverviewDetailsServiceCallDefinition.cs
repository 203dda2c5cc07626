/*
 * Loads the homecare activities overview for one physician on a single day. The physician and date
 * are stored at construction. Execution builds view options from the overview details template and
 * view, asks the service for a range that starts and ends on that day, and returns the first
 * object of the response.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <inheritdoc />
    [RequiresHasOperation(typeof(IAgendaServiceAsync), nameof(IAgendaServiceAsync.GetHomecareActivityDetailsForExecutorAndDateRangeAsync))]
    [RequiresHasDataTemplate(DataTemplates.HomecareActivitiesOverviewDetailsTemplate)]
    internal class GetHomecareActivitiesOverviewDetailsServiceCallDefinition : HasObjectServiceCallDefinition<IAgendaServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        private readonly IPhysician _physicianId;
        private readonly System.DateTime _date;

        /// <inheritdoc />
        protected override string ResultClassId => ClassIds.HomecareActivitiesOverview;

        /// <inheritdoc />
        public GetHomecareActivitiesOverviewDetailsServiceCallDefinition(IPhysician physician, System.DateTime date)
        {
            _physicianId = physician;
            _date = date;
        }

        /// <summary>
        /// Leaves the physician null and the date at its default value.
        /// </summary>
        private GetHomecareActivitiesOverviewDetailsServiceCallDefinition() { }
        /// <inheritdoc />
        [SuppressMessage("ReSharper", "RedundantNameQualifier", Justification = "to force people to type the namespace name explicitly.")]
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Data;

        /// <inheritdoc />
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var serviceViewOptions = CreateViewOptions(context, DataTemplates.HomecareActivitiesOverviewDetailsTemplate, Views.HomecareActivitiesOverviewDetails, ServiceDataOptions.IncludeData);

            // Both range bounds use _date.Date, which drops the time: a date of 14:30 on some day
            // queries from midnight to midnight of that same day.
            var exchangeObject = await GetService(context).GetHomecareActivityDetailsForExecutorAndDateRangeAsync(_physicianId.ObjectId, _date.Date, _date.Date, serviceViewOptions);

            // First() throws InvalidOperationException if the service returns an empty sequence;
            // any further items are ignored.
            return exchangeObject.First();
        }
    }
}
