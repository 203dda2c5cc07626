using System;
using System.Threading.Tasks;
using System.Xml.Serialization;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Workflow.Contracts
{
    ///<summary>
    /// Service contract for configuration of ClickXpress workflow.
    ///</summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract", Name = "IOrderConfigurationService")]
    public interface IOrderConfigurationServiceAsync
    {
        /// <summary>
        /// Search for available OrderDefinitions with display information
        /// </summary>
        /// <param name="searchText">searchtext, can have 3 types of input <br/> 1: NULL => load all order definitions. <br/> 2: search by id
        /// if the string is 5 numbers long. <br/> 3: other strings. Search by localized name, always start with.</param>
        /// <param name="options">Standard service query options</param>
        /// <returns>Exchange Collection with the results</returns>
        [OperationContract(Name = "SearchOrderDefinitions")]
        [ClientRegistryRegisterSearchMethod]
        [return: HiXClassId("ORDERCOM_ORDDEF")]
        Task<ExchangeCollection> SearchOrderDefinitionsAsync([HiXParameter(AllowNull = true)] string searchText, ServiceQueryOptions options);

        /// <summary>
        /// Get all OrderDefinition covering without view elements
        /// </summary>
        /// <param name="options">Standard service query options</param>
        /// <returns>ExchangeCollection of OrderDefinitionCovering</returns>
        [OperationContract(Name = "GetOrderDefinitions")]
        [return: HiXClassId("ORDERCOM_ORDDEF")]
        Task<ExchangeCollection> GetOrderDefinitionsAsync(ServiceQueryOptions options);

        /// <summary>
        /// Get OrderDefinition
        /// </summary>
        /// <param name="objectId">Reference to OrderDefinition</param>
        /// <param name="options">Standard service view options</param>
        /// <returns>ExchangeObject with OrderDefinition details</returns>
        [OperationContract(Name = "GetOrderDefinition")]
        [ClientRegistryRegisterGetMethod]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Public)]
        [return: HiXClassId("ORDERCOM_ORDDEF")]
        Task<ExchangeObject> GetOrderDefinitionAsync([HiXClassId("ORDERCOM_ORDDEF")] HiXObjectReference objectId, ServiceViewOptions options);

        /// <summary>
        /// Get OrderCategory
        /// </summary>
        /// <param name="objectId">Reference to OrderCategory</param>
        /// <param name="options">Standard service view options</param>
        /// <returns>ExchangeObject with OrderCategory details</returns>
        [OperationContract(Name = "GetOrderCategory")]
        [ClientRegistryRegisterGetMethod]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Public)]
        [return: HiXClassId("ORDERCOM_ORDCAT")]
        Task<ExchangeObject> GetOrderCategoryAsync([HiXClassId("ORDERCOM_ORDCAT")] HiXObjectReference objectId, ServiceViewOptions options);

        /// <summary>
        /// Get OrderCategories
        /// </summary>
        /// <param name="options">Standard service query options</param>
        /// <returns>ExchangeCollection of OrderCategories</returns>
        [OperationContract(Name = "GetOrderCategories")]
        [return: HiXClassId("ORDERCOM_ORDCAT")]
        Task<ExchangeCollection> GetOrderCategoriesAsync(ServiceQueryOptions options);

        /// <summary>
        /// Get the order fields header and item elements
        /// </summary>
        /// <param name="orderFieldsId">Reference to the Fields object</param>
        /// <param name="serviceViewOptions">Standard service view options</param>
        /// <returns>ExchangeObject with a header and a collection of items</returns>
        [OperationContract(Name = "GetOrderFields")]
        [return: HiXClassId("ORDERCOM_FIELDS")]
        Task<ExchangeObject> GetOrderFieldsAsync([HiXClassId("ORDERCOM_FIELDS")] HiXObjectReference orderFieldsId, ServiceViewOptions serviceViewOptions);

        /// <summary>
        /// Get RecurrencePatternDefinition items for selected OrderDefinition
        /// </summary>
        /// <param name="orderDefinitionId">Reference to OrderDefinition</param>
        /// <param name="options">Standard service view options</param>
        /// <returns>ExchangeCollection with RecurrencePatternDefinitions of OrderDefinition</returns>
        [OperationContract(Name = "GetRecurrencePatternDefinitions")]
        [return: HiXClassId("ORDERCOM_TKPATRNI")]
        Task<ExchangeCollection> GetRecurrencePatternDefinitionsAsync(
            [HiXClassId("ORDERCOM_ORDDEF")] HiXObjectReference orderDefinitionId, ServiceQueryOptions options);

        /// <summary>
        /// Get OrderStatus
        /// </summary>
        /// <param name="status">Reference to OrderStatus</param>
        /// <param name="options">Standard service view options</param>
        /// <returns>ExchangeObject with OrderStatus details</returns>
        [OperationContract(Name = "GetOrderStatus")]
        [ClientRegistryRegisterGetMethod]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Public)]
        [return: HiXClassId("ORDERCOM_ORDSTAT")]
        Task<ExchangeObject> GetOrderStatusAsync([HiXClassId("ORDERCOM_ORDSTAT")] HiXObjectReference status, ServiceViewOptions options);

        /// <summary>
        /// Get Global Actions
        /// </summary>
        /// <param name="options">Standard service query options</param>
        /// <returns>ExchangeCollection of GlobalAction</returns>
        [OperationContract(Name = "GetGlobalActions")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Public)]
        [return: HiXClassId("ORDERCOM_GLOBACT")]
        Task<ExchangeCollection> GetGlobalActionsAsync(ServiceQueryOptions options);

        /// <summary>
        /// Get Global Action
        /// </summary>
        /// <param name="objectId">Reference to GlobalAction object</param>
        /// <param name="options">Standard service view options</param>
        /// <returns>ExchangeObject</returns>
        [OperationContract(Name = "GetGlobalAction")]
        [ClientRegistryRegisterGetMethod]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Public)]
        [return: HiXClassId("ORDERCOM_GLOBACT")]
        Task<ExchangeObject> GetGlobalActionAsync([HiXClassId("ORDERCOM_GLOBACT")] HiXObjectReference objectId, ServiceViewOptions options);

        /// <summary>
        /// Get Active Report OrderDefinition list for filtering on Next Level Layout
        /// </summary>
        /// <param name="layoutId">The Id of the layout</param>
        /// <param name="viewDefinitionId">For which viewDefinition</param>
        /// <param name="options">Standard service query options</param>
        /// <returns>ExchangeCollection of linked OrderDefinitions and Reports</returns>
        [OperationContract(Name = "GetMyActiveReportsForLayout")]
        [return: HiXClassId("OVZGEN_OVZGEN")]
        Task<ExchangeCollection> GetMyActiveReportsForLayoutAsync(String layoutId, [HiXClassId("ORDERCOM_ZOEKVRG")] HiXObjectReference viewDefinitionId,
            ServiceQueryOptions options);
    }
}
