/*
 * Task-returning form of IMultimediaActionService. Its contract and operation Name values match
 * the synchronous names, so GetMyActionsAsync is published as GetMyActions with the same class id
 * and DoesNotMatter patient setting.
 */
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.MultiMedia.Contracts
{
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IMultimediaActionService")]
    public interface IMultimediaActionServiceAsync
    {
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.DoesNotMatter)]
        [OperationContract(Name = "GetMyActions")]
        [return: HiXClassId("MULTIMED_MOBILEACTNS")]
        Task<ExchangeCollection> GetMyActionsAsync(ServiceQueryOptions options);
    }
}
