/*
 * Asks the patient menu service to put a regular menu back into ordered-dishes registration and
 * returns the result. The constructor keeps the reference. ExecuteCallAsync fills view options
 * from a shared template list, the regular edit view and the editable flag, then awaits the
 * service.
 */
namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    using System.Threading.Tasks;
    using ZenreNor.Mobile.Core;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Data.Has;
    using ZenreNor.PlatformServices.Nutrition.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;

    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.ReturnToOrderedDishesRegistrationAsync))]
    internal class ReturnToOrderedDishesRegistrationRegularServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        /// <summary>
        /// Stored as given; no null check is made.
        /// </summary>
        private HiXObjectReference _patientMenu;

        protected override string ResultClassId => "NUT_REGULARMENU";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SequentialAsync;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }
                        = ServiceCallDefinitionDataAccessMode.WriteAccess;

        public ReturnToOrderedDishesRegistrationRegularServiceCallDefinition(HiXObjectReference patientMenu)
        {
            _patientMenu = patientMenu;
        }

        /// <inheritdoc/>
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context);
            // Reads the same shared list as the issued-dishes regular call, so both pick their
            // template from one ordering.
            options.DataTemplate =
                await VersionChecker.DataTemplateVersionerAsync(NutritionCompatibility.RegularMenuForEditDatatemplates);
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "RegularMenuForEdit";
            options.EditableObjects = true;

            // The custom, birthday and relation ordered-dishes calls share this operation;
            // ResultClassId and the view set this one apart.
            return await GetService(context).ReturnToOrderedDishesRegistrationAsync(_patientMenu, options);
        }
    }
}
