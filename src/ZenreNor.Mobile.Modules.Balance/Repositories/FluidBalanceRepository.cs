using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Balance.Models;
using ZenreNor.Mobile.Modules.Balance.Publics.Models;
using ZenreNor.Mobile.Modules.Balance.Publics.Repositories;
using ZenreNor.Mobile.Modules.Balance.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Balance.Repositories
{
    /// <summary>
    /// Represents the fluid balance repository.
    /// </summary>
    public class FluidBalanceRepository : Repository, IFluidBalanceRepository
    {
        #region Factory Methods
        /// <summary>
        /// Retrieves a <see cref="IServiceCaller{T}"/> for the fluid balance template of the user's setting.
        /// </summary>
        public IServiceCaller<IFluidBalanceTemplate> GetFluidBalanceTemplateFromSettingServiceCaller()
        {
            return Factory.CreateObjectServiceCaller<IFluidBalanceTemplate, FluidBalanceTemplate>(new FluidBalanceTemplateFromSettingServiceCallDefinition());
        }

        /// <summary>
        /// Retrieves a <see cref="IServiceCaller{T}"/> for the current fluid balance of a data object.
        /// </summary>
        public IServiceCaller<IFluidBalance> GetCurrentFluidBalanceServiceCaller(HiXObjectReference dataObjectId, HiXObjectReference templateId, string dataTemplate, string view)
        {
            return Factory.CreateObjectServiceCaller<IFluidBalance, FluidBalance>(new CurrentFluidBalanceServiceCallDefinition(dataObjectId, templateId, dataTemplate, view));
        }

        /// <summary>
        /// Retrieves a <see cref="IServiceCaller{T}"/> for the fluid balance of a data object over the last hours.
        /// </summary>
        public IServiceCaller<IFluidBalance> GetFluidBalanceByNumberOfHoursServiceCaller(HiXObjectReference dataObjectId, HiXObjectReference templateId, uint hours, string view)
        {
            return Factory.CreateObjectServiceCaller<IFluidBalance, FluidBalance>(new FluidBalanceByNumberOfHoursServiceCallDefinition(dataObjectId, templateId, hours, view));
        }

        /// <summary>
        /// Retrieves a <see cref="IServiceCaller{T}"/> for the last validated fluid balance of a data object.
        /// </summary>
        public IServiceCaller<IValidatedFluidBalance> GetLastValidatedFluidBalanceServiceCaller(HiXObjectReference dataObjectId)
        {
            return Factory.CreateObjectServiceCaller<IValidatedFluidBalance, ValidatedFluidBalance>(new LastValidatedFluidBalanceServiceCallDefinition(dataObjectId));
        }

        /// <summary>
        /// Retrieves a <see cref="IServiceCaller{T}"/> for a validated fluid balance.
        /// </summary>
        public IServiceCaller<IValidatedFluidBalance> GetValidatedFluidBalanceServiceCaller(HiXObjectReference validatedBalanceId, string view)
        {
            return Factory.CreateObjectServiceCaller<IValidatedFluidBalance, ValidatedFluidBalance>(new ValidatedFluidBalanceServiceCallDefinition(validatedBalanceId, view));
        }
        #endregion
    }
}
