/*
 * Sends a changed birthday menu order to the patient menu service and asks for the result in the
 * birthday-menu edit view. The constructor only stores its five arguments. ExecuteCallAsync builds
 * view options, fills in a data template and a view name, then passes the stored values with those
 * options to UpdateOrderedPatientMenu2Async. The custom, regular and relation menu definitions
 * make the same service call and differ only in result class, template names and view name.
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
    /// <summary>
    /// nameof ties this attribute to the same operation that ExecuteCallAsync calls, so renaming
    /// that operation fails to compile here rather than leaving a stale string.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.UpdateOrderedPatientMenu2Async))]
    public class UpdateOrderedBirthdayMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        /// <summary>
        /// These fields are assigned only in the constructor and read once in ExecuteCallAsync. The
        /// dish list is held by reference, so changes the caller makes to it before the call runs
        /// are sent too.
        /// </summary>
        private HiXObjectReference _patientMenu;
        private List<OrderedDish> _orderedDishes;
        private bool _noMealOrdered;
        private bool _isChecked;
        private HiXObjectReference _preparationRound;

        protected override string ResultClassId
        {
            get { return "NUT_BIRTHDAYMENU"; }
        }

        protected override ClientActionHelperLevel Level
        {
            get { return ClientActionHelperLevel.Normal; }
        }

        /// <summary>
        /// Write mode marks this as an updating call, while the preparation round validation
        /// definitions declare NoAccessRequired.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.Write;

        /// <summary>
        /// Updates the birthday menu
        /// </summary>
        /// <param name="patientMenu">the ordered menu</param>
        /// <param name="orderedDishes">list of ordered dishes</param>
        /// <param name="noMealOrdered">was no meal ordered</param>
        /// <param name="isChecked">is the menu controlled</param>
        /// <param name="preparationRound">the preparation round</param>
        public UpdateOrderedBirthdayMenuServiceCallDefinition(HiXObjectReference patientMenu, List<OrderedDish> orderedDishes, bool noMealOrdered, bool isChecked, HiXObjectReference preparationRound)
        {
            _patientMenu = patientMenu;
            _orderedDishes = orderedDishes;
            _noMealOrdered = noMealOrdered;
            _isChecked = isChecked;
            _preparationRound = preparationRound;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // viewName is null at creation because the view name is assigned explicitly after the
            // template has been resolved.
            var options = CreateViewOptions(context, viewName: null);

            // Templates listed newest first, from V5 down, the same length as the custom and extra
            // menu lists.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(
                "BirthdayMenuForEditDataTemplateV5", "BirthdayMenuForEditDataTemplateV4", "BirthdayMenuForEditDataTemplateV3",
                "BirthdayMenuForEditDataTemplateV2", "BirthdayMenuForEditDataTemplate");

            options.ViewName = ApplicationInfo.ApplicationViewFolder + "BirthdayMenuForEdit";

            // The awaited exchange object from the service is returned unchanged.
            return await GetService(context).UpdateOrderedPatientMenu2Async(_patientMenu, _orderedDishes, _noMealOrdered, _isChecked, _preparationRound, options);
        }
    }
}
