namespace ZenreNor.PlatformServices.PatientRecord.Contracts
{
    using global::ZenreNor.PlatformServices.Shared;
    using global::ZenreNor.PlatformServices.Shared.Protocol;

    /// <summary>This service is responsible for retrieving patientproblems</summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IDossierProblemService
    {
        /// <summary>Retrieve all diagnose problems</summary>
        /// <param name="genericDossier">The genericdossier</param>
        /// <param name="options">The view options</param>
        /// <returns>An ExchangeCollection containing the Diagnose problems</returns>
        [OperationContract, HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
        [return: HiXClassId("DOSSIER_DOSSPRBLM")]
        ExchangeCollection GetDiagnoseProblems([HiXClassId(ClassId="DOSSIER_GENDOSS")] HiXObjectReference genericDossier, ServiceQueryOptions options);

        /// <summary>Retrieve all relevant problems</summary>
        /// <param name="genericDossier">The genericdossier</param>
        /// <param name="options">The view options</param>
        /// <returns>An ExchangeCollection containing the Relevant problems</returns>
        [OperationContract, HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
        [return: HiXClassId("DOSSIER_DOSSPRBLM")]
        ExchangeCollection GetRelevantProblems([HiXClassId(ClassId="DOSSIER_GENDOSS")] HiXObjectReference genericDossier, ServiceQueryOptions options);

        /// <summary>Retrieve all other problems</summary>
        /// <param name="genericDossier">The genericdossier</param>
        /// <param name="options">The view options</param>
        /// <returns>An ExchangeCollection containing the other problems</returns>
        [OperationContract, HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Optional)]
        [return: HiXClassId("DOSSIER_DOSSPRBLM")]
        ExchangeCollection GetOtherProblems([HiXClassId(ClassId="DOSSIER_GENDOSS")] HiXObjectReference genericDossier, ServiceQueryOptions options);
    }
}
