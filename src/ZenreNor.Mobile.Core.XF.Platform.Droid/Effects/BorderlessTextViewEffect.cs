/*
 * Clears the native TextView's background when the effect is attached, so no background is drawn;
 * detaching restores nothing.
 */
using Xamarin.Forms.Platform.Android;
using Android.Widget;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid.Effects
{
    internal class BorderlessTextViewEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
            var textView = Control as TextView;
            if (textView != null)
            {
                textView.Background = null;
            }
        }

        protected override void OnDetached()
        {
        }
    }
}
