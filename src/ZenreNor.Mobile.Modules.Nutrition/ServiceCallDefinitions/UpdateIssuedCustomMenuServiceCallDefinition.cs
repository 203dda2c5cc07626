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
    /// Wraps the issued-dish update for a custom menu. It shares ResultClassId, templates and view
    /// with the consumed custom menu definition, so changes should be made to both.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.UpdateIssuedPatientMenuAsync))]
    public class UpdateIssuedCustomMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        private  HiXObjectReference _patientMenu;
        private  List<IssuedDish> _issuedDishes;
        private  bool _isIssuedDishesApproved;

        /// <summary>
        /// Gets the result class identifier of the service call wrapped by this definition.
        /// </summary>
        protected override string ResultClassId { get; } = "NUT_CUSTOMMENU";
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
        public UpdateIssuedCustomMenuServiceCallDefinition(HiXObjectReference patientMenu, List<IssuedDish> issuedDishes, bool isIssuedDishesApproved)
        {
            _patientMenu = patientMenu;
            _issuedDishes = issuedDishes;
            _isIssuedDishesApproved = isIssuedDishesApproved;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceViewOptions options = CreateViewOptions(context);

            // Template names are listed newest first, V5 down to the unversioned name, matching
            // the consumed custom menu definition.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(new string[] { "CustomMenuForEditDataTemplateV5", "CustomMenuForEditDataTemplateV4", "CustomMenuForEditDataTemplateV3", "CustomMenuForEditDataTemplateV2", "CustomMenuForEditDataTemplate" });

            // The view name must match the custom menu template family.
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "CustomMenuForEdit";

            // The approval flag is sent with the issued dishes in the same call.
            return await GetService(context).UpdateIssuedPatientMenuAsync(_patientMenu, _issuedDishes, _isIssuedDishesApproved, options);
        }
    }
}
