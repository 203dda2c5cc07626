using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.DCR.Contracts
{
    /// <summary>
    /// The contract is published as IDiagnosisService and the operation as GetDiagnosesForPatient,
    /// so renaming the C# interface or method leaves clients unaffected, while changing either Name
    /// breaks them.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IDiagnosisService")]
    public interface IDiagnosisServiceAsync
    {
        /// <summary>
        /// Get the diagnoses for a certain patient.
        /// </summary>
        /// <param name="options">Options of the query.</param>
        /// <returns>Diagnoses of the patien</returns>
        [HiXPatientRequired]
        [return: HiXClassId("DOSSIER_EPDDIAG")]
        [OperationContract(Name = "GetDiagnosesForPatient")]
        Task<ExchangeCollection> GetDiagnosesForPatientAsync(ServiceQueryOptions options);
    }
}
