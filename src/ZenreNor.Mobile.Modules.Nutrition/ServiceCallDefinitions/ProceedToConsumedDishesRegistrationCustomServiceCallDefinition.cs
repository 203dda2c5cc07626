/*
 * Wraps one call to IPatientMenuServiceAsync.ProceedToConsumedDishesRegistrationAsync for a custom
 * menu. The menu reference and issued dishes are fixed when the object is built. When
 * ExecuteCallAsync runs, it creates view options from the context and sets the custom menu edit
 * template, view name and editable objects. It then forwards the stored values and the options to
 * the service and returns the ExchangeObject unchanged.
 */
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
    /// The operation is named with nameof against the interface, keeping the dependency checked by
    /// the compiler.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuServiceAsync), nameof(IPatientMenuServiceAsync.ProceedToConsumedDishesRegistrationAsync))]
    internal class ProceedToConsumedDishesRegistrationCustomServiceCallDefinition : HasObjectServiceCallDefinition<IPatientMenuServiceAsync>
    {
        private HiXObjectReference _patientMenu;
        /// <summary>
        /// Stores the reference to the caller's list, so later edits by the caller are visible when
        /// the call executes.
        /// </summary>
        private List<IssuedDish> _issuedDishes;

        /// <summary>
        /// Result class id for custom menus, shared with the new-custom-menu definition.
        /// </summary>
        protected override string ResultClassId => "NUT_CUSTOMMENU";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Background;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadWrite;

        public ProceedToConsumedDishesRegistrationCustomServiceCallDefinition(HiXObjectReference patientMenu, List<IssuedDish> issuedDishes)
        {
            _patientMenu = patientMenu;
            _issuedDishes = issuedDishes;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceViewOptions options = CreateViewOptions(context);

            // Template names run from V5 down to the plain name, and whatever VersionChecker
            // returns is assigned.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync("CustomMenuForEditDataTemplateV5", 
                                                                                   "CustomMenuForEditDataTemplateV4", 
                                                                                   "CustomMenuForEditDataTemplateV3", 
                                                                                   "CustomMenuForEditDataTemplateV2", 
                                                                                   "CustomMenuForEditDataTemplate");
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "CustomMenuForEdit";
            options.EditableObjects = true;

            // Arguments follow the service signature by position: menu, dishes, then the options
            // filled in above.
            return await GetService(context).ProceedToConsumedDishesRegistrationAsync(_patientMenu, _issuedDishes, options);
        }
    }
}
