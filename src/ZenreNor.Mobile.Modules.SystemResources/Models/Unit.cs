using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.SystemResources.Models
{
	internal class Unit : ObjectModel, IUnit
	{
		/// <summary>
		/// Exchange class ID of the unit data type
		/// </summary>
		public const string HixClassId = "EENH_EENHEDEN";

		public Unit(ExchangeObject dataSource) : base(dataSource)
		{
		}

		/// <summary>
		/// Uses DisplayValue, unlike Specialism.Code, which reads the raw value.
		/// </summary>
		public string Abbreviation => this["Afkorting"].DisplayValue;
	}
}
