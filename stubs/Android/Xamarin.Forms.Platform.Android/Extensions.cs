// Stand-in for the extension methods of Xamarin.Forms' Android platform: color and unit conversions, the activity and
// fragment manager of a context, and detaching a native view.
using Android.Content;
using AndroidX.Fragment.App;
using AColor = Android.Graphics.Color;
using AView = Android.Views.View;
using AViewGroup = Android.Views.ViewGroup;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// Converts Xamarin.Forms colors.
    /// </summary>
    public static class ColorExtensions
    {
        /// <summary>
        /// The Android color of a Xamarin.Forms color.
        /// </summary>
        public static AColor ToAndroid(this Color self) =>
            new AColor((byte)(255 * self.R), (byte)(255 * self.G), (byte)(255 * self.B), (byte)(255 * self.A));
    }

    /// <summary>
    /// Unit conversions and lookups on a context.
    /// </summary>
    public static class ContextExtensions
    {
        /// <summary>
        /// Pixels for device-independent units.
        /// </summary>
        public static float ToPixels(this Context self, double dp) => (float)(dp * self.Resources.DisplayMetrics.Density);

        /// <summary>
        /// Device-independent units for pixels.
        /// </summary>
        public static double FromPixels(this Context self, double pixels) => pixels / self.Resources.DisplayMetrics.Density;

        /// <summary>
        /// The fragment manager of the context's activity.
        /// </summary>
        public static FragmentManager GetFragmentManager(this Context self)
        {
            while (self is ContextWrapper wrapper && !(self is FragmentActivity))
            {
                self = wrapper.BaseContext;
            }

            return (self as FragmentActivity)?.SupportFragmentManager;
        }
    }

    /// <summary>
    /// Helpers on native views.
    /// </summary>
    public static class ViewExtensions
    {
        /// <summary>
        /// Takes the view out of its parent.
        /// </summary>
        public static void RemoveFromParent(this AView view) => (view.Parent as AViewGroup)?.RemoveView(view);
    }
}
