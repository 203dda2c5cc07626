/*
 * Creates an issued relation menu for one date through the patient menu service and returns the
 * result in the relation-menu edit view. It calls the same service operation with the same
 * arguments as the custom and regular variants. It differs from them only in its result class id,
 * its template list and its view name. The constructor holds the values, and ExecuteCallAsync
 * prepares the options and sends everything in one call.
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
    /// This operation name must match the method called in ExecuteCallAsync.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), @"AddIssuedPatientMenuAsync")]
    public class AddIssuedRelationMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        /// <summary>
        /// The result class id sets this definition apart from the custom and regular ones, which
        /// send identical arguments.
        /// </summary>
        protected override string ResultClassId => @"NUT_RELATIONMENU";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.View;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.Update;

        private readonly DateTime _date;
        /// <summary>
        /// The caller's list is kept by reference, so it should not be modified after construction
        /// unless those changes are meant to be sent.
        /// </summary>
        private readonly List<IssuedDish> _issuedDishes;
        private readonly bool _isIssuedDishesApproved;
        private readonly HiXObjectReference _menuSelectionType;
        private readonly HiXObjectReference _menuTargetGroup;
        private readonly HiXObjectReference _mealMoment;
        private readonly HiXObjectReference _menuTemplate;
        private readonly HiXObjectReference _recurrencePattern;

        public AddIssuedRelationMenuServiceCallDefinition(DateTime date, HiXObjectReference menuSelectionType, List<IssuedDish> issuedDishes, bool isIssuedDishesApproved, HiXObjectReference menuTargetGroup, HiXObjectReference mealMoment, HiXObjectReference menuTemplate, HiXObjectReference recurrencePattern)
        {
            _date = date;
            _menuSelectionType = menuSelectionType;
            _issuedDishes = issuedDishes;
            _isIssuedDishesApproved = isIssuedDishesApproved;
            _menuTargetGroup = menuTargetGroup;
            _mealMoment = mealMoment;
            _menuTemplate = menuTemplate;
            _recurrencePattern = recurrencePattern;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context);
            // The template names come from a shared list in NutritionCompatibility, so version
            // support is maintained there.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(NutritionCompatibility.RelationMenuForEditDatatemplates);
            // No separator is added, so the folder value has to end with one.
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "RelationMenuForEdit";

            // The options are filled first because the service receives them with this call.
            return await GetService(context).AddIssuedPatientMenuAsync(_date, _menuSelectionType, _issuedDishes, _isIssuedDishesApproved, _menuTargetGroup, _mealMoment, _menuTemplate, _recurrencePattern, options);
        }
    }
}
