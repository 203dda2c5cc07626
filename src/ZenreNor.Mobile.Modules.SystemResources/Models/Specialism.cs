/*
 * Presents an exchange object as a specialism, exposing its raw Code field, or null when that
 * value is not a string.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.SystemResources.Models
{
	[Model("CSZISLIB_SPEC")]
	public class Specialism : ObjectModel, ISpecialism
	{
		public Specialism(ExchangeObject dataSource) : base(dataSource)
		{
		}

		public string Code => this["Code"].Value as string;
	}
}
