/*
 * Fetches functional examinations as a collection, reusing the base class's query options. Those
 * options are the radiology procedure template and view, creator and modifier data, and a sort
 * that puts ONDERZOEK.ONDERZOEKSDATUM in descending order first, followed by two further fields.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Radiology.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Radiology.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IRadiologyServiceAsync), nameof(IRadiologyServiceAsync.GetFunctionalExaminationsAsync))]
    internal class GetFunctionalExaminationsServiceCallDefinition : BaseRadiologyProceduresServiceCallDefinition
    {
        public GetFunctionalExaminationsServiceCallDefinition()
        {
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            return await GetService(context).GetFunctionalExaminationsAsync(CreateQueryOptions(context));
        }
    }
}
