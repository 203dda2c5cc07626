/*
 * Fetches radiology procedures through the plain procedures operation with the base class's query
 * options. RadiologyRepository passes it to the Versioner as the second definition, after the
 * not-deleted one.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Radiology.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Radiology.ServiceCallDefinitions
{
    internal class GetRadiologyProceduresServiceCallDefinition : BaseRadiologyProceduresServiceCallDefinition
    {
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            return await GetService(context).GetRadiologyProceduresAsync(0, CreateQueryOptions(context));
        }
    }
}
