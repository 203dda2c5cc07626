namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    using System;
    using System.Threading.Tasks;
    using ZenreNor.Mobile.Core.Data.Has;
    using ZenreNor.PlatformServices.Nutrition.Contracts;
    using Core;
    using Core.Data;
    using PlatformServices.Shared.Protocol;

    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.CopyMenuFromPreviousDayAsync))]
    public class CopyExtraMenuFromPreviousDayServiceCallDefinition : HasServiceCallDefinition<IPatientMenuServiceAsync, ExchangeObjectWithStatus<PostObjectStatus>>
    {
        private DateTime _date;
        private HiXObjectReference _menuSelectionType;
        private HiXObjectReference _mealMoment;
        private HiXObjectReference _menuTargetGroup;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ModuleFacade;
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }
        protected override string ResultClassId => "NUT_EXTRAMENU";

        /// <summary>
        /// Three parameters share the HiXObjectReference type, so passing them in a different order
        /// still compiles but reaches the wrong service parameters. The order here matches the call
        /// in ExecuteCallAsync.
        /// </summary>
        public CopyExtraMenuFromPreviousDayServiceCallDefinition(DateTime date, HiXObjectReference menuSelectionType, HiXObjectReference mealMoment, HiXObjectReference menuTargetGroup)
        {
            _date = date;
            _menuSelectionType = menuSelectionType;
            _mealMoment = mealMoment;
            _menuTargetGroup = menuTargetGroup;
        }

        protected override async Task<ExchangeObjectWithStatus<PostObjectStatus>> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceViewOptions options = CreateViewOptions(context, serviceDataOptions: ServiceDataOptions.NoReadOnly);

            // This uses the same template name as the variant for an existing extra menu, so both
            // paths return data shaped alike.
            options.DataTemplate = "ExtraMenuForSameAsYesterday";

            return await GetService(context).CopyMenuFromPreviousDayAsync(_date, _menuSelectionType, _mealMoment, _menuTargetGroup, options);
        }
    }
}
