/*
 * Creates an issued custom menu for one date through the patient menu service and asks for the
 * result in the custom-menu edit view. The constructor only stores its arguments in readonly
 * fields. ExecuteCallAsync builds view options from the call context, sets the data template and
 * view name on them, and then passes the stored values with those options in a single service
 * call. The constructor sends nothing; the request goes out only when ExecuteCallAsync runs.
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
    /// The interface and operation named here are the ones ExecuteCallAsync calls, so a change to
    /// that call needs the same change in this attribute.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), @"AddIssuedPatientMenuAsync")]
    public class AddIssuedCustomMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        protected override string ResultClassId => @"NUT_CUSTOMMENU";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.View;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.Update;

        private readonly DateTime _date;
        /// <summary>
        /// The list is stored by reference, not copied, so any change the caller makes to it before
        /// ExecuteCallAsync runs is what gets sent.
        /// </summary>
        private readonly List<IssuedDish> _issuedDishes;
        private readonly bool _isIssuedDishesApproved;
        private readonly HiXObjectReference _menuSelectionType;
        private readonly HiXObjectReference _menuTargetGroup;
        private readonly HiXObjectReference _mealMoment;
        private readonly HiXObjectReference _menuTemplate;
        private readonly HiXObjectReference _recurrencePattern;

        public AddIssuedCustomMenuServiceCallDefinition(DateTime date, HiXObjectReference menuSelectionType, List<IssuedDish> issuedDishes, bool isIssuedDishesApproved, HiXObjectReference menuTargetGroup, HiXObjectReference mealMoment, HiXObjectReference menuTemplate, HiXObjectReference recurrencePattern)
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
            // The template names run from V5 down to the unversioned name. Whatever name the
            // versioner returns from that list is what the options carry.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(@"CustomMenuForEditDataTemplateV5", @"CustomMenuForEditDataTemplateV4", @"CustomMenuForEditDataTemplateV3", @"CustomMenuForEditDataTemplateV2", @"CustomMenuForEditDataTemplate");
            // String concatenation adds no separator, so ApplicationViewFolder has to supply its
            // own trailing one.
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "CustomMenuForEdit";

            // The options have to be complete before this call because they are sent with it. The
            // stored fields follow the constructor's order, and options come last.
            return await GetService(context).AddIssuedPatientMenuAsync(_date, _menuSelectionType, _issuedDishes, _isIssuedDishesApproved, _menuTargetGroup, _mealMoment, _menuTemplate, _recurrencePattern, options);
        }
    }
}
