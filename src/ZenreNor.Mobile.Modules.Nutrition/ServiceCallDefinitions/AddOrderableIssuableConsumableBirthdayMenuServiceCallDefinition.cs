/*
 * Adds an orderable, issuable, consumable birthday menu for one date through the patient menu
 * service and returns the result in the birthday-menu edit view. Unlike the issued variants, it
 * sends no dish list and no approval flag, only the date and five object references. The
 * constructor stores those values. ExecuteCallAsync sets the template and view name on the view
 * options and makes one service call.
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
    /// The attribute names the same patient-menu operation that ExecuteCallAsync calls, so the two
    /// must change together.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), @"AddOrderableIssuableConsumablePatientMenuAsync")]
    internal sealed class AddOrderableIssuableConsumableBirthdayMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        protected override string ResultClassId => @"NUT_BIRTHDAYMENU";

        /// <summary>
        /// This property is get-only and has no initializer, so it always holds the default value
        /// of ServiceCallDefinitionDataAccessMode.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.View;

        private readonly DateTime _date;
        private readonly HiXObjectReference _menuSelectionType;
        private readonly HiXObjectReference _menuTargetGroup;
        private readonly HiXObjectReference _mealMoment;
        private readonly HiXObjectReference _menuTemplate;
        private readonly HiXObjectReference _recurrencePattern;

        public AddOrderableIssuableConsumableBirthdayMenuServiceCallDefinition(DateTime date, HiXObjectReference menuSelectionType, HiXObjectReference menuTargetGroup, HiXObjectReference mealMoment, HiXObjectReference menuTemplate, HiXObjectReference recurrencePattern)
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
            // The template names are listed from V5 down to the unversioned name. The versioner's
            // awaited result becomes the data template.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(@"BirthdayMenuForEditDataTemplateV5", @"BirthdayMenuForEditDataTemplateV4", @"BirthdayMenuForEditDataTemplateV3", @"BirthdayMenuForEditDataTemplateV2", @"BirthdayMenuForEditDataTemplate");
            // The folder and view name are joined directly, so the folder must carry its own
            // trailing separator.
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "BirthdayMenuForEdit";

            // The options must be ready before this call because they travel with it. The
            // arguments match the constructor's order, with options last.
            return await GetService(context).AddOrderableIssuableConsumablePatientMenuAsync(_date, _menuSelectionType, _menuTargetGroup, _mealMoment, _menuTemplate, _recurrencePattern, options);
        }
    }
}
