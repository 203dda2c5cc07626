/*
 * Adds an orderable, issuable, consumable extra menu for one date and returns the result in the
 * extra-menu edit view. Unlike the issued extra menu, which uses the extra menu service, this
 * variant calls the patient menu service with a menu selection type and no charge or conflict
 * flags. The constructor captures six values. ExecuteCallAsync prepares the view options and
 * forwards everything in a single call.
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
    /// <summary>
    /// These attributes name the patient-menu operation that ExecuteCallAsync calls and the
    /// unversioned extra-menu template at the end of its template list. Keep all three consistent.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), @"AddOrderableIssuableConsumablePatientMenuAsync")]
	[RequiresHasDataTemplate(@"ExtraMenuForEditDataTemplate")]
    internal sealed class AddOrderableIssuableConsumableExtraMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        /// <summary>
        /// This result class id matches the one on the issued extra menu definition, even though
        /// that definition uses a different service.
        /// </summary>
        protected override string ResultClassId => @"NUT_EXTRAMENU";

        /// <summary>
        /// The property has no initializer or setter, so it holds the default enum value.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.View;

        private readonly DateTime _date;
        private readonly HiXObjectReference _menuSelectionType;
        private readonly HiXObjectReference _menuTargetGroup;
        private readonly HiXObjectReference _mealMoment;
        private readonly HiXObjectReference _menuTemplate;
        private readonly HiXObjectReference _recurrencePattern;

        public AddOrderableIssuableConsumableExtraMenuServiceCallDefinition(DateTime date, HiXObjectReference menuSelectionType, HiXObjectReference menuTargetGroup, HiXObjectReference mealMoment, HiXObjectReference menuTemplate, HiXObjectReference recurrencePattern)
        {
            _date = date;
            _menuSelectionType = menuSelectionType;
            _menuTargetGroup = menuTargetGroup;
            _mealMoment = mealMoment;
            _menuTemplate = menuTemplate;
            _recurrencePattern = recurrencePattern;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context);
            // Template candidates are given newest first, from V5 down to the unversioned name.
            // The versioner's awaited result is stored on the options.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(@"ExtraMenuForEditDataTemplateV5", @"ExtraMenuForEditDataTemplateV4", @"ExtraMenuForEditDataTemplateV3", @"ExtraMenuForEditDataTemplateV2", @"ExtraMenuForEditDataTemplate");
            // The folder is used as given, so it must end with a separator for the name to join
            // cleanly.
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "ExtraMenuForEdit";

            // The options must be filled before this call because they are passed with it. The
            // arguments mirror the constructor's order.
            return await GetService(context).AddOrderableIssuableConsumablePatientMenuAsync(_date, _menuSelectionType, _menuTargetGroup, _mealMoment, _menuTemplate, _recurrencePattern, options);
        }
    }
}
