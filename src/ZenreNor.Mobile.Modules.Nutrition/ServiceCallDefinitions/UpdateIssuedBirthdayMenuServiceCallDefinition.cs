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
    /// Wraps the server call that records which dishes of a birthday menu were issued. Only an
    /// issued variant of the birthday menu is shown here.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.UpdateIssuedPatientMenuAsync))]
    public class UpdateIssuedBirthdayMenuServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        private  HiXObjectReference _patientMenu;
        private  List<IssuedDish> _issuedDishes;
        private  bool _isIssuedDishesApproved;

        /// <summary>
        /// Gets the result class identifier of the service call wrapped by this definition.
        /// </summary>
        protected override string ResultClassId { get; } = "NUT_BIRTHDAYMENU";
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
        public UpdateIssuedBirthdayMenuServiceCallDefinition(HiXObjectReference patientMenu, List<IssuedDish> issuedDishes, bool isIssuedDishesApproved)
        {
            _patientMenu = patientMenu;
            _issuedDishes = issuedDishes;
            _isIssuedDishesApproved = isIssuedDishesApproved;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceViewOptions options = CreateViewOptions(context);

            // The template names are tried in the order listed, from V5 down, like the custom and
            // extra menu lists.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync(new string[] { "BirthdayMenuForEditDataTemplateV5", "BirthdayMenuForEditDataTemplateV4", "BirthdayMenuForEditDataTemplateV3", "BirthdayMenuForEditDataTemplateV2", "BirthdayMenuForEditDataTemplate" });

            // The view name must match the birthday menu template family.
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "BirthdayMenuForEdit";

            // Issued dishes use UpdateIssuedPatientMenuAsync, which takes IssuedDish rather than
            // ConsumedDish.
            return await GetService(context).UpdateIssuedPatientMenuAsync(_patientMenu, _issuedDishes, _isIssuedDishesApproved, options);
        }
    }
}
