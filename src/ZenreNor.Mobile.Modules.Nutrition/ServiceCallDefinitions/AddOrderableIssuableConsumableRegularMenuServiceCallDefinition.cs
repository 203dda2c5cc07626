/*
 * Adds an orderable, issuable consumable regular menu for one date through the patient-menu
 * service and returns the service's exchange object. The constructor only captures a date and five
 * object references. ExecuteCallAsync then builds view options from the call context and gives
 * them a versioned data template and the RegularMenuForEdit view. It then forwards every captured
 * value, unchanged and in constructor order, to AddOrderableIssuableConsumablePatientMenuAsync.
 */
#region Namespace imports

using System;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Nutrition.Contracts.Dishes;
using ZenreNor.Mobile.Modules.Nutrition.Publics;

#endregion

namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    /// <summary>
    /// The operation named in the second attribute is a plain string, so nothing but care keeps it
    /// equal to the method awaited in ExecuteCallAsync; renaming either side needs the other
    /// changed too.
    /// </summary>
    [RequiresHasDataTemplate("RegularMenuForEditDataTemplate")]
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), "AddOrderableIssuableConsumablePatientMenuAsync")]
    internal sealed class AddOrderableIssuableConsumableRegularMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        protected override string ResultClassId => "NUT_REGULARMENU";
        /// <summary>
        /// This property is never assigned, so it reports the default value of
        /// ServiceCallDefinitionDataAccessMode, not the WriteOnly setting that the AddOrdered
        /// definitions choose.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Medium;

        public AddOrderableIssuableConsumableRegularMenuServiceCallDefinition(DateTime date, HiXObjectReference menuSelectionType, HiXObjectReference menuTargetGroup, HiXObjectReference mealMoment, HiXObjectReference menuTemplate, HiXObjectReference recurrencePattern)
        {
            _date = date;
            _menuSelectionType = menuSelectionType;
            _menuTargetGroup = menuTargetGroup;
            _mealMoment = mealMoment;
            _menuTemplate = menuTemplate;
            _recurrencePattern = recurrencePattern;
        }

        /// <summary>
        /// The options object must get its data template and view name before the service call,
        /// because it is passed as the last argument. The template candidates come from
        /// NutritionCompatibility.RegularMenuForEditDatatemplates, the same list that
        /// AddOrderedRegularMenuServiceCallDefinition uses.
        /// </summary>
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = this.CreateViewOptions(context);
            options.DataTemplate = await this.VersionChecker.DataTemplateVersionerAsync(NutritionCompatibility.RegularMenuForEditDatatemplates);
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "RegularMenuForEdit";

            return await GetService(context).AddOrderableIssuableConsumablePatientMenuAsync(_date, _menuSelectionType, _menuTargetGroup, _mealMoment, _menuTemplate, _recurrencePattern, options);
        }

        /// <summary>
        /// These read-only copies of the constructor arguments are fixed at construction, so
        /// running the call again sends the same values.
        /// </summary>
        private readonly DateTime _date;
        private readonly HiXObjectReference _menuSelectionType;
        private readonly HiXObjectReference _menuTargetGroup;
        private readonly HiXObjectReference _mealMoment;
        private readonly HiXObjectReference _menuTemplate;
        private readonly HiXObjectReference _recurrencePattern;
    }
}
