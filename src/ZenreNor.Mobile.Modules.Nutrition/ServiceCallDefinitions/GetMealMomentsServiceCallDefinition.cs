/*
 * Fetches the meal moments for one date and menu target group as a collection from the menu
 * service, tagged with result class NUT_MEAL. The constructor captures both arguments. The
 * ExecuteCallAsync override builds query options from the call context, points them at the Meal
 * view under the application's view folder, and passes the stored values on unchanged.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    internal sealed class GetMealMomentsServiceCallDefinition : HasCollectionServiceCallDefinition<IMenuServiceAsync>
    {
        /// <summary>
        /// Passed through as given, so any time-of-day part also reaches the service.
        /// </summary>
        private DateTime _date;
        private HiXObjectReference _menuTargetGroupId;

        protected override string ResultClassId { get; } = "NUT_MEAL";

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode
        {
            get { return ServiceCallDefinitionDataAccessMode.ApplicationContext; }
        }

        protected override ClientActionHelperLevel Level
        {
            get { return ClientActionHelperLevel.Required; }
        }

        public GetMealMomentsServiceCallDefinition(DateTime date, HiXObjectReference menuTargetGroupId)
        {
            _date = date;
            _menuTargetGroupId = menuTargetGroupId;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateQueryOptions(context);
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "Meal";

            return await GetService(context).GetMealMomentsAsync(_date, _menuTargetGroupId, options);
        }
    }
}
