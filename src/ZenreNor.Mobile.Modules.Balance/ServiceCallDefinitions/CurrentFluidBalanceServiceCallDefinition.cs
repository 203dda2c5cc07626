/*
 * Fetches the current fluid balance for one data object. ExecuteCallAsync first builds view
 * options from the data template and view given to the constructor. It then passes those options,
 * with the data object and template references, to GetCurrentFluidBalanceForDataObjectAsync and
 * returns its result.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Balance.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IBalanceServiceAsync), nameof(IBalanceServiceAsync.GetCurrentFluidBalanceForDataObjectAsync))]
    internal class CurrentFluidBalanceServiceCallDefinition : BaseCurrentFluidBalanceServiceCallDefinition
    {
        protected override string ResultClassId { get; } = "METINGEN_VCHTBLDETIN";
        private readonly string _dataTemplate;

        public CurrentFluidBalanceServiceCallDefinition(HiXObjectReference dataObjectId, HiXObjectReference templateId, string dataTemplate, string view = null) : base(dataObjectId, templateId, view)
        {
            // Passed unchanged to CreateViewOptions together with the view on every call.
            _dataTemplate = dataTemplate;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var viewOptions = CreateViewOptions(context, _dataTemplate, _view);
            return await GetService(context).GetCurrentFluidBalanceForDataObjectAsync(_dataObjectId, _templateId, viewOptions);
        }
    }
}
