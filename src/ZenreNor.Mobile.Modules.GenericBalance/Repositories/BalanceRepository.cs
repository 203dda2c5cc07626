using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.GenericBalance.Models;
using ZenreNor.Mobile.Modules.GenericBalance.Publics.Repositories;
using ZenreNor.Mobile.Modules.GenericBalance.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.GenericBalance.Repositories
{
    /// <summary>
    /// Represents the balance repository.
    /// </summary>
    public class BalanceRepository : Repository, IBalanceRepository
    {
        private static BalanceRepository _instance;

        /// <summary>
        /// Gets the singleton instance of the current repository.
        /// </summary>
        public static new BalanceRepository Instance => _instance ?? (_instance = (BalanceRepository)ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IBalanceRepository>());

        #region Factory Methods
        /// <summary>
        /// Retrieves a <see cref="IServiceCaller{T}"/> for requesting a patient's balance.
        /// </summary>
        /// <param name="componentDefinition">The component dfinition of which to retrieve the balance.</param>
        /// <param name="startDateTime">The date and time from which to retrieve all registrations.</param>
        /// <param name="endDateTime">The date and time until which to retrieve all registrations.</param>
        /// <returns>A new instance of <see cref="IServiceCaller{Balance}"/>.</returns>
        public IServiceCaller<Models.Balance> GetPatientBalanceServiceCaller(HiXObjectReference componentDefinition, DateTime startDateTime, DateTime endDateTime)
        {
            // Always passes the "Balance" view and editable false, so the result cannot be edited
            // on the client.
            return Factory.CreateObjectServiceCaller<Models.Balance>(new GetPatientBalanceServiceCallDefinition(componentDefinition, startDateTime, endDateTime, "Balance", false));
        }

        /// <summary>
        /// Retrieves a <see cref="IServiceCaller{T}"/> for requesting available component definitions.
        /// </summary>
        /// <returns>A new instance of <see cref="IServiceCaller{T}"/>.</returns>
        public IServiceCaller<IEnumerable<ComponentDefinition>> GetMyComponentDefinitionsServiceCaller()
        {
            return Factory.CreateCollectionServiceCaller<ComponentDefinition>(new GetMyComponentDefinitionsServiceCallDefinition());
        }

        /// <summary>
        /// Retrieves a <see cref="IServiceCaller{T}"/> for requesting balance validation moments.
        /// </summary>
        /// <param name="componentDefinition">The component dfinition of which to retrieve the balance.</param>
        /// <param name="startDateTime">The date and time from which to retrieve all registrations.</param>
        /// <returns>A new instance of <see cref="IServiceCaller{T}"/>.</returns>
        public IServiceCaller<IEnumerable<BalanceValidation>> GetPatientBalanceValidationsServiceCaller(HiXObjectReference componentDefinition, DateTime startDateTime)
        {
            return Factory.CreateCollectionServiceCaller<BalanceValidation>(new GetPatientBalanceValidationsServiceCallDefinition(componentDefinition, startDateTime));
        }

        /// <summary>
        /// Retrieves a <see cref="IServiceCaller{T}"/> for requesting a patient's default fluid balance.
        /// </summary>
        /// <returns>A new instance of <see cref="IServiceCaller{T}"/>.</returns>
        public IServiceCaller<Publics.Models.IBalance> GetPatientDefaultFluidBalanceServiceCaller()
        {
            // Returns the model through the public IBalance interface while still constructing the
            // concrete Balance type.
            return Factory.CreateObjectServiceCaller<Publics.Models.IBalance, Models.Balance>(new GetPatientDefaultFluidBalanceServiceCallDefinition());
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Determines whether retrieving a patient's balance is available.
        /// </summary>
        public async Task<bool> IsBalanceAvailable() => await GetPatientBalanceServiceCaller(null, DateTime.Now, DateTime.Now).IsAvailableAsync();
        #endregion
    }
}
