/*
 * Task-based twin of IMobileService. The contract name and every operation name come from the
 * synchronous interface through nameof, so both interfaces resolve to one contract and a client
 * can use either against the same service.
 */
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Mobile.Contracts.Protocol;

namespace ZenreNor.PlatformServices.Mobile.Contracts
{
	/// <summary>
	/// Without this Name the contract would be named IMobileServiceAsync and would not match the
	/// service's contract.
	/// </summary>
	[ServiceContract(Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract", Name = nameof(IMobileService))]
	public interface IMobileServiceAsync
	{
		[OperationContract(Name = nameof(IMobileService.CanRemoveSessionOfOtherUser))]
		Task<bool> CanRemoveSessionOfOtherUserAsync();
		
		[OperationContract(Name = nameof(IMobileService.CanRemovePendingUploads))]
		Task<bool> CanRemovePendingUploadsAsync();

		[OperationContract(Name = nameof(IMobileService.GetMyPerformanceLoggingLevel))]
		Task<PerformanceLoggingLevel> GetMyPerformanceLoggingLevelAsync();

		/// <summary>
		/// Completes without a result value, matching the void synchronous operation.
		/// </summary>
		[OperationContract(Name = nameof(IMobileService.PostDetailedPerformanceMeasurements))]
		Task PostDetailedPerformanceMeasurementsAsync(PerformanceMeasurementBatch<DetailedPerformanceMeasurement> batch);

		[OperationContract(Name = nameof(IMobileService.PostGroupedPerformanceMeasurements))]
		Task PostGroupedPerformanceMeasurementsAsync(PerformanceMeasurementBatch<GroupedPerformanceMeasurement> batch);

		/// <summary>
		/// The HiXClassId return attribute is repeated because attributes on the synchronous method
		/// do not carry over to this separate interface.
		/// </summary>
		[OperationContract(Name = nameof(IMobileService.GetMyDisabledActions))]
		[return: HiXClassId("MOBILE_DISACTION")]
		Task<ExchangeCollection> GetMyDisabledActionsAsync(ServiceQueryOptions options);

		[OperationContract(Name = nameof(IMobileService.CanPersonalize))]
		Task<bool> CanPersonalizeAsync();

		[OperationContract(Name = nameof(IMobileService.GetMyMobilePersonalizationPreference))]
		Task<MobilePersonalizationProfile> GetMyMobilePersonalizationPreferenceAsync();

		[OperationContract(Name = nameof(IMobileService.SetMyMobilePersonalizationPreference))]
		Task<bool> SetMyMobilePersonalizationPreferenceAsync(MobilePersonalizationProfile mobilePersonalizationProfile);
	}
}
