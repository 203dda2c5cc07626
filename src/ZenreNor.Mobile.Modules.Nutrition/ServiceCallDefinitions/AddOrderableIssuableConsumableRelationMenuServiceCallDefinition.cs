/*
 * Adds an orderable, issuable consumable relation menu for one date through the patient-menu
 * service and returns its exchange object. It calls the same service operation as the regular-menu
 * variant, but the result class, data template and view are relation-specific. The constructor
 * stores the six arguments. ExecuteCallAsync creates view options, awaits the template choice,
 * sets the view name and only then makes the service call.
 */
#region Namespace imports

using System;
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
    /// The data-template name and the operation string in these attributes are unchecked literals.
    /// The operation string must keep matching AddOrderableIssuableConsumablePatientMenuAsync as it
    /// is called below.
    /// </summary>
    [RequiresHasDataTemplate("RelationMenuForEditDataTemplate")]
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), "AddOrderableIssuableConsumablePatientMenuAsync")]
    internal sealed class AddOrderableIssuableConsumableRelationMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        protected override string ResultClassId => "NUT_RELATIONMENU";
        /// <summary>
        /// This property has no initializer or setter, so it holds the enum's default value for the
        /// life of the object.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Medium;

        public AddOrderableIssuableConsumableRelationMenuServiceCallDefinition(DateTime date, HiXObjectReference menuSelectionType, HiXObjectReference menuTargetGroup, HiXObjectReference mealMoment, HiXObjectReference menuTemplate, HiXObjectReference recurrencePattern)
        {
            _date = date;
            _menuSelectionType = menuSelectionType;
            _menuTargetGroup = menuTargetGroup;
            _mealMoment = mealMoment;
            _menuTemplate = menuTemplate;
            _recurrencePattern = recurrencePattern;
        }

        /// <summary>
        /// Template candidates come from NutritionCompatibility.RelationMenuForEditDatatemplates,
        /// which AddOrderedRelationMenuServiceCallDefinition shares. The options must be complete
        /// before they go to the service as its final argument.
        /// </summary>
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = this.CreateViewOptions(context);
            options.DataTemplate = await this.VersionChecker.DataTemplateVersionerAsync(NutritionCompatibility.RelationMenuForEditDatatemplates);
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "RelationMenuForEdit";

            return await GetService(context).AddOrderableIssuableConsumablePatientMenuAsync(_date, _menuSelectionType, _menuTargetGroup, _mealMoment, _menuTemplate, _recurrencePattern, options);
        }

        /// <summary>
        /// Each field is passed to the service in the position that matches its constructor
        /// parameter.
        /// </summary>
        private readonly DateTime _date;
        private readonly HiXObjectReference _menuSelectionType;
        private readonly HiXObjectReference _menuTargetGroup;
        private readonly HiXObjectReference _mealMoment;
        private readonly HiXObjectReference _menuTemplate;
        private readonly HiXObjectReference _recurrencePattern;
    }
}
