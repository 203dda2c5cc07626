// Stand-in for Xamarin.Forms.Forms of Xamarin.Forms' Android platform: sets Xamarin.Forms up for the launcher's device.
using System.Reflection;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    /// <summary>
    /// Sets Xamarin.Forms up on the platform.
    /// </summary>
    public static class Forms
    {
        /// <summary>
        /// Gets whether <see cref="Init"/> has run.
        /// </summary>
        public static bool IsInitialized { get; private set; }

        /// <summary>
        /// Gives Xamarin.Forms the platform's services.
        /// </summary>
        public static void Init(Context activity, Bundle bundle, Assembly resourceAssembly)
        {
            Device.PlatformServices = new PlatformServices();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            IsInitialized = true;
        }
    }
}
