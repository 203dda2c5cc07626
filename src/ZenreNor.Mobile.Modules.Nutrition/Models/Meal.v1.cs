/*
 * Exposes a meal record from exchange data as an IMeal, with no members beyond the base object
 * model.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.Models
{
	public class Meal : ObjectModel, IMeal
	{
		public Meal(ExchangeObject dataSource) : base(dataSource)
		{
		}
	}
}
