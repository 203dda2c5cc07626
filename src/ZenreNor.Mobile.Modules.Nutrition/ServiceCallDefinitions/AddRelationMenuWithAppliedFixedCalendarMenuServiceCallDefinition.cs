/*
 * Builds one service call that adds a relation menu with a fixed calendar menu applied, for a
 * date, menu selection type, meal moment and target group. It calls the same service operation as
 * AddRegularWithAppliedFixedCalendarMenu. It differs only in its result class id, the
 * compatibility set used to pick the data template, and the edit view name. The constructor stores
 * the inputs. ExecuteCallAsync fills view options from the context, awaits the versioned template,
 * sets the view and forwards everything to the patient menu service, returning one ExchangeObject.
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

    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.AddPatientMenuWithAppliedFixedCalendarMenuAsync))]
    internal sealed class AddRelationMenuWithAppliedFixedCalendarMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        private DateTime _date;
        private HiXObjectReference _menuSelectionType;
        private HiXObjectReference _mealMoment;
        private HiXObjectReference _fixedCalendarMenu;
        private HiXObjectReference _menuTargetGroup;

        /// <summary>
        /// This is the only value besides the template set and the view name that separates this
        /// call from the regular-menu variant, which sends the same arguments.
        /// </summary>
        protected override string ResultClassId => "NUT_RELATIONMENU";
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ModuleFacade;

        /// <summary>
        /// The four references are all HiXObjectReference, so a swapped argument compiles silently.
        /// The order here must match the positional order of the service call below.
        /// </summary>
        public AddRelationMenuWithAppliedFixedCalendarMenuServiceCallDefinition(DateTime date, HiXObjectReference menuSelectionType, HiXObjectReference mealMoment, HiXObjectReference fixedCalendarMenu, HiXObjectReference menuTargetGroup)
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

            // Awaited before the service call so that the options carry the chosen template when
            // they are handed over.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(NutritionCompatibility.RelationMenuForEditDatatemplates);
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "RelationMenuForEdit";

            return await GetService(context).AddPatientMenuWithAppliedFixedCalendarMenuAsync(_date, _menuSelectionType, _mealMoment, _fixedCalendarMenu, _menuTargetGroup, options);
        }
    }
}
