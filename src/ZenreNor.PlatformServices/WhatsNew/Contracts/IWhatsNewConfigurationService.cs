/*
 * Declares the clinical and policlinical code lookup twice: once as a synchronous contract and
 * once as a Task-returning variant. The variant's ServiceContract Name and OperationContract Name
 * reuse the synchronous names, so both declarations describe one service operation.
 */
using System.Threading.Tasks;

using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.WhatsNew.Contracts {
	[ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
	public interface IWhatsNewConfigurationService {
		/// <summary>
		/// Haalt de klinische policlinische codes waarvan het lab resultaten heeft op.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.None)]
		[return: HiXClassId("WHATSNEW_KLINPOL")]
		ExchangeCollection GetClinicalPoliclinicalCodes(ServiceQueryOptions options);
	}

	[ServiceContract(Namespace="http://schemas.zenrenor.com/platformservices/servicecontract", Name="IWhatsNewConfigurationService")]
	public interface IWhatsNewConfigurationServiceAsync {
        /// <summary>
        /// Name keeps the operation called GetClinicalPoliclinicalCodes despite the Async suffix on
        /// the method. Its security level and return class id must stay identical to the
        /// synchronous declaration above.
        /// </summary>
        [OperationContract( Name="GetClinicalPoliclinicalCodes")]
        [RequiredSecurityLevel(MinimumLevel=ServiceSecurityLevel.None)]
		[return: HiXClassId("WHATSNEW_KLINPOL")]
        Task<ExchangeCollection> GetClinicalPoliclinicalCodesAsync(ServiceQueryOptions options);
    }
}
