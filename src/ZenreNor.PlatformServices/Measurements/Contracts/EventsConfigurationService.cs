/*
 * Declares the events configuration service contract twice: once with synchronous operations and
 * once with operations that return tasks. The task-based interface reuses the synchronous
 * interface's name as its contract name and each synchronous method's name as its operation name.
 * Both therefore describe the same contract on the wire, and their signatures have to stay in
 * step. Class id attributes tag the kind of object each reference parameter and return value
 * holds.
 */
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Measurements.Contracts
{
    /// <summary>
    /// Synchronous form; each member has a matching task-returning member with the same operation
    /// name in the interface below.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IEventsConfigurationService
    {
        [OperationContract]
        bool ShouldShowEventsMenuItem();

        [OperationContract]
        [return: HiXClassId(ClassId = "METINGEN_INVEVENT")]
        ExchangeObject GetEventDefinition(
            [HiXClassId(ClassId = "METINGEN_INVEVENT")] HiXObjectReference eventDefinition,
            ServiceViewOptions options);

        /// <summary>
        /// The input collection is tagged with a different class id than the returned items, so
        /// references of one kind go in and objects of another kind come back.
        /// </summary>
        [OperationContract]
        [return: HiXClassId(ClassId = "METINGEN_INVEVENT")]
        ExchangeCollection GetEventDefinitions(
            [HiXClassId(ClassId = "METINGEN_INVSJABL")] HiXCollectionReference inputTemplates,
            bool includeExpired,
            ServiceQueryOptions options);

        [OperationContract]
        [return: HiXClassId(ClassId = "METINGEN_TYPEVENT")]
        ExchangeCollection GetEventTypes(
            bool includeExpired,
            ServiceQueryOptions options);

        /// <summary>
        /// Takes no reference to filter by, only query options, unlike the other collection
        /// operations here.
        /// </summary>
        [OperationContract]
        [return: HiXClassId(ClassId = "METINGEN_INVEVENT")]
        ExchangeCollection GetMyEventDefinitions(
            ServiceQueryOptions options);
    }

    /// <summary>
    /// Name is set explicitly because the contract name would otherwise default to this interface's
    /// own name and no longer match the synchronous contract.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = nameof(IEventsConfigurationService))]
    public interface IEventsConfigurationServiceAsync
    {
        /// <summary>
        /// Each explicit operation Name pins the wire name to the synchronous method's name rather
        /// than the Async-suffixed method name.
        /// </summary>
        [OperationContract(Name = "ShouldShowEventsMenuItem")]
        Task<bool> ShouldShowEventsMenuItemAsync();

        [OperationContract(Name = "GetEventDefinition")]
        [return: HiXClassId(ClassId = "METINGEN_INVEVENT")]
        Task<ExchangeObject> GetEventDefinitionAsync(
            [HiXClassId(ClassId = "METINGEN_INVEVENT")] HiXObjectReference eventDefinition,
            ServiceViewOptions options);

        [OperationContract(Name = "GetEventDefinitions")]
        [return: HiXClassId(ClassId = "METINGEN_INVEVENT")]
        Task<ExchangeCollection> GetEventDefinitionsAsync(
            [HiXClassId(ClassId = "METINGEN_INVSJABL")] HiXCollectionReference inputTemplates,
            bool includeExpired,
            ServiceQueryOptions options);

        [OperationContract(Name = "GetEventTypes")]
        [return: HiXClassId(ClassId = "METINGEN_TYPEVENT")]
        Task<ExchangeCollection> GetEventTypesAsync(
            bool includeExpired,
            ServiceQueryOptions options);

        [OperationContract(Name = "GetMyEventDefinitions")]
        [return: HiXClassId(ClassId = "METINGEN_INVEVENT")]
        Task<ExchangeCollection> GetMyEventDefinitionsAsync(
            ServiceQueryOptions options);
    }
}
