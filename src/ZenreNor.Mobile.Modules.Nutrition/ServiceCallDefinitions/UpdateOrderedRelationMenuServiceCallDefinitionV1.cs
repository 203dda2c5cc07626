/*
 * Sends the updated ordered dishes of a referenced relation menu to the patient menu service,
 * following the same store-then-forward flow as the other update definitions. ExecuteCallAsync
 * builds the view options and sets the RelationMenuForEdit template and view. It then passes menu,
 * dishes, both flags and options to UpdateOrderedPatientMenuAsync.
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
    public class UpdateOrderedRelationMenuServiceCallDefinitionV1 : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        private HiXObjectReference _patientMenu;
        private List<OrderedDish> _orderedDishes;
        private bool _noMealOrdered;
        private bool _isChecked;

        /// <summary>
        /// Same class id as the proceed relation definition.
        /// </summary>
        protected override string ResultClassId => "NUT_RELATIONMENU";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Transaction;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.Update;

        /// <summary>
        /// Two bool parameters sit side by side, so swapping noMealOrdered and isChecked at a call
        /// site would still compile.
        /// </summary>
        public UpdateOrderedRelationMenuServiceCallDefinitionV1(HiXObjectReference patientMenu, List<OrderedDish> orderedDishes, bool noMealOrdered, bool isChecked)
        {
            _patientMenu = patientMenu;
            _orderedDishes = orderedDishes;
            _noMealOrdered = noMealOrdered;
            _isChecked = isChecked;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context);
            // Candidates go from V5 down to the unsuffixed name; the awaited result becomes the
            // template before the view name is set.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(new[]
            {
                "RelationMenuForEditDataTemplateV5",
                "RelationMenuForEditDataTemplateV4",
                "RelationMenuForEditDataTemplateV3",
                "RelationMenuForEditDataTemplateV2",
                "RelationMenuForEditDataTemplate"
            });
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "RelationMenuForEdit";

            // An exception from the service propagates uncaught to the caller.
            return await GetService(context).UpdateOrderedPatientMenuAsync(_patientMenu, _orderedDishes, _noMealOrdered, _isChecked, options);
        }
    }
}
