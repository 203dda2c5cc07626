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
    /// Wraps the issued-dish update for a regular menu through the shared patient menu operation.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.UpdateIssuedPatientMenuAsync))]
    public class UpdateIssuedRegularMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        private  HiXObjectReference _patientMenu;
        private  List<IssuedDish> _issuedDishes;
        private  bool _isIssuedDishesApproved;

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

        /// <summary>
        /// The issued dish list is kept by reference and read only when the call executes.
        /// </summary>
        public UpdateIssuedRegularMenuServiceCallDefinition(HiXObjectReference patientMenu, List<IssuedDish> issuedDishes, bool isIssuedDishesApproved)
        {
            _patientMenu = patientMenu;
            _issuedDishes = issuedDishes;
            _isIssuedDishesApproved = isIssuedDishesApproved;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceViewOptions options = CreateViewOptions(context);

            // This uses the same shared template list as the consumed regular menu definition, so
            // editing it changes both.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(NutritionCompatibility.RegularMenuForEditDatatemplates);

            // The view name must match the regular menu template family.
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "RegularMenuForEdit";

            // Only the dish type and the service method differ from the consumed regular menu
            // variant.
            return await GetService(context).UpdateIssuedPatientMenuAsync(_patientMenu, _issuedDishes, _isIssuedDishesApproved, options);
        }
    }
}
