/*
 * Supplies the order definitions the workflow module offers for adding, either as a list from the
 * server or as a single locally built "order to self" definition. GetOrderDefinitionsAsync checks
 * once per process whether the for-adding service is available and caches that answer in a static
 * field. When the service is unavailable or returns nothing, it falls back to the order-to-self
 * definition. That definition's id comes from a create-order-for-environment service call, and a
 * static dictionary maps each real id to the id it resolved to. The wound-form definition is
 * fetched only when its own service reports it is available.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Workflow.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Repositories;
using ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using OrderModel = ZenreNor.PlatformServices.Workflow.Contracts.Models.OrderModel;

namespace ZenreNor.Mobile.Modules.Workflow.Repositories
{
    /// <summary>
    /// Represents the definitions for the orders.
    /// </summary>
    internal class OrderDefinitionRepository : Repository, IOrderDefinitionRepository
    {
        /// <summary>
        /// Null means availability has not been checked yet; being static, the first answer is
        /// shared by every instance and reused for the rest of the process.
        /// </summary>
        private static bool? _orderdefinitionExists = null;        

        #region Order to self fields "anzeigender Auftrag" "Ondernemen patiënt"
        /// <summary>
        /// Per-instance cache filled on first request; if creation yields null it stays null and
        /// the next request tries again.
        /// </summary>
        private IOrderDefinition? _orderToSelfDefinition;
        /// <summary>
        /// Shared by all instances and keyed by the mapped definition's ObjectId; an entry is added
        /// only after the service returns a result.
        /// </summary>
        private static readonly Dictionary<HiXObjectReference, HiXObjectReference> IdMapping = new Dictionary<HiXObjectReference, HiXObjectReference>();
        #endregion

        #region Properties

        /// <summary>
        /// Starts as null despite the non-nullable type; Instance fills it on first access through
        /// the service locator and casts the registered IOrderDefinitionRepository to this class.
        /// </summary>
        private static OrderDefinitionRepository _instance = null!;

        /// <summary>
        /// Gets the singleton instance of this repository.
        /// </summary>
        public static OrderDefinitionRepository Instance => _instance ??= (OrderDefinitionRepository)ServiceLocator.Default.GetService<IRepositoryService>()
                                                                                                                                   .GetRepository<IOrderDefinitionRepository>();
        #endregion

        #region Service callers
        /// <summary>
        /// Gets the service caller for getting the <see cref="IRecurrencePatternDefinition"/>s.
        /// </summary>
        /// <param name="orderDefinitionId">The reference of the <see cref="IOrderDefinition"/> that defines the recurrence patterns that need to be retrieved.</param>
        /// <returns>The serivce caller for getting the <see cref="IRecurrencePatternDefinition"/>s.</returns>
        public IServiceCaller<IEnumerable<IRecurrencePatternDefinition>> GetRecurrencePatternDefinitionsServiceCaller(HiXObjectReference orderDefinitionId)
        {
            // The second argument is passed as null, and the lookup name is fixed, so only the
            // order definition id varies between callers.
            return Factory.CreateCollectionServiceCaller<IRecurrencePatternDefinition, RecurrencePatternDefinition>(new GetRecurrencePatternDefinitionsServiceCallDefinition(orderDefinitionId, null,
                                                                                                                 "WorkflowRecurrencePatternLookup"));
        }

        /// <summary>
        /// Gets the service caller for getting the <see cref="IOrderDefinition"/>s.
        /// </summary>
        /// <returns>The service caller for getting the <see cref="IOrderDefinition"/>s.</returns>
        public IServiceCaller<ExchangeCollection> GetOrderDefinitionsForAddingServiceCaller()
        {
            // Each call builds a fresh caller; the availability check below creates its own caller
            // from the same definition type instead of reusing this one.
            return Factory.CreateServiceCaller(new GetOrderDefinitionsForAddingServiceCallDefinition());
        }

        #endregion

        #region Public methods

        /// <inheritdoc/>
        public async Task<IEnumerable<IOrderDefinition>> GetOrderDefinitionsAsync()
        {
            // On the first call the assignment inside the expression stores the awaited
            // availability, so later calls read the cached value without another service round
            // trip.
            bool isGettingOrderDefinitionsForAddingSupported = 
                _orderdefinitionExists ?? (bool)(_orderdefinitionExists = await IsGettingOrderDefinitionsForAddingSupported());
            if (!isGettingOrderDefinitionsForAddingSupported)
            {
                return await GetOrderDefinitionForOrderToSelfAsArray();
            }

            // A null Result is handled the same way as an unsupported service, by falling through
            // to the order-to-self fallback at the end.
            ExchangeCollection? exchangeCollection = (await GetOrderDefinitionsForAddingServiceCaller().ExecuteAsync()).Result;
            if (exchangeCollection != null)
            {
                // Each exchange object becomes an OrderDefinition, and ToList builds the list
                // before it is returned.
                return exchangeCollection.Select(r => new OrderDefinition(r)).ToList();
            }

            return await GetOrderDefinitionForOrderToSelfAsArray();
        }

        /// <inheritdoc/>
        public async Task<IOrderDefinition?> GetOrderDefinitionForWoundFormAsync()
        {
            GetOrderDefinitionForWoundFormServiceCallDefinition serviceCallDefiniton = new GetOrderDefinitionForWoundFormServiceCallDefinition();
            IServiceCaller<IOrderDefinition> serviceCaller = Factory.CreateObjectServiceCaller<IOrderDefinition, OrderDefinition>(serviceCallDefiniton);

            // When the service is unavailable it is never executed and the method returns null.
            if (await serviceCaller.IsAvailableAsync())
            {
                var serviceCallResult = await serviceCaller.ExecuteAsync();
                return serviceCallResult.Result;
            }

            return null;
        }

        /// <summary>
        /// Only asks whether the service is available; it never executes it.
        /// </summary>
        private async Task<bool> IsGettingOrderDefinitionsForAddingSupported()
        {
            GetOrderDefinitionsForAddingServiceCallDefinition serviceCallDefinition = new GetOrderDefinitionsForAddingServiceCallDefinition();
            IServiceCaller<ExchangeCollection> serviceCaller = Factory.CreateServiceCaller(serviceCallDefinition);
            return await serviceCaller.IsAvailableAsync();
        }

        private async Task<IEnumerable<IOrderDefinition>> GetOrderDefinitionForOrderToSelfAsArray()
        {
            IOrderDefinition? orderToSelfDefinition = await GetOrderToSelfDefinitionAsync();
            if (orderToSelfDefinition != null)
            {
                return new[] { orderToSelfDefinition };
            }

            // An empty array rather than null, so callers can always enumerate the result.
            return new IOrderDefinition[0];
        }

        #endregion
        #region Order to self definitions "anzeigender Auftrag" "Ondernemen patiënt"

        /// <summary>
        /// Gets the order definition to self definition.
        /// </summary>
        /// <returns>The definition for the order to self.</returns>
        public async Task<IOrderDefinition?> GetOrderToSelfDefinitionAsync()
        {
            if (_orderToSelfDefinition == null)
            {
                // The mapped definition supplies the id source, name and icon key; a network call
                // may happen here on first use.
                _orderToSelfDefinition = await CreateOrderDefinitionFromMappedOrderDefinitionAsync(MappedOrderDefinition.OrderToSelfDefinition);
            }
            return _orderToSelfDefinition;
        }
        private async Task<IOrderDefinition> CreateOrderDefinitionFromMappedOrderDefinitionAsync(MappedOrderDefinition mappedDefinition)
        {
            // The id is resolved first, possibly through a service call, before the name and icon
            // key are attached.
            return CreateOrderDefinitionFromHixObjectReference(
                                                        await GetDefinitionIdFromMappedDefinitionAsync(mappedDefinition),
                                                        mappedDefinition.Name,
                                                        mappedDefinition.IconKey);
        }

        internal static IOrderDefinition CreateOrderDefinitionFromHixObjectReference(
            HiXObjectReference objectReference,
            string? name = null,
            string? iconKey = null
        )
        {
            // A null reference gives back null, which then flows out through
            // GetOrderToSelfDefinitionAsync unchanged.
            if (objectReference == null)
            {
                return null!;
            }

            // The reference is turned into an object key and then a root exchange object, which
            // OrderDefinition wraps together with the optional name and icon key.
            var creator = new ExchangeObjectCreator();
            var objectKey = creator.CreateObjectKey(objectReference);
            return new OrderDefinition(creator.CreateRootObject(objectKey), name, iconKey);
        }       

        /// <summary>
        /// Get the definition id of the mapped definition.
        /// </summary>
        private async Task<HiXObjectReference> GetDefinitionIdFromMappedDefinitionAsync(MappedOrderDefinition mappedOrderDefinition)
        {
            HiXObjectReference realId = mappedOrderDefinition.ObjectId;

            if (!(IdMapping.TryGetValue(realId, out HiXObjectReference mappedId)))
            {
                // HiXObjectReference.Invalid is passed as the second argument alongside the real
                // id.
                CreateOrderForEnvironmentServiceCallDefinition serviceCallDefinition = new CreateOrderForEnvironmentServiceCallDefinition(realId, HiXObjectReference.Invalid);
                IServiceCaller<OrderModel> serviceCaller = Factory.CreateServiceCaller(serviceCallDefinition);
                OrderModel? serviceCallResult = await serviceCaller.ExecuteAsync();
                if (serviceCallResult != null)
                {
                    // Caching the returned DefinitionId means later lookups for the same real id
                    // skip the service call.
                    mappedId = serviceCallResult.DefinitionId;
                    IdMapping[realId] = mappedId;
                }
            }
            // When the call returns no result, nothing is cached, and the value left by the failed
            // TryGetValue is returned; the next call retries the service.
            return mappedId;
        }

        #endregion
    }
}
