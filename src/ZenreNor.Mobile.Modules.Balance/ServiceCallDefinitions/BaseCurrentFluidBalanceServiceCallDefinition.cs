/*
 * Abstract base for fluid balance calls on IBalanceServiceAsync that return an ExchangeObject. The
 * constructor stores the data object reference, the template reference and an optional view name
 * once. Subclasses then pass these to their own service operation inside ExecuteCallAsync.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Balance.ServiceCallDefinitions
{
    internal abstract class BaseCurrentFluidBalanceServiceCallDefinition : HasServiceCallDefinition<IBalanceServiceAsync, ExchangeObject>
    {
        protected readonly HiXObjectReference _dataObjectId;
        protected readonly HiXObjectReference _templateId;
        protected readonly string _view;

        /// <summary>
        /// The same level applies to every subclass.
        /// </summary>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.MissingDataRetrieveFail;

        public BaseCurrentFluidBalanceServiceCallDefinition(HiXObjectReference dataObjectId, HiXObjectReference templateId, string view = null)
        {
            _dataObjectId = dataObjectId;
            _templateId = templateId;
            _view = view;
        }
    }
}
