/*
 * Defines the service call that asks the generic balance service for component definitions and
 * returns them as a collection. The result is tagged with the class id BALANCE_COMPDEF, and the
 * call runs at the full client action helper level.
 */
using System.Threading.Tasks;
using ZenreNor.PlatformServices.GenericBalance.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;

namespace ZenreNor.Mobile.Modules.GenericBalance.ServiceCallDefinitions {
    public class GetMyComponentDefinitionsServiceCallDefinition : HasCollectionServiceCallDefinition<IGenericBalanceServiceAsync> {
        protected override string ResultClassId => "BALANCE_COMPDEF";
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Full;

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context) {
            // The view path is the application view folder with ComponentDefinition appended
            // directly; no separator is inserted between them.
            var options = CreateQueryOptions(context, null,
                $"{ApplicationInfo.ApplicationViewFolder}ComponentDefinition");

            return await GetService(context).GetMyComponentDefinitionsAsync(options);
        }
    }
}
