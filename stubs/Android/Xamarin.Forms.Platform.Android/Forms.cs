// Stand-in for Xamarin.Forms.Forms of Xamarin.Forms' Android platform: sets Xamarin.Forms up for the launcher's device (with the
// renderers that the app exports through ExportRenderer, the platform's attribute).
using System;
using System.Linq;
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
            // The renderers that the app's assemblies export (ExportRenderer), as Forms.Init registers them on a device.
            Registrar.RegisterRenderers(AppDomain.CurrentDomain.GetAssemblies().Where(assembly => !assembly.IsDynamic)
                .SelectMany(assembly => assembly.GetCustomAttributes<ExportRendererAttribute>()).ToArray<HandlerAttribute>());
            IsInitialized = true;
        }
    }
}

namespace Xamarin.Forms
{
    /// <summary>
    /// Exports a renderer for an element type from an app's assembly; <see cref="Forms.Init"/> registers it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        /// <summary>For the element type and its renderer type.</summary>
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }
}
