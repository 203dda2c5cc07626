/*
 * Reads the device culture name, sets a culture and returns the local culture.
 */
using System.Globalization;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    public interface ILocalizeService
    {
        string GetDeviceCultureName();

        void SetCulture(CultureInfo ci);

        CultureInfo GetLocalCulture();
    }
}
