/*
 * Declares the ping contract in synchronous and Task-returning form; the async interface sets Name
 * = "IPingService" and names its single operation "Ping", so both map to the same contract and
 * operation.
 */
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
namespace ZenreNor.PlatformServices.FarmInformation.Contracts
{
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IPingService
    {
        [OperationContract()]
        System.DateTime Ping();
    }

    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IPingService")]
    public interface IPingServiceAsync
    {
        [OperationContract(Name = "Ping")]
        Task<System.DateTime> PingAsync();
    }
}
