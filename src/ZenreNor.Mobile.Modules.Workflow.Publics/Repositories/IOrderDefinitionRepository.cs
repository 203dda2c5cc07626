using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Workflow.Publics.Repositories
{
    /// <summary>
    /// Interface for the order definition repository.
    /// </summary>
    /// <seealso cref="ZenreNor.Mobile.Core.Data.IRepository" />
    public interface IOrderDefinitionRepository : IRepository
    {
        /// <summary>
        /// Gets a service caller retrieving all available <see cref="IOrderDefinition"/>. These are the orders that can be added by the user.
        /// </summary>
        /// <returns>A service caller retrieving all available <see cref="IOrderDefinition"/>. These are the orders that can be added by the user.</returns>
        IServiceCaller<ExchangeCollection> GetOrderDefinitionsForAddingServiceCaller();

        /// <summary>
        /// Gets a list of all available <see cref="IOrderDefinition"/>. These are the orders that can be added by the user.
        /// When all order definitions cannot be retrieved, an empty enumeration will be returned.
        /// </summary>
        /// <returns>A list of all available <see cref="IOrderDefinition"/>. These are the orders that can be added by the user.</returns>
        Task<IEnumerable<IOrderDefinition>> GetOrderDefinitionsAsync();

        /// <summary>
        /// Gets the order definition with <see cref="IOrderDefinition.Name"/> 'voor jezelf'.
        /// When the order definitions cannot be retrieved, null will be returned.
        /// </summary>
        /// <returns>The order definition with <see cref="IOrderDefinition.Name"/> 'voor jezelf'. When not found, null is returned.</returns>
        Task<IOrderDefinition> GetOrderToSelfDefinitionAsync();

        /// <summary>
        /// Gets the order definition with <see cref="IOrderDefinition.Name"/> 'Wondzorg'.
        /// When the order definitions cannot be retrieved, null will be returned.
        /// </summary>
        /// <returns>The order definition with <see cref="IOrderDefinition.Name"/> 'Wondzorg'. When not found, null is returned.</returns>
        Task<IOrderDefinition> GetOrderDefinitionForWoundFormAsync();
    }
}
