/*
 * Declares a one-operation service contract whose call takes only view options, with no object
 * reference, and returns one object tagged with the category class id.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.MultiMedia.Contracts
{
    [ServiceContract(Namespace = "http://schemas.vendor.example/platformservices/servicecontract")]
    public interface IMultimediaCategoryService
    {
        [OperationContract]
        [return: HiXClassId(ClassId = "MULTIMED_MULTCATE")]
        ExchangeObject GetMyCategory(ServiceViewOptions options);
    }
}
