/*
 * Task-based twin of IMobileConfigurationService that maps onto the same contract and operation
 * names, so asynchronous clients reach the same endpoint. Its security levels and Obsolete markers
 * mirror the synchronous interface.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Mobile.Contracts
{
	/// <summary>
	/// Naming the contract after the synchronous interface makes both interfaces describe one
	/// contract; without it the contract name would end in Async.
	/// </summary>
	[ServiceContract(Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract", Name = nameof(IMobileConfigurationService))]
	public interface IMobileConfigurationServiceAsync
	{
		/// <summary>
		/// Each operation name comes from the synchronous method via nameof, so renaming that
		/// method changes both names together.
		/// </summary>
		[OperationContract(Name = nameof(IMobileConfigurationService.GetMobileColorScheme))]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Unsecured)]
		Task<MobileColorScheme> GetMobileColorSchemeAsync();

		[Obsolete("Obsolete, please use SetMyPersonalizationPreference in MobileService instead.")]
		[OperationContract(Name = nameof(IMobileConfigurationService.SetMobilePersonalizationPreference))]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Confidential)]
		Task SetMobilePersonalizationPreferenceAsync(MobilePersonalizationProfile mobilePersonalizationProfile);

		[Obsolete("Obsolete, please use GetMyPersonalizationPreference in MobileService instead.")]
		[OperationContract(Name = nameof(IMobileConfigurationService.GetMobilePersonalizationPreference))]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Confidential)]
		Task<MobilePersonalizationProfile> GetMobilePersonalizationPreferenceAsync();
	}
}
