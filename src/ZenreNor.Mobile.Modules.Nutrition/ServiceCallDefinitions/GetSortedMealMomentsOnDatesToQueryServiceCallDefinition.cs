/*
 * Queries meal moments on a date for a menu target group through
 * GetSortedMealMomentsOnDatesToQueryAsync, read-only, and returns a collection. It reuses the
 * filter template, view, class id and level of the plannable meal moment lookup. The one
 * difference is that its query options force extended object references.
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
    [RequiresHasOperation(typeof(IMealMomentServiceAsync), nameof(IMealMomentServiceAsync.GetSortedMealMomentsOnDatesToQueryAsync))]
    [RequiresHasDataTemplate("MealMomentOnDateForFilterDataTemplate")]
    public class GetSortedMealMomentsOnDatesToQueryServiceCallDefinition : HasCollectionServiceCallDefinition<IMealMomentServiceAsync>
    {
        private readonly DateTime _date;
        private readonly HiXObjectReference _menuTargetGroup;

        protected override string ResultClassId => "NUT_MEALONDATE";
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadOnly;
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ValidationLookUps;

        public GetSortedMealMomentsOnDatesToQueryServiceCallDefinition(DateTime date, HiXObjectReference menuTargetGroup)
        {
            _date = date;
            _menuTargetGroup = menuTargetGroup;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Forces extended object references, which the plannable meal moment lookup does not
            // request.
            ServiceQueryOptions options = CreateQueryOptions(context, null, null, ServiceDataOptions.ForceExtendedObjectReference);
            options.DataTemplate = "MealMomentOnDateForFilterDataTemplate";
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "MealMomentOnDateForFilter";
            // Sends the stored date and menu target group with the options.
            return await GetService(context).GetSortedMealMomentsOnDatesToQueryAsync(_date, _menuTargetGroup, options);
        }
    }
}
