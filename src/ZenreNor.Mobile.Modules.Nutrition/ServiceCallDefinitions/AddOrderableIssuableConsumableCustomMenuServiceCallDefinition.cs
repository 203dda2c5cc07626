/*
 * Adds an orderable, issuable, consumable custom menu for one date through the patient menu
 * service and returns the result in the custom-menu edit view. It uses the same operation and
 * argument set as the birthday variant, and differs only in result class id, template names and
 * view name. It also declares that it needs the base custom-menu data template. The constructor
 * stores the values, and ExecuteCallAsync sends them in one call.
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
    /// Both attributes must stay consistent with ExecuteCallAsync. One names the operation it
    /// calls, and the other names the unversioned custom-menu template that ends the list passed to
    /// the versioner.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), @"AddOrderableIssuableConsumablePatientMenuAsync")]
	[RequiresHasDataTemplate(@"CustomMenuForEditDataTemplate")]
    internal sealed class AddOrderableIssuableConsumableCustomMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        /// <summary>
        /// This is the same result class id that the issued custom menu definition uses.
        /// </summary>
        protected override string ResultClassId => @"NUT_CUSTOMMENU";

        /// <summary>
        /// No value is assigned anywhere, so this stays at the enum's default value.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.View;

        private readonly DateTime _date;
        private readonly HiXObjectReference _menuSelectionType;
        private readonly HiXObjectReference _menuTargetGroup;
        private readonly HiXObjectReference _mealMoment;
        private readonly HiXObjectReference _menuTemplate;
        private readonly HiXObjectReference _recurrencePattern;

        public AddOrderableIssuableConsumableCustomMenuServiceCallDefinition(DateTime date, HiXObjectReference menuSelectionType, HiXObjectReference menuTargetGroup, HiXObjectReference mealMoment, HiXObjectReference menuTemplate, HiXObjectReference recurrencePattern)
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
            // The names run newest first, from V5 down to the unversioned template named in the
            // attribute above.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(@"CustomMenuForEditDataTemplateV5", @"CustomMenuForEditDataTemplateV4", @"CustomMenuForEditDataTemplateV3", @"CustomMenuForEditDataTemplateV2", @"CustomMenuForEditDataTemplate");
            // The concatenation adds no separator, so the folder value needs its own.
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "CustomMenuForEdit";

            // The options are completed before this point because they are sent with the call.
            return await GetService(context).AddOrderableIssuableConsumablePatientMenuAsync(_date, _menuSelectionType, _menuTargetGroup, _mealMoment, _menuTemplate, _recurrencePattern, options);
        }
    }
}
