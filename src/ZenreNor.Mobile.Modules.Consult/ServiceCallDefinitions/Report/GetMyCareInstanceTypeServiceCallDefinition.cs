/*
 * Asks the report service which care instance type applies to the current user and returns it as
 * one object. It runs at the starting-calls level and uses view options rather than query options,
 * so no data template or view id is passed.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Consult.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.ServiceCallDefinitions.Report
{
    [RequiresHasOperation(typeof(IConsultReportServiceAsync), nameof(IConsultReportServiceAsync.GetMyCareInstanceTypeAsync))]
    public class GetMyCareInstanceTypeServiceCallDefinition :
        HasObjectServiceCallDefinition<IConsultReportServiceAsync>
    {
        protected override string ResultClassId { get; } = "CONSULT_CAREINSTANCE";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.StartingCalls;

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Only the data-object option is set by name; all other view options keep the defaults
            // of CreateViewOptions.
            var queryOptions = CreateViewOptions(
                context,
                serviceDataOptions: ServiceDataOptions.DataObject
            );
            return await GetService(context).GetMyCareInstanceTypeAsync(queryOptions);
        }
    }
}
