/*
 * Service contract for the calling user's mobile permissions, performance logging level,
 * measurement uploads, disabled actions and personalization profile. Unlike the configuration
 * contract, none of its operations carries a RequiredSecurityLevel attribute.
 */
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Mobile.Contracts.Protocol;

namespace ZenreNor.PlatformServices.Mobile.Contracts
{
	[ServiceContract(Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract")]
	public interface IMobileService
	{
		[OperationContract]
		bool CanRemoveSessionOfOtherUser();

		[OperationContract]
		bool CanRemovePendingUploads();

		[OperationContract]
		PerformanceLoggingLevel GetMyPerformanceLoggingLevel();

		/// <summary>
		/// Detailed and grouped measurements go through separate operations, each taking the batch
		/// type closed over its own measurement kind.
		/// </summary>
		[OperationContract]
		void PostDetailedPerformanceMeasurements(PerformanceMeasurementBatch<DetailedPerformanceMeasurement> batch);

		[OperationContract]
		void PostGroupedPerformanceMeasurements(PerformanceMeasurementBatch<GroupedPerformanceMeasurement> batch);

		[OperationContract]
		[return: HiXClassId("MOBILE_DISACTION")]
		ExchangeCollection GetMyDisabledActions(ServiceQueryOptions options);

		[OperationContract]
		bool CanPersonalize();

		[OperationContract]
		MobilePersonalizationProfile GetMyMobilePersonalizationPreference();

		/// <summary>
		/// Unlike the void setter in IMobileConfigurationService, this one returns a bool.
		/// </summary>
		[OperationContract]
		bool SetMyMobilePersonalizationPreference(MobilePersonalizationProfile mobilePersonalizationProfile);
	}
}
