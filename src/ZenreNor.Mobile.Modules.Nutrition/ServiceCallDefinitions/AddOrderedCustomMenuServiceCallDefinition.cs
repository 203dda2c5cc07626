/*
 * Places an ordered custom menu through AddOrderedPatientMenu2Async on the patient-menu service
 * and returns the resulting exchange object. The construction and call flow are the same as for
 * the birthday, regular and relation definitions. Only the result class NUT_CUSTOMMENU, the custom
 * data-template candidates and the CustomMenuForEdit view differ. The constructor captures ten
 * values, and ExecuteCallAsync completes the view options before it forwards those values.
 */
#region Namespace imports

using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Nutrition.Contracts.Dishes;
using ZenreNor.Mobile.Modules.Nutrition.Publics;

#endregion

namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    /// <summary>
    /// This attribute repeats the operation name as a string, and that string must be kept aligned
    /// with the method called below.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), "AddOrderedPatientMenu2Async")]
    public class AddOrderedCustomMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        protected override string ResultClassId => "NUT_CUSTOMMENU";
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Medium;
        /// <summary>
        /// WriteOnly is set by the initializer and cannot change afterwards, because the property
        /// has only a getter.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.WriteOnly;

        /// <summary>
        /// The constructor only stores its arguments and does no validation. A null reference or
        /// list reaches the service exactly as it was given, and the list is shared with the
        /// caller, not copied.
        /// </summary>
        public AddOrderedCustomMenuServiceCallDefinition(DateTime date, HiXObjectReference menuSelectionType, List<OrderedDish> orderedDishes, bool noMealOrdered, bool isChecked, HiXObjectReference menuTargetGroup, HiXObjectReference mealMoment, HiXObjectReference menuTemplate, HiXObjectReference recurrencePattern, HiXObjectReference preparationRound)
        {
            _date = date;
            _menuSelectionType = menuSelectionType;
            _orderedDishes = orderedDishes;
            _noMealOrdered = noMealOrdered;
            _isChecked = isChecked;
            _menuTargetGroup = menuTargetGroup;
            _mealMoment = mealMoment;
            _menuTemplate = menuTemplate;
            _recurrencePattern = recurrencePattern;
            _preparationRound = preparationRound;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = this.CreateViewOptions(context);
            // The five custom-menu template names run from V5 to the unversioned form, and the
            // versioner receives all of them in that order.
            options.DataTemplate = await this.VersionChecker.DataTemplateVersionerAsync("CustomMenuForEditDataTemplateV5", "CustomMenuForEditDataTemplateV4", "CustomMenuForEditDataTemplateV3", "CustomMenuForEditDataTemplateV2", "CustomMenuForEditDataTemplate");
            // The view name is the application view folder string with CustomMenuForEdit appended
            // directly, with nothing inserted between them.
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "CustomMenuForEdit";

            // The options must carry both template and view before this call because the service
            // receives them as its last argument. Same-typed neighbours, such as noMealOrdered and
            // isChecked, would compile even if swapped.
            return await GetService(context).AddOrderedPatientMenu2Async(_date, _menuSelectionType, _orderedDishes, _noMealOrdered, _isChecked, _menuTargetGroup, _mealMoment, _menuTemplate, _recurrencePattern, _preparationRound, options);
        }

        /// <summary>
        /// The list field is read-only, but its contents stay mutable through any other reference
        /// to the same list.
        /// </summary>
        private readonly DateTime _date;
        private readonly HiXObjectReference _menuSelectionType;
        private readonly List<OrderedDish> _orderedDishes;
        private readonly bool _noMealOrdered;
        private readonly bool _isChecked;
        private readonly HiXObjectReference _menuTargetGroup;
        private readonly HiXObjectReference _mealMoment;
        private readonly HiXObjectReference _menuTemplate;
        private readonly HiXObjectReference _recurrencePattern;
        private readonly HiXObjectReference _preparationRound;
    }
}
