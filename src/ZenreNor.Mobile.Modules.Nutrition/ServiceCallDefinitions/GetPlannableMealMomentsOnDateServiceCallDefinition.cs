/*
 * Fetches, read-only, the meal moments that can be planned on a given date for a menu target
 * group, as a collection. ExecuteCallAsync builds default query options from the context, fixes
 * the filter data template and view, and passes the stored date and target group to
 * GetPlannableMealMomentsOnDateAsync.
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
    [RequiresHasOperation(typeof(IMealMomentServiceAsync), nameof(IMealMomentServiceAsync.GetPlannableMealMomentsOnDateAsync))]
    [RequiresHasDataTemplate("MealMomentOnDateForFilterDataTemplate")]
    public class GetPlannableMealMomentsOnDateServiceCallDefinition : HasCollectionServiceCallDefinition<IMealMomentServiceAsync>
    {
        private readonly DateTime _date;
        private readonly HiXObjectReference _menuTargetGroup;

        protected override string ResultClassId => "NUT_MEALONDATE";
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadOnly;
        /// <summary>
        /// Runs at the validation look-up level, whereas the menu calls in this module use the
        /// all-menu-actions level.
        /// </summary>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ValidationLookUps;

        public GetPlannableMealMomentsOnDateServiceCallDefinition(DateTime date, HiXObjectReference menuTargetGroup)
        {
            _date = date;
            _menuTargetGroup = menuTargetGroup;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Plain query options with no extra data flags. The sorted meal moment query, by
            // contrast, asks for forced extended object references.
            ServiceQueryOptions options = CreateQueryOptions(context);
            options.DataTemplate = "MealMomentOnDateForFilterDataTemplate";
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "MealMomentOnDateForFilter";
            // Passes the stored date and menu target group, followed by the options.
            return await GetService(context).GetPlannableMealMomentsOnDateAsync(_date, _menuTargetGroup, options);
        }
    }
}
