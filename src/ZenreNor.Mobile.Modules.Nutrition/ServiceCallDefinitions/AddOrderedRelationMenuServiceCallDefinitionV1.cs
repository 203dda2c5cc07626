using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Nutrition.Contracts.Dishes;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    /// <summary>
    /// Guarded by the AddOrderedPatientMenuAsync operation on IPatientMenuServiceAsync. Creates an
    /// order for a relation menu and returns the result in its edit view.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), "AddOrderedPatientMenuAsync")]
    public class AddOrderedRelationMenuServiceCallDefinitionV1 :
        HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        /// <summary>
        /// De datum waarvan de menu informatie moet worden opgehaald
        /// </summary>
        private DateTime _date;

        /// <summary>
        /// De verschillende gerechten die in volgorde van priority 1, 2 en 3 zijn geordend als alternatieven voor het bestelde gerecht van het aangemaakte menu.
        /// </summary>
        private List<OrderedDish> _orderedDishes;

        /// <summary>
        /// Deze geeft aan dat er geen maaltijd nodig is
        /// </summary>
        private bool _noMealOrdered;

        /// <summary>
        /// Indicatie of het menu al bekeken is
        /// </summary>
        private bool _isChecked;

        /// <summary>
        /// Het HIX object type bij deze call wat betrokken is
        /// </summary>
        private HiXObjectReference _menuSelectionType;

        /// <summary>
        /// De id van een doelgroep, zoals bijvoorbeeld een patienten dieet, nuchter, extra eten, etc.
        /// </summary>
        private HiXObjectReference _menuTargetGroup;

        /// <summary>
        /// Deze geeft het moment aan van de maaltijd.
        /// </summary>
        private HiXObjectReference _mealMoment;

        /// <summary>
        /// De id van een specifiek menu uit een doelgroep.
        /// </summary>
        private HiXObjectReference _menuTemplate;

        /// <summary>
        /// Patroon van het aanmaken. MvpMenu - Geen, MvpMenuSamedaybirthday - Geen, MvpMenuSelection - Dagelijkse, MvpMenu - Wekelijks
        /// </summary>
        private HiXObjectReference _recurrencePattern;

        /// <summary>
        /// Update mode, because this call creates an order rather than only reading data.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } =
            ServiceCallDefinitionDataAccessMode.Update;

        /// <summary>
        /// Class id of the returned object. It is fixed here, unlike the definitions that take a
        /// classId argument.
        /// </summary>
        protected override string ResultClassId => "NUT_RELATIONMENU";

        /// <summary>
        /// Complete level is used for this write call. The read calls for templates and meal groups
        /// use BestEffort.
        /// </summary>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Complete;

        /// <summary>
        /// Roept de AddOrderedPatientMenu service call aan.
        /// Aanmaken van een bestelling met een vast menu, zoals het geval kan zijn bij een Nuchter, Bariatrisch, Diabetische dieet.
        /// </summary>
        /// <param name="date">De datum waarvan de menu informatie moet worden opgehaald</param>
        /// <param name="menuSelectionType">Het HIX object type bij deze call wat betrokken is</param>
        /// <param name="orderedDishes">De verschillende gerechten die in volgorde van priority 1, 2 en 3 zijn geordend als alternatieven voor het bestelde gerecht van het aangemaakte menu.</param>
        /// <param name="noMealOrdered">Deze geeft aan dat er geen maaltijd nodig is</param>
        /// <param name="isChecked">Indicatie of het menu al bekeken is</param>
        /// <param name="menuTargetGroup">De id van een doelgroep, zoals bijvoorbeeld een patienten dieet, nuchter, extra eten, etc.</param>
        /// <param name="mealMoment">Deze geeft het moment aan van de maaltijd.</param>
        /// <param name="menuTemplate">De id van een specifiek menu uit een doelgroep.</param>
        /// <param name="recurrencePattern">Patroon van het aanmaken. MvpMenu - Geen, MvpMenuSamedaybirthday - Geen, MvpMenuSelection - Dagelijkse, MvpMenu - Wekelijks</param>
        public AddOrderedRelationMenuServiceCallDefinitionV1(DateTime date,
            HiXObjectReference menuSelectionType, List<OrderedDish> orderedDishes, bool noMealOrdered,
            bool isChecked, HiXObjectReference menuTargetGroup, HiXObjectReference mealMoment,
            HiXObjectReference menuTemplate, HiXObjectReference recurrencePattern)
        {
            // Every argument is stored unchanged for the later ExecuteCallAsync. No value is
            // checked for null here.
            _date = date;
            _menuSelectionType = menuSelectionType;
            // The list reference is kept, not copied. Changes the caller makes before execution
            // will be in the order that is sent.
            _orderedDishes = orderedDishes;
            _noMealOrdered = noMealOrdered;
            _isChecked = isChecked;
            _menuTargetGroup = menuTargetGroup;
            _mealMoment = mealMoment;
            _menuTemplate = menuTemplate;
            _recurrencePattern = recurrencePattern;
        }

        /// <inheritdoc />
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Template and view start as null here and are set on the next lines, before the call
            // goes out.
            var options = CreateViewOptions(
                context, null, null);
            // Names are listed newest first, from V5 down to the unversioned name. The newest one
            // the server supports is used. A new version must go at the front to be preferred.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(
                "RelationMenuForEditDataTemplateV5",
                "RelationMenuForEditDataTemplateV4",
                "RelationMenuForEditDataTemplateV3",
                "RelationMenuForEditDataTemplateV2",
                "RelationMenuForEditDataTemplate");
            // The view name gets the application view folder as its prefix, so it resolves inside
            // this app's views.
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "RelationMenuForEdit";

            // The argument order must match the service signature. Several neighbouring parameters
            // have the same HiXObjectReference type, so a swap would still compile.
            return await GetService(context).AddOrderedPatientMenuAsync(_date,
                _menuSelectionType, _orderedDishes, _noMealOrdered,
                _isChecked, _menuTargetGroup, _mealMoment,
                _menuTemplate, _recurrencePattern, options);
        }
    }
}
