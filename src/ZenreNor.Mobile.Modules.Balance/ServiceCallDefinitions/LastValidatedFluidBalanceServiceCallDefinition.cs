/*
 * Asks the balance service for the last validated fluid balance of a patient or admittance. It
 * reuses the base for current balances, which keeps the data object id and view fields read in
 * ExecuteCallAsync.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Balance.ServiceCallDefinitions
{
    /// <summary>
    /// Gets the last validated fluid balance of a data object; only its id is used.
    /// </summary>
    [RequiresHasOperation(typeof(IBalanceServiceAsync), nameof(IBalanceServiceAsync.GetLastValidatedBalanceAsync))]
    internal class LastValidatedFluidBalanceServiceCallDefinition : BaseCurrentFluidBalanceServiceCallDefinition
    {
        /// <summary>
        /// Same result class as ValidatedFluidBalanceServiceCallDefinition, and the repository maps
        /// both onto ValidatedFluidBalance.
        /// </summary>
        protected override string ResultClassId { get; } = "METINGEN_FLDBNCVD";

        /// <summary>
        /// Only the data object id is taken; the base gets null as its second argument.
        /// </summary>
        public LastValidatedFluidBalanceServiceCallDefinition(HiXObjectReference dataObjectId) : base(dataObjectId, null)
        {
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // No data template is given, unlike the full validated balance call, so the answer is
            // not built from the FluidBalanceValidated template.
            var viewOptions = CreateViewOptions(context, null, _view);
            return await GetService(context).GetLastValidatedBalanceAsync(_dataObjectId, viewOptions);
        }
    }
}
