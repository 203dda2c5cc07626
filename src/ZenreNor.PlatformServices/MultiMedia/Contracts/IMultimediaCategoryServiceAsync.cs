/*
 * Task-returning form of the category contract. The contract Name and the operation Name reuse the
 * synchronous names, so both interfaces declare the same named operation with the same class id
 * tag.
 */
using ZenreNor.PlatformServices.Shared;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.MultiMedia.Contracts
{
    [ServiceContract(Namespace = "http://schemas.vendor.example/platformservices/servicecontract", Name = "IMultimediaCategoryService")]
    public interface IMultimediaCategoryServiceAsync
    {
        [OperationContract(Name = "GetMyCategory")]
        [return: HiXClassId(ClassId = "MULTIMED_MULTCATE")]
        Task<ExchangeObject> GetMyCategoryAsync(ServiceViewOptions options);
    }
}
