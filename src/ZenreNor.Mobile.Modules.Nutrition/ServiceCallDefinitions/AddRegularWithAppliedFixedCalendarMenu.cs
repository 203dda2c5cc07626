/*
 * Builds one service call that asks the patient menu service to add a regular menu for a date,
 * menu selection type, meal moment and target group, with a fixed calendar menu applied. The
 * constructor only stores the five arguments. ExecuteCallAsync builds view options from the call
 * context, sets a versioned data template and the edit view name, and passes the stored values
 * with those options to the service. It returns the single ExchangeObject the service gives back.
 */
namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    using System;
    using System.Threading.Tasks;
    using ZenreNor.Mobile.Core;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Data.Has;
    using ZenreNor.PlatformServices.Nutrition.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;

    /// <summary>
    /// nameof ties the operation name to the interface member, so renaming that service method
    /// breaks the build instead of leaving a stale string here.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.AddPatientMenuWithAppliedFixedCalendarMenuAsync))]
    internal sealed class AddRegularWithAppliedFixedCalendarMenu : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        private DateTime _date;
        private HiXObjectReference _menuSelectionType;
        private HiXObjectReference _mealMoment;
        private HiXObjectReference _fixedCalendarMenu;
        private HiXObjectReference _menuTargetGroup;

        protected override string ResultClassId => "NUT_REGULARMENU";
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ModuleFacade;

        /// <summary>
        /// Four of the parameters share the HiXObjectReference type. Swapping two of them still
        /// compiles but sends the values to the wrong service parameters, so keep this order in
        /// step with the call in ExecuteCallAsync.
        /// </summary>
        public AddRegularWithAppliedFixedCalendarMenu(DateTime date, HiXObjectReference menuSelectionType, HiXObjectReference mealMoment, HiXObjectReference fixedCalendarMenu, HiXObjectReference menuTargetGroup)
        {
            _date = date;
            _menuSelectionType = menuSelectionType;
            _mealMoment = mealMoment;
            _fixedCalendarMenu = fixedCalendarMenu;
            _menuTargetGroup = menuTargetGroup;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceViewOptions options = CreateViewOptions(context);

            // This template lookup is awaited before the service call because the options object
            // is handed to the service in whatever state it has at that point.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(NutritionCompatibility.RegularMenuForEditDatatemplates);
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "RegularMenuForEdit";

            return await GetService(context).AddPatientMenuWithAppliedFixedCalendarMenuAsync(_date, _menuSelectionType, _mealMoment, _fixedCalendarMenu, _menuTargetGroup, options);
        }
    }
}
