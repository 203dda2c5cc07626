/*
 * Exposes a menu selection type, reading its Description from the field named "Omschrijving"
 * rather than "Description".
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.Models
{
	public class MenuSelectionType : ObjectModel
	{
		public MenuSelectionType(ExchangeObject dataSource) : base(dataSource)
		{
		}

		public string Description => (string)this["Omschrijving"].Value;
	}
}
