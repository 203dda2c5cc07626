/*
 * Read-only view over a fixed calendar menu data object that exposes only its Code field as a
 * string.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.Models
{
    public class FixedCalendarMenu : ObjectModel
    {
        public FixedCalendarMenu(ExchangeObject dataSource)
            : base(dataSource)
        {
        }

        public string Code => (string)this["Code"].Value;
    }
}
