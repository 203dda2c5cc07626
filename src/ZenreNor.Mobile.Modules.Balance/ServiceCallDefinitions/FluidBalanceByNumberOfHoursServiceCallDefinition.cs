/*
 * Fetches the fluid balance of one data object over the last given number of hours.
 * ExecuteCallAsync builds view options from the fixed FluidBalanceDetailInfoSummary data template
 * plus the optional view. It forwards the hour count unchanged to
 * GetFluidBalanceForDataObjectForLastXHoursAsync.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Balance.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IBalanceServiceAsync), nameof(IBalanceServiceAsync.GetFluidBalanceForDataObjectForLastXHoursAsync))]
    [RequiresHasDataTemplate("FluidBalanceDetailInfoSummary")]
    internal class FluidBalanceByNumberOfHoursServiceCallDefinition : BaseCurrentFluidBalanceServiceCallDefinition
    {
        /// <summary>
        /// This must name the same template as the RequiresHasDataTemplate attribute above, so
        /// change both together.
        /// </summary>
        private const string DataTemplate = "FluidBalanceDetailInfoSummary";
        private readonly uint _hours;
        protected override string ResultClassId { get; } = "METINGEN_VCHTBLDETIN";

        public FluidBalanceByNumberOfHoursServiceCallDefinition(HiXObjectReference dataObjectId, HiXObjectReference templateId, uint hours, string view = null) 
            : base(dataObjectId, templateId, view)
        {
            _hours = hours;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var viewOptions = CreateViewOptions(context, DataTemplate, _view);
            return await GetService(context).GetFluidBalanceForDataObjectForLastXHoursAsync(_dataObjectId,  _templateId, _hours, viewOptions);
        }
    }
}
