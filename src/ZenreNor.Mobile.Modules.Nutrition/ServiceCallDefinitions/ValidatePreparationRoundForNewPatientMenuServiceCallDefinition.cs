/*
 * Asks the patient menu service whether a preparation round fits a patient menu that does not
 * exist yet. That menu is described by a date, selection type, target group, meal moment, menu
 * template and recurrence pattern. No view or data template is requested. The options use strict
 * service data with object validation switched on, and the service's exchange object is returned
 * as is.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.ValidatePreparationRoundForNewPatientMenuAsync))]
    public class ValidatePreparationRoundForNewPatientMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        /// <summary>
        /// Written as System.DateTime because this file has no using System directive.
        /// </summary>
        private System.DateTime _date;
        private HiXObjectReference _menuSelectionType;
        private HiXObjectReference _menuTargetGroup;
        private HiXObjectReference _mealMoment;
        private HiXObjectReference _menuTemplate;
        private HiXObjectReference _recurrencePattern;
        /// <summary>
        /// The round being validated. The six values above it describe the menu it would be used
        /// for.
        /// </summary>
        private HiXObjectReference _preparationRound;

        /// <summary>
        /// NoAccessRequired, because this call only validates and does not write, unlike the update
        /// definitions marked Write.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.NoAccessRequired;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Normal;

        public ValidatePreparationRoundForNewPatientMenuServiceCallDefinition(System.DateTime date, HiXObjectReference menuSelectionType, HiXObjectReference menuTargetGroup, HiXObjectReference mealMoment, HiXObjectReference menuTemplate, HiXObjectReference recurrencePattern, HiXObjectReference preparationRound)
        {
            _date = date;
            _menuSelectionType = menuSelectionType;
            _menuTargetGroup = menuTargetGroup;
            _mealMoment = mealMoment;
            _menuTemplate = menuTemplate;
            _recurrencePattern = recurrencePattern;
            _preparationRound = preparationRound;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Strict data options are fixed when the options are created. ValidateObjects is
            // switched on afterwards on the same object, so both are in effect when the service
            // runs.
            var options = CreateViewOptions(context, viewName: null, dataTemplate: null, serviceDataOptions: ServiceDataOptions.Strict);
            options.ValidateObjects = true;
            // Seven arguments, forwarded in the same order the constructor receives them.
            return await GetService(context).ValidatePreparationRoundForNewPatientMenuAsync(_date, _menuSelectionType, _menuTargetGroup, _mealMoment, _menuTemplate, _recurrencePattern, _preparationRound, options);
        }
    }
}
