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
    /// Wraps the consumed-dish update for a regular menu through the shared patient menu operation.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.UpdateConsumedPatientMenuAsync))]
    public class UpdateConsumedRegularMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        /// <summary>
        /// Gets the result class identifier of the service call wrapped by this definition.
        /// </summary>
        protected override string ResultClassId { get; } = "NUT_REGULARMENU";
        /// <summary>
        /// Gets the client action helper level of the service call wrapped by this definition.
        /// </summary>
        protected override ClientActionHelperLevel Level { get; } = ClientActionHelperLevel.NonReversible;
        /// <summary>
        /// Gets the data access mode of the service call wrapped by this definition.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadWrite;

        private  HiXObjectReference _patientMenu;
        private  List<ConsumedDish> _consumedDishes;
        private  bool _isConsumedDishesApproved;

        /// <summary>
        /// The dish list is kept by reference and read only when the call executes.
        /// </summary>
        public UpdateConsumedRegularMenuServiceCallDefinition(HiXObjectReference patientMenu, List<ConsumedDish> consumedDishes, bool isConsumedDishesApproved)
        {
            _patientMenu = patientMenu;
            _consumedDishes = consumedDishes;
            _isConsumedDishesApproved = isConsumedDishesApproved;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceViewOptions options = CreateViewOptions(context);

            // The candidate template names come from NutritionCompatibility, not from an inline
            // list as in the custom and extra menu variants. Edit that shared list to change which
            // versions are tried.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(NutritionCompatibility.RegularMenuForEditDatatemplates);

            // The view name must match the regular menu template family.
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "RegularMenuForEdit";

            // The call is the same as for custom and relation menus; only the templates, the view
            // and ResultClassId differ.
            return await GetService(context).UpdateConsumedPatientMenuAsync(_patientMenu, _consumedDishes, _isConsumedDishesApproved, options);
        }
    }
}
