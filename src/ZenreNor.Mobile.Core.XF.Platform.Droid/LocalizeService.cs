/*
 * Returns the default Java locale with underscores turned into hyphens, e.g. en_US becomes en-US.
 */
using Java.Util;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid
{
    internal class LocalizeService : Core.Services.LocalizeService
    {
        public override string GetDeviceCultureName()
        {
            var androidCultureSymbol = Locale.Default;
            return androidCultureSymbol?.ToString()?.Replace("_", "-");
        }
    }
}
