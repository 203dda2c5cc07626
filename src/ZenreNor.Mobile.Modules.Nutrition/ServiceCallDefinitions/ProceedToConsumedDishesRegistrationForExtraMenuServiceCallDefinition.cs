/*
 * Sends an extra menu on to consumed dish registration through IExtraMenuServiceAsync, rather than
 * the patient menu service used for the other menu kinds. Besides the menu and issued dishes, it
 * carries a flag about charging the patient. The base class supplies the context to
 * ExecuteCallAsync. That method prepares editable view options for the extra menu edit view and
 * passes everything to ProceedToConsumedDishesRegistrationForExtraMenuAsync, returning its
 * ExchangeObject.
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
    /// Requires the extra menu service operation, not the patient menu one, which matches the
    /// service type given to the base class.
    /// </summary>
    [RequiresHasOperation(typeof(IExtraMenuServiceAsync), nameof(IExtraMenuServiceAsync.ProceedToConsumedDishesRegistrationForExtraMenuAsync))]
    internal class ProceedToConsumedDishesRegistrationForExtraMenuServiceCallDefinition : HasObjectServiceCallDefinition<IExtraMenuServiceAsync>
    {
        private HiXObjectReference _patientMenu;
        private List<IssuedDish> _issuedDishes;
        /// <summary>
        /// Passed through unchanged as the third service argument and never read here.
        /// </summary>
        private bool _chargePatient;

        protected override string ResultClassId => "NUT_EXTRAMENU";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Background;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadWrite;

        public ProceedToConsumedDishesRegistrationForExtraMenuServiceCallDefinition(HiXObjectReference patientMenu, List<IssuedDish> issuedDishes, bool chargePatient)
        {
            _patientMenu = patientMenu;
            _issuedDishes = issuedDishes;
            _chargePatient = chargePatient;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceViewOptions options = CreateViewOptions(context);

            // Five candidate template names, newest first; the awaited choice is stored on the
            // options.
            options.DataTemplate = await VersionChecker.DataTemplateVersionerAsync("ExtraMenuForEditDataTemplateV5", 
                                                                                   "ExtraMenuForEditDataTemplateV4", 
                                                                                   "ExtraMenuForEditDataTemplateV3", 
                                                                                   "ExtraMenuForEditDataTemplateV2", 
                                                                                   "ExtraMenuForEditDataTemplate");
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "ExtraMenuForEdit";
            options.EditableObjects = true;

            // _chargePatient sits between the dishes and the options, so the argument order must
            // keep that position.
            return await GetService(context).ProceedToConsumedDishesRegistrationForExtraMenuAsync(_patientMenu, _issuedDishes, _chargePatient, options);
        }
    }
}
