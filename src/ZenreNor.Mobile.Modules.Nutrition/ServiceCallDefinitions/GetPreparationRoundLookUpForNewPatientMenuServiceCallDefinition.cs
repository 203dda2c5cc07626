/*
 * Looks up preparation rounds for a patient menu that does not exist yet, described by its date,
 * selection type, target group, meal moment, template and recurrence pattern. It is read-only and
 * returns a collection. ExecuteCallAsync requests extended object references, fixes the
 * preparation round template and view, and forwards the six stored values to
 * GetPreparationRoundLookUpForNewPatientMenuAsync. The existing-menu lookup uses the same class
 * id, template and view but takes only a menu reference.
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
    [RequiresHasOperation(typeof(IPreparationRoundServiceAsync), nameof(IPreparationRoundServiceAsync.GetPreparationRoundLookUpForNewPatientMenuAsync))]
    public class GetPreparationRoundLookUpForNewPatientMenuServiceCallDefinition : HasCollectionServiceCallDefinition<IPreparationRoundServiceAsync>
    {
        private readonly DateTime _date;
        private readonly HiXObjectReference _menuSelectionType;
        private readonly HiXObjectReference _menuTargetGroup;
        private readonly HiXObjectReference _mealMoment;
        private readonly HiXObjectReference _menuTemplate;
        private readonly HiXObjectReference _recurrencePattern;

        /// <summary>
        /// Shares this class id with the lookup for an existing patient menu.
        /// </summary>
        protected override string ResultClassId => "NUT_KITCHENCAP";
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadOnly;
        /// <summary>
        /// Level is an auto-property initialized once per instance rather than an expression-bodied
        /// property. It still yields the same constant on every read.
        /// </summary>
        protected override ClientActionHelperLevel Level { get; } = ClientActionHelperLevel.AllClientActionsForMenu;

        public GetPreparationRoundLookUpForNewPatientMenuServiceCallDefinition(DateTime date,
                                                                               HiXObjectReference menuSelectionType,
                                                                               HiXObjectReference menuTargetGroup,
                                                                               HiXObjectReference mealMoment,
                                                                               HiXObjectReference menuTemplate,
                                                                               HiXObjectReference recurrencePattern)

        {
            _date = date;
            _menuSelectionType = menuSelectionType;
            _menuTargetGroup = menuTargetGroup;
            _mealMoment = mealMoment;
            _menuTemplate = menuTemplate;
            _recurrencePattern = recurrencePattern;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Forces extended object references in the returned collection. The two null arguments
            // are passed as they are.
            ServiceQueryOptions options = CreateQueryOptions(context, null, null, ServiceDataOptions.ForceExtendedObjectReference);
            options.DataTemplate = "PreparationRoundDataTemplate";
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "PreparationRound";
            // Arguments follow the constructor order, with the options last.
            return await GetService(context).GetPreparationRoundLookUpForNewPatientMenuAsync(_date, _menuSelectionType, _menuTargetGroup, _mealMoment, _menuTemplate,
                                                                                             _recurrencePattern, options);
        }
    }
}
