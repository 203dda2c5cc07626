/*
 * Declares a WCF service contract for reading order configuration: definitions, categories, field
 * sets, statuses, recurrence pattern definitions, global actions and active reports for a layout.
 * List and search operations take ServiceQueryOptions and return an ExchangeCollection.
 * Single-item gets take a HiXObjectReference plus ServiceViewOptions and return an ExchangeObject.
 * The HiXClassId on each get's reference parameter is the same as the one on its return value. The
 * operations are independent of each other, and no call order is required.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Workflow.Contracts
{
    [ServiceContract(Namespace = "http://schemas.vendor.example/platformservices/servicecontract")]
    public interface IOrderConfigurationService
    {
        /// <summary>
        /// Only this operation marks a parameter with AllowNull, so searchText may be null here; no
        /// other parameter in the contract carries that marker.
        /// </summary>
        [OperationContract]
        [ClientRegistryRegisterSearchMethod]
        [return: HiXClassId("ORDERCOM_ORDDEF")]
        ExchangeCollection SearchOrderDefinitions(
            [HiXParameter(AllowNull = true)]
            string searchText,
            ServiceQueryOptions options);

        [OperationContract]
        [return: HiXClassId("ORDERCOM_ORDDEF")]
        ExchangeCollection GetOrderDefinitions(ServiceQueryOptions options);

        /// <summary>
        /// MinimumLevel None is declared on the gets for definitions, categories, statuses and
        /// global actions, and on GetGlobalActions. The other operations declare no
        /// RequiredSecurityLevel.
        /// </summary>
        [OperationContract]
        [ClientRegistryRegisterGetMethod]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("ORDERCOM_ORDDEF")]
        ExchangeObject GetOrderDefinition([HiXClassId("ORDERCOM_ORDDEF")] HiXObjectReference objectId, ServiceViewOptions options);

        [OperationContract]
        [ClientRegistryRegisterGetMethod]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("ORDERCOM_ORDCAT")]
        ExchangeObject GetOrderCategory([HiXClassId("ORDERCOM_ORDCAT")] HiXObjectReference objectId, ServiceViewOptions options);

        [OperationContract]
        [return: HiXClassId("ORDERCOM_ORDCAT")]
        ExchangeCollection GetOrderCategories(ServiceQueryOptions options);

        /// <summary>
        /// The tagged reference identifies one field set, and the same class id is returned as a
        /// single ExchangeObject.
        /// </summary>
        [OperationContract]
        [return: HiXClassId("ORDERCOM_FIELDS")]
        ExchangeObject GetOrderFields([HiXClassId("ORDERCOM_FIELDS")] HiXObjectReference orderFieldsId, ServiceViewOptions serviceViewOptions);

        /// <summary>
        /// The class id of the reference parameter differs from the returned one: the parameter
        /// names an order definition, and the result is its collection of recurrence pattern
        /// definitions.
        /// </summary>
        [OperationContract]
        [return: HiXClassId("ORDERCOM_TKPATRNI")]
        ExchangeCollection GetRecurrencePatternDefinitions([HiXClassId("ORDERCOM_ORDDEF")] HiXObjectReference orderDefinitionId, ServiceQueryOptions options);

        [OperationContract]
        [ClientRegistryRegisterGetMethod]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("ORDERCOM_ORDSTAT")]
        ExchangeObject GetOrderStatus([HiXClassId("ORDERCOM_ORDSTAT")] HiXObjectReference status, ServiceViewOptions options);

        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("ORDERCOM_GLOBACT")]
        ExchangeCollection GetGlobalActions(ServiceQueryOptions options);

        [OperationContract]
        [ClientRegistryRegisterGetMethod]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
        [return: HiXClassId("ORDERCOM_GLOBACT")]
        ExchangeObject GetGlobalAction([HiXClassId("ORDERCOM_GLOBACT")] HiXObjectReference objectId, ServiceViewOptions options);

        /// <summary>
        /// layoutId is a plain string with no class id, unlike viewDefinitionId. The results carry
        /// a class id that no other operation in this contract uses.
        /// </summary>
        [OperationContract]
        [return: HiXClassId("OVZGEN_OVZGEN")]
        ExchangeCollection GetMyActiveReportsForLayout(string layoutId, [HiXClassId("ORDERCOM_ZOEKVRG")] HiXObjectReference viewDefinitionId, ServiceQueryOptions options);
    }
}
