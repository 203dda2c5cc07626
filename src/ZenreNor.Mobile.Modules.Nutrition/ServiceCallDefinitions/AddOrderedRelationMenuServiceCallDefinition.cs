/*
 * Places an ordered relation menu through AddOrderedPatientMenu2Async on the patient-menu service
 * and returns the resulting exchange object. The constructor captures ten values. ExecuteCallAsync
 * creates view options, awaits a template from
 * NutritionCompatibility.RelationMenuForEditDatatemplates, sets the RelationMenuForEdit view and
 * then calls the service. It shares the NUT_RELATIONMENU result class and template list with the
 * orderable, issuable consumable relation definition, but it targets the ordered-menu operation
 * instead.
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
    /// The operation string has to match the method awaited in ExecuteCallAsync, because no
    /// compiler check links them.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), "AddOrderedPatientMenu2Async")]
    public class AddOrderedRelationMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        /// <summary>
        /// The orderable, issuable consumable relation-menu definition uses the same result class
        /// id.
        /// </summary>
        protected override string ResultClassId => "NUT_RELATIONMENU";
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Medium;
        /// <summary>
        /// The initializer sets WriteOnly, and without a setter it cannot change afterwards.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.WriteOnly;

        /// <summary>
        /// The constructor only stores its arguments. The orderedDishes list stays the caller's
        /// object, so later changes to it are sent.
        /// </summary>
        public AddOrderedRelationMenuServiceCallDefinition(DateTime date, HiXObjectReference menuSelectionType, List<OrderedDish> orderedDishes, bool noMealOrdered, bool isChecked, HiXObjectReference menuTargetGroup, HiXObjectReference mealMoment, HiXObjectReference menuTemplate, HiXObjectReference recurrencePattern, HiXObjectReference preparationRound)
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
            // The templates come from the shared relation list in NutritionCompatibility, which
            // the orderable, issuable consumable relation definition also uses.
            options.DataTemplate = await this.VersionChecker.DataTemplateVersionerAsync(NutritionCompatibility.RelationMenuForEditDatatemplates);
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "RelationMenuForEdit";

            // Both the template and the view must be set before this call, because the options go
            // to the service as its last argument.
            return await GetService(context).AddOrderedPatientMenu2Async(_date, _menuSelectionType, _orderedDishes, _noMealOrdered, _isChecked, _menuTargetGroup, _mealMoment, _menuTemplate, _recurrencePattern, _preparationRound, options);
        }

        /// <summary>
        /// These read-only fields are fixed per instance, so each execution sends identical
        /// arguments apart from any changes to the shared list.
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
