/*
 * Declares the farm-information service contract twice, as a synchronous interface and as a
 * Task-returning twin, plus the Capability flags that GetCapabilities reports. The twin carries
 * Name = "IFarmInformationService", and each of its operations names its synchronous counterpart,
 * so both describe one contract with the same operation names.
 */
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
namespace ZenreNor.PlatformServices.FarmInformation.Contracts
{
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IFarmInformationService
    {
        [OperationContract()]
        bool OperationContractExists(string serviceName, [HiXParameter(AllowNull = true)] string[] operationNames, [HiXParameter(AllowNull = true)] string[] dataTemplates);

        [OperationContract()]
        bool ServiceContractExists(string serviceName);

        [OperationContract()]
        Capability GetCapabilities();

        [OperationContract()]
        uint GetHASCapabilities();
    }

    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IFarmInformationService")]
    public interface IFarmInformationServiceAsync
    {
        [OperationContract(Name = "OperationContractExists")]
        Task<bool> OperationContractExistsAsync(string serviceName, [HiXParameter(AllowNull = true)] string[] operationNames, [HiXParameter(AllowNull = true)] string[] dataTemplates);

        [OperationContract(Name = "ServiceContractExists")]
        Task<bool> ServiceContractExistsAsync(string serviceName);

        [OperationContract(Name = "GetCapabilities")]
        Task<Capability> GetCapabilitiesAsync();

        [OperationContract(Name = "GetHASCapabilities")]
        Task<uint> GetHASCapabilitiesAsync();
    }

    /// <summary>
    /// Values are distinct powers of two, so capabilities combine with bitwise OR and are tested
    /// with AND; for example SearchFilter | Search is 1 + 8 = 9, and None (0) means no bit is set.
    /// </summary>
    [System.Flags]
    public enum Capability : uint
    {
        None = 0,
        SearchFilter = 1,
        AcceptsRequestHeaderExecuteUsing = 2,
        CollectionContainsFilter = 4,
        Search = 8
    }
}
