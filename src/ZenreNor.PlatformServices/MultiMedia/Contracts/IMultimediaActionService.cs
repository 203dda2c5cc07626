/*
 * Declares a synchronous contract with one operation, GetMyActions, which returns
 * MULTIMED_MOBILEACTNS items for the given query options and is marked DoesNotMatter for the
 * patient requirement.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.MultiMedia.Contracts
{
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IMultimediaActionService
    {
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.DoesNotMatter)]
        [OperationContract]
        [return: HiXClassId("MULTIMED_MOBILEACTNS")]
        ExchangeCollection GetMyActions(ServiceQueryOptions options);
    }
}
