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
    /// Guarded by the UpdateOrderedPatientMenuAsync operation on IPatientMenuServiceAsync. Updates
    /// the ordered dishes of a birthday menu fetched earlier.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), "UpdateOrderedPatientMenuAsync")]
    public class
        UpdateOrderedBirthdayMenuServiceCallDefinitionV1 : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        /// <summary>
        /// Het gegenereerde PatientMenu bij het verrassingsmenu
        /// </summary>
        private HiXObjectReference _patientMenu;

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
        /// Update mode, because this call changes the ordered dishes.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } =
            ServiceCallDefinitionDataAccessMode.Update;

        /// <summary>
        /// Fixed class id for the returned birthday menu.
        /// </summary>
        protected override string ResultClassId => "NUT_BIRTHDAYMENU";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Complete;

        /// <summary>
        /// Roept de UpdateOrderedPatientMenu service call aan.
        /// Update van de besteld gerechten van het menu uit service GetPatientMenu. Het menu MV:0022533 gaat hiervan uit.
        /// </summary>
        /// <param name="patientMenu">Het gegenereerde PatientMenu bij het verrassingsmenu</param>
        /// <param name="orderedDishes">De verschillende gerechten die in volgorde van priority 1, 2 en 3 zijn geordend als alternatieven voor het bestelde gerecht van het aangemaakte menu.</param>
        /// <param name="noMealOrdered">Deze geeft aan dat er geen maaltijd nodig is</param>
        /// <param name="isChecked">Indicatie of het menu al bekeken is</param>
        public UpdateOrderedBirthdayMenuServiceCallDefinitionV1(HiXObjectReference patientMenu,
            List<OrderedDish> orderedDishes, bool noMealOrdered, bool isChecked)
        {
            // The menu reference and the dish list are stored as given. The list is not copied.
            _patientMenu = patientMenu;
            _orderedDishes = orderedDishes;
            _noMealOrdered = noMealOrdered;
            _isChecked = isChecked;
        }

        /// <inheritdoc />
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Template and view start as null and are set on the next lines, before the call goes
            // out.
            var options = CreateViewOptions(context, null, null);
            // Names are listed newest first. The newest one the server supports becomes the data
            // template.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(
                "BirthdayMenuForEditDataTemplateV5",
                "BirthdayMenuForEditDataTemplateV4",
                "BirthdayMenuForEditDataTemplateV3",
                "BirthdayMenuForEditDataTemplateV2",
                "BirthdayMenuForEditDataTemplate");
            // The view name gets the application view folder as its prefix.
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "BirthdayMenuForEdit";

            // Only the menu reference, the dishes and the two flags are sent. No date or meal
            // moment is part of this update.
            return await GetService(context).UpdateOrderedPatientMenuAsync(_patientMenu,
                _orderedDishes, _noMealOrdered, _isChecked, options);
        }
    }
}
