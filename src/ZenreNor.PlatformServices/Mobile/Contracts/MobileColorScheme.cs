using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Mobile.Contracts
{
	/// <summary>
	/// Defines the colorscheme for the mobile app.
	/// </summary>
	[Serializable]
	[DataContract(Namespace = "http://schemas.platformservices.example/platformservices/datacontract")]
	public sealed class MobileColorScheme
	{
		/// <summary>
		/// Achtergrondkleur voor de header
		/// </summary>
		[DataMember]
		public int HeaderBackgroundColor { get; set; }

		/// <summary>
		/// Voorgrondkleur voor de headertekst
		/// </summary>
		[DataMember]
		public int HeaderForegroundColor { get; set; }
	}
}
