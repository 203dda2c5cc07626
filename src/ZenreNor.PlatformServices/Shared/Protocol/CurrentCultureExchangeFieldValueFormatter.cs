/*
 * Culture formatter bound to CultureInfo.CurrentCulture as read once at construction, not at each
 * format call.
 */
using System.Globalization;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
    public class CurrentCultureExchangeFieldValueFormatter : CultureExchangeFieldValueFormatter
    {
        public CurrentCultureExchangeFieldValueFormatter() : base(CultureInfo.CurrentCulture) { }
    }
}
