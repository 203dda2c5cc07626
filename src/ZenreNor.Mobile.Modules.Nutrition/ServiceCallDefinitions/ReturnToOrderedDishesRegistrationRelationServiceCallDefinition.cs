/*
 * Asks the patient menu service to put a relation menu back into ordered-dishes registration and
 * returns the result. The constructor keeps the reference. ExecuteCallAsync sets templates from a
 * shared compatibility list, the relation edit view and the editable flag, then awaits the service
 * call.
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
    internal class ReturnToOrderedDishesRegistrationRelationServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        /// <summary>
        /// Used only as the first service argument and not checked here.
        /// </summary>
        private HiXObjectReference _patientMenu;

        protected override string ResultClassId => "NUT_RELATIONMENU";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SequentialAsync;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }
                        = ServiceCallDefinitionDataAccessMode.WriteAccess;

        public ReturnToOrderedDishesRegistrationRelationServiceCallDefinition(HiXObjectReference patientMenu)
        {
            _patientMenu = patientMenu;
        }

        /// <inheritdoc/>
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context);
            // Shares NutritionCompatibility.RelationMenuForEditDatatemplates with the
            // issued-dishes relation call.
            options.DataTemplate =
                await VersionChecker.DataTemplateVersionerAsync(NutritionCompatibility.RelationMenuForEditDatatemplates);
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "RelationMenuForEdit";
            options.EditableObjects = true;

            // Awaited directly; the relation view and result class id are all that separate it
            // from the other patient menu variants.
            return await GetService(context).ReturnToOrderedDishesRegistrationAsync(_patientMenu, options);
        }
    }
}
