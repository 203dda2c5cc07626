using System.Collections.Concurrent;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Mobile.Contracts;
using ZenreNor.Mobile.Core.XF.Application.Repositories.Interfaces;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core.XF.Application.Services
{
    /// <summary>
    /// Service which will set the correct colours for different elements of the mobile application.
    /// </summary>
    public sealed class ColorSchemeService : IColorSchemeService
    {
        /// <summary>
        /// Defaults are captured at construction, before any scheme overwrites these resources; the
        /// service must therefore be created after the application resources are loaded, or the
        /// cast and indexer fail.
        /// </summary>
        private readonly Xamarin.Forms.Color _defaultBarBackgroundBrush = (Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["NavigationBarBackgroundBrush"];
        private readonly Xamarin.Forms.Color _defaultBarForegroundBrush = (Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["NavigationBarForegroundBrush"];
        private IPersistencyService _persistencyService = ServiceLocator.Default.GetService<IPersistencyService>();
        /// <summary>
        /// The cache is static and keyed by environment id, so every instance shares it for the
        /// whole process lifetime and logging off does not clear it.
        /// </summary>
        private static readonly ConcurrentDictionary<string, MobileColorScheme> MobileColorSchemeCache = new ConcurrentDictionary<string, MobileColorScheme>();
        private MobileColorScheme _cachedColorscheme;

        private string CurrentEnvironmentId => ServiceLocator.Default.GetService<IEnrollmentService>().SelectedEnvironment?.Id;
        private bool IsAuthenticated => ServiceLocator.Default.GetService<IAuthenticationService>().IsAuthenticated;

        private void SetHeaderBackgroundColor(Xamarin.Forms.Color color) => Xamarin.Forms.Application.Current.Resources["NavigationBarBackgroundBrush"] = color;
        private void SetHeaderBackgroundColor(string style) => Xamarin.Forms.Application.Current.Resources["NavigationBarBackgroundBrush"] = Xamarin.Forms.Application.Current.Resources[style];
        private void SetHeaderForegroundColor(Xamarin.Forms.Color color) => Xamarin.Forms.Application.Current.Resources["NavigationBarForegroundBrush"] = color;

        /// <summary>
        /// Obtains the chosen color scheme for the current user and environment.
        /// If a colorscheme is received this still won't set the colors for the current session.
        /// You can set the next session by calling this method again at th logging page
        /// </summary>
        /// <param name="context"></param>
        /// <returns>the received <see cref="MobileColorScheme"/> or <c>null</c> when the service caller is not avalaible</returns>
        public async Task<MobileColorScheme> GetChosenColorSchemeAsync(ServiceCallContext context)
        {
            // A caller-supplied context replaces the caller's default; a null context keeps the
            // default.
            var serviceCaller = ServiceLocator.Default.GetService<IRepositoryService>()
                .GetRepository<IColorSchemeRepository>()
                .ColorSchemeServiceCaller();

            if (context != null)
            {
                serviceCaller.Context = context;
            }

            MobileColorScheme mobileColorScheme = null;

            if (await serviceCaller.IsAvailableAsync())
            {
                mobileColorScheme = (await serviceCaller.ExecuteAsync()).Result;
                // The result is persisted only when the service answered, so an unavailable service
                // keeps the user's stored scheme.
                _persistencyService.PersistForCurrentUser(new PersistedWrapper(mobileColorScheme, "MobileColorScheme"));
            }
            // A null scheme is not cached, so the next SetColorSchemeAsync asks the service again.
            CacheMobileColorScheme(mobileColorScheme);

            return mobileColorScheme;
        }

        /// <summary>
        /// Set the color scheme for the navigation bar based on a chosen style or colors gotten using the serviceCaller that will be cached
        /// if there are no cached colors then default colors will be used
        /// if there is a style given then this will be preffered over any cached colors and will not save the style
        /// </summary>
        /// <param name="style"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public async Task SetColorSchemeAsync(string style, ServiceCallContext context)
        {
            // An explicit style only changes the background resource; the foreground keeps its
            // current value.
            if(style != null)
            {
                SetHeaderBackgroundColor(style);
                //don't save
            }
            else if (IsAuthenticated)
            {
                _cachedColorscheme = _persistencyService.GetObjectForCurrentUser<PersistedWrapper, MobileColorScheme>("MobileColorScheme");

                // ContainsKey followed by the indexer reads twice; a concurrent removal between
                // them would throw, although this class never removes entries. A null
                // CurrentEnvironmentId throws ArgumentNullException.
                var colorschemeReceived = MobileColorSchemeCache.ContainsKey(CurrentEnvironmentId)
                    ? MobileColorSchemeCache[CurrentEnvironmentId]
                    : await GetChosenColorSchemeAsync(context);

                if (colorschemeReceived is null && _cachedColorscheme is null)
                {
                    SetDefaultAreaColors();
                    return; //service caller was not avalaible
                }

                // The persisted per-user scheme takes priority over the environment-wide cached or
                // fetched one; the fetched scheme only applies when nothing is persisted.
                if (_cachedColorscheme != null)
                {
                    SetColors(_cachedColorscheme);
                }
                else
                {
                    SetColors(colorschemeReceived);
                }
            }
            else
            {
                SetCachedColorScheme();
            }
        }

        /// <summary>
        /// sets the cached ccolor scheme for the current environment and current useressetting
        /// used on the seen switched event to set a new color for the selected environment
        /// </summary>
        public void SetCachedColorScheme()
        {
            // An environment id alone, with no authenticated user, still triggers the per-user
            // lookup.
            if (CurrentEnvironmentId != null || IsAuthenticated)
            {
                _cachedColorscheme = _persistencyService.GetObjectForCurrentUser<PersistedWrapper, MobileColorScheme>("MobileColorScheme");

                if (_cachedColorscheme != null)
                {
                    SetColors(_cachedColorscheme);
                    return;
                }

                SetDefaultAreaColors();
                return;
            }

            SetDefaultAreaColors();
        }

        private void SetColors(MobileColorScheme mobileColorScheme)
        {
            Xamarin.Forms.Color headerBackgroundColor = ConvertARGBIntToColor(mobileColorScheme.HeaderBackgroundColor);
            Xamarin.Forms.Color headerForegroundColor = ConvertARGBIntToColor(mobileColorScheme.HeaderForegroundColor);

            SetHeaderBackgroundColor(headerBackgroundColor);
            SetHeaderForegroundColor(headerForegroundColor);
        }

        private Xamarin.Forms.Color ConvertARGBIntToColor(int color)
        {
            const int alphaShift = 24;
            const int redShift = 16;
            const int greenShift = 8;

            // Casting to byte keeps the low 8 bits after each shift. For example, 0x80FF0000 gives
            // a=0x80, r=0xFF, g=0, b=0. The arithmetic shift of a negative int does not matter
            // here because the cast discards the high bits.
            var a = (byte)(color >> alphaShift);
            var r = (byte)(color >> redShift);
            var g = (byte)(color >> greenShift);
            var b = (byte)(color);

            // FromRgba with byte arguments resolves to the int overload, which takes 0–255 channel
            // values.
            return Xamarin.Forms.Color.FromRgba(r, g, b, a);
        }

        private void SetDefaultAreaColors()
        {
            SetHeaderBackgroundColor(_defaultBarBackgroundBrush);
            SetHeaderForegroundColor(_defaultBarForegroundBrush);
        }

        private void CacheMobileColorScheme(MobileColorScheme colorScheme)
        {
            if (colorScheme is null)
            {
                return;
            }

            // A null environment id throws ArgumentNullException from ConcurrentDictionary.
            MobileColorSchemeCache.AddOrUpdate(CurrentEnvironmentId, colorScheme, (key, value) => colorScheme);
        }
    }
}
