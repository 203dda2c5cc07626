using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Consult.Publics.Models;

using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.Models
{
	/// <summary>
	/// Gegevensmodel voor navigatieboom en bibliotheek instellingstype
	/// </summary>
	[Model("CONSULT_LSMAPPTYPE")]
	internal class LibrarySettingMappingType : ObjectModel, ILibrarySettingMappingType
	{
		/// <summary>
		/// Hulpveldenconstante voor gebruiken van de navigatieboom.
		/// </summary>
		private const string NoneCode = "N";

		/// <summary>
		/// Hulpveldenconstante voor favorieten.
		/// </summary>
		private const string FavoriteCode = "F";

		/// <summary>
		/// Hulpveldenconstante voor gekoppeld met zoeksleutel.
		/// </summary>
		private const string CodeDrivenCode = "C";

		/// <summary>
		/// Hulpveldenconstante voor data display favorieten.
		/// </summary>
		private const string DataDisplayFavoriteCode = "D";

		/// <summary>
		/// Identificatie voor het instellingstype.
		/// </summary>
		public string Code => ObjectId.ObjectIds[0];

		/// <summary>
		/// Of het weergegeven instellingstype geen van de andere typen is.
		/// </summary>
		public bool IsNone => Code == NoneCode;

		/// <summary>
		/// Of het weergegeven instellingstype een favoriet is.
		/// </summary>
		public bool IsFavorite => Code == FavoriteCode;

		/// <summary>
		/// Of het weergegeven instellingstype via een invulveld wordt bepaald.
		/// </summary>
		public bool IsCodeDriven => Code == CodeDrivenCode;
		
		/// <summary>
		/// Of het weergegeven instellingstype bepaald wordt vanuit het sjabloon.
		/// </summary>
		public bool IsDataDisplayFavorite => Code == DataDisplayFavoriteCode;

		/// <summary>
		/// Constructor die een gegevensmodel voor de verstuurde gegevens van een
		/// type instelling construeert op basis van de ontvangen gegevens.
		/// </summary>
		/// <param name="dataSource">Gegevensbron van het gegevensmodel.</param>
		public LibrarySettingMappingType(ExchangeObject dataSource)
			: base(dataSource) {}
	}
}
