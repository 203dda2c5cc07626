/*
 * Applies a color scheme asynchronously, optionally by style and call context. It can also apply a
 * cached scheme synchronously, and it returns the chosen mobile color scheme.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Mobile.Contracts;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    public interface IColorSchemeService
    {
        Task SetColorSchemeAsync(string style = null, ServiceCallContext context = null);

        void SetCachedColorScheme();

        Task<MobileColorScheme> GetChosenColorSchemeAsync(ServiceCallContext context = null);
    }
}
