/*
 * Exposes a location record from exchange data as an ILocation, adding nothing beyond the base
 * object model.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.Models
{
	public class Location : ObjectModel, ILocation
	{
		public Location(ExchangeObject dataSource) : base(dataSource)
		{
		}
	}
}
