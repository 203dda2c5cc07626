/*
 * Fetches, at user level, the fluid balance template held in the user's setting from the balance
 * configuration service. The repository wraps this definition in an object service caller that
 * maps the answer onto FluidBalanceTemplate; no patient or admittance id is needed.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Balance.ServiceCallDefinitions
{
    /// <summary>
    /// Gets the fluid balance template of the user's setting, with the data source type (the
    /// context) the template is kept for.
    /// </summary>
    [RequiresHasOperation(typeof(IBalanceConfigurationServiceAsync), nameof(IBalanceConfigurationServiceAsync.GetMyFluidBalanceTemplateAsync))]
    internal class FluidBalanceTemplateFromSettingServiceCallDefinition : HasObjectServiceCallDefinition<IBalanceConfigurationServiceAsync>
    {
        /// <summary>
        /// Asks for the template together with its data source type, which IFluidBalanceTemplate
        /// exposes as ContextTypeId.
        /// </summary>
        private const string DataTemplate = "FluidBalanceTemplateDataSourceType";

        protected override string ResultClassId { get; } = "METINGEN_FLDBSJA";

        /// <summary>
        /// User level, because the template comes from the user's setting;
        /// ValidatedFluidBalanceServiceCallDefinition uses the Patient level instead.
        /// </summary>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.User;

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Only the data template is passed here; this call takes no view name.
            var viewOptions = CreateViewOptions(context, DataTemplate);
            return await GetService(context).GetMyFluidBalanceTemplateAsync(viewOptions);
        }
    }
}
