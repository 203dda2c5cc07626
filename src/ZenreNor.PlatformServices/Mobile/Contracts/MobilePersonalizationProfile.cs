using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Mobile.Contracts
{
	/// <summary>
	/// Contains the profile for personalization on orderset / favorites tabs
	/// </summary>
	[Serializable]
	[DataContract(Namespace = "http://schemas.platformservices.example/platformservices/datacontract")]
	public sealed class MobilePersonalizationProfile
	{
		/// <summary>
		/// The personalization preferences.
		/// <para>The dictionary key contains an object tag or personalization hint, and the value contains a list of orderset identifiers.</para>
		/// </summary>
		[DataMember]
		public Dictionary<string, List<string>> PersonalizationPreferences { get; set; }
		
		/// <summary>
		/// The personalization defaults.
		/// <para>The dictionary key contains an object tag or personalization hint, and the value contains a list of orderset identifiers.</para>
		/// </summary>
		[DataMember]
		public Dictionary<string, List<string>> PersonalizationDefaults { get; set; }
	}
}
