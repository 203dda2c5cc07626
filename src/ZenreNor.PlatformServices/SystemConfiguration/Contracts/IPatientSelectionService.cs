/*
 * Declares the synchronous and asynchronous contracts for reading the caller's patient selections.
 * The async interface sets its contract Name to IPatientSelectionService in the same namespace, so
 * both describe one service. Every operation requires an authenticated caller and tags its result
 * with class id DOSSIER_PATSELFAV.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.SystemConfiguration.Contracts
{
    /// <summary>
    /// Service interface for patientselection.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IPatientSelectionService
    {
		/// <summary>
		/// Returns a collection of patient-selection objects, shaped by the query options.
		/// </summary>
		[OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Authenticated)]
		[return: HiXClassId("DOSSIER_PATSELFAV")]
        ExchangeCollection GetMyPatientSelections(ServiceQueryOptions options);

		/// <summary>
		/// The named ClassId form gives the same class id as the positional form used above.
		/// </summary>
		[OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Authenticated)]
		[return: HiXClassId(ClassId = "DOSSIER_PATSELFAV")]
        ExchangeObject GetMyLastSelectedPatientSelection(ServiceViewOptions options);
	}

    /// <summary>
    /// Async service interface for patientselection
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract", Name = "IPatientSelectionService")]
    public interface IPatientSelectionServiceAsync
    {
		/// <summary>
		/// The explicit Name keeps the contract operation name equal to the synchronous one,
		/// without the Async suffix.
		/// </summary>
		[OperationContract(Name = "GetMyPatientSelections")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Authenticated)]
		[return: HiXClassId("DOSSIER_PATSELFAV")]
        Task<ExchangeCollection> GetMyPatientSelectionsAsync(ServiceQueryOptions options);

		/// <summary>
		/// Same name mapping for the last selected patient selection.
		/// </summary>
		[OperationContract(Name = "GetMyLastSelectedPatientSelection")]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Authenticated)]
		[return: HiXClassId(ClassId = "DOSSIER_PATSELFAV")]
        Task<ExchangeObject> GetMyLastSelectedPatientSelectionAsync(ServiceViewOptions options);
	}
}
