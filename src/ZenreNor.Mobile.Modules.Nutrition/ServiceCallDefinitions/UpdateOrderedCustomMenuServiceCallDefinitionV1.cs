/*
 * Sends changes to the ordered dishes of a referenced custom menu through the patient menu
 * service. The constructor stores the menu reference, the dish list and two flags.
 * ExecuteCallAsync sets template and view on fresh view options and passes everything to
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
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.UpdateOrderedPatientMenuAsync))]
    public class UpdateOrderedCustomMenuServiceCallDefinitionV1 : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        private HiXObjectReference _patientMenu;
        /// <summary>
        /// The caller's list is held by reference, not copied.
        /// </summary>
        private List<OrderedDish> _orderedDishes;
        private bool _noMealOrdered;
        private bool _isChecked;

        protected override string ResultClassId => "NUT_CUSTOMMENU";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Transaction;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.Update;

        /// <summary>
        /// Both flags are forwarded to the service as they are; nothing here checks them against
        /// each other or the dish list.
        /// </summary>
        public UpdateOrderedCustomMenuServiceCallDefinitionV1(HiXObjectReference patientMenu, List<OrderedDish> orderedDishes, bool noMealOrdered, bool isChecked)
        {
            _patientMenu = patientMenu;
            _orderedDishes = orderedDishes;
            _noMealOrdered = noMealOrdered;
            _isChecked = isChecked;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context);
            // Four candidates, V4 down to the unsuffixed name, one fewer than the proceed custom
            // definition.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(new[]
            {
                "CustomMenuForEditDataTemplateV4",
                "CustomMenuForEditDataTemplateV3",
                "CustomMenuForEditDataTemplateV2",
                "CustomMenuForEditDataTemplate"
            });
            // EditableObjects is left as CreateViewOptions set it, unlike in the proceed
            // definitions.
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "CustomMenuForEdit";

            return await GetService(context).UpdateOrderedPatientMenuAsync(_patientMenu, _orderedDishes, _noMealOrdered, _isChecked, options);
        }
    }
}
