/*
 * Packages one infusion administration request for the medication service. The constructor stores
 * every argument. ExecuteCallAsync then resolves which administer-action data template to use,
 * builds query options from that template and the caller's view, and passes all stored values to
 * IInfusionServiceAsync.AdministerAdministerActionAsync. No argument is validated or transformed
 * here, so the server receives them exactly as the caller passed them.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Infusion
{
    /// <summary>
    /// The attribute refers to the operation through nameof, which ties it to the call made in
    /// ExecuteCallAsync. Renaming or removing that interface method therefore breaks compilation
    /// here instead of failing at run time.
    /// </summary>
    [RequiresHasOperation(typeof(IInfusionServiceAsync), nameof(IInfusionServiceAsync.AdministerAdministerActionAsync))]
    internal class AdministerAdministerActionServiceCallDefinition : HasServiceCallDefinition<IInfusionServiceAsync, ExchangeObjectWithStatus<PostStatus>>
    {
        private readonly string _view;
        private readonly HiXObjectReference _administerActionId;
        private readonly HiXObjectReference _dosageOnTimeId;
        private readonly string _actionTypeCode;
        private readonly HiXObjectReference _prescribeActionId;
        /// <summary>
        /// The list is kept by reference and not copied. Any change the caller makes to it before
        /// the call executes is what gets sent.
        /// </summary>
        private readonly List<ElementValue> _values;
        private readonly string _batchnumber;
        private readonly HiXObjectReference _scanTypeId;
        
        protected override string ResultClassId => "MEDICAT_INFADMACT";
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Medication;
        /// <summary>
        /// ReadWrite sets this call apart from the lookup definitions in this module, which declare
        /// ReadOnly.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.ReadWrite;

        public AdministerAdministerActionServiceCallDefinition(HiXObjectReference administerActionId, 
            HiXObjectReference dosageOnTimeId, string actionTypeCode, HiXObjectReference prescribeActionId, 
            List<ElementValue> values, string batchnumber, HiXObjectReference scanTypeId, string view)
        {
            _view = view;
            _administerActionId = administerActionId;
            _dosageOnTimeId = dosageOnTimeId;
            _actionTypeCode = actionTypeCode;
            _prescribeActionId = prescribeActionId;
            _values = values;
            _batchnumber = batchnumber;
            _scanTypeId = scanTypeId;
        }
        
        protected override async Task<ExchangeObjectWithStatus<PostStatus>> ExecuteCallAsync(ServiceCallContext context)
        {
            // Map new datatemplate name to old name if necessary.
            string dataTemplate = await VersionChecker.DataTemplateVersionerAsync("AdministerActionDataTemplate2",
                "AdministerActionDataTemplate"
            );

            // The view name is built by plain concatenation with no separator added. With a folder
            // of "App/" and a view of "InfusionAdmin", the server gets "App/InfusionAdmin"; a view
            // that already includes the folder would end up with it twice.
            ServiceQueryOptions queryOptions = CreateQueryOptions(context, dataTemplate,
                ApplicationInfo.ApplicationViewFolder + _view, ServiceDataOptions.VersionControl);

            return await GetService(context).AdministerAdministerActionAsync(_administerActionId, _dosageOnTimeId,
                _actionTypeCode, _prescribeActionId, _values, _batchnumber, _scanTypeId, queryOptions);
        }
    }
}
