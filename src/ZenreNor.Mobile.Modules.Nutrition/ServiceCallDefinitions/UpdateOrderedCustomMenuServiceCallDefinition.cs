/*
 * Sends a changed custom menu order to the patient menu service, with the result shaped by the
 * custom-menu edit template and view. ExecuteCallAsync first completes the view options. It then
 * forwards the stored menu reference, dish list, two flags and preparation round to
 * UpdateOrderedPatientMenu2Async in constructor order.
 */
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
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.UpdateOrderedPatientMenu2Async))]
    public class UpdateOrderedCustomMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        /// <summary>
        /// Assigned once in the constructor and only read afterwards. The dish list is the caller's
        /// own List instance, not a copy.
        /// </summary>
        private HiXObjectReference _patientMenu;
        private List<OrderedDish> _orderedDishes;
        private bool _noMealOrdered;
        private bool _isChecked;
        private HiXObjectReference _preparationRound;

        protected override string ResultClassId
        {
            // Apart from the template and view names, this id is the only value that differs from
            // the birthday, regular and relation definitions, which call the same service
            // operation.
            get { return "NUT_CUSTOMMENU"; }
        }

        protected override ClientActionHelperLevel Level
        {
            get { return ClientActionHelperLevel.Normal; }
        }

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.Write;

        /// <summary>
        /// Updates the custom menu
        /// </summary>
        /// <param name="patientMenu">the ordered menu</param>
        /// <param name="orderedDishes">list of ordered dishes</param>
        /// <param name="noMealOrdered">was no meal ordered</param>
        /// <param name="isChecked">is the menu controlled</param>
        /// <param name="preparationRound">the preparation round</param>
        public UpdateOrderedCustomMenuServiceCallDefinition(HiXObjectReference patientMenu, List<OrderedDish> orderedDishes, bool noMealOrdered, bool isChecked, HiXObjectReference preparationRound)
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

            // The candidates run from V5 down to the unsuffixed template. The awaited result is
            // stored before the view name is set, so the options are complete when the service is
            // called.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(
                "CustomMenuForEditDataTemplateV5", "CustomMenuForEditDataTemplateV4", "CustomMenuForEditDataTemplateV3", 
                "CustomMenuForEditDataTemplateV2","CustomMenuForEditDataTemplate");
            
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "CustomMenuForEdit";

            // The preparation round is forwarded as given. Nothing here checks it or the dish list
            // for null.
            return await GetService(context).UpdateOrderedPatientMenu2Async(_patientMenu, _orderedDishes, _noMealOrdered, _isChecked, _preparationRound, options);
        }
    }
}
