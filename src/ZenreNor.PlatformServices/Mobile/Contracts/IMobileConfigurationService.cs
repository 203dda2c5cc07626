/*
 * Service contract for reading the mobile color scheme and for the older get and set of a
 * personalization profile. Reading the color scheme has an Unsecured minimum level, while both
 * profile operations require Confidential.
 */
using System;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Mobile.Contracts
{
	[ServiceContract(Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract")]
	public interface IMobileConfigurationService
	{
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Unsecured)]
		MobileColorScheme GetMobileColorScheme();

		/// <summary>
		/// Marked Obsolete with a message only, so callers still compile but get a warning.
		/// IMobileService offers a setter that returns a bool.
		/// </summary>
		[Obsolete("Obsolete, please use SetMyPersonalizationPreference in MobileService instead.")]
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Confidential)]
		void SetMobilePersonalizationPreference(MobilePersonalizationProfile mobilePersonalizationProfile);

		[Obsolete("Obsolete, please use GetMyPersonalizationPreference in MobileService instead.")]
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Confidential)]
		MobilePersonalizationProfile GetMobilePersonalizationPreference();
	}
}
