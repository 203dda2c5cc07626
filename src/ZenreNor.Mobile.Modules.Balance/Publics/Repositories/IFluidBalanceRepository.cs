using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Balance.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Balance.Publics.Repositories
{
    /// <summary>
    /// Creates the service callers for fluid balances.
    /// </summary>
    public interface IFluidBalanceRepository : IRepository
    {
        /// <summary>
        /// Retrieves a <see cref="IServiceCaller{T}"/> for the fluid balance template of the user's setting.
        /// </summary>
        IServiceCaller<IFluidBalanceTemplate> GetFluidBalanceTemplateFromSettingServiceCaller();

        /// <summary>
        /// Retrieves a <see cref="IServiceCaller{T}"/> for the current fluid balance of a data object.
        /// </summary>
        /// <param name="dataObjectId">The patient or admittance the balance is for.</param>
        /// <param name="templateId">The fluid balance template.</param>
        /// <param name="dataTemplate">The data template, or null.</param>
        /// <param name="view">The view name, or null.</param>
        IServiceCaller<IFluidBalance> GetCurrentFluidBalanceServiceCaller(HiXObjectReference dataObjectId, HiXObjectReference templateId, string dataTemplate, string view);

        /// <summary>
        /// Retrieves a <see cref="IServiceCaller{T}"/> for the fluid balance of a data object over the last hours.
        /// </summary>
        /// <param name="dataObjectId">The patient or admittance the balance is for.</param>
        /// <param name="templateId">The fluid balance template.</param>
        /// <param name="hours">The number of hours.</param>
        /// <param name="view">The view name, or null.</param>
        IServiceCaller<IFluidBalance> GetFluidBalanceByNumberOfHoursServiceCaller(HiXObjectReference dataObjectId, HiXObjectReference templateId, uint hours, string view);

        /// <summary>
        /// Retrieves a <see cref="IServiceCaller{T}"/> for the last validated fluid balance of a data object.
        /// </summary>
        /// <param name="dataObjectId">The patient or admittance the balance is for.</param>
        IServiceCaller<IValidatedFluidBalance> GetLastValidatedFluidBalanceServiceCaller(HiXObjectReference dataObjectId);

        /// <summary>
        /// Retrieves a <see cref="IServiceCaller{T}"/> for a validated fluid balance.
        /// </summary>
        /// <param name="validatedBalanceId">The validated fluid balance.</param>
        /// <param name="view">The view name, or null.</param>
        IServiceCaller<IValidatedFluidBalance> GetValidatedFluidBalanceServiceCaller(HiXObjectReference validatedBalanceId, string view);
    }
}
