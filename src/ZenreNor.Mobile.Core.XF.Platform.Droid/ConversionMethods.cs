using Android.Graphics;
using Xamarin.Forms.Platform.Android;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid
{
    internal static class ConversionMethods
    {
        #region Color
        /// <summary>
        /// Converts a XamarinColor to an AndroidColor
        /// </summary>
        /// <param name="xamarinColor"></param>
        /// <returns></returns>
        public static Color XamarinColorToAndroidColor(this Xamarin.Forms.Color xamarinColor)
        {
            return xamarinColor.ToAndroid();
        }
        #endregion

        #region Thickness
        /// <summary>
        /// Convert xamarinThickness (in points) to Android pixel-based thickness
        /// </summary>
        /// <param name="xamarinThickness"></param>
        /// <param name="density">Represents the logical density of the display. On a medium density display, 1dp is equal to 1px</param>
        /// <returns></returns>
        public static float ThicknessConverter(this Xamarin.Forms.Thickness xamarinThickness, float density = 1)
        {
			var left = xamarinThickness.Left;
			var top = xamarinThickness.Top;
			var right = xamarinThickness.Right;
			var bottom = xamarinThickness.Bottom;
			// The comparisons are inclusive. When the smallest value is shared by two sides, the
			// first matching branch returns it. Example: (1, 1, 5, 5)
			// gives 1.
			if (left <= top && left <= right && left <= bottom) return (float)left * density;
			else if (top <= left && top <= right && top <= bottom) return (float)top * density;
			else if (right <= left && right <= top && right <= bottom) return (float)right * density;
			else return (float)bottom * density;
        }
        #endregion
    }
}
