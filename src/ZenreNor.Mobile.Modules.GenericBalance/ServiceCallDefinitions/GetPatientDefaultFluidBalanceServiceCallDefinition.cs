/*
 * Fetches the patient's default fluid balance as a single object and takes no parameters.
 * ExecuteCallAsync builds view options for the BalanceTotal view and calls
 * GetPatientDefaultFluidBalanceAsync. The repository exposes the result as IBalance, built as
 * Models.Balance.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.GenericBalance.Models;
using ZenreNor.PlatformServices.GenericBalance.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.GenericBalance.ServiceCallDefinitions
{
    /// <summary>
    /// Represents the definition of the get patient default fluid balance service call.
    /// </summary>
    [RequiresHasOperation(typeof(IGenericBalanceServiceAsync), "GetPatientDefaultFluidBalanceAsync")]
    public class GetPatientDefaultFluidBalanceServiceCallDefinition : HasObjectServiceCallDefinition<IGenericBalanceServiceAsync>
    {
        protected override string ResultClassId => "BALANCE_BALANCE";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.SessionUser;

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The view folder is prefixed by hand because this class does not derive from the
            // generic base that does it; null is passed where the balance call gives a looked-up
            // template version.
            var balanceGenericServiceCallViewOptions = CreateViewOptions(context, null, ApplicationInfo.ApplicationViewFolder + "BalanceTotal");

            return await GetService(context).GetPatientDefaultFluidBalanceAsync(balanceGenericServiceCallViewOptions);
        }
    }
}
