/*
 * Asks the patient menu service to put a regular menu back into issued-dishes registration and
 * returns the result. The constructor stores the menu reference. ExecuteCallAsync builds view
 * options, takes the template list from a shared compatibility member, sets the regular edit view
 * and the editable flag, and then awaits the service call.
 */
namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    using System.Threading.Tasks;
    using ZenreNor.Mobile.Core;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Data.Has;
    using ZenreNor.PlatformServices.Nutrition.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;

    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.ReturnToIssuedDishesRegistrationAsync))]
    internal class ReturnToIssuedDishesRegistrationRegularServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        /// <summary>
        /// Read only when the call runs; no null check is made here.
        /// </summary>
        private HiXObjectReference _patientMenu;

        protected override string ResultClassId => "NUT_REGULARMENU";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SequentialAsync;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }
                        = ServiceCallDefinitionDataAccessMode.WriteAccess;

        public ReturnToIssuedDishesRegistrationRegularServiceCallDefinition(HiXObjectReference patientMenu)
        {
            _patientMenu = patientMenu;
        }

        /// <inheritdoc/>
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context);
            // The template names come from NutritionCompatibility.RegularMenuForEditDatatemplates
            // rather than being written inline, so their order is kept in that shared member; the
            // ordered-dishes regular call reads the same member.
            options.DataTemplate =
                await VersionChecker.DataTemplateVersionerAsync(NutritionCompatibility.RegularMenuForEditDatatemplates);
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "RegularMenuForEdit";
            options.EditableObjects = true;

            // The custom and relation variants call this same operation; only the options and
            // ResultClassId set them apart.
            return await GetService(context).ReturnToIssuedDishesRegistrationAsync(_patientMenu, options);
        }
    }
}
