/*
 * Sends a changed relation menu order to the patient menu service and asks for the relation-menu
 * edit view. It has the same structure as the regular menu definition: store five values, complete
 * the view options from a shared template list, then call UpdateOrderedPatientMenu2Async.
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
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.UpdateOrderedPatientMenu2Async))]
    public class UpdateOrderedRelationMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        /// <summary>
        /// Only the constructor writes these fields. ExecuteCallAsync reads each one exactly once.
        /// </summary>
        private HiXObjectReference _patientMenu;
        private List<OrderedDish> _orderedDishes;
        private bool _noMealOrdered;
        private bool _isChecked;
        private HiXObjectReference _preparationRound;

        protected override string ResultClassId
        {
            // Result class id for relation menus. It is the main value, besides the view and
            // template names, that separates this class from the other patient menu updates.
            get { return "NUT_RELATIONMENU"; }
        }

        protected override ClientActionHelperLevel Level
        {
            get { return ClientActionHelperLevel.Normal; }
        }

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.Write;

        public UpdateOrderedRelationMenuServiceCallDefinition(HiXObjectReference patientMenu, List<OrderedDish> orderedDishes, bool noMealOrdered, bool isChecked, HiXObjectReference preparationRound)
        {
            _patientMenu = patientMenu;
            _orderedDishes = orderedDishes;
            _noMealOrdered = noMealOrdered;
            _isChecked = isChecked;
            _preparationRound = preparationRound;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context, viewName: null);

            // The template candidates come from
            // NutritionCompatibility.RelationMenuForEditDatatemplates, so their order and versions
            // are managed there rather than in this file.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(NutritionCompatibility.RelationMenuForEditDatatemplates);
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "RelationMenuForEdit";

            // The preparation round and flags pass straight through to the service without checks.
            return await GetService(context).UpdateOrderedPatientMenu2Async(_patientMenu, _orderedDishes, _noMealOrdered, _isChecked, _preparationRound, options);
        }
    }
}
