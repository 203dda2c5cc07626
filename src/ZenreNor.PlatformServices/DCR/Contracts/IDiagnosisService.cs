/*
 * Declares a one-operation service contract, marked HiXPatientRequired, that returns diagnoses as
 * a DOSSIER_EPDDIAG collection under the same namespace as the DCR contracts.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.DCR.Contracts
{
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IDiagnosisService
    {
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("DOSSIER_EPDDIAG")]
        ExchangeCollection GetDiagnosesForPatient(ServiceQueryOptions options);
    }
}
