/*
 * Sends the updated ordered dishes of a referenced regular menu to the patient menu service. The
 * constructor keeps the menu reference, the dish list and the no-meal and checked flags.
 * ExecuteCallAsync adds template and view to fresh view options before forwarding all of them to
 * UpdateOrderedPatientMenuAsync.
 */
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
    /// Shares this operation with the custom and relation update definitions; the menu kind only
    /// shows in class id, template and view.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.UpdateOrderedPatientMenuAsync))]
    public class UpdateOrderedRegularMenuServiceCallDefinitionV1 : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        private HiXObjectReference _patientMenu;
        private List<OrderedDish> _orderedDishes;
        private bool _noMealOrdered;
        private bool _isChecked;

        protected override string ResultClassId => "NUT_REGULARMENU";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Transaction;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.Update;

        public UpdateOrderedRegularMenuServiceCallDefinitionV1(HiXObjectReference patientMenu, List<OrderedDish> orderedDishes, bool noMealOrdered, bool isChecked)
        {
            _patientMenu = patientMenu;
            _orderedDishes = orderedDishes;
            _noMealOrdered = noMealOrdered;
            _isChecked = isChecked;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context);
            // Inline V5-to-unsuffixed list rather than the NutritionCompatibility one used by the
            // proceed regular definition.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(new[]
            {
                "RegularMenuForEditDataTemplateV5",
                "RegularMenuForEditDataTemplateV4",
                "RegularMenuForEditDataTemplateV3",
                "RegularMenuForEditDataTemplateV2",
                "RegularMenuForEditDataTemplate"
            });
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "RegularMenuForEdit";

            // Arguments go in constructor order with the options last, and the result is returned
            // unchanged.
            return await GetService(context).UpdateOrderedPatientMenuAsync(_patientMenu, _orderedDishes, _noMealOrdered, _isChecked, options);
        }
    }
}
