/*
 * Fetches the available workspace date filter options as a collection. It takes no parameters. It
 * sets the level to Fail, not Help, which most definitions in this module use.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Dossier.Constants;
using ZenreNor.PlatformServices.PatientRecord.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Dossier.ServiceCallDefinitions.Workspace
{
    /// <summary>
    /// Service call definition for obtaining a collection with the workspacedateoption.
    /// </summary>
    [RequiresHasOperation(typeof(IWorkspaceServiceAsync), nameof(IWorkspaceServiceAsync.GetWorkspaceDateFilterOptionsAsync))]
    internal class GetWorkspaceDateFilterOptionsServiceCallDefinition : HasCollectionServiceCallDefinition<IWorkspaceServiceAsync>
    {
        /// <inheritdoc/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Fail;

        /// <inheritdoc/>
        protected override string ResultClassId => "DOSSIER_WSDATEOPTION";

        /// <inheritdoc/>
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // No template is named. The query uses Views.WorkspaceDateFilterOption with data
            // included.
            ServiceQueryOptions options = CreateQueryOptions(context, null, Views.WorkspaceDateFilterOption, ServiceDataOptions.IncludeData);

            // Returns the option collection from the workspace service unchanged.
            return await GetService(context).GetWorkspaceDateFilterOptionsAsync(options);
        }
    }
}
