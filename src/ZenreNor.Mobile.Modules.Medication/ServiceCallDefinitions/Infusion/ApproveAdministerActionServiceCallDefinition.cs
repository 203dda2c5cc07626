/*
 * Sends an approval for one infusion administer action. ExecuteCallAsync resolves the
 * administer-action data template, builds query options with the caller's view prefixed by the
 * application view folder, and calls ApproveAdministerActionByIdAsync with the stored reference.
 * It uses the same template selection, result class id and ReadWrite mode as the administer call
 * beside it.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Infusion
{
    [RequiresHasOperation(typeof(IInfusionServiceAsync), nameof(IInfusionServiceAsync.ApproveAdministerActionByIdAsync))]
    internal class ApproveAdministerActionServiceCallDefinition : HasServiceCallDefinition<IInfusionServiceAsync, ExchangeObjectWithStatus<PostStatus>>
    {
        private readonly string _view;
        /// <summary>
        /// This is the only identifier sent to the server, and it is passed on without a null
        /// check.
        /// </summary>
        private readonly HiXObjectReference _administerActionId;
        
        protected override string ResultClassId => "MEDICAT_INFADMACT";
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Medication;
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.ReadWrite;

        public ApproveAdministerActionServiceCallDefinition(HiXObjectReference administerActionId, string view)
        {
            _view = view;
            _administerActionId = administerActionId;
        }
        
        protected override async Task<ExchangeObjectWithStatus<PostStatus>> ExecuteCallAsync(ServiceCallContext context)
        {
            // Map new datatemplate name to old name if necessary.
            string dataTemplate = await VersionChecker.DataTemplateVersionerAsync("AdministerActionDataTemplate2",
                "AdministerActionDataTemplate"
            );

            // The template used here is whichever name the versioner returned, not the fixed newer
            // name. The view is formed as the application view folder followed directly by the
            // caller's view, with no separator added.
            ServiceQueryOptions queryOptions = CreateQueryOptions(context, dataTemplate,
                ApplicationInfo.ApplicationViewFolder + _view, ServiceDataOptions.VersionControl);

            return await GetService(context).ApproveAdministerActionByIdAsync(_administerActionId, queryOptions);
        }
    }
}
