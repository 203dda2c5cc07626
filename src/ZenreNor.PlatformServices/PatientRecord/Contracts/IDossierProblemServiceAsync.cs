namespace ZenreNor.PlatformServices.PatientRecord.Contracts
{
    using System.Threading.Tasks;
    using global::ZenreNor.PlatformServices.Shared;
    using global::ZenreNor.PlatformServices.Shared.Protocol;

    /// <summary>This service is responsible for retrieving patientproblems</summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IDossierProblemService")]
    public interface IDossierProblemServiceAsync
    {
        /// <summary>Retrieve all diagnose problems</summary>
        /// <param name="genericDossier">The genericdossier</param>
        /// <param name="options">The view options</param>
        /// <returns>An ExchangeCollection containing the Diagnose problems</returns>
        [OperationContract(Name = "GetDiagnoseProblems"), HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
        [return: HiXClassId("DOSSIER_DOSSPRBLM")]
        Task<ExchangeCollection> GetDiagnoseProblemsAsync([HiXClassId(ClassId="DOSSIER_GENDOSS")] HiXObjectReference genericDossier, ServiceQueryOptions options);

        /// <summary>Retrieve all relevant problems</summary>
        /// <param name="genericDossier">The genericdossier</param>
        /// <param name="options">The view options</param>
        /// <returns>An ExchangeCollection containing the Relevant problems</returns>
        [OperationContract(Name = "GetRelevantProblems"), HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
        [return: HiXClassId("DOSSIER_DOSSPRBLM")]
        Task<ExchangeCollection> GetRelevantProblemsAsync([HiXClassId(ClassId="DOSSIER_GENDOSS")] HiXObjectReference genericDossier, ServiceQueryOptions options);

        /// <summary>Retrieve all other problems</summary>
        /// <param name="genericDossier">The genericdossier</param>
        /// <param name="options">The view options</param>
        /// <returns>An ExchangeCollection containing the other problems</returns>
        [OperationContract(Name = "GetOtherProblems"), HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
        [return: HiXClassId("DOSSIER_DOSSPRBLM")]
        Task<ExchangeCollection> GetOtherProblemsAsync([HiXClassId(ClassId="DOSSIER_GENDOSS")] HiXObjectReference genericDossier, ServiceQueryOptions options);
    }
}
