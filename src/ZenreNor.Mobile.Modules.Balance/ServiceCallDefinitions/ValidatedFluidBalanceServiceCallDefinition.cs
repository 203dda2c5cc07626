/*
 * Fetches one validated fluid balance by its id at patient level. It builds view options from a
 * fixed data template and an optional view name, then calls the balance service. The repository
 * maps the answer onto ValidatedFluidBalance, whose PreviousId and NextId can be passed back here
 * to move through the validations.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Balance.ServiceCallDefinitions
{
    /// <summary>
    /// Gets a validated fluid balance with its summary and the ids of the validated balances
    /// before and after it.
    /// </summary>
    [RequiresHasOperation(typeof(IBalanceServiceAsync), nameof(IBalanceServiceAsync.GetValidatedBalanceAsync))]
    internal class ValidatedFluidBalanceServiceCallDefinition : HasObjectServiceCallDefinition<IBalanceServiceAsync>
    {
        /// <summary>
        /// Names the data template the server uses to build the answer.
        /// </summary>
        private const string DataTemplate = "FluidBalanceValidated";
        private readonly HiXObjectReference _validatedBalanceId;
        /// <summary>
        /// May be null; then the view options hold only the data template.
        /// </summary>
        private readonly string _view;

        protected override string ResultClassId { get; } = "METINGEN_FLDBNCVD";

        /// <summary>
        /// Runs at patient level, unlike the user-level template call.
        /// </summary>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Patient;

        /// <summary>
        /// The repository always passes its own view argument, which may itself be null.
        /// </summary>
        public ValidatedFluidBalanceServiceCallDefinition(HiXObjectReference validatedBalanceId, string view = null)
        {
            _validatedBalanceId = validatedBalanceId;
            _view = view;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Uses both the fixed data template and the optional view.
            var viewOptions = CreateViewOptions(context, DataTemplate, _view);
            return await GetService(context).GetValidatedBalanceAsync(_validatedBalanceId, viewOptions);
        }
    }
}
