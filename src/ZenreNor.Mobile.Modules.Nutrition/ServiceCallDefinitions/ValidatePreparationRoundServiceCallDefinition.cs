/*
 * Asks the patient menu service to validate a preparation round against an existing patient menu.
 * It sends only those two references, using strict options with object validation on.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    /// <summary>
    /// Besides the operation, this definition declares a requirement on the V4 regular-menu edit
    /// template, even though its own options carry no data template.
    /// </summary>
    [RequiresHasDataTemplate("RegularMenuForEditDataTemplateV4")]
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.ValidatePreparationRoundAsync))]
    public class ValidatePreparationRoundServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        private HiXObjectReference _patientMenu;
        private HiXObjectReference _preparationRound;

        /// <summary>
        /// Reads only, so it declares NoAccessRequired like the new-menu validation.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.NoAccessRequired;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Normal;

        public ValidatePreparationRoundServiceCallDefinition(HiXObjectReference patientMenu, HiXObjectReference preparationRound)
        {
            _patientMenu = patientMenu;
            _preparationRound = preparationRound;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Strict service data and, on the next line, object validation make this a validation
            // call. No view or template is requested.
            var options = CreateViewOptions(context, viewName: null, dataTemplate: null, serviceDataOptions: ServiceDataOptions.Strict);
            options.ValidateObjects = true;
            // The service's result is returned unchanged to the caller.
            return await GetService(context).ValidatePreparationRoundAsync(_patientMenu, _preparationRound, options);
        }
    }
}
