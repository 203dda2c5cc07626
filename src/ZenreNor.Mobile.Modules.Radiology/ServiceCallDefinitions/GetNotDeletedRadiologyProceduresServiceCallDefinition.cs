/*
 * Fetches patient radiology procedures through the not-deleted operation, using the base class's
 * shared query options. RadiologyRepository hands this definition to the Versioner ahead of
 * GetRadiologyProceduresServiceCallDefinition.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Radiology.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Radiology.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IRadiologyServiceAsync), nameof(IRadiologyServiceAsync.GetPatientNotDeletedRadiologyProceduresAsync))]
    internal class GetNotDeletedRadiologyProceduresServiceCallDefinition : BaseRadiologyProceduresServiceCallDefinition
    {
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The options are rebuilt on every execution, so each call reads the current context.
            return await GetService(context).GetPatientNotDeletedRadiologyProceduresAsync(0, CreateQueryOptions(context));
        }
    }
}
